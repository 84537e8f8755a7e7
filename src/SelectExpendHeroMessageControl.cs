/*
 * Fills one entry in a list of selectable heroes from the local hero table and handles its
 * selection. ShowSelectExpendHeroMessage must run first: it records the hero id, fills the icon,
 * frame, grade, name and battle labels by child name, and takes the Base child as the hidden
 * selection frame. A click consults the HeroCarryPageControl on CarryPanel(Clone), passes the
 * chosen hero id to it, and lights this entry's frame.
 */
using UnityEngine;
using XTool;

public class SelectExpendHeroMessageControl : MonoBehaviour
{

    private int HeroId;
    public GameObject selectFrame;
    private string[] gradeframe;
    private GameManager myGameManager;

    // Use this for initialization
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        // Indexed by quality - 1, so only qualities 1 to 4 have a frame sprite.
        gradeframe = new string[]{
            "prop_icon_baikuang2",
            "prop_icon_lvkuang2",
            "prop_icon_lankuang2",
            "prop_icon_zikuang2"
        };
    }

    // Use this for initialization
    void Start()
    {
    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 销毁是将组件和对象设置为null
    /// </summary>
    void ClearAll()
    {

        selectFrame = null;
        gradeframe = null;
    }

    //实现选中按钮边框被照亮的效果，用以显示现在选中的按钮
    void ClickButtonEffect(GameObject Button)
    {
        Button = this.gameObject;
        if (Button)
        {
            // Requires a CarryPanel(Clone) object with HeroCarryPageControl in the scene;
            // otherwise the lookup fails.
            HeroCarryPageControl HeroCarryPageControl_temp = GameObject.Find("CarryPanel(Clone)").GetComponent<HeroCarryPageControl>();
            //总判断条件
            if (HeroCarryPageControl_temp.isCanClick)
            {
                // With an earlier selection, the old entry is found by a GameObject named after
                // the stored SelectHeroId and its frame is hidden before switching. This relies on
                // entries being named by hero id.
                if (HeroCarryPageControl_temp.isSecect)
                {
                    GameObject.Find(HeroCarryPageControl_temp.SelectHeroId.ToString()).GetComponent<SelectExpendHeroMessageControl>().selectFrame.GetComponent<UISprite>().enabled = false;
                    HeroCarryPageControl_temp.SelectHeroId = HeroId;
                    HeroCarryPageControl_temp.SelectAfterCalculate();
                    HeroCarryPageControl_temp.ChangeSelectExpendHero();
                    HeroCarryPageControl_temp.SelectHeroMessageControl();
                    this.selectFrame.GetComponent<UISprite>().enabled = true;
                }
                else
                {
                    HeroCarryPageControl_temp.SelectHeroId = HeroId;
                    HeroCarryPageControl_temp.SelectAfterCalculate();
                    HeroCarryPageControl_temp.UpgradeHeroMessageControlWhenSelectHero();
                    HeroCarryPageControl_temp.isSecect = true;
                    HeroCarryPageControl_temp.SelectHeroMessageControl();
                    this.selectFrame.GetComponent<UISprite>().enabled = true;
                }
            }
            else
            {
                this.selectFrame.GetComponent<UISprite>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Returns the index of the hero template with this item ID, or -1 if none matches.
    /// </summary>
    private int getLocalIndexByItemId(int itemId)
    {
        for (var i = 0; i < myGameManager.LocalHero.heroList.Count; i ++)
        {
            if (myGameManager.LocalHero.heroList[i].ID == itemId)
            {
                return i;
            }
        }

        return -1;
    }

    public void ShowSelectExpendHeroMessage(int _heroId, int _HeroItemId, int _grade, float _fight) {
        HeroId = _heroId;

        // Every case below indexes heroList with this value, so the item ID must exist in the
        // local hero table.
        int index = getLocalIndexByItemId(_HeroItemId);

        //根据每个子项的名字不同为其赋值
        for (int i = 0; i < base.transform.childCount; i++)
        {
            string name_temp = base.transform.GetChild(i).name;
            switch (name_temp)
            {
                case ("Icon"):
                    {
                        base.transform.GetChild(i).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHero.heroList[index].Icon;
                        break;
                    }
                case ("IconFrame"):
                    {
                        //影魔的颜色是红色，所以用下面的语句直接设置颜色
                        base.transform.GetChild(i).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHero.heroList[index].Quality - 1];
                        break;
                    }
                case ("IconGrade"):
                    {
                        base.transform.GetChild(i).GetComponent<UILabel>().text = _grade.ToString();
                        break;
                    }
                case ("QualityBase"):
                    {
                        base.transform.GetChild(i).GetComponent<UISprite>().spriteName = gradeframe[myGameManager.LocalHero.heroList[index].Quality - 1];
                        break;
                    }
                case ("HeroName"):
                    {
                        base.transform.GetChild(i).GetComponent<UILabel>().text = myGameManager.LocalHero.heroList[index].Name;
                        //根据quality不同设置名字颜色
                        CommonFunctionControl.SetLabelColorName(base.transform.GetChild(i).GetComponent<UILabel>(), myGameManager.LocalHero.heroList[index].Quality);
                        break;
                    }
                case ("Battle"):
                    {
                        base.transform.GetChild(i).GetComponent<UILabel>().text = "战斗力 " + _fight.ToString();
                        break;
                    }
                // The Base child becomes the selection frame and starts hidden until the entry is
                // clicked.
                case ("Base"):
                    {
                        selectFrame = base.transform.GetChild(i).gameObject;
                        this.selectFrame.GetComponent<UISprite>().enabled = false;
                        break;
                    }
            }
        }
    }
}
