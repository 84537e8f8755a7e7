/*
 * Shows a popup saying an item is short and offers to open the shop for it. Awake caches the game
 * manager and sets up the frame's scale tween. Start disables the colliders of the page underneath
 * and wires the two buttons. The caller must then call SetLabelContent to pick the item; that
 * stores its ID, which the Ok button passes to the shop page. Both buttons destroy the popup and
 * turn the page underneath back on. Ok also hides or moves that page, depending on its name,
 * before the shop is loaded on top.
 */
using UnityEngine;
using Common.Audio;
using XTool;

public class CannotOpenThirdPropPage : GameBehaviour
{
    /// <summary>
    /// Cached in Awake, so SetLabelContent and the click handler fail with a null reference if they
    /// run before Awake.
    /// </summary>
    GameManager myGameManager;
    /// <summary>
    /// 最上层的界面
    /// </summary>
    public GameObject lastPage;
    /// <summary>
    /// 将要跳转的道具id
    /// </summary>
    private int buyPropId;
    /// <summary>
    /// Paths are searched with GameObject.Find across the whole scene, not only under this popup's
    /// transform.
    /// </summary>
    string return_btn_path = "FramePanel/Frame/ReturnProp";
    string ok_btn_path = "BotttomPanel/Ok";
    string content_path = "FramePanel/Frame/Base/Label";
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        gameObject.AddComponent("Adapter");
        CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
    }

    // Use this for initialization
    void Start()
    {
        // Turning off the lower page's colliders stops clicks from reaching it while the popup is
        // open; both buttons turn them back on.
        if (lastPage != null)
        {
            SetBoxColliderActive(lastPage.name, false);
        }
        AddAllButton();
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
        // Clears the cached references before asking Unity to unload assets, so this component
        // keeps no assets alive.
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
        lastPage = null;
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
                // Destroy is deferred to the end of the frame, so the code after it in this case
                // still runs and lastPage is still usable.
                Destroy(gameObject);
                if (lastPage != null)
                {
                    SetBoxColliderActive(lastPage.name, true);
                }
                break;
            case "Ok":
                Destroy(gameObject);
                if (lastPage != null)
                {
                    SetBoxColliderActive(lastPage.name, true);
                }
                // Which lower pages are hidden depends only on lastPage.name, so a page with a
                // name not listed here stays visible under the shop.
                if (lastPage == null)
                {
                    // No page underneath, so nothing is hidden before the shop opens.
                }
                else if (lastPage.name == "PropPanel(Clone)" || lastPage.name == "HeroCoreSkillPanel" || lastPage.name == "HeroCoreEquipPanel" || lastPage.name == "CarryPanel(Clone)" || lastPage.name == "HeroCommonPanel" || lastPage.name == "StrengtForgePanel" || lastPage.name == "ArenaPagePanel(Clone)")
                {
                    // The arena page is hidden like the others, but the stored return page is left
                    // as it was.
                    if (lastPage.name != "ArenaPagePanel(Clone)")
                    {
                        CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.HeroPage;
                    }
                    lastPage.SetActive(false);
                }
                else if (lastPage.name == "RuneLandPanel(Clone)" || lastPage.name == "TimeTavernPanel(Clone)")
                {
                    // These two pages stay active and are moved 2000 units up on the y axis
                    // instead of being deactivated.
                    lastPage.transform.localPosition = new Vector3(0, 2000, 0);
                }
                else if (lastPage.name == "ChatPanel(Clone)")
                {
                    CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.HeroPage;
                    lastPage.SetActive(false);
                    // The chat page's own control also holds a hero page, which is hidden as well,
                    // so neither shows under the shop.
                    lastPage.GetComponent<ChatPageMessageControl>().heroPage.SetActive(false);

                }
                else if (lastPage.name == "PickSignPage")
                {
                    CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.HeroPage;
                    lastPage.SetActive(false);
                    // As with chat, the second panel referenced by this page's control is hidden
                    // too.
                    lastPage.GetComponent<PickSignPageSeting>().HeroCommonPanelPage.SetActive(false);
                }

                //打开购物商城
                ShopPageControl _shopPage = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("Camera").transform).GetComponent<ShopPageControl>();
                // heroPage is null here when there was no lower page. buyPropId stays 0 if
                // SetLabelContent was never called.
                _shopPage.heroPage = lastPage;
                _shopPage.buyPropid = buyPropId;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 设置显示的文字内容
    /// </summary>
    public void SetLabelContent(int index)
    {
        // index is a position in LocalItem.itemProperty, not an item ID. The ID at that position
        // is what gets stored.
        buyPropId = myGameManager.LocalItem.itemProperty[index].ID;
        // The bracketed hex codes are colour tags in the label text: the item name gets the first
        // colour and the message after it gets the second.
        GameObject.Find(content_path).GetComponent<UILabel>().text = GameBehaviour.ToSBC("  ") + "[90FF00]" + myGameManager.LocalItem.itemProperty[index].Name + "[9EFFFD]不足，是否去商城购买？";
    }

    /// <summary>
    /// 添加单个按钮
    /// </summary>
    /// <param name="path"> 路径 </param>
    private void AddButton(string path)
    {
        // A button whose path isn't found is skipped, and no click handler is set for it.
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
}
