/*
 * Asks the player, over the settlement panel, whether to open the time tavern after a hero earned
 * a reward. ControlGainRewardWarnControl fills in the hero's frame, icon and message and wires
 * Return and Ok. Return just closes the prompt, while Ok sends a tavern list request. When the
 * DRAG_REWARDLIST reply succeeds, the callback updates tavern data, closes the prompt, loads the
 * tavern panel and hides the page it replaces so the tavern can go back to it. A failed reply does
 * nothing and leaves the prompt open.
 */
using UnityEngine;
using lolprotocol;

public class GainRewardPromptBoxControl : GameBehaviour
{
    string heroframe_path = "GainRewardPromptBox(Clone)/FramePanel/Frame/Icon";
    string heroicon_path = "GainRewardPromptBox(Clone)/FramePanel/Frame/Hero";
    string content_path = "GainRewardPromptBox(Clone)/FramePanel/Frame/Content";
    string return_btn_path = "GainRewardPromptBox(Clone)/FramePanel/Frame/Return";
    string ok_btn_path = "GainRewardPromptBox(Clone)/FramePanel/Frame/Ok";

    void Awake()
    {



        GameObject FramePanel = transform.FindChild("FramePanel").gameObject;
        CommonFunctionControl.AddTweenScale(FramePanel, CommonFunctionControl.SurfaceType.Middle_small_page);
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

    void ClearAll()
    {
        myGameManager = null;

    }

    /// <summary>
    /// Handles server replies. Only DRAG_REWARDLIST is expected here; any other name is logged as
    /// an error.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.DRAG_REWARDLIST:
                {
                    // The received packet is applied to tavern data first, before the tavern panel
                    // is loaded.
                    CommonFunctionControl.UpDateDragTimeTavernMessage(packet, false);

                    Destroy(gameObject);
                    SetBoxColliderActive("SettlementWinPanel(Clone)", true);


                    // The tavern is loaded under the Camera object and told which page to go back
                    // to: DropPanel if it exists, otherwise BattleScene. That page is then
                    // deactivated.
                    TimeTavernPageControl _tavern = LoadPrefab("Prefabs/TimeTavernSystem/TimeTavernPanel", GameObject.Find("Camera").transform).GetComponent<TimeTavernPageControl>();
                    if (GameObject.Find("DropPanel(Clone)") != null)
                    {
                        _tavern.page_last = GameObject.Find("DropPanel(Clone)");
                        GameObject.Find("DropPanel(Clone)").SetActive(false);
                    }
                    else if (GameObject.Find("BattleScene") != null)
                    {
                        _tavern.page_last = GameObject.Find("BattleScene");
                        GameObject.Find("BattleScene").SetActive(false);
                    }


                    // The settlement panel is kept alive but moved 2000 units up, out of view, and
                    // recorded as the tavern's hero page and last page.
                    if (GameObject.Find("SettlementWinPanel(Clone)") != null)
                    {
                        _tavern.HeroPage = GameObject.Find("SettlementWinPanel(Clone)");
                        _tavern.LastPage = _tavern.HeroPage;
                        GameObject.Find("SettlementWinPanel(Clone)").transform.localPosition = new Vector3(0, 2000, 0);
                    }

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
            // A failed tavern-list reply is ignored, so the prompt stays open and Ok can be
            // pressed again.
            case NET_MSG_NAME.DRAG_REWARDLIST:

                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }


    #region button按打点事件定义

    void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (name)
        {
            case "Return":
                {
                    Destroy(gameObject);
                    SetBoxColliderActive("SettlementWinPanel(Clone)", true);
                    break;
                }
            case "Ok":
                {
                    // Sets the return target to the drop page before the request; everything else
                    // happens in onMessageSuccessCallback once the reply arrives.
                    CommonFunctionControl.myReturnPage = CommonFunctionControl.ReturnPage.DropPage;
                    LoadNetWork();
                    myGameManager.NetworkManager.SendDragRewardListAndGainRewardReq(lolprotocol.CS_CMD.CS_REQ_CMD_TAVERN_GET_LIST, 0, 0);
                    break;

                }

            default:
                {

                    break;
                }
        }
    }

    #endregion

    GameManager myGameManager;

    /// <summary>
    /// Run once after instantiation; heroItemId is matched against the hero IDs in
    /// LocalHero.heroList.
    /// </summary>
    public void ControlGainRewardWarnControl(int heroItemId)
    {
        InitGameManager(GameManager.Instance);
        SetBoxColliderActive("SettlementWinPanel(Clone)", false);

        // Every hero with a matching ID rewrites the panel, so the last match wins. With no match,
        // the frame, icon and text keep their prefab defaults. Quality must be 1..4 for
        // IconFrameColor.
        for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i++)
        {
            if (myGameManager.LocalHero.heroList[i].ID == heroItemId)
            {
                GameObject.Find(heroframe_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHero.heroList[i].Quality-1];
                GameObject.Find(heroicon_path).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHero.heroList[i].Icon;
                // The hero name in green markup, followed by a fixed question in cyan; both pass
                // through ToSBC.
                GameObject.Find(content_path).GetComponent<UILabel>().text = "[90FF00]" + ToSBC("  " + myGameManager.LocalHero.heroList[i].Name) + "[9EFFFD]" + ToSBC("英勇奋战，获得了时光守护者给与的奖励，是否立即去时光酒馆进行查看?");
            }
        }

        


        // Both buttons share ClickButtonEffect, which chooses what to do from the clicked object's
        // name.
        if (GameObject.Find(ok_btn_path) != null)
        {
            GameObject ok_btnObj = GameObject.Find(ok_btn_path);
            UIEventListener.Get(ok_btnObj).onClick = ClickButtonEffect;
        }
        if (GameObject.Find(return_btn_path) != null)
        {
            GameObject return_btnObj = GameObject.Find(return_btn_path);
            UIEventListener.Get(return_btnObj).onClick = ClickButtonEffect;
        }

    }

}
