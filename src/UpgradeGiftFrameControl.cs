/*
 * Builds a two-column list of level-up gifts from LocalUpLv.UpLvList in Awake. Each item is shown
 * as claimed, claimable or locked, depending on the user's records and level. A click on a
 * claimable Gain button stores its index and button, then sends the claim request. The success
 * callback reuses those stored values to record the claim, apply the reward locally, grey out the
 * button and refresh the activity panel.
 */
using UnityEngine;
using GameData;
using lolprotocol;

public class UpgradeGiftFrameControl : GameBehaviour
{
    private GameObject gainBtn;
    private GameObject scrollView;
    private GameManager myGameManager;
    private string scrollView_path = "UpgrateGiftFrame(Clone)/Scroll View";
    /// <summary>
    /// Stays -1 until a claim click; the success callback indexes UpLvList with it.
    /// </summary>
    private int gainIndex = -1;

    // Use this for initialization
    void Awake()
    {
        myGameManager = GameManager.Instance;
        scrollView = GameObject.Find(scrollView_path);
        ControlAllGiftItemMessage();
    }

    void Start()
    {

    }
    void OnDestroy()
    {
        gainBtn = null;
        scrollView = null;
        myGameManager = null;
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// 领取按钮点击事件
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string buttonName = Button.name;
        // Only buttons that still show the claimable sprite send a request. A claimed button has
        // been switched to the grey sprite, so further clicks take the else branch.
        if (buttonName.Contains("Gain") && Button.GetComponentInChildren<UISprite>().spriteName == "landing_btn_shuang")
        {
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            // Recovers the item index from the name given in ControlAllGiftItemMessage, so "Gain3"
            // becomes 3.
            gainIndex = int.Parse(buttonName.Substring(4));
            gainBtn = Button;
            LoadNetWork();
            myGameManager.NetworkManager.SendGainUpLvGiftReq(myGameManager.LocalUpLv.UpLvList[gainIndex].ID);
            
        }
        else
        {
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
        }
    }
    /// <summary>
    /// 回调函数
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.GAIN_UPLV_GIFT:
                UserUpLvRecord temp = new UserUpLvRecord();
                temp.id = myGameManager.LocalUpLv.UpLvList[gainIndex].ID;
                myGameManager.UserInfo.uplvrecord.Add(temp);
                // Reward is read as "type:value"; for example, "2:50" adds 50 to diamond. Type 7
                // adds to expendGemNum and recomputes vip, and type 1 adds to gold. Other types
                // change nothing locally.
                int reward_type = int.Parse(myGameManager.LocalUpLv.UpLvList[gainIndex].Reward.Split(':')[0]);
                int reward_id = int.Parse(myGameManager.LocalUpLv.UpLvList[gainIndex].Reward.Split(':')[1]);
                if (reward_type == 7)
                {
                    myGameManager.UserInfo.expendGemNum += reward_id;
                    // Picks the VIP tier whose Diamond threshold the spent total has reached while
                    // being below the next tier's. This only holds if VipList is in ascending
                    // order of Diamond. With thresholds 0, 100 and 500 and a spent total of 120,
                    // tier index 1 is chosen. If the total is below the first threshold, vip is
                    // left unchanged.
                    for (int y = 0; y < myGameManager.LocalVip.VipList.Count; y++)
                    {
                        if (y == myGameManager.LocalVip.VipList.Count - 1 && myGameManager.UserInfo.expendGemNum >= myGameManager.LocalVip.VipList[y].Diamond)
                        {
                            myGameManager.UserInfo.vip = myGameManager.LocalVip.VipList[y].ID;
                        }
                        else if (myGameManager.LocalVip.VipList[y].Diamond <= myGameManager.UserInfo.expendGemNum && myGameManager.LocalVip.VipList[y + 1].Diamond > myGameManager.UserInfo.expendGemNum)
                        {
                            myGameManager.UserInfo.vip = myGameManager.LocalVip.VipList[y].ID;
                            break;
                        }
                    }
                }
                else if (reward_type == 2)
                {
                    myGameManager.UserInfo.diamond += reward_id;
                }
                else if (reward_type == 1)
                {
                    myGameManager.UserInfo.gold += reward_id;
                }
                GameObject body = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_shengjizengli_01", gainBtn.transform.parent, 4000);
                body.transform.localPosition = new Vector3(-150, 0, 0);
                // Uses the same grey sprite as items that were already claimed, which blocks
                // repeat requests through the sprite check in ClickButtonEffect.
                gainBtn.GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                gainBtn.GetComponentInChildren<UILabel>().text = "已领取";

                // Expects an ActivityPanel(Clone) object to be in the scene when the claim
                // succeeds.
                ActivityPageControl myActivityPageControl = GameObject.Find("ActivityPanel(Clone)").GetComponent<ActivityPageControl>();
                CommonFunctionControl.GetUpLvInHasActivity();
                // After GetUpLvInHasActivity runs, if activity 6 reports isHasActivity == 0, the
                // activity list is re-sorted and rebuilt, and activity 6 is selected.
                if (GetExcelLocalStruct.GetAcitivityStruct(6).isHasActivity == 0)
                {
                    myActivityPageControl.activityListAfterRank = myActivityPageControl.SortActivity(myGameManager.ActivityList);
                    myActivityPageControl.CreateActivityItemAfterUpLv(myActivityPageControl.activityListAfterRank);
                    myActivityPageControl.ClickTheActivityButton(6, true);
                }
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.GAIN_UPLV_GIFT:
                // A failed claim changes nothing, so gainIndex and gainBtn keep their last values.
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    private void ControlAllGiftItemMessage()
    {
        for (int i = 0; i < myGameManager.LocalUpLv.UpLvList.Count; i++)
        {
            GameObject GiftItem = LoadPrefab("Prefabs/ActivitySystem/UpgradeGift/GiftItem", scrollView.transform);
            // Even indices go in the left column and odd ones in the right. Each row sits 100
            // units below the one before, starting at y = 165. For example, i = 3 lands at (196,
            // 65).
            if (i % 2 == 0)
            {
                GiftItem.transform.localPosition = new Vector3(-196, 165 - (i / 2) * 100, 0);
            }
            else
            {
                GiftItem.transform.localPosition = new Vector3(196, 165 - ((i - 1) / 2) * 100, 0);
            }
            GiftItem.transform.FindChild("Condition").GetComponent<UILabel>().text ="条件：lv" + myGameManager.LocalUpLv.UpLvList[i].Lv.ToString();
            GiftItem.transform.FindChild("Content").GetComponent<UILabel>().text = "赠送：" + myGameManager.LocalUpLv.UpLvList[i].Txt;
            Transform gain = GiftItem.transform.FindChild("Gain");
            // The index is carried in the button name so the click handler can parse it back.
            gain.name = "Gain" + i.ToString();
            if (isGainTheGift(myGameManager.LocalUpLv.UpLvList[i].ID))
            {
                gain.GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                gain.GetComponentInChildren<UILabel>().text = "已领取";
            }
            else 
            {
                // Only items whose level requirement the user meets get a click listener; locked
                // items only get the grey sprite.
                if (myGameManager.UserInfo.lv >= myGameManager.LocalUpLv.UpLvList[i].Lv)
                {
                    gain.GetComponentInChildren<UISprite>().spriteName = "landing_btn_shuang";
                    UIEventListener.Get(gain.gameObject).onClick = ClickButtonEffect;
                }
                else
                {
                    gain.GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                }
                gain.GetComponentInChildren<UILabel>().text = "领取";
            }
        }
    }
    /// <summary>
    /// 是否已领取升级礼品
    /// </summary>
    private bool isGainTheGift(int id)
    {
        // Linear search of the claim records by gift id; the success callback adds to this same
        // list.
        for (int i = 0; i < myGameManager.UserInfo.uplvrecord.Count; i++)
        {
            if (myGameManager.UserInfo.uplvrecord[i].id == id)
            {
                return true;
            }
        }
        return false;
    }
}
