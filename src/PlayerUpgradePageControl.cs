/*
 * Shows the level-up panel for a change from downPlayerLv to upPlayerLv. It fills the panel's
 * labels with the before and after values of level, stamina, stamina cap and hero cap, and lists
 * the functions unlocked in that range. While the panel is open, it blocks clicks on the battle
 * settlement panel and switches off colliders on the panels beneath. The Return handler restores
 * them, may finish a novice guide step or start the first function-open guide whose level was
 * crossed, and then destroys the panel. Set the two levels and isBattle before Start runs, because
 * Start reads them only once to fill the labels.
 */
using UnityEngine; 
using GameData; 

public class PlayerUpgradePageControl : GameBehaviour { 

    /// <summary>
    /// Level before the upgrade; labels, unlock lists and guide checks treat levels in
    /// (downPlayerLv, upPlayerLv] as newly reached.
    /// </summary>
    public int downPlayerLv = 0; 
    public int upPlayerLv = 0; 
    public bool isBattle = false; // false 手动点击升级 true 战斗胜利 
    GameManager myGameManager; 

    /// <summary>
    /// Panel loaded by the Return handler for a function-open guide; kept only to set its sprite
    /// and text.
    /// </summary>
    GameObject PlayerOpenStart; 

    /// <summary>
    /// Scene paths of the panel rows; each row has Up and Down child labels, except Functiom, which
    /// has Content, so these paths must match the panel's hierarchy.
    /// </summary>
    string grade_path = "LevelUpPanel(Clone)/FramePanel/Frame/Grade"; 
    string phy_path = "LevelUpPanel(Clone)/FramePanel/Frame/Phy"; 
    string heroLimit_path = "LevelUpPanel(Clone)/FramePanel/Frame/HeroLimit"; 
    string phyLimit_path = "LevelUpPanel(Clone)/FramePanel/Frame/PhyLimit"; 
    string functiom_path = "LevelUpPanel(Clone)/FramePanel/Frame/Functiom"; 
    string return_btn_path = "LevelUpPanel(Clone)/FramePanel/Frame/Return"; 
    // Use this for initialization 
    void Start () { 
        // Stops the settlement panel from reacting while this panel is on top; the Return case
        // sets the flag back to true, so the two must stay paired.
        if (GameObject.Find("SettlementWinPanel(Clone)")) { 
            GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().isCanclick = false; 
        } 

        SetBoxColliderActive("SettlementWinPanel(Clone)", false); 
        SetBoxColliderActive("AchieveGet", false); 
        SetBoxColliderActive("GainRewardPromptBox(Clone)", false); 

        myGameManager = GameManager.Instance; 
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.shengji); 
        GameObject.Find(grade_path + "/Up").GetComponent<UILabel>().text = upPlayerLv.ToString(); 
        GameObject.Find(grade_path + "/Down").GetComponent<UILabel>().text = downPlayerLv.ToString(); 

        // The previous stamina cap is derived from the current one, counting 2 per level but only
        // for levels up to 30. Example: with PhyReLimit 80 and levels 20 to 25 it shows 80 - 5*2 =
        // 70; with levels 28 to 32 only 30 - 28 = 2 levels count, giving PhyReLimit - 4; from
        // level 30 or above it shows the fixed 90.
        if (upPlayerLv <= 30) { 
            GameObject.Find(phyLimit_path + "/Down").GetComponent<UILabel>().text = (myGameManager.UserInfo.PhyReLimit - (upPlayerLv - downPlayerLv) * 2).ToString(); 
        } else if (downPlayerLv >= 30) { 
            GameObject.Find(phyLimit_path + "/Down").GetComponent<UILabel>().text = "90"; 
        } else { 
            GameObject.Find(phyLimit_path + "/Down").GetComponent<UILabel>().text = (myGameManager.UserInfo.PhyReLimit - (30 - downPlayerLv) * 2).ToString(); 
        } 

        GameObject.Find(phyLimit_path + "/Up").GetComponent<UILabel>().text = myGameManager.UserInfo.PhyReLimit.ToString(); 

        // Each level adds 10 stamina, and the code treats phyRe as the pre-upgrade value after a
        // battle and as the post-upgrade value after a manual upgrade. Example: phyRe 50 with
        // levels 4 to 6 shows 50 to 70 after a battle, but 30 to 50 after a manual upgrade.
        if (isBattle) { 
            GameObject.Find(phy_path + "/Up").GetComponent<UILabel>().text = (myGameManager.UserInfo.phyRe + (upPlayerLv - downPlayerLv) * 10).ToString(); 
            GameObject.Find(phy_path + "/Down").GetComponent<UILabel>().text = myGameManager.UserInfo.phyRe.ToString(); 
        } else { 
            GameObject.Find(phy_path + "/Down").GetComponent<UILabel>().text = (myGameManager.UserInfo.phyRe - (upPlayerLv - downPlayerLv) * 10).ToString(); 
            GameObject.Find(phy_path + "/Up").GetComponent<UILabel>().text = myGameManager.UserInfo.phyRe.ToString(); 
        } 

        // Hero cap is three per level, e.g. level 6 shows 18.
        GameObject.Find(heroLimit_path + "/Up").GetComponent<UILabel>().text = (upPlayerLv * 3).ToString(); 
        GameObject.Find(heroLimit_path + "/Down").GetComponent<UILabel>().text = (downPlayerLv * 3).ToString(); 

        // Joins the names of every function whose OpenLv lies in (downPlayerLv, upPlayerLv],
        // separated by 、, with no separator before the first name; if none qualify, the whole
        // Functiom row is destroyed rather than shown empty.
        string functiom = string.Empty; 
        for (int i = 0; i < myGameManager.LocalPlayFucOpen.PlayOpenList.Count; i++) { 
            if (myGameManager.LocalPlayFucOpen.PlayOpenList[i].OpenLv > downPlayerLv && myGameManager.LocalPlayFucOpen.PlayOpenList[i].OpenLv <= upPlayerLv) { 
                if (functiom == string.Empty) { 
                    functiom += myGameManager.LocalPlayFucOpen.PlayOpenList[i].Name; 
                } else { 
                    functiom = functiom + "、" + myGameManager.LocalPlayFucOpen.PlayOpenList[i].Name; 
                } 
            } 
        } 

        if (functiom == string.Empty) Destroy(GameObject.Find(functiom_path)); 
        else GameObject.Find(functiom_path + "/Content").GetComponent<UILabel>().text = functiom; 

        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = this.ClickButtonEffect; 


        // Runs only while the novice guide is active and this upgrade crosses level 3. Any step ID
        // above 33 is forced to 35, and a guide overlay is built around the Return button. The
        // copy button it provides gets this same handler, and the real Return button is hidden
        // until the Return handler shows it again.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0 && downPlayerLv < 3 && upPlayerLv >= 3 ) { 
            if (myGameManager.NewlbeLeadStruct.currentID > 33) { 
                myGameManager.NewlbeLeadStruct.currentID = 35; 
                GetExcelLocalStruct.newleaedObject = GameObject.Find(return_btn_path); 
                HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("NGUI"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID)); 
                UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = this.ClickButtonEffect; 

                GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.newLeadFather, LayerMask.NameToLayer("NGUI")); 

                GetExcelLocalStruct.newleaedObject.SetActive(false); 

            } 
        } 

    } 

    /// <summary>
    /// Reports the player's current level to the profiler and channel whenever the panel is
    /// destroyed, looking up the server name by the user's serverID; dropping the manager and
    /// unloading unused assets then frees what the panel loaded.
    /// </summary>
    void OnDestroy() { 
        ChannelManager.Instance.profilerTool.SetUserLevel(GameManager.Instance.UserInfo.lv); 
        ChannelManager.Instance.mChannel.SendExtData( "levelUp", GameManager.Instance.UserInfo.uid.ToString(), GameManager.Instance.UserInfo.name, GameManager.Instance.UserInfo.lv, 
            GameManager.Instance.UserInfo.serverID, GameManager.Instance.LocalServer.PBServerNameList.Find(a => a.ID == GameManager.Instance.UserInfo.serverID).Name, 
            GameManager.Instance.UserInfo.diamond, GameManager.Instance.UserInfo.vip, "无帮派"); 
        myGameManager = null; 
        Resources.UnloadUnusedAssets(); 
    } 


    /// <summary>
    /// Plays the click sound for any button but acts only on one named Return.
    /// </summary>
    void ClickButtonEffect(GameObject Button) { 
        string name = Button.name; 
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
        switch (name) { 
            case "Return": 
                if (GameObject.Find("SettlementWinPanel(Clone)")) { 
                    GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().isCanclick = true; 
                } 
                SetBoxColliderActive("SettlementWinPanel(Clone)", true); 
                SetBoxColliderActive("AchieveGet", true); 
                SetBoxColliderActive("GainRewardPromptBox(Clone)", true); 

                // Finishes guide step 35 set in Start. It saves the step per user in PlayerPrefs
                // and saves the battle heroes' exp and level while the settlement panel still
                // exists. It advances to step 36, moves the guide button back under its original
                // parent before destroying the copy, and shows the real Return button again. Only
                // after the save does it remove the settlement panel and load the UI scene.
                if (downPlayerLv < 3 && upPlayerLv >= 3 && myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) { 
                    if (myGameManager.NewlbeLeadStruct.currentID == 35) { 
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct .currentID ); 
                        if (GameObject.Find("SettlementWinPanel(Clone)")) { 
                            GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().SaveBattleHeroExpAndLv(); 
                        } 
                        myGameManager.NewlbeLeadStruct.currentID ++; 
                        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform; 
                        DestroyImmediate(PlayerOpenFucHelp.newCopyBtn); 
                        GetExcelLocalStruct.newleaedObject.SetActive(true); 
                        DestroyImmediate(GameObject.Find("SettlementWinPanel(Clone)")); 

                        JalbeRex.UI.SceneLoadingComponent.LoadScene(JalbeRex.UI.SceneName.UI); 
                    } 
                } 


                // Starts the guide for the first function in list order whose GuideLv was crossed,
                // skipping ID 1; the break means at most one guide starts per upgrade, even when
                // several levels were gained.
                foreach (var item in GameManager.Instance.LocalPlayFucOpen.PlayOpenList) { 
                    if (downPlayerLv < item.GuideLv && item.GuideLv <= upPlayerLv && item.ID != 1) { 
                        PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty = item; 
                        PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid = true; 
                        PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex = 1; 
                        PlayerOpenStart = GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/PlayOpenFucPanel", "PlayOpenFucPanel"); 
                        UISprite sprite = PlayerOpenStart.transform.FindChild("maskSprite").GetComponent<UISprite>(); 
                        sprite.spriteName = item.Txt; 
                        sprite.MakePixelPerfect(); 
                        PlayerOpenStart.transform.FindChild("OpenTxt/Label").GetComponent<UILabel>().text = "已开启！" + item.Name; 

                        if (GameObject.Find("SettlementWinPanel(Clone)")) { 
                            GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().SaveBattleHeroExpAndLv(); 
                        } 

                        // Records the guide on the server, in the model guide helper, and in local
                        // GuideInfo, where the local entry is added only for a moduleID other than
                        // 1.
                        myGameManager.NetworkManager.SendFunctionGuideReq(item.moduleID, 1); 

                        PlayerOpenModelGuideHelp.mInstance.SetModelGuideSetup(item.moduleID, 1, 0); 

                        FunctionGuideControl.isFunctionGuide = true; 
                        if (item.moduleID != 1) { 
                            OneUserGuide tmpOneUserGuide = new OneUserGuide(); 
                            tmpOneUserGuide.type = item.moduleID; 
                            tmpOneUserGuide.num = 1; 
                            myGameManager.GuideInfo.oneguide.Add(tmpOneUserGuide); 
                        } 
                        // Unlocking the PyvpOpenType function also adds a prop locally.
                        if (item.moduleID == (int)FucOpenType.PyvpOpenType) { 
                            TeatureOpenUIControl.AddOnePropToLocal(PropType.PowerPropType, 1400034, 10); 
                        } 

                        break; 
                    } 
                } 

                // The panel is destroyed on Return whether or not a guide started, which runs the
                // reporting in OnDestroy.
                Destroy(gameObject); 

                break; 
            default: break; 
        } 
    } 

} 
