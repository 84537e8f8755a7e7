/*
 * Daily honour reward box shown over the arena page. Start binds the GameManager, wires Ok and
 * Return, and fills the message, which also works out the reward and turns off the arena page's
 * colliders while the box is open. Ok sends the claim request. Its success reply adds the reward
 * locally, marks it claimed, refreshes the arena rank button and closes the box. Return closes it
 * with no request.
 */
using UnityEngine;

using lolprotocol;
using GameData;

public class EverydayGiftPageControl : GameBehaviour
{
    string content_path = "EverydayGiftPromptBox(Clone)/FramePanel/Frame/Content";
    string ok_btn_path = "EverydayGiftPromptBox(Clone)/FramePanel/Frame/Ok";
    string return_btn_path = "EverydayGiftPromptBox(Clone)/FramePanel/Frame/Return";

    /// <summary>
    /// Reward worked out as section times 10, so section 3 gives 30; it is added to UserInfo.honor
    /// only when the claim succeeds.
    /// </summary>
    private int honour;

    GameManager myGameManager;

    void Start()
    {
        // The manager must be bound first, since both later steps read it.
        InitGameManager(GameManager.Instance);
        AddAllButton();
        ControlEverydayGiftContent();
    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        myGameManager = null;
    }

    private void ClickButtonEffect(GameObject Button)
    {
        string buttonName = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
        // New-player guide objects are turned back on when the guide flag is 0 and both are
        // hidden, before either button is handled.
        if (PlayerOpenFucHelp.openTxt != null && PlayerOpenFucHelp.openGuidBtn != null && myGameManager.NewlbeLeadStruct.isNewlbeLead == 0 &&
            PlayerOpenFucHelp.openTxt.activeSelf == false && PlayerOpenFucHelp.openGuidBtn.activeSelf == false)
        {
            PlayerOpenFucHelp.openTxt.SetActive(true);
            PlayerOpenFucHelp.openGuidBtn.SetActive(true);
            PlayerOpenFucHelp.openCirtle.SetActive(true);
        }
        switch (buttonName)
        {
            case "Ok":
                // Nothing is granted here; the reward is applied in the success reply.
                LoadNetWork();
                myGameManager.NetworkManager.SendDragArenaGiftListAndGainHonourAndAddNum(CS_CMD.CS_REQ_CMD_SPORT_REWARD_HONOR_REQ);
                break;
            case "Return":
                // Return restores clicks on the arena page and shows the new-lead guide's parent
                // again if one exists.
                Destroy(gameObject);
                ArenaPageMessageControl arenaPage = GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>();
                SetBoxColliderActive("ArenaPagePanel(Clone)", true);
                if (PlayerOpenFucHelp.newLeadFather != null)
                {
                    PlayerOpenFucHelp.newLeadFather.transform.parent.gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.GAIN_HONOUR:
                // Adds the locally computed honour, not a value from the reply, and sets
                // honorstatus to 1.
                myGameManager.UserInfo.honor += honour;
                myGameManager.UserInfo.honorstatus = 1;
                ArenaPageMessageControl arenaPage = GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>();
                arenaPage.ControlRankButtonFunction();
                SetBoxColliderActive("ArenaPagePanel(Clone)", true);
                if (PlayerOpenFucHelp.newLeadFather != null)
                {
                    PlayerOpenFucHelp.newLeadFather.transform.parent.gameObject.SetActive(true);
                }
                Destroy(gameObject);
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // A failed claim is ignored and the box stays open.
        switch (name)
        {
            case NET_MSG_NAME.GAIN_HONOUR:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    public void ControlEverydayGiftContent()
    {
        SetBoxColliderActive("ArenaPagePanel(Clone)", false);
        // honour is set even when no section entry matches; the message is written for every
        // matching entry, and with none the prefab text stays.
        honour = myGameManager.UserInfo.section * 10;
        for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
        {
            if (myGameManager.LocalSportLv.SportLvList[i].ID == myGameManager.UserInfo.section)
            {
                GameObject.Find(content_path).GetComponent<UILabel>().text = 
                "[9EFFFD]" + ToSBC("  您当前的段位是") + "[90FF00]" + ToSBC(myGameManager.LocalSportLv.SportLvList[i].Name) + "[9EFFFD]" +
                ToSBC("，发放荣誉") + "[FF7D00]" + honour + "[9EFFFD]" + ToSBC("。段位越高每日领取的荣誉越多哦！");

            }
        }
    }

    private void AddAllButton()
    {
        AddButton(ok_btn_path);
        AddButton(return_btn_path);
    }
    private void AddButton(string path)
    {
        // Paths not found in the scene are skipped.
        if (GameObject.Find(path) != null)
        {
            GameObject _button = GameObject.Find(path);
            UIEventListener.Get(_button).onClick = ClickButtonEffect;
        }
    }
}
