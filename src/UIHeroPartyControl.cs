/*
 * Drives the hero lineup screen: it handles button clicks and drag drops, checks whether the
 * lineup changed, sends changes to the server and returns to the page that opened the screen. Init
 * must run first, because every callback uses the view and model it stores. "Return" and
 * "GoToBattleButton" record which button was pressed in clickButton and then run the same change
 * check. An unchanged lineup exits at once. A changed one is sent to the server, and only the
 * SET_POSITION success callback rewrites GameManager.Instance.BattleHeroInfo, saves hero data and
 * exits. UIHeroPartyData is the per-hero record that the model hands back for these steps.
 */
using UnityEngine;
using XTool;
using System.Collections.Generic;
using GameData;
using lolprotocol;
using Common.Audio;

/// <summary>
/// 英雄上阵界面处理事件。
/// </summary>
public class UIHeroPartyControl : GameBehaviour, IHeroPartyControl {

    /// <summary>
    /// Records whether Return or GoToBattleButton was pressed. ExitView reads it later, possibly
    /// only after the server reply arrives, so it must be set before ReturnBtnEventCallback runs.
    /// </summary>
    private ClickButton clickButton = ClickButton.BATTLE;
    private UIHeroPartyView view;
    // 英雄上阵Model类。
    private IHeroPartyModel model;

    private IHeroItemBehavior heroItem;
    enum ClickButton {
        RETURN,
        BATTLE
    }
    /// <summary>
    /// Result of IsChangeBattleHero. NoChange exits directly, IsChange sends the lineup to the
    /// server, and NoBattleHero shows an error prompt and keeps the screen open.
    /// </summary>
    enum HeroBattleEvent {
        NoChange,
        IsChange,
        NoBattleHero
    }
    /// <summary>
    /// Stores the view and model and initialises the model; call this before any click, drop or
    /// network callback reaches this object.
    /// </summary>
    public void Init(UIHeroPartyView v, IHeroPartyModel m) {
        view = v;
        model = m;
        model.Init();
    }
    /// <summary>
    /// 当拖动物发生撞击后的调用。
    /// </summary>
    /// <param name="go">槽孔或是英雄头像节点</param>
    /// <param name="draggedObject">拖动物节点</param>
    public void OnDropEvent(GameObject go, GameObject draggedObject) {
        //go 为英雄头像下的donnull主角的物体，mDraggedItem为拖动的物体
        //要拖动的物体在此不为空并且也在拖动中。（辅助条件）
        if (UIItemSlot.mDraggedItem != null && UIHeroCursor.instance.mUICursorBehavior != UIHeroCursor.UICursorBehaviorType.AddBehavior) {
            // 增加阻挡这到的遮罩。
            UIItemSlot.EnableOcclusionMask();
            // Only drops made while a hero is being dragged and the cursor is not in add mode
            // reach this point; those drops take the dragged hero off the lineup.
            UIHeroCursor.Set(this.transform);

            // Resets the cursor mode before running the exit behaviour, so this drop is not
            // treated as an add.
            UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.None;

            heroItem = new HeroExitBehavior(UIItemSlot.mDraggedItem);
            heroItem.Execute();

            // Clearing the shared dragged item makes any further drop event for the same drag fail
            // the guard above, so the hero is removed only once.
            UIItemSlot.mDraggedItem = null;
            UIHeroCursor.Clear();
        }
    }

    /// <summary>
    /// 设置boxCollider是否激活。
    /// </summary>
    /// <param name="_page">此界面的page标识</param>
    /// <param name="_isActive">激活开关</param>
    public void SetBoxColliderActive(string _page,bool _isActive) {
        // Forwards straight to the GameBehaviour base implementation so the interface can expose
        // it.
        base.SetBoxColliderActive(_page, _isActive);
    }

    /// <summary>
    /// 按钮点击回调。
    /// </summary>
    /// <param name="go">上阵界面所有按钮</param>
    public void OnButtonCallback (GameObject go) {
        // Dispatches on the clicked object's name, so the buttons must keep these exact names; any
        // other name only falls through to default and does nothing.
        switch (go.name) {
            //返回按钮的行为。
            case "Return":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // Return and GoToBattleButton share the same save-or-exit path; only this flag
                // differs, and it decides where ExitView goes.
                clickButton = ClickButton.RETURN;
                ReturnBtnEventCallback();
                break;

            //阵容上阵保存按钮触发事件。
            case "GoToBattleButton":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                clickButton = ClickButton.BATTLE;
                ReturnBtnEventCallback();
                break;

            //点击词条的时候，跳出命格详细界面
            case "LuckType":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                List<PBLuckProperty> luckProperty = new List<PBLuckProperty>();

                //命格数据
                PBLuckProperty property = go.GetComponent<UIHeroLuckItem>().luckProperty;
                // A luck item with no property only plays the click sound. Otherwise the single
                // property is wrapped in a one-entry PBLuck and the fate panel is opened under
                // "Camera", with this view as its lastPage.
                if (property != null) {
                    PBLuck luck = new PBLuck();
                    luckProperty.Add(property);
                    luck.luckList.AddRange(luckProperty);
                    //方便第二次打开该界面
                    DoubtfulFatePageControl apc = GameTool.Tool.LoadPrefab("Prefabs/DoubtfulPage/HeroFatePanel", GameObject.Find("Camera").transform).GetComponent<DoubtfulFatePageControl>();

                    apc.lastPage = view.gameObject;
                    apc.myLuck = luck;

                    luckProperty = null;
                }
                break;

            //一键上阵按钮。
            case "Quick":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // The model fills the lineup automatically, then the view runs its new-player
                // guide step for the clicked button.
                model.InitOneKeyHero();
                //处理新手引导。
                view.NewPlayerLeadCallbackForQulick(go);
                break;

            //英雄下阵按钮
            case "FrontHero":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                UIHeroPartyView.HeroButtonEvent frontEvent = UIHeroPartyView.HeroButtonEvent.FrontEvent;
                view.ToggleEventControl(frontEvent);
                UIHeroCursor.Set(view.transform);
                // Front, Middle and Behind map to group 1, 2 and 3 respectively; each toggles the
                // matching view event and points the hero cursor at the view.
                model.SetHeroGroupList(1);
                break;
            case "MiddleHero":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                UIHeroPartyView.HeroButtonEvent middleEvent = UIHeroPartyView.HeroButtonEvent.MiddleEvent;
                view.ToggleEventControl(middleEvent);
                UIHeroCursor.Set(view.transform);
                model.SetHeroGroupList(2);
                break;
            case "BehindHero":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                UIHeroPartyView.HeroButtonEvent behindEvent = UIHeroPartyView.HeroButtonEvent.BehindEvent;
                view.ToggleEventControl(behindEvent);
                UIHeroCursor.Set(view.transform);
                model.SetHeroGroupList(3);
                break;
            case "Help":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                HelpPageControl parControl = GameTool.Tool.LoadPrefab("Prefabs/HelpSystem/HelpPanel", (GameObject.Find("Camera").transform)).GetComponent<HelpPageControl>();
                parControl.lastPage = this.view.gameObject;
                parControl.currentId = 2;
                // The lineup view is hidden rather than destroyed and is handed to the help panel
                // as lastPage.
                this.view.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 返回按钮回调。
    /// </summary>
    private void ReturnBtnEventCallback () {
        HeroBattleEvent battleEvent = IsChangeBattleHero();
        switch (battleEvent) {
            case HeroBattleEvent.NoChange:
                ExitView();
                break;
            case HeroBattleEvent.IsChange:
                // 把数据统一发送到服务器端。
                SendAddHeroInfoToServer();
                break;
            case HeroBattleEvent.NoBattleHero:
                // The server holds a lineup but the screen now has none. An error prompt with
                // CE_POSITION_SET is shown under TeamPanel(Clone)/BGPanel, and nothing is saved or
                // exited.
                GameObject go = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("TeamPanel(Clone)/BGPanel").transform);
                ErrorPromptControl have =  go.GetComponent<ErrorPromptControl>();
                have.initErrorControl(this.view.gameObject, ErrorType.warning, ERRNO.CE_POSITION_SET);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 检测上阵数据是否发生改变。
    /// </summary>
    private HeroBattleEvent IsChangeBattleHero () {
        // Compares the lineup last accepted by the server with the model's current one. Example
        // traces: server 0 and model 0 gives NoChange; server 3 and model 0 gives NoBattleHero;
        // server 2 and model 3 gives IsChange; server 3 and model 3 with the same heroes but one
        // moved gives IsChange. An empty model list never yields IsChange.
        PBBattleHero currentBattle = GameManager.Instance.BattleHeroInfo;
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);
        if (currentBattle.BattleHeroList.Count == 0 && heroPartyList.Count == 0) {
            return HeroBattleEvent.NoChange;
        } else if (currentBattle.BattleHeroList.Count > 0 && heroPartyList.Count == 0) {
            return HeroBattleEvent.NoBattleHero;
        } else if (currentBattle.BattleHeroList.Count != heroPartyList.Count) {
            return HeroBattleEvent.IsChange;
        } else {
            int count = currentBattle.BattleHeroList.Count;
            for (int i = 0; i < count; i++) {
                // Matching is by server ID, so the two lists may be in any order; only membership
                // and Position matter.
                UIHeroPartyData partyData = heroPartyList.Find(a => a.ServerID == currentBattle.BattleHeroList[i].ID);
                if (partyData == null) {
                    return HeroBattleEvent.IsChange;
                }
                if (partyData.Position != currentBattle.BattleHeroList[i].Position) {
                    return HeroBattleEvent.IsChange;
                }
            }
            return HeroBattleEvent.NoChange;
        }
    }

    /// <summary>
    /// 退出时候,判断到哪个界面去。
    /// </summary>
    private void ExitView() {
        if (clickButton == ClickButton.RETURN) {
            SetReturnViewMotion();
        } else {
            SetBattleViewMotion();
        }
    }

    /// <summary>
    /// 返回按钮返回
    /// </summary>
    private void SetReturnViewMotion () {
        
        // mainObject is the page that opened the lineup screen, and it is identified by its clone
        // name. Arena pages get their opponent slot refreshed from the new lineup before being
        // shown, then the lineup view is destroyed immediately.
        if (view.mainObject != null) {
            if (view.mainObject.name == "ArenaPagePanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                // Must run before the arena page reads its hero info, because it writes the
                // strongest hero and total battle value into ArenaInfo.oneEnemy[0].
                SetArenaPageHeroInfo();
                ArenaPageMessageControl apmc = view.mainObject.GetComponent<ArenaPageMessageControl>();
                apmc.InitArenaPageHeroInfo();
                apmc.setEnemyMessageControl(0);
                NGUITools.DestroyImmediate(view.gameObject);
            }else if(view.mainObject.name == "ArenaRankPanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                SetArenaPageHeroInfo();
                NGUITools.DestroyImmediate(view.gameObject);
            } else if (view.mainObject.name == "ArenaBattlePagePanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                SetArenaPageHeroInfo();
                // Rebuilds the enemy position display from oneEnemy[0], the current BattleHeroInfo
                // and the full hero list.
                view.mainObject.GetComponent<EnemyPositionMessagePageControl>().ControlEnemyPositionMessageMessage(GameManager.Instance.ArenaInfo.oneEnemy[0],
                                                                                        GameManager.Instance.BattleHeroInfo, GameManager.Instance.HeroInfoList, true);
                NGUITools.DestroyImmediate(view.gameObject);
            } else if (view.mainObject.name == "RuneLandPanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                view.mainObject.transform.localPosition = Vector3.zero;
                NGUITools.DestroyImmediate(view.gameObject);
            } else {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                NGUITools.DestroyImmediate(view.gameObject);
            }
        } else {
            GameObject toHero = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
            HeroPageControl toHeroControl = toHero.GetComponent<HeroPageControl>();
            toHeroControl.updateUserInfoData();
        }
    }
    /// <summary>
    /// 确认并返回按钮的返回动作
    /// </summary>
    private void SetBattleViewMotion () {
        // Unlike the Return path, the rank and battle-page sources continue on to the arena page
        // referenced by their controls. The source page is destroyed as well as the lineup view.
        if (view.mainObject != null) {
            if (view.mainObject.name == "ArenaPagePanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                SetArenaPageHeroInfo();
                ArenaPageMessageControl apmc = view.mainObject.GetComponent<ArenaPageMessageControl>();
                apmc.InitArenaPageHeroInfo();
                apmc.setEnemyMessageControl(0);
                NGUITools.DestroyImmediate(view.gameObject);
            } else if (view.mainObject.name == "ArenaRankPanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                // The arena page is taken from the rank control before the rank panel is
                // destroyed; after that the reference would no longer be reachable.
                ArenaRankPageControl arpc = view.mainObject.GetComponent<ArenaRankPageControl>();
                GameObject arenaPage = arpc.arenaPage;
                arenaPage.SetActive(true);
                SetArenaPageHeroInfo();
                ArenaPageMessageControl apmc = arenaPage.GetComponent<ArenaPageMessageControl>();
                apmc.InitArenaPageHeroInfo();
                apmc.setEnemyMessageControl(0);
                NGUITools.SetActive(view.mainObject, false);
                NGUITools.DestroyImmediate(view.mainObject);
                NGUITools.DestroyImmediate(view.gameObject);
            } else if (view.mainObject.name == "ArenaBattlePagePanel(Clone)") {                
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                EnemyPositionMessagePageControl epmpc = view.mainObject.GetComponent<EnemyPositionMessagePageControl>();
                GameObject arenaPage = epmpc.arenaPage;
                arenaPage.SetActive(true);
                SetArenaPageHeroInfo();
                ArenaPageMessageControl apmc = arenaPage.GetComponent<ArenaPageMessageControl>();
                apmc.InitArenaPageHeroInfo();
                apmc.setEnemyMessageControl(0);
                NGUITools.SetActive(view.mainObject, false);
                NGUITools.DestroyImmediate(view.mainObject);
                NGUITools.DestroyImmediate(view.gameObject);
            } else if (view.mainObject.name == "RuneLandPanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                view.mainObject.transform.localPosition = Vector3.zero;
                NGUITools.DestroyImmediate(view.gameObject);
            } else if (view.mainObject.name == "GradeBossPanel(Clone)" || view.mainObject.name == "DropPanel(Clone)" || view.mainObject.name == "ChipRobPanel(Clone)") {
                NGUITools.SetActive(view.gameObject, false);
                NGUITools.SetActive(view.mainObject, true);
                NGUITools.DestroyImmediate(view.gameObject);
            } else {
                // A non-zero isNewlbeLead hands control to the view's guide step. Otherwise a
                // CheckPointPanel is opened and given the originating page as HeroPage before the
                // lineup view is destroyed.
                if (GameManager.Instance.NewlbeLeadStruct != null && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) {
                    view.NewPlayerLeadCallbackForBattle();
                } else {
                    NGUITools.SetActive(view.gameObject, false);
                    GameObject checkPointPage = LoadPrefab("Prefabs/CheckPointPage/CheckPointPanel",GameObject.Find("UI Root/Camera").transform);
                    CheckPointPageControl cppc = checkPointPage.GetComponent<CheckPointPageControl>();
                    cppc.HeroPage = view.mainObject;
                    NGUITools.DestroyImmediate(view.gameObject);
                }
            }            
        } else {
            //处理新手引导。
            if (GameManager.Instance.NewlbeLeadStruct != null && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) {
                view.NewPlayerLeadCallbackForBattle();
            } else {
                GameObject toHero = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                HeroPageControl toHeroControl = toHero.GetComponent<HeroPageControl>();
                toHeroControl.updateUserInfoData();
            }
        }
    }

    /// <summary>
    /// Sorts the lineup by Battle in descending order so that index 0 is the strongest hero. For
    /// example, battles 500, 800 and 300 sort to 800, 500, 300, and the hero with 800 is chosen. An
    /// empty lineup leaves the arena info untouched. Writes into oneEnemy[0], so that array needs
    /// at least one entry.
    /// </summary>
    private void SetArenaPageHeroInfo() {
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);
        if (heroPartyList.Count > 0) {
            heroPartyList.Sort((a, b) => {
                return b.Battle.CompareTo(a.Battle);
            });
            int lastHighHeroId = heroPartyList[0].ID;
            int battleCount = 0;
            model.LoadAddHeroBattleCount(ref battleCount);
            XDebug.Log("HighHeroId:" + lastHighHeroId + ",TotalBattleCount:" + battleCount);
            GameManager.Instance.ArenaInfo.oneEnemy[0].heroId = lastHighHeroId;
            GameManager.Instance.ArenaInfo.oneEnemy[0].battlePower = battleCount;
        }
    }
    #region 将上阵数据发送服务器

    //发送上阵切换请求
    private void SendAddHeroInfoToServer () {
        // Only reached on IsChange, which never happens when the model list is empty, so
        // heroPartyList[0] below always exists.
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);

        heroPartyList.Sort((a, b) => {
            return b.Battle.CompareTo(a.Battle);
        });

        // Takes the model-side ID of the strongest hero, not the ServerID used in the lineup
        // entries.
        int lastHighHeroId = heroPartyList[0].ID;

        LoadNetWork();
        PBBattleHero battleHero = new PBBattleHero();
        // Each entry carries the hero's ServerID, its Position and its luck entries; these are the
        // same fields IsChangeBattleHero compares.
        foreach (UIHeroPartyData data in heroPartyList) {
            PBBattleHeroList battleHeroList = new PBBattleHeroList();
            battleHeroList.ID = data.ServerID;
            battleHeroList.Position = data.Position;
            battleHeroList.luck.AddRange(data.LuckID);
            battleHero.BattleHeroList.Add(battleHeroList);
        }

        int battleCount = 0;
        model.LoadAddHeroBattleCount(ref battleCount);

        // BattleHeroInfo is not changed here; it is updated only when the success callback
        // arrives, so a failed request leaves the old lineup as the reference.
        GameManager.Instance.NetworkManager.SendSetPositionReq(CS_CMD.CS_REQ_CMD_CHANGE_POSITION, battleHero, lastHighHeroId, battleCount);
    }

    //更新上阵数据
    private void HandleSetPositionSuccessMessage () {
        // Rewrites the shared BattleHeroInfo in place with the same mapping used for the request,
        // so a later IsChangeBattleHero returns NoChange. It then saves every hero locally and
        // exits toward the destination chosen by clickButton.
        PBBattleHero battleHero = GameManager.Instance.BattleHeroInfo;
        battleHero.BattleHeroList.Clear();
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);
        for (int i = 0, count = heroPartyList.Count; i < count; i++) {
            PBBattleHeroList battleHeroList = new PBBattleHeroList();
            battleHeroList.ID = heroPartyList[i].ServerID;
            battleHeroList.Position = heroPartyList[i].Position;
            battleHeroList.luck.AddRange(heroPartyList[i].LuckID);
            battleHero.BattleHeroList.Add(battleHeroList);
        }
        for (int i = 0; i < GameManager.Instance.HeroInfoList.HeroListInfo.Count; i++) {
            HeroCommonFunctions.SaveLocalHeroData(GameManager.Instance.HeroInfoList.HeroListInfo[i]);
        }
        ExitView();
    }
    #endregion

    #region 消息成功或失败的回掉
    /// <summary>
    /// 成功的消息回掉
    /// </summary>
    /// <param name="name">消息名</param>
    /// <param name="packet">服务器端的数据</param>
    protected override void onMessageSuccessCallback (NET_MSG_NAME name, SCPackage packet) {
        switch (name) {
            // SET_POSITION is the only message this screen handles; any other message name is
            // logged as an error.
            case NET_MSG_NAME.SET_POSITION:
                XDebug.Log("消息回调成功: 上阵数据成功");
                HandleSetPositionSuccessMessage();
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback (NET_MSG_NAME name) {
        switch (name) {
            // On failure the screen stays open and BattleHeroInfo keeps the previous lineup.
            case NET_MSG_NAME.SET_POSITION:
                XDebug.Log("英雄上阵失败!!");
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    #endregion
}
/// <summary>
/// Per-hero record returned by the model's LoadAddHeroList. The controller reads ID for the
/// strongest-hero report, ServerID and Position to match and send the lineup, Battle for sorting,
/// and LuckID for the luck entries.
/// </summary>
public class UIHeroPartyData {
    /// <summary>
    /// Copied as a whole into each outgoing lineup entry's luck list.
    /// </summary>
    public List<PBHeroLuck> LuckID;
    #region 英雄的基本基础属性区域
    public int ID {  // 英雄ID
        get;set;
    }

    public int ServerID {
        get;
        set;
    }
    public string Name {  // 英雄名称
        get;
        set;
    }
    public int Camp {
        get;
        set;
    }

    public int Weapon {
        get;  // 主武器类型
        set;
    }
    public int Type { // 英雄类型
        get;
        set;
    }
    public int Group { // 阵容站位
        get;
        set;
    }
    public int Position { // 四方讯位置
        get;
        set;
    }
    /// <summary>
    /// Sort key for picking the strongest hero; a higher value sorts first.
    /// </summary>
    public int Battle {
        get;
        set;
    }
    public int Qulity {
        get;
        set;
    }
    #endregion
    #region 英雄样式
    public int Lv {
        get;
        set;
    }
    public string Icon {  // 英雄icon
        get;
        set;
    }
    #endregion
    #region 多态性使用值
    public bool isAdd {
        get;
        set;
    }
    public Transform parent {
        get;
        set;
    }
    #endregion
    public override string ToString() {
        // Intended for logging; ID, Position, Type, Qulity and Icon are left out.
        string t = string.Format(" Hero List Name:{0} , ServerID:{1}, LV:{2} ,Battle:{3}, Group:{4}, Camp:{5},Weapon:{6}", Name, ServerID, Lv, Battle, Group, Camp, Weapon);
        return t;
    }
}
