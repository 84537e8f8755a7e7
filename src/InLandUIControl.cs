/*
 * Runs the entry panel for the land challenge. On Start it finds the labels and buttons under
 * CommonPath and wires four buttons to one click handler. It then shows the best stage and the
 * used/allowed challenge count, toggles a red dot from three prop counts, and requests the box
 * list. Before each request isChallage is set, and both network callbacks clear it;
 * handleButtonEvent ignores every click while it is set, so the buttons respond only after the
 * server has answered. A LAND_WAR_LIST reply opens the main page and hides this one, while Return,
 * RewardBtn and TeatureOpen switch to other pages.
 */
using System;
using UnityEngine;
using lolprotocol;
using JalbeRex.UI;

public class InLandUIControl : InLandCommonFuc
{
 
    private UILabel oldMaxScore; //历史最高记录

    private UILabel challengeTimes; //挑战次数
    /// <summary>
    /// The Challenge button, found in initButtonEvent; SetLable swaps its Background sprite, so
    /// initButtonEvent must run before SetLable.
    /// </summary>
    private GameObject challageBtn;
    /// <summary>
    /// True while a request sent from this panel is waiting for a reply; handleButtonEvent does
    /// nothing while it is true.
    /// </summary>
    private bool isChallage;
    /// <summary>
    /// When set, Return reactivates this object instead of falling back to currrentMainObject or a
    /// new HeroPanel.
    /// </summary>
    public GameObject lastPage;
    private GameObject teatureRedPoint;

    /// <summary>
    /// Absolute scene path prefixed to child names for GameObject.Find, which only finds active
    /// objects, so the panel must sit under this hierarchy and be active when Start runs.
    /// </summary>
    private string CommonPath = "InlandPanel/FramePanel/InLand/LandContents/";
    private string return_btn_path = "InlandPanel/FramePanel/Frame/Return";
    // Use this for initialization
    void Start()
    {
        // Order matters: initButtonEvent sets challageBtn and teatureRedPoint, and initLabel sets
        // the labels, before SetLable and SetTeatureRedPoint read them.
        initButtonEvent();
        initLabel();
        SetLable();
        // During open-guide ID 5 at step index 2, a guide marker is placed over the Challenge
        // button and its circle is moved to the Player layer.
        if (PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 5 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 2)
        {
            PlayerOpenFucHelp.CreatOpenGuidObject(GameObject.Find(CommonPath + "Challenge"), new Vector3(48f, -7f, 0), new Vector3(-154f, -94f, 0), new Vector3(0, 0, 0), "挑战BOSS");
            GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.openCirtle, LayerMask.NameToLayer("Player"));
        }
        SetTeatureRedPoint();
        LoadNetWork();
        // Set before sending the box-list request so clicks are blocked until
        // onMessageSuccessCallback or onMessageFailCallback clears it.
        isChallage = true;
        GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_BOX_LIST,0,0,0);
    }
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        oldMaxScore = null;
        challengeTimes = null;
        challageBtn = null;
        lastPage = null;
        teatureRedPoint = null;
    }
    private void initLabel()
    {
        oldMaxScore = GameObject.Find(CommonPath + "Progress").GetComponent<UILabel>();
        challengeTimes = GameObject.Find(CommonPath + "BattleTimes").GetComponent<UILabel>();
    }
    public void SetLable()
    {
        oldMaxScore.text = "[81B6CF]历史最高关数：[-][D2FF00]" + GameManager.Instance.InLandStruct.oldMax;
        // Only the first LevyList entry sets the cap; with battleTimes 2 and ChallengeNum 5 this
        // shows 2/5 inside the colour tags.
        challengeTimes.text = "挑战次数：[D2FF00]" + GameManager.Instance.InLandStruct.battleTimes + "[-][3ACDD9]/" + GameManager.Instance.LocalLevy.LevyList[0].ChallengeNum;
        // Same comparison the Challenge click uses, so the button shows the red sprite only when a
        // click will actually send a request.
        if (GameManager.Instance.InLandStruct.battleTimes < (GameManager.Instance.LocalLevy.LevyList[0].ChallengeNum))
        {
            challageBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "boss_btn_honganniu";
        }
        else
        {
            challageBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
        }
    }
    public void SetTeatureRedPoint()
    {
        // Counts of the three badge props 1400034, 1400035 and 1400036; if an ID appears twice in
        // PropList, the last entry wins.
        int Num1 = 0;
        int Num2 = 0;
        int Num3 = 0;
        foreach (GameData.PBUserPropList PBUserPropList in GameManager.Instance.PropInfo.PropList)
        {
            if (PBUserPropList.ID == 1400034)
            {
                Num1 = PBUserPropList.Number;
            }
            else if (PBUserPropList.ID == 1400035)
            {
                Num2 = PBUserPropList.Number;
            }
            else if (PBUserPropList.ID == 1400036)
            {
                Num3 = PBUserPropList.Number;
            }
        }
        // The dot is shown when any of the three counts is positive; activeSelf is checked first
        // so SetActive is only called when the state changes.
        if (Num1 > 0 || Num2 > 0 || Num3 > 0)
        {
            if (!teatureRedPoint.activeSelf)
            {
                teatureRedPoint.SetActive(true);
            }
        }
        else
        {
            if (teatureRedPoint.activeSelf)
            {
                teatureRedPoint.SetActive(false);
            }
        }
    }

    private void initButtonEvent()
    {
        challageBtn = GameObject.Find(CommonPath + "Challenge");
        UIEventListener.Get(challageBtn).onClick = handleButtonEvent;
        UIEventListener.Get(GameObject.Find(CommonPath + "RewardBtn")).onClick = handleButtonEvent;
		GameObject testureGuideBtn = GameObject.Find(CommonPath + "TeatureOpen");
        UIEventListener.Get(testureGuideBtn).onClick = handleButtonEvent;
        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = handleButtonEvent;
        // The red dot is the child named redPoint of the TeatureOpen button.
        teatureRedPoint = testureGuideBtn.transform.FindChild("redPoint").gameObject;
    }

    private void handleButtonEvent(GameObject btn)
    {
        // Every button is gated here, so a click before the first box-list reply, or while a
        // challenge request is pending, has no effect.
        if (!isChallage)
        {
            // Any accepted click resets the open-guide data. During the ID 5 / step 2 guide a
            // Challenge click destroys the three guide objects outright, while other clicks
            // destroy them only if the text and button still exist.
            if (PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 5 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 2 && btn.name == "Challenge")
            {
                PlayerOpenFucHelp.initData();
                Destroy(PlayerOpenFucHelp.openTxt);
                Destroy(PlayerOpenFucHelp.openGuidBtn);
                Destroy(PlayerOpenFucHelp.openCirtle);
            }
            else
            {
                PlayerOpenFucHelp.initData();
                if (PlayerOpenFucHelp.openTxt != null && PlayerOpenFucHelp.openGuidBtn != null)
                {
                    Destroy(PlayerOpenFucHelp.openTxt);
                    Destroy(PlayerOpenFucHelp.openGuidBtn);
                    Destroy(PlayerOpenFucHelp.openCirtle);
                }
            }
            // Dispatch uses the clicked GameObject's name, so the scene objects must keep the
            // names Return, Challenge, RewardBtn and TeatureOpen.
            switch (btn.name)
            {
                case "Return":
                    // Return tries lastPage, then currrentMainObject, and otherwise instantiates
                    // HeroPanel and makes sure it has an enabled HeroPageControl. This panel is
                    // destroyed immediately in every case.
                    if (lastPage != null)
                    {
                        lastPage.SetActive(true);
                    }
                    else if (GetExcelLocalStruct.currrentMainObject != null)
                    {
                        GetExcelLocalStruct.currrentMainObject.SetActive(true);
                    }
                    else
                    {
                        GameObject HeroPanel = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                        if (HeroPanel.GetComponent<HeroPageControl>() == null)
                        {
                            HeroPanel.AddComponent("HeroPageControl");
                        }
                        else if (!(HeroPanel.GetComponent<HeroPageControl>().enabled))
                        {
                            HeroPanel.GetComponent<HeroPageControl>().enabled = true;
                        }
                    }
                    GameObject.DestroyImmediate(this.gameObject);
                    break;
                case "Challenge":
                    // Requests the land war list only when attempts remain; otherwise it plays the
                    // other click sound and nothing else happens.
                    if (GameManager.Instance.InLandStruct.battleTimes < (GameManager.Instance.LocalLevy.LevyList[0].ChallengeNum))
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        isChallage = true;
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_LIST, 0, 0, 0);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;
                case "RewardBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    GameObject badgeObj = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/BadgeExchange", "BadgeExchange");
                    // The new page receives this panel's object in inLandMain before this panel is
                    // hidden.
                    badgeObj.GetComponent<BadgeExchangeUIControl>().inLandMain = this.gameObject;
                    gameObject.SetActive(false);
                    break;
                case "TeatureOpen":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    GameObject teatureObj = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandTeaturePanel", "LandTeaturePanel");
                    teatureObj.GetComponent<TeatureOpenUIControl>().inLandMain = this.gameObject;
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            // GetLandWarList consumes the packet first, then InLandMainPanel is opened with this
            // object as activityObject, and the flag is cleared so the hidden panel accepts clicks
            // again later.
            case NET_MSG_NAME.LAND_WAR_LIST:
                GetLandWarList(packet);
                GameObject inLandMainPage = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainPanel");
                inLandMainPage.GetComponent<InLandMainUIControl>().activityObject = this.gameObject;
                gameObject.SetActive(false);
                isChallage = false;

                break;
            case NET_MSG_NAME.LAND_WAR_BOX_LIST:
                // Box types 1, 2 and 3 fill bronzeID, goldID and diamondID; other types are
                // ignored and a repeated type overwrites the earlier id.
                foreach (OneLandWarBoxList bo in packet.body.landwarboxlist.boxlist)
                {
                    if (bo.type == 1)
                    {
                        GameManager.Instance.InLandStruct.bronzeID = bo.id;
                    }
                    else if (bo.type == 2)
                    {
                        GameManager.Instance.InLandStruct.goldID = bo.id;
                    }
                    else if (bo.type == 3)
                    {
                        GameManager.Instance.InLandStruct.diamondID = bo.id;
                    }
                }
                isChallage = false;
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Cleared for every failed message, so a failed request re-enables the buttons.
        isChallage = false;
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_LIST:
                Debug.Log("消息回调失败: LAND WAR LIST  ERROR");
                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }
}
