/*
 * Shows the arena sport-exp gift packs and lets the player claim them. Start caches the
 * GameManager, finds the scroll view and wires Return. It then sorts the packs in
 * ArenaInfo.oneGift into claimable, not-yet-reached and finished lists and builds one Reward row
 * per pack in that order. A claim click stores the pack ID in gainGiftId and sends a request, and
 * the GAIN_GIFT success callback reads that field back to update the pack count, the player's prop
 * list and the row on screen. Rows and buttons are renamed with the pack or item ID, and both the
 * click handler and the callback rely on those names.
 */
using UnityEngine;
using GameData;
using XTool;
using lolprotocol;

public class ArenaSportGiftPageControl : GameBehaviour
{

    private string scrollView_path = "ArenaGiftPanel(Clone)/FramePanel/Frame2/Scroll View";
    private string return_btn_path = "ArenaGiftPanel(Clone)/FramePanel/Frame2/Return";

    private GameObject scrollView;

    /// <summary>
    /// These three lists are filled only by SortEachKindsSportGift and are read by index in
    /// CreatGiftAndControlGiftMessage.
    /// </summary>
    private PBUserArena canGainGift;//可以领取的竞技点礼包
    private PBUserArena canGainGiftHui;//不能领取的竞技点礼包
    private PBUserArena notCanGainGift;//已领取的竞技点礼包

    public GameObject arenaPage;

    private GameManager myGameManager;

    /// <summary>
    /// Written when a claim is sent and read when the reply arrives, so it holds only the last
    /// clicked pack.
    /// </summary>
    private int gainGiftId;//正在领取的礼包ID

    // Use this for initialization
    void Start()
    {
        InitGameManager(GameManager.Instance);

        // Must be set before CreatGiftAndControlGiftMessage, which clears this object and fills
        // it.
        scrollView = GameObject.Find(scrollView_path);

        AddAllButton();
        CreatGiftAndControlGiftMessage();
    }

    private void InitGameManager(GameManager manager)
    {
        //初始化游戏管理器
        myGameManager = manager;
    }

    #region Unity回调函数

    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");

        ClearAll();

        Resources.UnloadUnusedAssets();
    }
    #endregion

    private void ClearAll()
    {
        scrollView = null;

        canGainGift = null;
        canGainGiftHui = null;
        notCanGainGift = null;

        arenaPage = null;

        myGameManager = null;
    }

    #region 按钮点击函数

    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;

        // Operate buttons carry the pack ID in their names and Icon objects carry the item ID;
        // both names are set when the rows are built.
        if (name.Contains("Operate"))
        {
            // After a successful claim the row's listener stays attached, so the sprite is what
            // separates a claimable button from a claimed one. A grey button only plays a
            // different sound.
            if (Button.GetComponentInChildren<UISprite>().spriteName == "landing_btn_shuang")
            {
                myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                // "Operate" has seven characters, so a button named Operate12 yields pack ID 12.
                gainGiftId = int.Parse(name.Substring(7));

                LoadNetWork();
                // The request carries one more than the stored pack ID, while gainGiftId itself
                // keeps the unshifted value for the callback.
                myGameManager.NetworkManager.SendDragArenaEnemyListReq(CS_CMD.CS_REQ_CMD_SPORT_REWARD_GIFT_REQ, gainGiftId + 1, 0);
            }
            else
            {
                myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
            }
        }
        else if (name.Contains("Icon"))
        {

            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

            // "Icon" has four characters, so an object named Icon305 yields item ID 305.
            int propId = int.Parse(name.Substring(4));

            string itemData = string.Empty;

            // There is no break, so when several items share the ID, the last match's Contain is
            // used; with no match, itemData stays empty.
            for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
            {
                if (myGameManager.LocalItem.itemProperty[i].ID == propId)
                {
                    itemData = myGameManager.LocalItem.itemProperty[i].Contain;
                }
            }

            GameObject giftShowPage = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
            // The popup is parented under the object named Camera and receives the item's Contain
            // text and ID.
            giftShowPage.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(itemData, propId, false);

        }
        else
        {
            switch (name)
            {
                case "Return":

                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                    // Unlike the report panel, Return here only reactivates the page and its
                    // colliders without refreshing the page's data.
                    if (arenaPage != null)
                    {
                        arenaPage.SetActive(true);

                        SetBoxColliderActive("ArenaPagePanel(Clone)", true);

                        Destroy(this.gameObject);
                    }

                    break;

                default:
                    break;
            }
        }

    }
    #endregion

    #region 网络协议

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.GAIN_GIFT:

                int numLeave = 0;

                // Marks the claimed pack in the shared ArenaInfo so that a later rebuild sorts it
                // into the finished list. If no pack matches, numLeave stays 0.
                for (int i = 0; i < myGameManager.ArenaInfo.oneGift.Count; i++)
                {
                    if (myGameManager.ArenaInfo.oneGift[i].id == gainGiftId)
                    {
                        myGameManager.ArenaInfo.oneGift[i].num--;
                        myGameManager.ArenaInfo.oneGift[i].isGain = 1;

                        numLeave = myGameManager.ArenaInfo.oneGift[i].num;

                        break;
                    }
                }

                int propid = 0;

                // Maps the pack ID to the item it grants; propid stays 0 when the pack is not in
                // SportGiftList.
                for (int i = 0; i < myGameManager.LocalSportGift.SportGiftList.Count; i++)
                {
                    if (myGameManager.LocalSportGift.SportGiftList[i].ID == gainGiftId)
                    {
                        propid = myGameManager.LocalSportGift.SportGiftList[i].ItemID;

                        break;
                    }
                }

                // As a side effect, adds one to an existing stack; a new entry with Number 1 is
                // appended only when no stack exists.
                bool iscontain = isContainTheProp(propid, 1);

                if (!iscontain)
                {
                    PBUserPropList pbuserprop = new PBUserPropList();

                    pbuserprop.ID = propid;
                    pbuserprop.Number = 1;

                    myGameManager.PropInfo.PropList.Add(pbuserprop);
                }

                // The row is found by the Gift name given in CreatGiftAndControlGiftMessage, so it
                // must still be in the scene when the reply arrives.
                GameObject gameobject = GameObject.Find("Gift" + gainGiftId.ToString());

                gameobject.transform.FindChild("Num").GetComponent<UILabel>().text = "礼包剩余：" + numLeave.ToString();

                gameobject.transform.FindChild("Operate" + gainGiftId.ToString()).GetComponentInChildren<UILabel>().text = "已领取";
                // Swapping the sprite makes later clicks on this button take the grey branch and
                // send nothing.
                gameobject.transform.FindChild("Operate" + gainGiftId.ToString()).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";

                break;
            // Any other message only logs an error.
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                return;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            // A failed claim changes neither the data nor the row.
            case NET_MSG_NAME.GAIN_GIFT:

                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                return;
        }
    }

    private bool isContainTheProp(int id, int num)
    {
        // Only the first entry with a matching ID is increased by num. When none matches, the
        // method returns false and changes nothing.
        for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++)
        {
            if (myGameManager.PropInfo.PropList[i].ID == id)
            {
                myGameManager.PropInfo.PropList[i].Number = myGameManager.PropInfo.PropList[i].Number + num;
                return true;
            }
        }

        return false;
    }

    #endregion

    #region Button增加及响应函数
    private void AddAllButton()
    {
        AddButton(return_btn_path);
    }

    private void AddButton(string path)
    {
        GameObject button;

        if (GameObject.Find(path) != null)
        {
            button = GameObject.Find(path);

            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }


    #endregion

    //可操作系列分类
    private void SortEachKindsSportGift()
    {
        canGainGift = new PBUserArena();
        canGainGiftHui = new PBUserArena();
        notCanGainGift = new PBUserArena();

        // A pack that is already claimed or has no count left goes straight to the finished list.
        // An unclaimed pack with stock is compared against the player's current tier.
        for (int i = 0; i < myGameManager.ArenaInfo.oneGift.Count; i++)
        {
            if (myGameManager.ArenaInfo.oneGift[i].isGain == 0 && myGameManager.ArenaInfo.oneGift[i].num > 0)
            {
                for (int j = 0; j < myGameManager.LocalSportGift.SportGiftList.Count; j++)
                {
                    if (myGameManager.LocalSportGift.SportGiftList[j].ID == myGameManager.ArenaInfo.oneGift[i].id)
                    {
                        for (int k = 0; k < myGameManager.LocalSportLv.SportLvList.Count; k++)
                        {
                            // If UserInfo.section matches no tier ID, or the pack is missing from
                            // SportGiftList, the pack lands in no list and gets no row below.
                            if (myGameManager.LocalSportLv.SportLvList[k].ID == myGameManager.UserInfo.section)
                            {
                                // The player's tier is the one whose ID matches UserInfo.section,
                                // and the pack is claimable when that tier's Section is at least
                                // the pack's Condition. A Section of 3 against a Condition of 3
                                // counts as claimable; against a Condition of 4 it does not.
                                if (myGameManager.LocalSportLv.SportLvList[k].Section >= 
                                    myGameManager.LocalSportGift.SportGiftList[j].Condition)
                                {
                                    canGainGift.oneGift.Add(myGameManager.ArenaInfo.oneGift[i]);
                                }
                                else
                                {
                                    canGainGiftHui.oneGift.Add(myGameManager.ArenaInfo.oneGift[i]);
                                }
                            }
                        }

                        break;
                    }
                }
            }
            else
            {
                notCanGainGift.oneGift.Add(myGameManager.ArenaInfo.oneGift[i]);
            }
        }
    }

    private void CreatGiftAndControlGiftMessage()
    {
        SortEachKindsSportGift();

        //生成一个新的Report之前先清空带控制的Scroll
        for (int i = 0; i < scrollView.transform.childCount; i++)
        {
            // Every child is removed here, unlike the report panel, which keeps Bound. Destroy is
            // deferred, so the count holds through the loop.
            Destroy(scrollView.transform.GetChild(i).gameObject);
        }

        // Builds one row per pack, reading the three lists as one concatenated sequence. With 2
        // claimable, 1 not reached and 3 finished, i 0 and 1 read the first list, i 2 reads index
        // 0 of the second, and i 3 to 5 read indexes 0 to 2 of the third.
        for (int i = 0; i < canGainGift.oneGift.Count + canGainGiftHui.oneGift.Count + notCanGainGift.oneGift.Count; i++)
        {
            GameObject box = LoadPrefab("Prefabs/ArenaSystem/Reward",scrollView.transform);

            int giftId = 0;
            int giftNum = 0;

            // Rows step down 95 units from y = 140, so rows 0, 1 and 2 sit at 140, 45 and -50.
            box.transform.localPosition = new Vector3(0, 140 - 95 * i, 0);

            if (i < canGainGift.oneGift.Count)
            {
                giftId = canGainGift.oneGift[i].id;
                giftNum = canGainGift.oneGift[i].num;

                box.transform.FindChild("Operate").GetComponentInChildren<UISprite>().spriteName = "landing_btn_shuang";
                box.transform.FindChild("Operate").GetComponentInChildren<UILabel>().text = "可领取";
                // Only claimable rows get a listener on Operate, so the other rows cannot start a
                // claim.
                UIEventListener.Get(box.transform.FindChild("Operate").gameObject).onClick = ClickButtonEffect;
            }
            else if (i >= canGainGift.oneGift.Count && i < canGainGift.oneGift.Count + canGainGiftHui.oneGift.Count)
            {
                giftId = canGainGiftHui.oneGift[i - canGainGift.oneGift.Count].id;
                giftNum = canGainGiftHui.oneGift[i - canGainGift.oneGift.Count].num;

                box.transform.FindChild("Operate").GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                box.transform.FindChild("Operate").GetComponentInChildren<UILabel>().text = "未达成";
            }
            else
            {
                giftNum = notCanGainGift.oneGift[i - canGainGift.oneGift.Count - canGainGiftHui.oneGift.Count].num;
                giftId = notCanGainGift.oneGift[i - canGainGift.oneGift.Count - canGainGiftHui.oneGift.Count].id;

                // Within the finished list, an isGain of 1 selects one label and any other value
                // selects the other.
                if(notCanGainGift.oneGift[i - canGainGift.oneGift.Count - canGainGiftHui.oneGift.Count].isGain == 1)
                {
                    box.transform.FindChild("Operate").GetComponentInChildren<UILabel>().text = "已领取";
                }
                else
                {
                    box.transform.FindChild("Operate").GetComponentInChildren<UILabel>().text = "已领光";
                }

                box.transform.FindChild("Operate").GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
            }

            // These names are what ClickButtonEffect parses and what the GAIN_GIFT callback
            // searches for.
            box.name = "Gift" + giftId.ToString();
            box.transform.FindChild("Operate").name = "Operate" + giftId.ToString();

            // Every row's icon is clickable, whatever its claim state.
            UIEventListener.Get(box.transform.FindChild("Icon").gameObject).onClick = ClickButtonEffect;

            box.transform.FindChild("Num").GetComponent<UILabel>().text = "礼包剩余：" + giftNum.ToString();

            if (giftNum > 0)
            {
                box.transform.FindChild("Num").GetComponent<UILabel>().color = new Color(0.007f, 0.850f, 0);
            }
            else
            {
                box.transform.FindChild("Num").GetComponent<UILabel>().color = new Color(0.37f, 0.37f, 0.37f);
            }

            // Fills the icon, description and name from the item the pack grants. If the pack or
            // item is not found, the prefab's defaults remain and the Icon keeps its plain name.
            for (int j = 0; j < myGameManager.LocalSportGift.SportGiftList.Count; j++)
            {
                if (myGameManager.LocalSportGift.SportGiftList[j].ID == giftId)
                {
                    for (int k = 0; k < myGameManager.LocalItem.itemProperty.Count; k++)
                    {
                        if (myGameManager.LocalItem.itemProperty[k].ID == myGameManager.LocalSportGift.SportGiftList[j].ItemID)
                        {
                            box.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[k].Icon.ToString();
                            box.transform.FindChild("Icon").name = "Icon" + myGameManager.LocalSportGift.SportGiftList[j].ItemID.ToString();

                            box.transform.FindChild("Describe").GetComponent<UILabel>().text = myGameManager.LocalItem.itemProperty[k].Speak;
                            box.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.LocalItem.itemProperty[k].Name;

                            break;
                        }
                    }

                    break;
                }
            }
        }
    }
}
