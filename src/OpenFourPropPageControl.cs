/*
 * Shows which rune chip came out of an opened item and returns control to the prop page when
 * closed. The caller must call SetSignChipContent, because that call, not Start, wires the buttons
 * and disables the prop page's colliders. It looks up the chip by ID, then sets the frame, icon,
 * name and name colour from the chip's quality. Both buttons destroy this popup, turn the prop
 * page's colliders back on, and refresh the prop page in one of two ways.
 */
using UnityEngine;
using Common.Audio;
using XTool;

public class OpenFourPropPageControl : GameBehaviour
{
    GameManager myGameManager;
    string return_btn_path = "FramePanel/Frame/ReturnProp";
    string ok_btn_path = "BotttomPanel/Ok";
    string prop_name_path = "FramePanel/Frame/Base/PropName";
    string prop_icon_path = "FramePanel/Frame/Base/Prop";
    /// <summary>
    /// All paths are searched with GameObject.Find across the whole scene, not under this popup.
    /// </summary>
    string prop_frame_path = "FramePanel/Frame/Base/Icon";

    void Awake()
    {
        gameObject.AddComponent("Adapter");
        InitGameManager(GameManager.Instance);
        CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
    }

    void Start()
    {
    }

    /// <summary>
    /// 初始化引用
    /// </summary>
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
    /// 清空缓存引用
    /// </summary>
    private void ClearAll()
    {
        myGameManager = null;
    }

    /// <summary>
    /// 点击按钮的响应
    /// </summary>
    /// <param name="Button"> 点击的按钮 </param>
    private void ClickButtonEffect(GameObject Button)
    {
        string BtnName = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
        switch (BtnName)
        {
            case "ReturnProp":
                Destroy(gameObject);
                SetBoxColliderActive("PropPanel(Clone)", true);
                // Return always regroups the whole prop list. This throws if no object named
                // PropPanel(Clone) exists.
                GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().GroupingWithProp();
                break;
            case "Ok":
                Destroy(gameObject);
                SetBoxColliderActive("PropPanel(Clone)", true);
                GameObject _propObject = GameObject.Find("PropPanel(Clone)");
                PropPageControl propControl = _propObject.GetComponent<PropPageControl>();
                // When the prop page's isCut flag is set, Ok regroups the list and resets the
                // flag. Otherwise it refreshes only the prop object whose name is the used prop
                // ID; for example, ID 1005 looks up the object named "1005".
                if (_propObject != null && propControl.isCut)
                {
                    propControl.GroupingWithProp();
                    propControl.isCut = false;
                }
                else
                {
                    GameObject.Find(propControl.usePropID.ToString()).GetComponent<PropBaseMessageControl>().setPropNumWhenOpen();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 添加单个按钮
    /// </summary>
    /// <param name="path"> 路径 </param>
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject MessageButton = GameObject.Find(path);
            UIEventListener.Get(MessageButton).onClick = ClickButtonEffect;
        }
    }


    /// <summary>
    /// 添加所有按钮
    /// </summary>
    private void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(ok_btn_path);
    }

    public void SetSignChipContent(int _getSignId)
    {
        //设置按钮
        AddAllButton();
        // Matches the collider re-enable done by both buttons in the click handler.
        SetBoxColliderActive("PropPanel(Clone)", false);
        // Frame sprites are indexed by Quality minus one, so quality 1 to 4 picks one of these
        // four; for example, quality 2 picks the second. Any other quality throws an index error.
        string[] _imgBgName = { "rune wear_icon_baige", "rune wear_icon_lvge", "rune wear_icon_langge", "rune wear_icon_chenge" };
        for (int i = 0; i < myGameManager.LocalSignChip.SignChipList.Count; i++)
        {
            // The loop doesn't stop at a match, so if an ID appears twice, the last match sets the
            // display.
            if (myGameManager.LocalSignChip.SignChipList[i].ID == _getSignId)
            {
                GameObject.Find(prop_frame_path).GetComponent<UISprite>().spriteName = _imgBgName[myGameManager.LocalSignChip.SignChipList[i].Quality - 1];
                GameObject.Find(prop_icon_path).GetComponent<UISprite>().spriteName = myGameManager.LocalSignChip.SignChipList[i].Icon.ToString();
                UILabel _name = GameObject.Find(prop_name_path).GetComponent<UILabel>();
                _name.text = myGameManager.LocalSignChip.SignChipList[i].Name;
                SetLabelColor(_name, myGameManager.LocalSignChip.SignChipList[i].Quality);
            }
        }
    }

    private void SetLabelColor(UILabel _item, int _grade)
    {
        Color WhiteCol = new Color(0.96f, 0.95f, 0.86f, 1);
        Color GreenCol = new Color(0.56f, 1f, 0, 1);
        Color BlueCol = new Color(0, 0.76f, 1, 1);
        Color PurpleCol = new Color(0.9f, 0.46f, 0, 1);

        // Grades 1 to 4 set a colour. Any other grade leaves the label's colour as it was.
        switch (_grade)
        {
            case 1:
                _item.color = WhiteCol;
                break;
            case 2:
                _item.color = GreenCol;
                break;
            case 3:
                _item.color = BlueCol;
                break;
            case 4:
                _item.color = PurpleCol;
                break;
            default:
                break;
        }
    } 
}
