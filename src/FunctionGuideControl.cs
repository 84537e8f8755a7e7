/*
 * Holds static state for the feature-guide tutorials and builds the guide overlay.
 * ControlFunctionGuideMessage reads GameManager.Instance.GuideInfo to pick which guide page and
 * step to resume. CreatFunctionGuidePage loads a panel prefab, clones the button held in guideBtn
 * into it, and fills the hint text from GameManager.Instance.LocalGuide. guideBtn must be assigned
 * before the overlay is built, and a non-null guidePage blocks a second overlay until
 * InitFunctionGuideMessage clears it. UpdateRewardContent merges received items into
 * GameManager.Instance.PropInfo, using the isContainThe* helpers to add to entries that already
 * exist.
 */
using UnityEngine;
using XTool;

public class FunctionGuideControl : MonoBehaviour
{
    /// <summary>是否自动删除引导界面。默认为删除</summary>
    public static bool IsAutoDeleteGuidPage = true;

    /// <summary>
    /// Values Chip through WishTree match guide types 1 to 5 in ControlFunctionGuideMessage; None
    /// means no unfinished guide was found.
    /// </summary>
    public enum FunctionGuidePage
    {
        None,
        Chip,//芯片界面
        StarTree,//星星树界面
        InLand,//庭院界面
        RuneLand,//星符界面
        WishTree,//寄愿树界面
    }

    public static FunctionGuidePage myFunctionGuidePage;

    public static int guideStep = 0;//当前引导步骤
    public static int guideType = 0;//引导界面type
    public static bool isUpdateChip = false;//是否普通领取了芯片
    /// <summary>
    /// Source object for the overlay: it is cloned into the panel and then deactivated, so it must
    /// be set before CreatFunctionGuidePage is called.
    /// </summary>
    public static GameObject guideBtn;//需要引导的按钮
    /// <summary>
    /// Non-null means an overlay already exists, and both CreatFunctionGuidePage overloads then
    /// return null without building anything.
    /// </summary>
    public static GameObject guidePage;//引导界面

    public static bool isFunctionGuide= false;//是否是在功能模块引导中
    /// <summary>
    /// The fields are static and outlive scene objects, so every instance that wakes resets the
    /// shared guide state.
    /// </summary>
    private void Awake()
    {
        InitFunctionGuideMessage();
    }
    //初始化引导
    public static void ControlFunctionGuideMessage()
    {
        // Page and step are reset, but guideType is not, so when no entry matches it keeps the
        // value from an earlier call while the page returns to None and the step to 0.
        GameManager myGm = GameManager.Instance;
        myFunctionGuidePage = FunctionGuidePage.None;
        guideStep = 0;   


        // Entries are checked in list order, and the first one whose num is below its type's step
        // count (6, 10, 10, 27, 3) wins. Example: {type 1, num 6} is skipped because the chip
        // guide is done, then {type 2, num 4} selects StarTree with step 4 and type 2.
        for (int mm = 0; mm < myGm.GuideInfo.oneguide.Count; mm++)
        {
            if (myGm.GuideInfo.oneguide[mm].type == 1)//芯片
            {
                if (myGm.GuideInfo.oneguide[mm].num < 6)//6个步骤
                {
                    myFunctionGuidePage = FunctionGuidePage.Chip;
                    guideType = myGm.GuideInfo.oneguide[mm].type;
                    guideStep = myGm.GuideInfo.oneguide[mm].num;
                    break;
                }
            }
            else if (myGm.GuideInfo.oneguide[mm].type == 2)//星星树
            {
                if (myGm.GuideInfo.oneguide[mm].num < 10)//10个步骤
                {
                    myFunctionGuidePage = FunctionGuidePage.StarTree;
                    guideStep = myGm.GuideInfo.oneguide[mm].num;
                    guideType = myGm.GuideInfo.oneguide[mm].type;
                    break;
                }
            }
            else if (myGm.GuideInfo.oneguide[mm].type == 3)//庭院
            {

                if (myGm.GuideInfo.oneguide[mm].num < 10)//10个步骤
                {
                    myFunctionGuidePage = FunctionGuidePage.InLand;
                    guideStep = myGm.GuideInfo.oneguide[mm].num;
                    guideType = myGm.GuideInfo.oneguide[mm].type;
                    break;
                }
            }
            else if (myGm.GuideInfo.oneguide[mm].type == 4)//星符
            {
                if (myGm.GuideInfo.oneguide[mm].num < 27)//27个步骤
                {
                    myFunctionGuidePage = FunctionGuidePage.RuneLand;
                    guideStep = myGm.GuideInfo.oneguide[mm].num;
                    guideType = myGm.GuideInfo.oneguide[mm].type;
                    break;
                }
            }
            else if (myGm.GuideInfo.oneguide[mm].type == 5)//寄愿树
            {
                if (myGm.GuideInfo.oneguide[mm].num < 3)//3个步骤
                {
                    myFunctionGuidePage = FunctionGuidePage.WishTree;
                    guideStep = myGm.GuideInfo.oneguide[mm].num;
                    guideType = myGm.GuideInfo.oneguide[mm].type;
                    break;
                }
            }
        }

        XDebug.Log("当前功能引导Type：" + guideType + ",step:" + guideStep);
    }
    /// <summary>
    /// Also called from Awake; it leaves IsAutoDeleteGuidPage untouched.
    /// </summary>
    public static void InitFunctionGuideMessage()
    {
        myFunctionGuidePage = FunctionGuidePage.None;
        guideStep = 0;
        guideType = 0;
        isUpdateChip = false;
        guideBtn = null;
        guidePage = null;
        isFunctionGuide = false;
    }

    /// <summary>
    /// 生成遮盖画面
    /// </summary>
    public static GameObject CreatFunctionGuidePage(int layer, int type, int num, Vector3 textPos, Vector3 effectPos, Vector3 btnPos)
    {
        // Only one overlay may exist at a time.
        if (guidePage == null)
        {
            string str = string.Empty;
            GameData.PBGuide pbGuide = GameManager.Instance.LocalGuide;
            // The table's step numbers are one higher than the num passed in, so num 0 finds the
            // entry with num 1. If nothing matches, the label is left with an empty string.
            for (int len = 0; len < pbGuide.PBGuideList.Count; len++)
            {
                if (pbGuide.PBGuideList[len].module == type && pbGuide.PBGuideList[len].num == num + 1)
                {
                    str = pbGuide.PBGuideList[len].content;
                    break;
                }
            }

            GameObject obj = Resources.Load("Prefabs/NewlbeLead/FunctionGuidePanel") as GameObject;
            guidePage = Instantiate(obj) as GameObject;
            // The camera is looked up by name on each call and becomes the overlay's parent.
            guidePage.transform.parent = GameObject.Find("UI Root/Camera").transform;
            guidePage.name = "FunctionGuidePanel";
            guidePage.transform.localPosition = Vector3.zero;
            guidePage.transform.localScale = Vector3.one;

            // The highlighted button is a copy placed under BtnPanel/Btn at btnPos, so the copy,
            // not the original, receives clicks over the mask.
            GameObject temp = Instantiate(guideBtn) as GameObject;
            temp.transform.parent = guidePage.transform.FindChild("BtnPanel/Btn");
            temp.transform.localPosition = btnPos;
            temp.layer = layer;
            // setGameObjLayer changes only descendants, which is why the clone's own layer is set
            // on the line above.
            setGameObjLayer(temp.transform, layer);

            temp.transform.localScale = Vector3.one;
            temp.name = guideBtn.name;

            // Offsets are added to the clone's local position. Example: btnPos (100,50,0) and
            // textPos (0,80,0) put the content at (100,130,0).
            GameObject.Find("FunctionGuidePanel/ContentPanel/fater/GuideBtn").transform.localPosition = effectPos + temp.transform.localPosition;
            GameObject.Find("FunctionGuidePanel/ContentPanel/fater/Content").transform.localPosition = textPos + temp.transform.localPosition;
            GameObject.Find("FunctionGuidePanel/ContentPanel/fater/Content").GetComponent<UILabel>().text = str;

            GameObject clickObj = GameObject.Find("FunctionGuidePanel/ContentPanel/fater/Content/Head");
            // Forces the Head to the left side (negative x) and removes any rotation, whatever the
            // prefab held.
            clickObj.transform.localPosition = new Vector3(-Mathf.Abs(clickObj.transform.localPosition.x), clickObj.transform.localPosition.y, 0);
            clickObj.transform.localRotation = Quaternion.Euler(Vector3.zero);

            // The original is hidden and the clone is returned, so the caller can attach its click
            // handling to the clone.
            guideBtn.SetActive(false);
            return temp;
        }

        return null;
    }


    /// <summary>
    /// Same steps as the overload above; isImage only chooses which side the Head sits on.
    /// </summary>
    public static GameObject CreatFunctionGuidePage(int layer, int type, int num, Vector3 textPos, Vector3 effectPos, Vector3 btnPos, bool isImage)
    {
        if (guidePage == null)
        {
            string str = string.Empty;
            GameData.PBGuide pbGuide = GameManager.Instance.LocalGuide;
            for (int len = 0; len < pbGuide.PBGuideList.Count; len++)
            {
                if (pbGuide.PBGuideList[len].module == type && pbGuide.PBGuideList[len].num == num + 1)
                {
                    str = pbGuide.PBGuideList[len].content;
                    break;
                }
            }

            GameObject obj = Resources.Load("Prefabs/NewlbeLead/FunctionGuidePanel") as GameObject;
            guidePage = Instantiate(obj) as GameObject;
            guidePage.transform.parent = GameObject.Find("UI Root/Camera").transform;
            guidePage.name = "FunctionGuidePanel";
            guidePage.transform.localPosition = Vector3.zero;
            guidePage.transform.localScale = Vector3.one;

            GameObject temp = Instantiate(guideBtn) as GameObject;
            temp.transform.parent = guidePage.transform.FindChild("BtnPanel/Btn");
            temp.transform.localPosition = btnPos;
            temp.layer = layer;
            setGameObjLayer(temp.transform, layer);

            temp.transform.localScale = Vector3.one;
            temp.name = guideBtn.name;

            GameObject.Find("FunctionGuidePanel/ContentPanel/fater/GuideBtn").transform.localPosition = effectPos + temp.transform.localPosition;
            GameObject.Find("FunctionGuidePanel/ContentPanel/fater/Content").transform.localPosition = textPos + temp.transform.localPosition;
            GameObject.Find("FunctionGuidePanel/ContentPanel/fater/Content").GetComponent<UILabel>().text = str;

            GameObject clickObj = GameObject.Find("FunctionGuidePanel/ContentPanel/fater/Content/Head");

            // true mirrors the Head to positive x and turns it 180 degrees about Y so it faces the
            // other way; false gives the same result as the overload without isImage.
            if (isImage)
            {
                clickObj.transform.localPosition = new Vector3(Mathf.Abs(clickObj.transform.localPosition.x), clickObj.transform.localPosition.y, 0);
                clickObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
            else
            {
                clickObj.transform.localPosition = new Vector3(-Mathf.Abs(clickObj.transform.localPosition.x), clickObj.transform.localPosition.y, 0);
                clickObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            }


            guideBtn.SetActive(false);
            return temp;
        }

        return null;
    }

    /// <summary>
    /// 递归改变UI层级
    /// </summary>
    public static void setGameObjLayer(Transform _tra, int layer)
    {
        // Recurses depth-first through all descendants; the transform passed in keeps its own
        // layer.
        for (int i = 0; i < _tra.transform.childCount; i++)
        {
            _tra.GetChild(i).gameObject.layer = layer;
            setGameObjLayer(_tra.GetChild(i), layer);
        }
    }
    
    /// <summary>
    /// Loads a GameObject from a Resources path, instantiates it under parent and resets its local
    /// rotation and scale.
    /// </summary>
    public static GameObject LoadPrefab(string name,Transform parent)
    {
        GameObject obj=null;
        GameObject fall = Resources.Load(name,typeof(GameObject)) as GameObject;
        obj = GameObject.Instantiate(fall) as GameObject;
        obj.transform.parent = parent;
        // The new object is placed at the parent's origin.
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    /// <summary>
    /// Each received entry is either added onto an existing entry with the same ID or appended as a
    /// new entry. Example: PropInfo holds ID 5 with Number 2; an incoming ID 5 with Number 3 makes
    /// it 5, and an incoming ID 7 with Number 1 is appended with flag 1.
    /// </summary>
    public static void UpdateRewardContent(GameData.PBUserProp myProp)
    {
        if (myProp.PropList.Count > 0)
        {
            for (int pp = 0; pp < myProp.PropList.Count; pp++)
            {
                // A repeated ID in the incoming list is appended the first time and merged the
                // second time, because the lookup then finds the entry that was just added.
                if (!isContainTheProp(myProp.PropList[pp].ID, myProp.PropList[pp].Number))
                {
                    //显示奖励
                    GameData.PBUserPropList mm = new GameData.PBUserPropList();
                    mm.ID = myProp.PropList[pp].ID;
                    mm.Number = myProp.PropList[pp].Number;
                    // Appended entries get flag 1 here, 3 in the skill chip list and 2 in the
                    // equip chip list.
                    mm.flag = 1;
                    GameManager.Instance.PropInfo.PropList.Add(mm);
                }
            }
        }

        if (myProp.SkillChipList.Count > 0)
        {
            for (int qq = 0; qq < myProp.SkillChipList.Count; qq++)
            {
                if (!isContainTheSkillChip(myProp.SkillChipList[qq].ID, myProp.SkillChipList[qq].Number))
                {
                    //显示奖励
                    GameData.PBUserSkillChipList mm = new GameData.PBUserSkillChipList();
                    mm.ID = myProp.SkillChipList[qq].ID;
                    mm.Number = myProp.SkillChipList[qq].Number;
                    mm.flag = 3;
                    GameManager.Instance.PropInfo.SkillChipList.Add(mm);
                }
            }
        }

        if (myProp.EquipChipList.Count > 0)
        {
            for (int ww = 0; ww < myProp.EquipChipList.Count; ww++)
            {
                if (!isContainTheEquipChip(myProp.EquipChipList[ww].ID, myProp.EquipChipList[ww].Number))
                {
                    //显示奖励
                    GameData.PBUserEquipChipList mm = new GameData.PBUserEquipChipList();
                    mm.ID = myProp.EquipChipList[ww].ID;
                    mm.Number = myProp.EquipChipList[ww].Number;
                    mm.flag = 2;
                    GameManager.Instance.PropInfo.EquipChipList.Add(mm);
                }
            }
        }
    }

    /// <summary>
    /// Not a pure check: on the first matching ID it adds num to that entry's Number before
    /// returning true, so calling it only to test for an ID also changes the count.
    /// </summary>
    public static bool isContainTheEquipChip(int id, int num)
    {
        GameData.PBUserProp mPropInfo = GameManager.Instance.PropInfo;
        for (int n = 0; n < mPropInfo.EquipChipList.Count; n++)
        {
            if (mPropInfo.EquipChipList[n].ID == id)
            {
                mPropInfo.EquipChipList[n].Number += num;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same lookup-and-add as isContainTheEquipChip, applied to SkillChipList.
    /// </summary>
    public static bool isContainTheSkillChip(int id,int num)
    {
        GameData.PBUserProp mPropInfo = GameManager.Instance.PropInfo;
        for (int n = 0; n < mPropInfo.SkillChipList.Count; n++)
        {

            if (mPropInfo.SkillChipList[n].ID == id)
            {
                mPropInfo.SkillChipList[n].Number += num;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same lookup-and-add, applied to the general PropList.
    /// </summary>
    public static bool isContainTheProp(int id,int num)
    {
        GameData.PBUserProp mPropInfo = GameManager.Instance.PropInfo;//PropInfo
        for (int n = 0; n < mPropInfo.PropList.Count; n++)
        {
            if (mPropInfo.PropList[n].ID == id)
            {
                mPropInfo.PropList[n].Number += num;
                return true;
            }
        }
        return false;
    }
}
