/*
 * Receives every server reply for the client, decodes it as a protobuf SCPackage and routes it by
 * command code to one handler per command. Each handler reads head.errno and passes either the
 * package or the error number to the UI component that should react. This component owns the
 * NetworkManager: Start or one of the reset methods builds it, registers onReceiveMessage as its
 * receiveMessage handler and publishes it on GameManager, and Update pumps it once per frame. A
 * handler finds its receiver in the shared _gameBehaviour field or by looking up active scene
 * objects by name, and several first update global state on GameManager or static helpers.
 * Achievement-wall pushes fill a queue that drives a repeating creatPushPage poll;
 * onMessageSuccessCallback merges an ACHIEVEWALL_LIST result and opens the push pages.
 */
using UnityEngine;
using UnityNetwork;
using lolprotocol;
using System.IO;
using GameData;
using GameTool;
using System;
using XTool;

/// <summary>
/// Derives from GameBehaviour, whose onMessageSuccessCallback and onMessageFailCallback hooks are
/// overridden at the end of the class. handleUpdateBattleInfo reports to this component's own
/// inherited ReceiveMessageSuccess and ReceiveMessageFail instead of to a panel. The class keeps no
/// per-request state: every reply is judged only by its command code, its errno and which scene
/// objects are active when it arrives.
/// </summary>
public class NetworkHandle : GameBehaviour
{
    //网络管理类
    private NetworkManager networkManager;
    //心跳包
    private HeatBeat _heatBeat;
	
	/// <summary>
	/// Receiver that many handlers prefer for results. It is public and assigned from outside this
	/// class. When it is null, a handler either falls back to a panel found by name or drops the
	/// reply, depending on the command; a few handlers ignore it entirely and look only at named
	/// panels.
	/// </summary>
	public GameBehaviour _gameBehaviour;

    /// <summary>
    /// Connects only when Unity reports some form of reachability. With no network the manager
    /// stays null, Update does nothing, and no connection exists until a reset method or the
    /// NetworkManager setter supplies one.
    /// </summary>
    void Start()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            initNetWork();
        }
    }
    /// <summary>
    /// Drives the manager once per frame. The null check covers the case where Start found no
    /// network and no reset has happened yet.
    /// </summary>
    void Update()
    {
        //从网络层更新数据
        if (networkManager != null)
        {
            networkManager.Update();
        }
    }
    /**
     * 初始化网络连接
     * **/
    private void initNetWork()
    {
        // Builds the login connection from the Config address and port. The receiveMessage handler
        // is registered before initNetWork starts the connection, the same order every reset
        // method uses.
        networkManager = new NetworkManager();
        networkManager.AddHandler("receiveMessage", onReceiveMessage);

        //初始化网络
        Debug.Log(this.name + "-->:initNetWork");
		networkManager.initNetWork(Config.IP_Extranet_Login,Config.Port_Login);
		// Only this path records the address and port on GameManager; the reset methods below
		// leave GameManager.Instance.IP and Port at whatever they held before.
		GameManager.Instance.IP = Config.IP_Extranet_Login;
		GameManager.Instance.Port = Config.Port_Login;
        // Publishing the manager on GameManager is what lets code such as handleMailPush and
        // creatPushPage send requests through GameManager.Instance.NetworkManager rather than
        // through this component.
        GameManager.Instance.NetworkManager = networkManager;
    }

    /// <summary>
    /// Replaces the current connection with one to the address NetworkHelper.getNetworkIP derives
    /// from the IPSwith value. The old manager is disconnected and dropped first, and any repeating
    /// creatPushPage poll is stopped; the next achievement-wall push restarts it. With no previous
    /// manager the teardown is skipped and only the new connection is built.
    /// </summary>
    public void ResetNetWork(IPSwith ip, int port)
    {
        if (networkManager != null)
        {
            networkManager.disconnectNetwork();
            networkManager = null;

            CancelInvoke("creatPushPage");
        }
        // A fresh manager gets its own receiveMessage registration; the earlier registration was
        // made on the instance just discarded.
        networkManager = new NetworkManager();
        networkManager.AddHandler("receiveMessage", onReceiveMessage);

        Debug.Log(this.name + ":ResetNetWork");
        networkManager.initNetWork(NetworkHelper.getNetworkIP(ip), port);
        // Unlike initNetWork, the stored GameManager IP and Port are not changed here, only the
        // manager reference.
        GameManager.Instance.NetworkManager = networkManager;
    }

    /// <summary>
    /// Same teardown and rebuild as the IPSwith overload, but uses the address string exactly as
    /// given, with no conversion through NetworkHelper.
    /// </summary>
    public void ResetNetWork(string ip, int port)
    {
        if (networkManager != null)
        {
            networkManager.disconnectNetwork();
            networkManager = null;

            CancelInvoke("creatPushPage");
        }
        Debug.Log(this.name + ":ResetNetWork");
        networkManager = new NetworkManager();
        networkManager.AddHandler("receiveMessage", onReceiveMessage);
        networkManager.initNetWork(ip, port);
        GameManager.Instance.NetworkManager = networkManager;
    }

    /// <summary>
    ///  重连登录ip
    /// </summary>
    /// <param name="ip"></param>
    /// <param name="port"></param>
    public void ResetLoginNetWork(string ip, int port)
    {
        if (networkManager != null)
        {
            networkManager.disconnectNetwork();
            networkManager = null;

            CancelInvoke("creatPushPage");
        }

        // The single difference from ResetNetWork(string, int): GameManager's isResetLogin flag is
        // raised before the new login connection is built. Nothing in this class clears it.
        GameManager.Instance.isResetLogin = true;

        Debug.Log(this.name + ":ResetNetWork");
        networkManager = new NetworkManager();
        networkManager.AddHandler("receiveMessage", onReceiveMessage);
        networkManager.initNetWork(ip, port);
        GameManager.Instance.NetworkManager = networkManager;
    }

    /**
     * 心跳包開啓
     * **/
    public void initHeatBeat()
    {
        // Safe to call more than once: the HeatBeat component is added to this GameObject only on
        // the first call, so repeated calls never stack heartbeat components.
        if (_heatBeat == null)
        {
            string msg = string.Format("[初始化心跳包]");
            Debug.Log(msg);
            _heatBeat = gameObject.AddComponent<HeatBeat>();
            // Hands over the manager current at this moment. If initHeatBeat runs while
            // networkManager is still null, for example before any connection was built, the
            // heartbeat receives null.
            _heatBeat.networkManager = networkManager;
            //啓動心跳處理
            _heatBeat.Init();
        }
    }
    /**
     * 重設心跳
     * **/
    public void ResetHeatTimer()
    {
        // Does nothing until initHeatBeat has created the heartbeat component.
        if (_heatBeat != null)
        {
            _heatBeat.ResetHeatBeatTimer();
        }
    }

    /// <summary>
    /// 客戶端接收服務器回應，會分發到各個模塊中
    /// </summary>
    /// <param name="packet"></param>
    private void onReceiveMessage(NetPacket packet)
    {
        // Bracketed by XDebug.StartDebug and EndDebug with the same label. The catch block below
        // does not return, so EndDebug and the _isDone flag at the end run for every packet,
        // decoded or not.
        XTool.XDebug.StartDebug("接受数据包回调处理");

        SCPackage scPackage = null;
        
        try
        {
            // The whole body buffer is decoded as one SCPackage. A null bodyBytes throws inside
            // the try when .Length is read, and a malformed body throws from ProtoBuf; both cases
            // end in the catch below.
            MemoryStream stream = new MemoryStream(packet.bodyBytes, 0, packet.bodyBytes.Length);
            scPackage = ProtoBuf.Serializer.Deserialize<SCPackage>(stream);
		

        }
        catch (Exception)
        {
            // On a decode failure the player sees a warning view whose confirm action plays the
            // click sound and reloads the game. scPackage stays null, so no handler runs for this
            // packet and no observer is cleared.
            System.Action action2 = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                GameManager.Instance.reloadGame();
            };
            Tool.CreateWarnView("解析网络数据失败", "确定", "请重新连接游戏!", action2);
        }
        if (scPackage != null)
        {
            // Logs error number, command and sequence for every decoded packet, heartbeats
            // included, before any handling.
            string msg = string.Format("[接收数据包] Erron:{0} CMD:{1} Seq:{2}", scPackage.head.errno, scPackage.head.cmd, scPackage.head.seq);
            Debug.Log(msg);

            // Every decoded reply except a heartbeat clears the manager's observers, including
            // replies whose command has no case below. A heartbeat arriving while a request is
            // outstanding therefore leaves the observers as they were.
            if (scPackage.head.cmd != CS_CMD.CS_REQ_CMD_HEATBEAT)
            {
                //至少一个返回才回收任务池
                networkManager.ClearNetWorkObserver();
            }


            int err = scPackage.head.errno;

            // Dispatch is by command code alone; the handlers themselves inspect head.errno.
            // Commands with no case fall to default and, like the empty MAIL_DELETE and NEW_GUIDE
            // cases, get nothing beyond the logging and observer clearing above.
            switch (scPackage.head.cmd)
            {
                // This push is not checked for errno: any packet with this command shows the
                // warning view and, once confirmed, plays the click sound and reloads the game.
                case CS_CMD.CS_REQ_CMD_SETHONOR_PUSH_REQ:
                {

                        System.Action action2 = () =>
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                            GameManager.Instance.reloadGame();
                        };
                        Tool.CreateWarnView("行为异常", "确定", "请联系客服小李!", action2);
                }
                    break;
                // Server choice goes to _gameBehaviour when set, otherwise only to an active
                // ChangeAreaPanel(Clone); with neither, the reply is dropped. errno is not read
                // here, so the receiver gets the package under the Normal name whatever its error
                // number.
                case CS_CMD.CS_REQ_CMD_CHOSE_SVR:
                    if(_gameBehaviour!=null)
                    {
                       _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.Normal, scPackage);
                    }
                    else
                    {
                        if(GameObject.Find("ChangeAreaPanel(Clone)")!=null)
                        {
                            GameObject.Find("ChangeAreaPanel(Clone)").GetComponent<ChangeAreaPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, scPackage);
                        }
                    }
                    break;
                case CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR:

                    // The pre-choice command is handled as a third-party verification reply.
                    handle3thVerify(scPackage);

                    break;

                case CS_CMD.CS_REQ_CMD_SVRLIST:

                    // Server list follows the same two-step routing as server choice, with the
                    // ChannelManager object as the fallback receiver and no errno check.
                    if (_gameBehaviour != null)
                    {
                        XDebug.Log("_gameBehave is not null");
                        _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.Normal, scPackage);
                    }
                    else
                    {
                        
                        if (GameObject.Find("ChannelManager") != null)
                        {
                            XDebug.Log("_gameBehave is  null");
                            GameObject.Find("ChannelManager").GetComponent<ChannelManager>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, scPackage);
                        }
                    }
                    break;

                case CS_CMD.CS_REQ_CMD_REGISTE:

                    // Registration and verification replies update stored account data as well as
                    // notifying the UI.
                    handleRegiste(scPackage);

                    break;

                case CS_CMD.CS_REQ_CMD_VERIFY:

                    handleVerify(scPackage);

                    break;
                    //手动加血量
                case CS_CMD.CS_REQ_CMD_ADD_HP:

                    // Manual and automatic life recovery use separate handlers: the manual one
                    // takes the server's base info, the automatic one adjusts the counter locally.
                    handleAddHP(scPackage);
                    break;
                    //自动加血量
                case CS_CMD.CS_REQ_CMD_AUTO_ADD_HP_REQ:

                    handleAutoAddPhyRe(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_EAT_INFO_REQ:

                    handleDragDrink(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_EAT_ADD_HP_REQ:

                    handleDrinkAddHp(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_ADD_MONEY_REQ:

                    handleAddCoins(scPackage);

                    break;

                case CS_CMD.CS_REQ_CMD_VIP_GIFT_REQ:

                    handleGainVipGift(scPackage);

                    break;

                case CS_CMD.CS_REQ_CMD_ACTORLIST:
			
                    // One full-info reply may refresh several GameManager stores and notify
                    // several open views at once; see handleACTORLIST.
                    handleACTORLIST(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_SET_HEADRESOURCE:

                    handleHeadResourse(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SET_NAME:

                    handleSetName(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_ITEM_USE:

                    handleUseProp(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_ITEM_OPEN:

                    handleOpenProp(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_EQUIP_STRONG:

                    handleEquipStrengt(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_EQUIP_KEY_STRONG:

                    handleKeyEquipStrengt(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_EQUIP_FORGE:

                    handleEquipForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_EQUIP_SELL:

                    handleEquipSell(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_EQUIP_WEAR:

                    handleEquipWear(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_EQUIP_TAKE_OFF_REQ:

                    handleEquipPick(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_CHANGE_CORE:

                    handleHeroCoreEquipChange(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_CHANGE_BELONG:

                    handleHeroBelongSkillChange(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SKILL_WEAR:

                    handleSkillWear(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SKILL_TAKE_OFF_REQ:

                    handleSkillPick(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_BIND_SKILL_UPGRADE:

                    handleUpgradeGiftSkillForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR:

                    handleUpStarChange(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SKILL_UPGRADE:

                    handleUpgradeSkillForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_CHANGE_POSITION:

                    handleSetHeroPositionForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_START_COMBAT:

                    handleStartBattleForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT:

                    handleEndBattleForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_RESET_ATTACK_TIMES:

                    handleResetBattleForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE:

                    handleWipeOutBattleForge(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_RESET_CLEAR_TIMES:

                    handleResetWipeOutForge(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_GET_FULL_STAR_REWARD:

                    handleGainFullStarForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO:

                    handleGetFreeHeroForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO:

                    handleBuyHeroForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO:

                    handleGetScoreHeroForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO:

                    handleExchangeHeroForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_SMELT:

                    handleSignSmelt(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_FUSE:

                    handleSignFuse(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_WEAR:

                    handleSignWear(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_UPGRADE:

                    handleSignUP(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_TAKE_OFF:

                    handleSignTackOff(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_HERO_INHERIT:

                    handleHeroCarryForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_TAVERN_GET_LIST:

                    handleDragRewardListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_TAVERN_GET_REWARD:

                    handleGainRewardForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT:

                    handleStartGradeBossBattleForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_LV_BOSS_FINISH_COMBIT:

                    handleEndGradeBossBattleForge(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_STAR_TREE_PICK_FRUIT:

                    // Both star-tree commands share one handler; the message name passed in is the
                    // only difference the receiver sees.
                    handleStarTree(scPackage, NET_MSG_NAME.STAR_TREE_PICK_FRUIT);

                    break;
                case CS_CMD.CS_REQ_CMD_STAR_TREE_SUBMIT_QUEST:

                    handleStarTree(scPackage, NET_MSG_NAME.STAR_TREE_SUBMIT_QUEST);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG:

                    handleDragRuneLandListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG:

                    handleExploitSignMineForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG:

                    handleGainSignMineForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_REG:

                    handleRefreshSignMineForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG:

                    handleSignMineReportForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG:

                    handleDragSignPlunderListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_CHIP_ROB_COMITEM_INFO:

                    handleChipCdTime(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_CHIP_ROB_COMPOUND:

                    handleChipCombine(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_CHIP_ROB_LIST:

                    handleChipRobList(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_COMBAT_START:

                    // The generic combat start and finish commands are routed to the chip-rob
                    // battle handlers.
                    handleChipRobStart(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_COMBAT_FINISH:

                    handleChipRobFlish(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_CHIP_ROB_BUY:

                    handleChipRobBuy(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ:

                    handleRefreshSignPlunderListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_FUNCTION_GUIDE_REQ:

                    handleFunctionGuideInfo(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_CLEAR_TIME_REQ:


                    handleClearTimeSignMineForge(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_SIGN_MINE_START_ROB_REQ:

                    handleStartPlunderSignMineForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_MINE_FINISH_ROB_REQ:

                    handleEndPlunderSignMineForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ:

                    handleDragArenaEnemyListForge(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_SPORT_GET_GIFT_LIST_REQ:

                    handleDragArenaGiftListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_REWARD_HONOR_REQ:

                    handleGainHonourForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ:

                    handleDragArenaRankListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ:

                    handleStartArenaBattleForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ:

                    handleEndArenaBattleForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_REWARD_GIFT_REQ:

                    handleGainSectionGiftForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_HONOR_SHOP_REQ:

                    handleDragHonourShoopListForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_CHANGE_GOOD_REQ:

                    handleBuyItemAnenaForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_ADD_TIMES_REQ:

                    handleAddChallageNumForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SHOP_BUY:

                    handleBuyShopGoodsForge(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_LAND_WAR_BADGE_TRADE:

                    handleLandBadgeExchange(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_LAND_WAR_BOX_LIST:

                    handleLandBoxList(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX:

                    handleLandOpenTeature(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_LAND_WAR_LIST:

                    handleLandWarList(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_START:

                    handleLandWarStart(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_FINISH:

                    handleLandWarFinish(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ:

                    handleMailList(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ:

                    handleMailAttachMent(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_MAIL_PUSH_REQ:
                    XDebug.Log("push req:"+scPackage.head.cmd);
                    // A mail push does not carry the mail itself; handleMailPush answers it by
                    // sending a mail list request, whose reply returns here as MAIL_LIST.
                    handleMailPush(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_MAIL_DELETE_REQ:

                    // Deletion replies reach this point but change nothing beyond the logging and
                    // observer clearing done above.
                    break;

                case CS_CMD.CS_REQ_CMD_GM_CMD_REQ:
                    XDebug.Log("GM调试道具命令");
                    HandleGMCmd(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_NEW_GUIDE_REQ:

                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_IN_RECORD:

                    handleSignInRecord(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_IN_INFO:

                    handleSignInInfo(scPackage);

                    break;
                    //成就

                case CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ:

                    // Achievement and activity progress pushes update GameManager's lists in
                    // place; no UI is notified from that handler.
                    handleAchievePush(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ:

                    handleAchieveListInfo(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ:

                    handleDoinjListInfo(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ:

                    handleAchieveReward(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_ACT_BUY_REQ:

                    handleDoinjbuyGift(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_SERVER_ACT_REQ:

                    handleDoinjseverReward(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_SYNC_SER_ACT_REQ:

                    handleDoinjSaveSever(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ:

                    handleAchieveWallList(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ:

                    handleAchieveWallMessaget(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_PUSH_REQ:

                    handleAchieveWallPush(scPackage);
                    break;
                //聊天
                case CS_CMD.CS_REQ_CMD_CHAT_PUSH_REQ:

                    XDebug.Log("push req:" + scPackage.head.cmd);

                    // Chat pushes are appended to the stored history whatever page is open; the
                    // chat and hero pages are only asked to refresh.
                    handleChatPush(scPackage);
                    break;

                case CS_CMD.CS_REQ_CMD_CHAT_TALK_REQ:

                    handleChatTalkInfo(scPackage);

                    break;


                //显示战报
                case CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ:

                    handleDragBattleMessageInfo(scPackage);

                    break;
                    //买夺宝信息
                case CS_CMD.CS_REQ_CMD_OPEN_BOX_REQ:

                    handleBuyTreasureInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_SPORT_REPORT_REQ:
                    handleArenaReport(scPackage);
                    break;
                    //拖拽可同
                case CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ:

                    handleDragSellSystemInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ:

                    handleDragSellRankInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_TRADE_FLUSH_REQ:

                    // TRADE_INFO and TRADE_FLUSH share handleDragSellSystemInfo, so a refresh
                    // reply updates the same stored sell data and notifies the same page as an
                    // info reply.
                    handleDragSellSystemInfo(scPackage);

                    break;

                //购买系统商品
                case CS_CMD.CS_REQ_CMD_TRADE_BUY_REQ:

                    handleBuySellItemInfo(scPackage);

                    break;
                //售卖物品
                case CS_CMD.CS_REQ_CMD_TRADE_SELL_REQ:

                    handleSellSellItemInfo(scPackage);

                    break;
                //添加钻石金币
                case CS_CMD.CS_REQ_CMD_TRADE_EXCHANGE_REQ:

                    handleExchangeCoinsBySellMoneyInfo(scPackage);

                    break;
                //升级礼包
                case CS_CMD.CS_REQ_CMD_UP_LV_REWARD_REQ:

                    handleGainUpLvGiftInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_TRADE_FREETIME_REQ:

                    handleGainFreeMoneyInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_KEY_CODE_REQ:

                    handleKeyCordRe(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_WISH_TREE_REQ:

                    handleWishTreeInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_RANK_LIST_REQ:

                    handleRankListInfo(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_WISH_TREE_CD_TIME_REQ:

                    handleRestWishTreeInfo(scPackage);

                    break;
                case CS_CMD.CS_REQ_CMD_GAME_ADD_MONEY_REQ:

                    handleSmallGameAddCoinsAndGem(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_ACCOUNT_REGISTER_REQ:

                    handleIphoneRegister(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ:
			
                    handleServerState(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ:

                    handleIphoneLogin(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ:

                    handleIphoneBind(scPackage);
                    break;
                case CS_CMD.CS_REQ_CMD_COMBAT_SYNC_REQ:

                    handleUpdateBattleInfo(scPackage);
                    break;
                // A heartbeat reply restarts the heartbeat's timeout count.
                case CS_CMD.CS_REQ_CMD_HEATBEAT:
                    _heatBeat.handleHeatBeat(scPackage);
                    break;
                default:
                    break;
            }
        }
        XDebug.EndDebug("接受数据包回调处理");
        // Static flag on NetworkManager raised after every received packet, including ones that
        // failed to decode or matched no case.
        NetworkManager._isDone = true;
    }

    /// <summary>
    /// 功能指引
    /// </summary>
    /// <param name="packet"></param>
    private void handleFunctionGuideInfo(SCPackage packet)
    {
        // Same routing on success and failure: _gameBehaviour first, otherwise the
        // PlayerOpenModelGuideMgr on an active FunctionGuidePanel. With neither present the reply
        // is dropped without a log line.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.UPDATE_FUCTION_GUIDE, packet);
            }
            else
            {
                GameObject obj = GameObject.Find("FunctionGuidePanel");
                if (obj != null)
                {
                    obj.GetComponent<PlayerOpenModelGuideMgr>().ReceiveMessageSuccess(NET_MSG_NAME.UPDATE_FUCTION_GUIDE, packet);
                }
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.UPDATE_FUCTION_GUIDE, err);
            }
            else
            {
                GameObject obj = GameObject.Find("FunctionGuidePanel");
                if (obj != null)
                {
                    obj.GetComponent<PlayerOpenModelGuideMgr>().ReceiveMessageFail(NET_MSG_NAME.UPDATE_FUCTION_GUIDE, err);
                }
            }
        }
    }


    /// <summary>
    /// 新骑小手的引导
    /// </summary>
    /// <param name="packet"></param>
    private void handleNewLead(SCPackage packet)
    {
        // Only _gameBehaviour can receive NEWLEAD. With none set, a success is only logged and a
        // failure is dropped silently.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                //引导访问
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.NEWLEAD, packet);
            }
            else
            {
                UnityEngine.Debug.Log("_gamebehavier is null ");
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.NEWLEAD, err);
            }

        }
    }


    /// <summary>
    /// 小游戏奖励
    /// </summary>
    /// <param name="packet"></param>
    private void handleSmallGameAddCoinsAndGem(SCPackage packet)
    {
        // Ignores _gameBehaviour and reports only to an active FindCoinsAndGemsPagePanel(Clone).
        // Without that panel a success is only logged and a failure is dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("FindCoinsAndGemsPagePanel(Clone)") != null)
            {
                GameObject.Find("FindCoinsAndGemsPagePanel(Clone)").GetComponent<GetGemAndCoinsControl>().ReceiveMessageSuccess(NET_MSG_NAME.SMALL_GAME_ADD, packet);
            }
            else
            {
                UnityEngine.Debug.Log("_gamebehavier is null ");
            }
        }
        else
        {
            if (GameObject.Find("FindCoinsAndGemsPagePanel(Clone)") != null)
            {
                GameObject.Find("FindCoinsAndGemsPagePanel(Clone)").GetComponent<GetGemAndCoinsControl>().ReceiveMessageFail(NET_MSG_NAME.SMALL_GAME_ADD, err);
            }

        }
    }

    /// <summary>
    /// 竞技场战报
    /// </summary>
    /// <param name="packet"></param>
    private void handleArenaReport(SCPackage packet)
    {
        // On success CommonFunctionControl's stored arena report is updated before, and regardless
        // of, any notification. The receiver is the ArenaPageMessageControl on _gameBehaviour's
        // GameObject, so that object must carry the component or GetComponent returns null and the
        // call throws.
        int err = packet.head.errno;
        if (err == 0)
        {
            CommonFunctionControl.UpdateArenaReport(packet);
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_REPORT, packet);
            }
            else
            {
                UnityEngine.Debug.Log("_gamebehavier is null ");
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ArenaPageMessageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_REPORT, err);
            }

        }
    }


    /// <summary>
    /// 更新自己战斗力
    /// </summary>
    /// <param name="packet"></param>
    private void handleUpdateBattleInfo(SCPackage packet)
    {
        // Battle-power updates are reported to this component itself through the inherited
        // ReceiveMessageSuccess and ReceiveMessageFail; onMessageSuccessCallback below has no
        // UPDATE_BATTLE_POWER case and onMessageFailCallback is empty.
        int err = packet.head.errno;
        if (err == 0)
        {
            ReceiveMessageSuccess(NET_MSG_NAME.UPDATE_BATTLE_POWER, packet);
        }
        else
        {
            ReceiveMessageFail(NET_MSG_NAME.UPDATE_BATTLE_POWER, err);
        }
    }
    /// <summary>
    /// Routes online-count replies to the ChangeAreaPageControl on _gameBehaviour's object, under
    /// the Normal name on success and the REGISTE_REQ name on failure. Nothing happens when
    /// _gameBehaviour is null.
    /// </summary>
    private void handleServerState(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChangeAreaPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChangeAreaPageControl>().ReceiveMessageFail(NET_MSG_NAME.REGISTE_REQ, err);
            }
        }
    }

    /// <summary>
    /// Account register, login and bind replies (this and the two methods below) all go to the
    /// ChannelManager on _gameBehaviour's object, with Normal on success and REGISTE_REQ on
    /// failure. On success the receiver has to inspect the package to tell the three apart; on
    /// failure it only gets the error number. A null _gameBehaviour drops them.
    /// </summary>
    private void handleIphoneRegister(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChannelManager>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChannelManager>().ReceiveMessageFail(NET_MSG_NAME.REGISTE_REQ, err);
            }
        }
    }
    /// <summary>
    /// Same routing and message names as handleIphoneRegister.
    /// </summary>
    private void handleIphoneBind(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChannelManager>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChannelManager>().ReceiveMessageFail(NET_MSG_NAME.REGISTE_REQ, err);
            }
        }
    }
    /// <summary>
    /// Same routing and message names as handleIphoneRegister.
    /// </summary>
    private void handleIphoneLogin(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChannelManager>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ChannelManager>().ReceiveMessageFail(NET_MSG_NAME.REGISTE_REQ, err);
            }
        }
    }
    /// <summary>
    /// 重置许愿时间
    /// </summary>
    /// <param name="packet"></param>
    private void handleRestWishTreeInfo(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            // Applies the reset from fixed local numbers instead of package values: cooldown
            // cleared, 50 diamonds taken and 50 wish points added. Example: diamond 120 and
            // wishPoint 10 become 70 and 60. No floor is applied, so 30 diamonds would become -20.
            GameManager.Instance.UserInfo.wishCD = 0;
            GameManager.Instance.UserInfo.diamond = GameManager.Instance.UserInfo.diamond - 50;
            GameManager.Instance.UserInfo.wishPoint = GameManager.Instance.UserInfo.wishPoint + 50;

            if (_gameBehaviour != null)
            {
                // _gameBehaviour's object must carry a PromptBoxPageControl; with _gameBehaviour
                // null only the local changes above take effect.
                _gameBehaviour.GetComponent<PromptBoxPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.REST_WISH, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<PromptBoxPageControl>().ReceiveMessageFail(NET_MSG_NAME.REST_WISH, err);
            }
        }
    }
    /// <summary>
    /// 许愿或者刷新许愿树
    /// </summary>
    /// <param name="packet"></param>
    private void handleWishTreeInfo(SCPackage packet)
    {
        // Prefers the WishPageControl on _gameBehaviour's object. Otherwise WishPanel(Clone) is
        // looked up without a null check, so that panel must be active whenever _gameBehaviour is
        // null or the lookup throws.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<WishPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.WISH_REQ, packet);
            }
            else
            {
                UnityEngine.Debug.Log("_gamebehavi is null ");
                GameObject.Find("WishPanel(Clone)").GetComponent<WishPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.WISH_REQ, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<WishPageControl>().ReceiveMessageFail(NET_MSG_NAME.WISH_REQ, err);
            }
            else
            {
                GameObject.Find("WishPanel(Clone)").GetComponent<WishPageControl>().ReceiveMessageFail(NET_MSG_NAME.WISH_REQ, err);
            }

        }
    }
    /// <summary>
    /// 排行榜信息
    /// </summary>
    /// <param name="packet"></param>
    private void handleRankListInfo(SCPackage packet)
    {
        // With _gameBehaviour set, a HeroPageControl on its object takes precedence over a
        // RankPageControl, and if it has neither the reply is dropped. Without it,
        // HeroPanel(Clone) is tried first; the RankPanel(Clone) branch dereferences the find
        // result directly, so one of the two panels must be active.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                if (_gameBehaviour.GetComponent<HeroPageControl>() != null)
                {
                    _gameBehaviour.GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.RANK_LIST, packet);
                }
                else if (_gameBehaviour.GetComponent<RankPageControl>() != null)
                {
                    _gameBehaviour.GetComponent<RankPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.RANK_LIST, packet);
                }

            }
            else
            {
                if (GameObject.Find("HeroPanel(Clone)") != null)
                {
                    GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.RANK_LIST, packet);
                }
                else if (GameObject.Find("RankPanel(Clone)").GetComponent<RankPageControl>() != null)
                {
                    GameObject.Find("RankPanel(Clone)").GetComponent<RankPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.RANK_LIST, packet);
                }
            }
        }
        //失败处理
        else
        {
            // Failures follow exactly the same receiver order as successes, with the same
            // requirement that HeroPanel or RankPanel be active when _gameBehaviour is null.
            if (_gameBehaviour != null)
            {
                if (_gameBehaviour.GetComponent<HeroPageControl>() != null)
                {
                    _gameBehaviour.GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.RANK_LIST, err);
                }
                else if (_gameBehaviour.GetComponent<RankPageControl>() != null)
                {
                    _gameBehaviour.GetComponent<RankPageControl>().ReceiveMessageFail(NET_MSG_NAME.RANK_LIST, err);
                }

            }
            else
            {
                if (GameObject.Find("HeroPanel(Clone)") != null)
                {
                    GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.RANK_LIST, err);
                }
                else if (GameObject.Find("RankPanel(Clone)").GetComponent<RankPageControl>() != null)
                {
                    GameObject.Find("RankPanel(Clone)").GetComponent<RankPageControl>().ReceiveMessageFail(NET_MSG_NAME.RANK_LIST, err);
                }
            }
        }
    }
    /// <summary>
    /// 战报
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragBattleMessageInfo(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // Success updates CommonFunctionControl's battle message store only when a receiver is
            // found. LoadingPanel(Clone) wins over SettlementWinPanel(Clone); with neither active
            // nothing is stored or notified.
            if (GameObject.Find("LoadingPanel(Clone)") != null)
            {
                CommonFunctionControl.UpDateDragBattleMessage(packet);
                GameObject.Find("LoadingPanel(Clone)").GetComponent<LoadingPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_BATTLE_MESS, packet);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                CommonFunctionControl.UpDateDragBattleMessage(packet);
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_BATTLE_MESS, packet);
            }
        }
        else
        {
            if (GameObject.Find("LoadingPanel(Clone)") != null)
            {
                GameObject.Find("LoadingPanel(Clone)").GetComponent<LoadingPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_BATTLE_MESS, err);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_BATTLE_MESS, err);
            }
        }
    }
    /// <summary>
    /// 兑换码兑换
    /// </summary>
    /// <param name="packet"></param>
    private void handleKeyCordRe(SCPackage packet)
    {
        // Only the ConvertPageControl on _gameBehaviour's object receives redeem-code results; a
        // null _gameBehaviour drops them.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ConvertPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.KEY_CORD_EXCHANGE, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.GetComponent<ConvertPageControl>().ReceiveMessageFail(NET_MSG_NAME.KEY_CORD_EXCHANGE, err);
            }
        }
    }
    /// <summary>
    /// 领取升级大礼包
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainUpLvGiftInfo(SCPackage packet)
    {
        // Delivered only to an active UpgrateGiftFrame(Clone); otherwise both outcomes are
        // dropped.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("UpgrateGiftFrame(Clone)") != null)
            {
                GameObject.Find("UpgrateGiftFrame(Clone)").GetComponent<UpgradeGiftFrameControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_UPLV_GIFT, packet);
            }
        }
        else
        {
            if (GameObject.Find("UpgrateGiftFrame(Clone)") != null)
            {
                GameObject.Find("UpgrateGiftFrame(Clone)").GetComponent<UpgradeGiftFrameControl>().ReceiveMessageFail(NET_MSG_NAME.GAIN_UPLV_GIFT, err);
            }
        }
    }
    /// <summary>
    /// 交易排行信息
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragSellRankInfo(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            // CommonFunctionControl's sell-rank store is updated on every success, even when no
            // SellPagePanel(Clone) is open to be notified.
            CommonFunctionControl.UpdateSellRankMessage(packet);
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_SEll_RANK, packet);
            }
        }
        else
        {
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_SEll_RANK, err);
            }
        }
    }
    /// <summary>
    /// 拖拽领取系统信息s
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragSellSystemInfo(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // The stored sell data is updated on every success; HeroPanel(Clone) is notified only
            // if active.
            CommonFunctionControl.UpdateSellMessage(packet);
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_SELL_MESSAGE, packet);
            }

            //刷新處理
            if (CommonFunctionControl.isCostGem == true)
            {
                // CommonFunctionControl.isCostGem acts as a one-shot flag: when set, this reply
                // calls EndLoad and clears it, so the next info or refresh reply does not call
                // EndLoad again unless the flag is raised anew.
                EndLoad();
                CommonFunctionControl.isCostGem = false;
            }
        }
        else
        {
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_SELL_MESSAGE, err);
            }
        }
    }
    /// <summary>
    /// 购买系统商品
    /// </summary> 
    /// <param name="packet"></param>
    private void handleBuySellItemInfo(SCPackage packet)
    {
        // Trade buy, sell and exchange replies (this and the next two) reach only an active
        // SellPagePanel(Clone); this class changes no stored state for them.
        int err = packet.head.errno;
        if (err == 0)
        {

            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.BUY_SELL_ITEM, packet);
            }

        }
        else
        {
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageFail(NET_MSG_NAME.BUY_SELL_ITEM, err);
            }
        }
    }
    /// <summary>
    /// 出售系统商品 
    /// </summary>
    /// <param name="packet"></param> 
    private void handleSellSellItemInfo(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {

            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.SELL_SELL_ITEM, packet);
            }

        }
        else
        {
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageFail(NET_MSG_NAME.SELL_SELL_ITEM, err);
            }
        }
    }
    /// <summary>
    /// 交易兑换金币
    /// </summary>
    /// <param name="packet"></param>
    private void handleExchangeCoinsBySellMoneyInfo(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.EXCHANGE_COINS_SELL, packet);
            }
        }
        else
        {
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageFail(NET_MSG_NAME.EXCHANGE_COINS_SELL, err);
            }
        }
    }
    /// <summary>
    /// 领取免费资金
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainFreeMoneyInfo(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            // Grants the free cash from the first business table entry rather than from the
            // package: cash grows by BusinessList[0].GiveNum and the remaining time resets to its
            // GiveTime. Example: cash 1000 with GiveNum 200 becomes 1200. An empty BusinessList
            // makes the index throw before anything changes.
            GameManager.Instance.SellInfo.cash = GameManager.Instance.SellInfo.cash + GameManager.Instance.LocalBusiness.BusinessList[0].GiveNum;
            GameManager.Instance.SellInfo.freelefttime = GameManager.Instance.LocalBusiness.BusinessList[0].GiveTime;
            // The countdown is restarted only after the new remaining time has been written, so it
            // starts from GiveTime.
            GameManager.Instance.StartFreeMoneyCountDown();
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_FREE_MONEY, packet);
            }
        }
        else
        {
            if (GameObject.Find("SellPagePanel(Clone)") != null)
            {
                GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>().ReceiveMessageFail(NET_MSG_NAME.GAIN_FREE_MONEY, err);
            }
        }
    }
    /// <summary>
    ///  购买夺宝箱
    /// </summary>
    /// <param name="packet"></param>
    private void handleBuyTreasureInfo(SCPackage packet)
    {
        // Dereferences TreasurePanel(Clone) directly on both paths, so that panel must be active
        // when the reply arrives.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.BUY_TREASURE, packet);
        }
        else
        {
            GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>().ReceiveMessageFail(NET_MSG_NAME.BUY_TREASURE, err);

        }
    }
    //成就墙推送
    private void handleAchieveWallPush(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            // Zero ids and failed replies are ignored.
            if (packet.body.annpush.id != 0)
            {
                // Each nonzero id is queued on WallPushNum and the creatPushPage poll restarted.
                // Cancelling first keeps a single repeating invoke even after several pushes;
                // InvokeRepeating with 0 and 1 runs it at once and then every second.
                GetExcelLocalStruct.WallPushNum.Add(packet.body.annpush.id);
                CancelInvoke("creatPushPage");
                InvokeRepeating("creatPushPage", 0, 1);
            }
        }
    }
    /// <summary>
    /// 添加新的成就墙留言
    /// </summary>
    /// <param name="packet"></param>
    private void handleAchieveWallMessaget(SCPackage packet)
    {
        // Only _gameBehaviour receives wall-message results; there is no panel fallback, and a
        // null _gameBehaviour drops them.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.ACHIEVECHANGE_MESSAGE, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.ACHIEVECHANGE_MESSAGE, err);
            }
        }
    }

    /// <summary>
    /// 成就墙信息
    /// </summary>
    /// <param name="packet"></param>
    private void handleAchieveWallList(SCPackage packet)
    {
        // Wall-list results go only to _gameBehaviour, under the ACHIEVEWALL_LIST name that
        // onMessageSuccessCallback below handles.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.ACHIEVEWALL_LIST, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.ACHIEVEWALL_LIST, err);
            }
        }
    }

    /// <summary>
    /// 自动恢复体力
    /// </summary>
    /// <param name="packet"></param>
    private void handleAutoAddPhyRe(SCPackage packet)
    {
        // The completion flag is raised before errno is read, so it is set for failed replies as
        // well as successful ones.
        GetExcelLocalStruct.handleAutoPhyReOver = true;
        int err = packet.head.errno;

        if (err == 0)
        {
            // Adds one point locally, capped at PhyReLimit: 4 of 5 becomes 5, 5 of 5 stays 5. The
            // package's own values are not read on success.
            if (GameManager.Instance.UserInfo.phyRe < GameManager.Instance.UserInfo.PhyReLimit)
            {
                GameManager.Instance.UserInfo.phyRe++;
            }

            // The main hero page is refreshed only while its object exists and is active; that
            // object must then carry a HeroPageControl.
            if (GetExcelLocalStruct.currrentMainObject != null && GetExcelLocalStruct.currrentMainObject.activeSelf)
            {
                GetExcelLocalStruct.currrentMainObject.GetComponent<HeroPageControl>().SetLifeNum();
            }
            // After a success the next automatic step is scheduled with the fixed value 600.
            GetExcelLocalStruct.SetAutoPhyReInfo(600);
        }
        else
        {
            // On failure the server's remaining time from baseInfo is used when nonzero, otherwise
            // the same fixed 600. This reads packet.body.actorList.baseInfo, so a failure reply
            // must still carry that structure.
            if (packet.body.actorList.baseInfo.autoaddhplifttime != 0)
            {
                GetExcelLocalStruct.SetAutoPhyReInfo(packet.body.actorList.baseInfo.autoaddhplifttime);
            }
            else
            {
                GetExcelLocalStruct.SetAutoPhyReInfo(600);
            }
        }
    }
    /// <summary>
    /// 成就推送
    /// </summary>
    /// <param name="packet"></param>
    private void handleAchievePush(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // Zero ids and failed pushes are ignored. Ids below 1000 are achievements, searched in
            // the nested AchieveList; ids of 1000 and above are activity entries in DoinjList.
            if (packet.body.achpush.id != 0)
            {
                if (packet.body.achpush.id < 1000)
                {
                    for (int i = 0; i < GameManager.Instance.AchieveList.achievelist.Count; i++)
                    {
                        for (int j = 0; j < GameManager.Instance.AchieveList.achievelist[i].achieve.Count; j++)
                        {
                            if (GameManager.Instance.AchieveList.achievelist[i].achieve[j].id == packet.body.achpush.id)
                            {

                                // The pushed value replaces the stored one outright; it is not
                                // added to it.
                                GameManager.Instance.AchieveList.achievelist[i].achieve[j].val = packet.body.achpush.val;
                                // The threshold is the third '|'-separated field of the
                                // achievement's Need string. Example: Need "x|y|30" with a pushed
                                // val of 30 sets canGet to 1 and adds one to AchieveInfoCount; a
                                // val of 29 only stores the value. A Need with fewer than three
                                // fields throws here.
                                if (GameManager.Instance.AchieveList.achievelist[i].achieve[j].val >= int.Parse(HeroCommonFunctions.GetStringsByString(
                                         GetExcelLocalStruct.GetAchieveProperty(packet.body.achpush.id).Need, '|')[2]))
                                {
                                    GameManager.Instance.AchieveList.achievelist[i].achieve[j].canGet = 1;
                                    GameManager.Instance.UserInfo.AchieveInfoCount++;

                                }
                                // Stops scanning the current group once the id is found; the outer
                                // loop still visits the remaining groups.
                                break;


                            }
                        }
                    }
				
                }
                else
                {
                    for (int i = 0; i < GameManager.Instance.DoinjList.doinjList.Count; i++)
                    {
                        if (GameManager.Instance.DoinjList.doinjList[i].id == packet.body.achpush.id)
                        {
                            PBDoinjProperty dpby = GetExcelLocalStruct.GetDoinjProperty(GameManager.Instance.DoinjList.doinjList[i].id);
                            // Type 6 entries have their end time moved to nowTime + 30 * 24 * 60 *
                            // 60, that is nowTime + 2,592,000 in nowTime's units, on every push
                            // they receive.
                            if (dpby.Type == 6)
                            {
                                GameManager.Instance.DoinjList.doinjList[i].endTime = GameManager.Instance.DoinjList.nowTime + 30 * 24 * 60  * 60;
                            }
                            GameManager.Instance.DoinjList.doinjList[i].val = packet.body.achpush.val;
                            // For activities the index into the Need fields is id % 1000: id 1003
                            // compares val with field 3, the fourth entry of the split string.
                            // Reaching the threshold adds one to doinjInfoCount; a Need with too
                            // few fields throws.
                            if (GameManager.Instance.DoinjList.doinjList[i].val >= int.Parse(HeroCommonFunctions.GetStringsByString(
                                     dpby.Need, '|')[(GameManager.Instance.DoinjList.doinjList[i].id)%1000]))
                            {
                                GameManager.Instance.DoinjList.doinjInfoCount++;

                            }
                            // The scan stops at the first matching activity.
                            break;


                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 购买限购礼包
    /// </summary>
    /// <param name="packet"></param>
    private void handleDoinjbuyGift(SCPackage packet)
    {
        // Activity purchase, save and season-reward replies (this and the next two) reach only
        // _gameBehaviour; a null _gameBehaviour drops them.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.DOINJ_BUY_GIFT, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.DOINJ_BUY_GIFT, err);
            }
        }
    }
    /// <summary>
    /// 保存登录转态
    /// </summary>
    /// <param name="packet"></param>
    private void handleDoinjSaveSever(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.DOINJ_SAVE_DATE, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.DOINJ_SAVE_DATE, err);
            }

        }
    }
    /// <summary>
    /// 领取开季奖励
    /// </summary>
    /// <param name="packet"></param>
    private void handleDoinjseverReward(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {

            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.DOINJ_SERVER_REWARD, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.DOINJ_SERVER_REWARD, err);
            }
        }

    }
    /// <summary>
    /// 领取成就奖励
    /// </summary>
    /// <param name="packet"></param>
    private void handleAchieveReward(SCPackage packet)
    {
        // Achievement reward results go only to _gameBehaviour.
        int err = packet.head.errno;
        if (err == 0)
        {

            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.ACHIEVE_REWARD, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.ACHIEVE_REWARD, err);
            }

        }
    }

    /// <summary>
    /// 获得开季等成就业绩
    /// </summary>
    /// <param name="packet"></param>
    private void handleDoinjListInfo(SCPackage packet)
    {
        // Falls back to HeroPanel(Clone) when no _gameBehaviour is set; handleAchieveListInfo
        // below uses the same two-step routing. With neither, the reply is dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.DOINJ_LIST, packet);
            }
            else if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DOINJ_LIST, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.DOINJ_LIST, err);
            }
            else if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.DOINJ_LIST, err);
            }

        }
    }
    /// <summary>
    /// 成就信息
    /// </summary>
    /// <param name="packet"></param>
    private void handleAchieveListInfo(SCPackage packet)
    {
        // Same two-step routing as handleDoinjListInfo, under the ACHIEVE_LISTINFO name.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.ACHIEVE_LISTINFO, packet);
            }
            else if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ACHIEVE_LISTINFO, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.ACHIEVE_LISTINFO, err);
            }
            else if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.ACHIEVE_LISTINFO, err);
            }
        }
    }

    /// <summary>
    /// 签到信息
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignInInfo(SCPackage packet)
    {
        // Sign-in info reaches only _gameBehaviour.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.SIGNIN_INFO, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.SIGNIN_INFO, err);
            }
        }
    }


    /// <summary>
    /// 签到处理
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignInRecord(SCPackage packet)
    {
        // Looks up signinPagePanel by name, without a (Clone) suffix, and dereferences it on both
        // paths, so that object must be active.
        int err = packet.head.errno;

        if (err == 0)
        {

            GameObject.Find("signinPagePanel").GetComponent<signInControl>().ReceiveMessageSuccess(NET_MSG_NAME.SIGNIN_RECORD, packet);

        }
        else
        {
            GameObject.Find("signinPagePanel").GetComponent<signInControl>().ReceiveMessageFail(NET_MSG_NAME.SIGNIN_RECORD, err);
        }



    }

    /// <summary>
    /// 聊天信息
    /// </summary>
    /// <param name="packet"></param>
    private void handleChatTalkInfo(SCPackage packet)
    {
        // ChatPanel(Clone) must be active on both paths or the lookup throws.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("ChatPanel(Clone)").GetComponent<ChatPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.CHAT_TALK, packet);
        }
        else
        {
            GameObject.Find("ChatPanel(Clone)").GetComponent<ChatPageMessageControl>().ReceiveMessageFail(NET_MSG_NAME.CHAT_TALK, err);
        }
    }

    /// <summary>
    /// 聊天推送
    /// </summary>
    /// <param name="packet"></param>
    private void handleChatPush(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            //插入数据
            PBOneChat chat = new PBOneChat();
            // Copies the pushed fields into a new PBOneChat; the push's viplv becomes the entry's
            // vip. Failed pushes are ignored.
            chat.resid = packet.body.chatpush.resid;
            chat.name = packet.body.chatpush.name;
            chat.lv = packet.body.chatpush.lv;
            chat.vip = packet.body.chatpush.viplv;
            chat.content = packet.body.chatpush.content;
            // The time shown is the local clock when the push is handled, formatted by
            // DateTime.ToString with the current culture, not a time sent by the server.
            DateTime curntTime = DateTime.Now;
            chat.time = curntTime.ToString();
            GameManager.Instance.ChatInfo.oneChat.Add(chat);

            // Raised on every successful push.
            CommonFunctionControl.isNewChatMessage = true;

            // Keeps the history at 25 entries by dropping the oldest after each append: with 25
            // stored, the 26th push removes index 0 and the list is back to 25.
            if (GameManager.Instance.ChatInfo.oneChat.Count > 25)
            {
                GameManager.Instance.ChatInfo.oneChat.RemoveAt(0);
            }
            //推送至聊天界面
            if (GameObject.Find("ChatPanel(Clone)") != null)
            {
                // Open chat and hero pages are asked to refresh; either, both or neither may be
                // present.
                GameObject.Find("ChatPanel(Clone)").GetComponent<ChatPageMessageControl>().ControlAllChatMessage();
            }
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {

                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ControlNewChatMessage();

            }
        }
    }
    /// <summary>
    /// 邮件列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleMailList(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            //处理在object management
            MailSystem.MailPageHelper.UpdateMailList(packet);
            // Stored mail is updated through MailPageHelper before any page is told.
            // MailPanel(Clone) is preferred, then HeroPanel(Clone); with neither, only the store
            // changes.
            GameObject obj = GameObject.Find("MailPanel(Clone)");
            if (obj != null)
            {
                obj.GetComponent<MailSystem.MailpageManager>().ReceiveMessageSuccess(NET_MSG_NAME.MAIL_LIST_REQUEST, packet);
            }
            else
            {
                obj = GameObject.Find("HeroPanel(Clone)");
                if (obj != null)
                {
                    obj.GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.MAIL_LIST_REQUEST, packet);

                }
            }
        }
        else
        {
            //无邮件
            GameObject obj = GameObject.Find("MailPanel(Clone)");
            // Failures reach only an open MailPanel; HeroPanel is not told.
            if (obj != null)
            {
                obj.GetComponent<MailSystem.MailpageManager>().ReceiveMessageFail(NET_MSG_NAME.MAIL_LIST_REQUEST, err);
            }
        }
    }
    /// <summary>
    /// 领取附件
    /// </summary>
    /// <param name="packet"></param>
    private void handleMailAttachMent(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            // Reads _gameBehaviour through GameManager.Instance.NetworkHandle rather than this
            // class's field. Without one, MailPanel(Clone) must be active or the lookup throws.
            if (GameManager.Instance.NetworkHandle._gameBehaviour != null)
            {
                GameManager.Instance.NetworkHandle._gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST, packet);
            }
            else
            {
                GameObject.Find("MailPanel(Clone)").GetComponent<MailSystem.MailpageManager>().ReceiveMessageSuccess(NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST, packet);
            }
        }
        else
        {
            if (GameManager.Instance.NetworkHandle._gameBehaviour != null)
            {
                GameManager.Instance.NetworkHandle._gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST, err);
            }
            else
            {
                GameObject.Find("MailPanel(Clone)").GetComponent<MailSystem.MailpageManager>().ReceiveMessageFail(NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST, err);
            }
        }
    }
    /// <summary>
    /// 邮件推送
    /// </summary>
    /// <param name="packet"></param>
    private void handleMailPush(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            // Sends a mail list request; its reply comes back through onReceiveMessage to
            // handleMailList. Failed pushes are ignored.
            GameManager.Instance.NetworkManager.SendMailListReq();

        }
    }
    /// <summary>
    /// 碎片合成
    /// </summary>
    /// <param name="packet"></param>
    private void handleChipCombine(SCPackage packet)
    {
        // ChipCombinePanel(Clone) must be active on both paths; handleChipCdTime uses the same
        // panel.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("ChipCombinePanel(Clone)").GetComponent<ChipCombinePageManager>().ReceiveMessageSuccess(NET_MSG_NAME.CHIP_COMBINE_REQUEST, packet);
        }
        else
        {
            GameObject.Find("ChipCombinePanel(Clone)").GetComponent<ChipCombinePageManager>().ReceiveMessageFail(NET_MSG_NAME.CHIP_COMBINE_REQUEST, err);
        }
    }
    /// <summary>
    /// 碎片换购列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleChipRobList(SCPackage packet)
    {
        // ChipRobPanel(Clone) must be active; the rob start and buy replies below use the same
        // panel.
        int err = packet.head.errno;


        if (err == 0)
        {
            GameObject.Find("ChipRobPanel(Clone)").GetComponent<ChipRobPageManager>().ReceiveMessageSuccess(NET_MSG_NAME.CHIP_ROBELIST_REQUEST, packet);
        }
        else
        {
            GameObject.Find("ChipRobPanel(Clone)").GetComponent<ChipRobPageManager>().ReceiveMessageFail(NET_MSG_NAME.CHIP_ROBELIST_REQUEST, err);
        }
    }
    /// <summary>
    /// 添加竞技场挑战次数返回消息
    /// </summary>
    /// <param name="packet"></param>
    private void handleAddChallageNumForge(SCPackage packet)
    {
        // ArenaPagePanel(Clone) must be active when this reply arrives.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ADD_CHALLAGENUM, packet);
        }
        else
        {
            GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ADD_CHALLAGENUM, packet);
        }
    }
    /// <summary>
    /// 正常购买物品
    /// </summary>
    /// <param name="packet"></param> 
    private void handleBuyShopGoodsForge(SCPackage packet)
    {
        // ShopPanel(Clone) must be active; arena item purchases in the next method use the same
        // panel under BUY_ITEM_ANENA.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.BUY_SHOP_GOODS, packet);
        }
        else
        {
            GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageFail(NET_MSG_NAME.BUY_SHOP_GOODS, err);
        }
    }
    /// <summary>
    /// 拖拽购买物品
    /// </summary>
    /// <param name="packet"></param> 
    private void handleBuyItemAnenaForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.BUY_ITEM_ANENA, packet);
        }
        else
        {
            GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageFail(NET_MSG_NAME.BUY_ITEM_ANENA, err);
        }
    }
    /// <summary>
    /// 请求军需商店的荣誉列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragHonourShoopListForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // The first active of ArenaPagePanel, ShopPanel and TimeTavernPanel, in that order,
            // receives the list; with none, it is dropped.
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_HONOUR_SHOOP, packet);
            }
            else if (GameObject.Find("ShopPanel(Clone)") != null)
            {
                GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_HONOUR_SHOOP, packet);

            }
            else if (GameObject.Find("TimeTavernPanel(Clone)") != null)
            {
                GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_HONOUR_SHOOP, packet);
            }
        }
        else
        {
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_HONOUR_SHOOP, packet);
            }
            else if (GameObject.Find("ShopPanel(Clone)") != null)
            {
                GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_HONOUR_SHOOP, packet);
            }
            else if (GameObject.Find("TimeTavernPanel(Clone)") != null)
            {
                GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_HONOUR_SHOOP, packet);
            }
        }
    }
    /// <summary>
    /// 领取区服奖励
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainSectionGiftForge(SCPackage packet)
    {
        // ArenaGiftPanel(Clone) must be active when this reply arrives.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("ArenaGiftPanel(Clone)").GetComponent<ArenaSportGiftPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_GIFT, packet);
        }
        else
        {
            GameObject.Find("ArenaGiftPanel(Clone)").GetComponent<ArenaSportGiftPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_GIFT, packet);
        }
    }
    /// <summary>
    /// 战斗结束
    /// </summary>
    /// <param name="packet"></param>
    private void handleEndArenaBattleForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // A positive reward item id is saved through CommonFunctionControl before any receiver
            // is told; with 0 nothing is saved.
            if (packet.body.sportresult.itemid > 0)
            {
                CommonFunctionControl.SaveBattleWinArena(packet.body.sportresult.itemid);
            }
            // The arena battle page wins over _gameBehaviour; with neither, the result is dropped.
            if (GameObject.Find("ArenaBattlePagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaBattlePagePanel(Clone)").GetComponent<EnemyPositionMessagePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.END_ARENA_BATTLE, packet);
            }
            else if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.END_ARENA_BATTLE, packet);
            }
        }
        else
        {
            if (GameObject.Find("ArenaBattlePagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaBattlePagePanel(Clone)").GetComponent<EnemyPositionMessagePageControl>().ReceiveMessageFail(NET_MSG_NAME.END_ARENA_BATTLE, err);
            }
            else if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.END_ARENA_BATTLE, err);
            }
        }
    }
    /// <summary>
    /// 竞技场开始战斗
    /// </summary>
    /// <param name="packet"></param>
    private void handleStartArenaBattleForge(SCPackage packet)
    {
        // ArenaBattlePagePanel(Clone) must be active on both paths.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("ArenaBattlePagePanel(Clone)").GetComponent<EnemyPositionMessagePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.START_ARENA_BATTLE, packet);
        }
        else
        {
            GameObject.Find("ArenaBattlePagePanel(Clone)").GetComponent<EnemyPositionMessagePageControl>().ReceiveMessageFail(NET_MSG_NAME.START_ARENA_BATTLE, err);
        }
    }
    /// <summary>
    /// 碎片商场 掠夺 开始战斗
    /// </summary>
    /// <param name="packet"></param>
    private void handleChipRobStart(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("ChipRobPanel(Clone)").GetComponent<ChipRobPageManager>().ReceiveMessageSuccess(NET_MSG_NAME.CHIP_ROBSTART_REQUEST, packet);
        }
        else
        {
            GameObject.Find("ChipRobPanel(Clone)").GetComponent<ChipRobPageManager>().ReceiveMessageFail(NET_MSG_NAME.CHIP_ROBSTART_REQUEST, err);
        }
    }
    /// <summary>
    /// 碎片掠夺 战斗结束
    /// </summary>
    /// <param name="packet"></param>
    private void handleChipRobFlish(SCPackage packet)
    {
        // The end of a chip-rob battle reaches only _gameBehaviour.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.CHIP_ROBFLISH_REQUEST, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.CHIP_ROBFLISH_REQUEST, err);
            }
        }
    }
    /// <summary>
    /// 碎片掠夺 购买
    /// </summary>
    /// <param name="packet"></param>
    private void handleChipRobBuy(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("ChipRobPanel(Clone)").GetComponent<ChipRobPageManager>().ReceiveMessageSuccess(NET_MSG_NAME.CHIP_ROBBUY_REQUEST, packet);
        }
        else
        {
            GameObject.Find("ChipRobPanel(Clone)").GetComponent<ChipRobPageManager>().ReceiveMessageFail(NET_MSG_NAME.CHIP_ROBBUY_REQUEST, err);
        }
    }
    /// <summary>
    /// 碎片合成cd
    /// </summary>
    /// <param name="packet"></param>
    private void handleChipCdTime(SCPackage packet)
    {
        // ChipCombinePanel(Clone) must be active on both paths.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("ChipCombinePanel(Clone)").GetComponent<ChipCombinePageManager>().ReceiveMessageSuccess(NET_MSG_NAME.CHIP_CDTIME_REQUEST, packet);
        }
        else
        {
            GameObject.Find("ChipCombinePanel(Clone)").GetComponent<ChipCombinePageManager>().ReceiveMessageFail(NET_MSG_NAME.CHIP_CDTIME_REQUEST, err);
        }
    }
    /// <summary>
    /// 竞技场排名列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragArenaRankListForge(SCPackage packet)
    {
        // ArenaPagePanel is preferred over ArenaRankPanel; with neither open, the list is dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_RANKLIST, packet);
            }
            else if (GameObject.Find("ArenaRankPanel(Clone)") != null)
            {
                GameObject.Find("ArenaRankPanel(Clone)").GetComponent<ArenaRankPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_RANKLIST, packet);
            }
        }
        else
        {
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_RANKLIST, err);
            }
            else if (GameObject.Find("ArenaRankPanel(Clone)") != null)
            {
                GameObject.Find("ArenaRankPanel(Clone)").GetComponent<ArenaRankPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_RANKLIST, err);
            }
        }
    }
    /// <summary>
    /// 领取每日荣誉
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainHonourForge(SCPackage packet)
    {
        // EverydayGiftPromptBox(Clone) must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("EverydayGiftPromptBox(Clone)").GetComponent<EverydayGiftPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_HONOUR, packet);
        }
        else
        {
            GameObject.Find("EverydayGiftPromptBox(Clone)").GetComponent<EverydayGiftPageControl>().ReceiveMessageFail(NET_MSG_NAME.GAIN_HONOUR, err);
        }
    }
    /// <summary>
    /// 拖拽军需列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragArenaGiftListForge(SCPackage packet)
    {
        // Delivered only to an open ArenaPagePanel(Clone); otherwise dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_GIFTLIST, packet);
            }
        }
        else
        {
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_GIFTLIST, err);
            }
        }
    }
    /// <summary>
    /// 拖拽请求竞技场侦查和挑战列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragArenaEnemyListForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // Tries HeroPanel, ArenaPagePanel, ArenaWinPanel and SettlementFailPanel in order.
            // Only when none is active does it fall back to _gameBehaviour, which is then used
            // without a null check, so one of the five must exist.
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, packet);
            }
            else if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, packet);
            }
            else if (GameObject.Find("ArenaWinPanel(Clone)") != null)
            {
                GameObject.Find("ArenaWinPanel(Clone)").GetComponent<ArenaPlunderWinPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, packet);
            }
            else if (GameObject.Find("SettlementFailPanel(Clone)") != null)
            {
                GameObject.Find("SettlementFailPanel(Clone)").GetComponent<BattleFailControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, packet);
            }
            else
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, packet);
            }
        }
        else
        {
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, err);
            }
            else if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, err);
            }
            else if (GameObject.Find("ArenaWinPanel(Clone)") != null)
            {
                GameObject.Find("ArenaWinPanel(Clone)").GetComponent<ArenaPlunderWinPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, err);
            }
            else if (GameObject.Find("SettlementFailPanel(Clone)") != null)
            {
                GameObject.Find("SettlementFailPanel(Clone)").GetComponent<BattleFailControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, err);
            }
            else
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.DRAG_ARENA_ENEMYLIST, err);
            }
        }
    }
    /// <summary>
    /// 开启宝箱
    /// </summary>
    /// <param name="packet"></param>
    private void handleLandOpenTeature(SCPackage packet)
    {
        // LandTeaturePanel, without a Clone suffix, must be active.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("LandTeaturePanel").GetComponent<TeatureOpenUIControl>().ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_OPEN_BOX, packet);
        }
        else
        {
            GameObject.Find("LandTeaturePanel").GetComponent<TeatureOpenUIControl>().ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_OPEN_BOX, err);
        }
    }
    /// <summary>
    /// 徽章兑换
    /// </summary>
    /// <param name="packet"></param>    
    private void handleLandBadgeExchange(SCPackage packet)
    {
        // The BadgeExchange object must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("BadgeExchange").GetComponent<BadgeExchangeUIControl>().ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_BADGE_TRADE, packet);
        }
        else
        {
            GameObject.Find("BadgeExchange").GetComponent<BadgeExchangeUIControl>().ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_BADGE_TRADE, err);
        }
    }
    /// <summary>
    /// 领地战结束
    /// </summary>
    /// <param name="packet"></param>
    private void handleLandWarFinish(SCPackage packet)
    {
        // Territory-war results reach only _gameBehaviour.
        int err = packet.head.errno;
        if (err == 0)
        {

            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_COMBAT_FINISN, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_COMBAT_FINISN, err);
            }
        }
    }
    /// <summary>
    /// 领地战开始
    /// </summary>
    /// <param name="packet"></param>
    private void handleLandWarStart(SCPackage packet)
    {
        // InLandMainPanel must be active; the box list reply below uses it too.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("InLandMainPanel").GetComponent<InLandMainUIControl>().ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_COMBAT_START, packet);
        }
        else
        {
            GameObject.Find("InLandMainPanel").GetComponent<InLandMainUIControl>().ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_COMBAT_START, err);

        }
    }
    /// <summary>
    /// 领地战列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleLandWarList(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {

            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_LIST, packet);
            }
            else
            {
                // Without _gameBehaviour, InLandMainPanel is tried and otherwise
                // LandSuccess(Clone) is dereferenced directly, so one of them must be active.
                if (GameObject.Find("InLandMainPanel") != null)
                {
                    GameObject.Find("InLandMainPanel").GetComponent<InLandMainUIControl>().ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_LIST, packet);
                }
                else
                {
                    GameObject.Find("LandSuccess(Clone)").GetComponent<LandSuccessUIControl>().ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_LIST, packet);

                }
            }

        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_LIST, err);
            }
            else
            {
                if (GameObject.Find("InLandMainPanel") != null)
                {
                    GameObject.Find("InLandMainPanel").GetComponent<InLandMainUIControl>().ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_LIST, err);
                }
                else
                {
                    GameObject.Find("LandSuccess(Clone)").GetComponent<LandSuccessUIControl>().ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_LIST, err);
                }

            }
        }
    }
    /// <summary>
    /// 领地战宝箱列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleLandBoxList(SCPackage packet)
    {
        // InLandMainPanel must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("InLandMainPanel").GetComponent<InLandMainUIControl>().ReceiveMessageSuccess(NET_MSG_NAME.LAND_WAR_BOX_LIST, packet);
        }
        else
        {
            GameObject.Find("InLandMainPanel").GetComponent<InLandMainUIControl>().ReceiveMessageFail(NET_MSG_NAME.LAND_WAR_BOX_LIST, err);
        }
    }
    /// <summary>
    /// 结束掠夺结符文矿
    /// </summary>
    /// <param name="packet"></param>
    private void handleEndPlunderSignMineForge(SCPackage packet)
    {
        // PlunderPagePanel(Clone) first, then _gameBehaviour; with neither, dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("PlunderPagePanel(Clone)") != null)
            {
                GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.END_PLUNDER_SIGNMINE, packet);
            }
            else
            {
                if (_gameBehaviour != null)
                {
                    _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.END_PLUNDER_SIGNMINE, packet);
                }
            }
        }
        else
        {
            if (GameObject.Find("PlunderPagePanel(Clone)") != null)
            {
                GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageFail(NET_MSG_NAME.END_PLUNDER_SIGNMINE, err);
            }
            else
            {
                if (_gameBehaviour != null)
                {
                    _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.END_PLUNDER_SIGNMINE, err);
                }
            }
        }
    }
    /// <summary>
    /// 开始掠夺
    /// </summary>
    /// <param name="packet"></param>
    private void handleStartPlunderSignMineForge(SCPackage packet)
    {
        // Error 7210 is passed on under the NOT_SIGNMINE name, which lets the receiver tell it
        // apart from other errors that keep START_PLUNDER_SIGNMINE. PlunderPagePanel(Clone) must
        // be active on every path.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.START_PLUNDER_SIGNMINE, packet);
        }
        else if (err == 7210)
        {
            GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageFail(NET_MSG_NAME.NOT_SIGNMINE, err);

        }
        else
        {
            GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageFail(NET_MSG_NAME.START_PLUNDER_SIGNMINE, err);
        }
    }
    /// <summary>
    ///  符文矿秒cd
    /// </summary>
    /// <param name="packet"></param>
    private void handleClearTimeSignMineForge(SCPackage packet)
    {
        // PromptlyFinishPromptBox(Clone) must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("PromptlyFinishPromptBox(Clone)").GetComponent<PromptlyFinishPromptBoxPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.CLEAR_TIME_SIGNMINE, packet);
        }
        else
        {
            GameObject.Find("PromptlyFinishPromptBox(Clone)").GetComponent<PromptlyFinishPromptBoxPageControl>().ReceiveMessageFail(NET_MSG_NAME.CLEAR_TIME_SIGNMINE, err);
        }
    }
    /// <summary>
    /// 符文矿刷新掠夺对象
    /// </summary>
    /// <param name="packet"></param>
    private void handleRefreshSignPlunderListForge(SCPackage packet)
    {
        // RuneLandPanel(Clone) must be active; the same holds for the report, resource refresh,
        // gain and exploit replies below.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.REFRESH_PLUNDER_SIGNMINE, packet);
        }
        else
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.REFRESH_PLUNDER_SIGNMINE, err);

        }
    }
    /// <summary>
    /// 符文矿 拖拽可掠夺列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragSignPlunderListForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {

            // The plunder page takes priority: the rune land panel receives the list only while no
            // PlunderPagePanel(Clone) is open. With neither, the list is dropped.
            if (GameObject.Find("RuneLandPanel(Clone)") != null && GameObject.Find("PlunderPagePanel(Clone)") == null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE, packet);
            }
            else if (GameObject.Find("PlunderPagePanel(Clone)") != null)
            {

                GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE, packet);
            }
        }
        else
        {
            if (GameObject.Find("RuneLandPanel(Clone)") != null && GameObject.Find("PlunderPagePanel(Clone)") == null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE, err);
            }
            else if (GameObject.Find("PlunderPagePanel(Clone)") != null)
            {

                GameObject.Find("PlunderPagePanel(Clone)").GetComponent<SignPlunderPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_ENEMYLIST_SIGNMINE, err);
            }
        }
    }
    /// <summary>
    /// 符文矿战报
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignMineReportForge(SCPackage packet)
    {
        // Results for the report, refresh, gain and exploit commands differ only in the message
        // name sent to RuneLandPageControl.
        int err = packet.head.errno;

        if (err == 0)
        {
            //显示数据
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.REPORT_SIGNMINE, packet);
        }
        else
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.REPORT_SIGNMINE, err);
        }
    }
    /// <summary>
    /// 符文矿资源刷新
    /// </summary>
    /// <param name="packet"></param>
    private void handleRefreshSignMineForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.REFRESH_SIGNMINE, packet);

        }
        else
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.REFRESH_SIGNMINE, err);
        }
    }
    /// <summary>
    /// 符文矿 符文矿领取
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainSignMineForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_SIGNMINE, packet);

        }
        else
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.GAIN_SIGNMINE, err);
        }
    }
    /// <summary>
    /// 符文矿开挖
    /// </summary>
    /// <param name="packet"></param>
    private void handleExploitSignMineForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.EXPLOIT_MINE, packet);
        }
        else
        {
            GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.EXPLOIT_MINE, err);
        }
    }
    /// <summary>
    /// 拖拽符文矿列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragRuneLandListForge(SCPackage packet)
    {
        // The first active of HeroPanel, RuneLandPanel, SettlementWinPanel, SettlementFailPanel
        // and AchievePage gets the list; with none, it is dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_RUNELANDLIST, packet);
            }
            else if (GameObject.Find("RuneLandPanel(Clone)") != null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_RUNELANDLIST, packet);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_RUNELANDLIST, packet);
            }
            else if (GameObject.Find("SettlementFailPanel(Clone)") != null)
            {
                GameObject.Find("SettlementFailPanel(Clone)").GetComponent<BattleFailControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_RUNELANDLIST, packet);
            }
            else if (GameObject.Find("AchievePage") != null)
            {
                GameObject.Find("AchievePage").GetComponent<AchievePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_RUNELANDLIST, packet);
            }
        }
        else
        {
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_RUNELANDLIST, err);

            }
            else if (GameObject.Find("RuneLandPanel(Clone)") != null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_RUNELANDLIST, err);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_RUNELANDLIST, err);
            }
            else if (GameObject.Find("SettlementFailPanel(Clone)") != null)
            {
                GameObject.Find("SettlementFailPanel(Clone)").GetComponent<BattleFailControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_RUNELANDLIST, err);
            }
            else if (GameObject.Find("AchievePage") != null)
            {
                GameObject.Find("AchievePage").GetComponent<AchievePageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_RUNELANDLIST, err);
            }
        }
    }
    /// <summary>
    /// 结束战斗 检测是否成功
    /// </summary>
    /// <param name="packet"></param>
    private void handleEndGradeBossBattleForge(SCPackage packet)
    {
        // Level-boss battle results reach only _gameBehaviour.
        int err = packet.head.errno;

        if (err == 0)
        {

            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.END_BATTLE_GRADEBOSS, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.END_BATTLE_GRADEBOSS, err);
            }
        }
    }
    /// <summary>
    /// 开始激情modle挑战
    /// </summary>
    /// <param name="packet"></param>
    private void handleStartGradeBossBattleForge(SCPackage packet)
    {
        // DropPanel is preferred over SettlementWinPanel, the same order handleStartBattleForge
        // uses; with neither, dropped.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("DropPanel(Clone)") != null)
            {
                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.START_BATTLE_GRADEBOSS, packet);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageSuccess(NET_MSG_NAME.START_BATTLE_GRADEBOSS, packet);
            }
        }
        else
        {
            if (GameObject.Find("DropPanel(Clone)") != null)
            {

                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageFail(NET_MSG_NAME.START_BATTLE_GRADEBOSS, err);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageFail(NET_MSG_NAME.START_BATTLE_GRADEBOSS, err);
            }
        }
    }
    /// <summary>
    /// 领取时间酒馆奖励
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainRewardForge(SCPackage packet)
    {
        // TimeTavernPanel(Clone) must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.REWARD_GAIN, packet);
        }
        else
        {
            GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().ReceiveMessageFail(NET_MSG_NAME.REWARD_GAIN, err);

        }
    }
    /// <summary>
    /// 拖拽时间酒馆列表
    /// </summary>
    /// <param name="packet"></param>
    private void handleDragRewardListForge(SCPackage packet)
    {
        // HeroPanel, then GainRewardPromptBox, then ShopPanel; with none open, the list is
        // dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_REWARDLIST, packet);
            }
            else if (GameObject.Find("GainRewardPromptBox(Clone)") != null)
            {
                GameObject.Find("GainRewardPromptBox(Clone)").GetComponent<GainRewardPromptBoxControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_REWARDLIST, packet);
            }
            else if (GameObject.Find("ShopPanel(Clone)") != null)
            {
                GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_REWARDLIST, packet);
            }
        }
        else
        {
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_REWARDLIST, err);

            }
            else if (GameObject.Find("GainRewardPromptBox(Clone)") != null)
            {
                GameObject.Find("GainRewardPromptBox(Clone)").GetComponent<GainRewardPromptBoxControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_REWARDLIST, err);
            }
            else if (GameObject.Find("ShopPanel(Clone)") != null)
            {
                GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_REWARDLIST, err);
            }
        }
    }
    /// <summary>
    /// 星灵树通用
    /// </summary>
    /// <param name="packet"></param>
    private void handleStarTree(SCPackage packet, NET_MSG_NAME name)
    {
        // Uses a hierarchy path, so SkyPanel must exist under RuneLandPanel(Clone)/FramePanel and
        // be active. The message name comes from the dispatcher.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneLandPanel(Clone)/FramePanel/SkyPanel").GetComponent<SkyPageSeting>().ReceiveMessageSuccess(name, packet);
        }
        else
        {
            GameObject.Find("RuneLandPanel(Clone)/FramePanel/SkyPanel").GetComponent<SkyPageSeting>().ReceiveMessageFail(name, err);

        }
    }
    /// <summary>
    /// 符文佩戴
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignWear(SCPackage packet)
    {
        // RunePanel must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RunePanel").GetComponent<RuneSortPageSeting>().ReceiveMessageSuccess(NET_MSG_NAME.SIGN_WEAR, packet);

        }
        else
        {
            GameObject.Find("RunePanel").GetComponent<RuneSortPageSeting>().ReceiveMessageFail(NET_MSG_NAME.SIGN_WEAR, err);
        }
    }

    /// <summary>
    /// 符文强化
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignUP(SCPackage packet)
    {
        // Rune upgrade and take-off replies both go to SignContents at a fixed hierarchy path
        // under HeroCommonPanel, which must be active.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().ReceiveMessageSuccess(NET_MSG_NAME.SIGN_UP, packet);
        }
        else
        {
            GameObject.Find("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().ReceiveMessageFail(NET_MSG_NAME.SIGN_UP, err);

        }
    }
    /// <summary>
    /// 符文卸下
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignTackOff(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().ReceiveMessageSuccess(NET_MSG_NAME.SIGN_TACKOFF, packet);

        }
        else
        {
            GameObject.Find("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().ReceiveMessageFail(NET_MSG_NAME.SIGN_TACKOFF, err);
        }
    }
    /// <summary>
    /// 英雄传承
    /// </summary>
    /// <param name="packet"></param>
    private void handleHeroCarryForge(SCPackage packet)
    {
        // CarryPanel(Clone) must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("CarryPanel(Clone)").GetComponent<HeroCarryPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.HERO_CARRY, packet);
        }
        else
        {
            GameObject.Find("CarryPanel(Clone)").GetComponent<HeroCarryPageControl>().ReceiveMessageFail(NET_MSG_NAME.HERO_CARRY, err);

        }
    }
    /// <summary>
    /// 兑换英雄
    /// </summary>
    /// <param name="packet"></param>
    private void handleExchangeHeroForge(SCPackage packet)
    {
        // HeroSoulPanel(Clone) must be active on both paths.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("HeroSoulPanel(Clone)").GetComponent<HeroSoulPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.EXCHANGE_HERO, packet);
        }
        else
        {
            GameObject.Find("HeroSoulPanel(Clone)").GetComponent<HeroSoulPageControl>().ReceiveMessageFail(NET_MSG_NAME.EXCHANGE_HERO, err);

        }
    }
    /// <summary>
    /// 符文融合
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignFuse(SCPackage packet)
    {
        // RuneFusePanel must be active; smelting below uses RuneSmeltPanel the same way.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneFusePanel").GetComponent<RuneFusePageSeting>().ReceiveMessageSuccess(NET_MSG_NAME.SIGN_FUSE, packet);
        }
        else
        {
            GameObject.Find("RuneFusePanel").GetComponent<RuneFusePageSeting>().ReceiveMessageFail(NET_MSG_NAME.SIGN_FUSE, err);

        }
    }

    /// <summary>
    /// 符文熔炼
    /// </summary>
    /// <param name="packet"></param>
    private void handleSignSmelt(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("RuneSmeltPanel").GetComponent<RuneSmeltPageSeting>().ReceiveMessageSuccess(NET_MSG_NAME.SIGN_SMELT, packet);
        }
        else
        {
            GameObject.Find("RuneSmeltPanel").GetComponent<RuneSmeltPageSeting>().ReceiveMessageFail(NET_MSG_NAME.SIGN_SMELT, err);
        }
    }
    /// <summary>
    /// 兑换积分英雄
    /// </summary>
    /// <param name="packet"></param>
    private void handleGetScoreHeroForge(SCPackage packet)
    {
        // The three altar replies (score hero, buy hero, free hero) all go to AltarPanel(Clone),
        // which must be active.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GET_SCORE_HERO, packet);
        }
        else
        {
            GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>().ReceiveMessageFail(NET_MSG_NAME.GET_SCORE_HERO, err);

        }
    }
    /// <summary>
    /// 购买新英雄
    /// </summary>
    /// <param name="packet"></param>
    private void handleBuyHeroForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.BUY_HERO, packet);
        }
        else
        {
            GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>().ReceiveMessageFail(NET_MSG_NAME.BUY_HERO, err);
        }
    }
    /// <summary>
    /// 获得免费英雄
    /// </summary>
    /// <param name="packet"></param>
    private void handleGetFreeHeroForge(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GET_FREE_HERO, packet);
        }
        else
        {
            GameObject.Find("AltarPanel(Clone)").GetComponent<AltarPageControl>().ReceiveMessageFail(NET_MSG_NAME.GET_FREE_HERO, err);
        }
    }
    /// <summary>
    /// 领取三星奖励
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainFullStarForge(SCPackage packet)
    {
        // DropPanel(Clone) must be active; the same holds for the sweep reset and attack-count
        // reset below.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_FULLSTAR_REWARD, packet);
        }
        else
        {
            GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageFail(NET_MSG_NAME.GAIN_FULLSTAR_REWARD, err);
        }
    }
    /// <summary>
    /// 重置扫荡
    /// </summary>
    /// <param name="packet"></param>
    private void handleResetWipeOutForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.RESET_WIPEOUT, packet);
        }
        else
        {
            GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageFail(NET_MSG_NAME.RESET_WIPEOUT, err);
        }
    }
    /// <summary>
    /// 扫荡战斗
    /// </summary>
    /// <param name="packet"></param>
    private void handleWipeOutBattleForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {

            // Unlike handleEndBattleForge, the drop is saved on every successful sweep without an
            // item-id check, and even when DropPanel is not open to be notified.
            CommonFunctionControl.SaveBattleWinDrop(packet);
            if (GameObject.Find("DropPanel(Clone)") != null)
            {
                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.WIPEOUT_BATTLE, packet);
            }
        }
        else
        {
            if (GameObject.Find("DropPanel(Clone)") != null)
            {
                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageFail(NET_MSG_NAME.WIPEOUT_BATTLE, err);
            }
        }
    }
    /// <summary>
    /// 重置挑战次数
    /// </summary>
    /// <param name="packet"></param>
    private void handleResetBattleForge(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.RESET_BATTLE, packet);
        }
        else
        {
            GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageFail(NET_MSG_NAME.RESET_BATTLE, err);
        }
    }
    /// <summary>
    /// 战斗结束
    /// </summary>
    /// <param name="packet"></param>
    private void handleEndBattleForge(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            // Only a positive battle.itemid triggers saving the drop; the result then goes to
            // _gameBehaviour only.
            if (packet.body.battle.itemid > 0)
            {
                CommonFunctionControl.SaveBattleWinDrop(packet);
            }
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.END_BATTLE, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.END_BATTLE, err);
            }
        }
    }
    /// <summary>
    /// 开始战斗
    /// </summary>
    /// <param name="packet"></param>
    private void handleStartBattleForge(SCPackage packet)
    {
        // DropPanel first, then SettlementWinPanel; with neither open, dropped.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("DropPanel(Clone)") != null)
            {
                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.START_BATTLE, packet);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageSuccess(NET_MSG_NAME.START_BATTLE, packet);
            }
        }
        else
        {
            if (GameObject.Find("DropPanel(Clone)") != null)
            {
                GameObject.Find("DropPanel(Clone)").GetComponent<DropPageControl>().ReceiveMessageFail(NET_MSG_NAME.START_BATTLE, err);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageFail(NET_MSG_NAME.START_BATTLE, err);
            }
        }
    }
    /// <summary>
    /// 注册返回的处理
    /// </summary>
    /// <param name="packet"></param>
    private void handleRegiste(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
			// Stored account and password are refreshed through Tool.updateAccountAndPassword,
			// which receives a local copy of the UserInfo reference by ref.
			PBUser user=GameManager.Instance.UserInfo;
			Tool.updateAccountAndPassword(ref user);
            // The receiver is _gameBehaviour, or in the LogIn scene ChangeAreaPanel(Clone), which
            // must then be active. Failures reach only _gameBehaviour.
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.REGISTE_REQ, packet);
            }
            else if (Application.loadedLevelName == "LogIn")
            {
                GameObject.Find("ChangeAreaPanel(Clone)").GetComponent<ChangeAreaPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.REGISTE_REQ, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.REGISTE_REQ, err);
            }
        }
    }
    /// <summary>
    ///  3th平台验证
    /// </summary>
    /// <param name="packet"></param>
    private void handle3thVerify(SCPackage packet)
    {
        // Success prefers LoadingPanel(Clone) over _gameBehaviour and uses the Normal name;
        // failure goes only to _gameBehaviour under VERIFY_REQ.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("LoadingPanel(Clone)") != null)
            {
                GameObject.Find("LoadingPanel(Clone)").GetComponent<LoadingPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }
            else if (_gameBehaviour != null)
            {

                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.VERIFY_REQ, err);
            }
        }
    }
    /// <summary>
    /// 验证返回的处理
    /// </summary>
    /// <param name="packet"></param>
    private void handleVerify(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
			PBUser user=GameManager.Instance.UserInfo;
			Tool.updateAccountAndPassword(ref user);
            // The verified uid from the package is stored on UserInfo and passed as text to
            // SetDebugUID before the login panel is told. LogInPanel(Clone) must be active; its
            // call carries no package.
            int uid = packet.body.userVerify.uid;
            GameManager.Instance.UserInfo.uid = uid;
            GameManager.Instance.SetDebugUID(uid.ToString());
            GameObject.Find("LogInPanel(Clone)").GetComponent<LogInPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.VERIFY_REQ);
			
        }
        else if (err == 9001)//重复登录
        {
            // For the duplicate-login error the player sees a warning and is reloaded on confirm;
            // _gameBehaviour is not told.
            System.Action action2 = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                GameManager.Instance.reloadGame();
            };
            Tool.CreateWarnView("温馨提示", "确定", "当前账号异常,已在其它地方登入!", action2);
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.VERIFY_REQ, err);
            }
        }
    }
    /// <summary>
    /// 全部消息返回
    /// </summary>
    /// <param name="packet"></param>
    private void handleACTORLIST(SCPackage packet)
    {
        // One full-info reply can notify several open views: the blocks below are independent ifs,
        // apart from the receiver choice inside the first block and the two else-if chains on the
        // failure path. GameManager stores are refreshed section by section, each only when its
        // part of actorList is non-null.
        int err = packet.head.errno;
        if (err == 0)
        {
            // This gate decides whether all six stores (base, sign, item, equip, skill, hero) are
            // refreshed. It opens when any listed view is active, including RechargePanel,
            // LandTeaturePanel, SignInPanel, AchievePage and DoinjPage, which are not notified
            // inside it.
            if (GameObject.Find("RechargePanel(Clone)") != null || GameObject.Find("LoadingPanel(Clone)") != null || GameObject.Find("TimeTavernPanel(Clone)") != null
                || GameObject.Find("LandTeaturePanel") != null || GameObject.Find("ActivityPanel(Clone)/FramePanel/SignInPanel") != null
                || GameObject.Find("CarryPanel(Clone)") != null || GameObject.Find("AchievePage") != null || GameObject.Find("DoinjPage") != null)
            {


                //更新用户基础信息
                if (packet.body.actorList.baseInfo != null)
                {
                    PBUser user = GameManager.Instance.UserInfo;
                    Tool.updateUserBaseInfo(packet, ref user);
                }
                //签到表
                if (packet.body.actorList.signInfo != null)
                {
                    PBSignList signList = GameManager.Instance.SignInfoList;
                    Tool.updateSignInfo(packet, ref signList);
                }

                //道具
                if (packet.body.actorList.itemInfo != null)
                {
                    PBUserProp prop = GameManager.Instance.PropInfo;
                    Tool.updatePropInfo(packet, ref prop);
                }
                //装备信息
                if (packet.body.actorList.equipInfo != null)
                {
                    PBEquipInfoList equipList = GameManager.Instance.EquipInfoList;
                    Tool.updateEquipInfo(packet, ref equipList);
                }
                //技能信息
                if (packet.body.actorList.skillInfo != null)
                {
                    PBUserSkil skill = GameManager.Instance.SkillInfo;
                    Tool.updateSkillInfo(packet, ref skill);
                }
                //英雄信息
                if (packet.body.actorList.heroInfo != null)
                {
                    //英雄
                    PBHeroInfoList heroList = GameManager.Instance.HeroInfoList;
                    Tool.updateHeroInfo(packet, ref heroList);
                }


                // Only one of LoadingPanel, TimeTavernPanel and CarryPanel is notified, in that
                // order; TimeTavernPanel gets USER_INFO, the others ALL_INFO.
                if (GameObject.Find("LoadingPanel(Clone)") != null)
                {
                    GameObject.Find("LoadingPanel(Clone)").GetComponent<LoadingPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ALL_INFO, packet);

                }
                else if (GameObject.Find("TimeTavernPanel(Clone)") != null)
                {
                    GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);

                }
                else if (GameObject.Find("CarryPanel(Clone)") != null)
                {
                    GameObject.Find("CarryPanel(Clone)").GetComponent<HeroCarryPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ALL_INFO, packet);

                }


            }
            //成功处理
            if (GameObject.Find("ChangeAreaPanel(Clone)") != null)
            {
                // ChangeAreaPanel is notified regardless of the gate above.
                GameObject.Find("ChangeAreaPanel(Clone)").GetComponent<ChangeAreaPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.Normal, packet);
            }

            // An open prop panel refreshes item, sign, equip, skill and hero stores itself, but
            // not base info; some of these may already have been refreshed by the gated block.
            if (GameObject.Find("PropPanel(Clone)") != null)
            {
                if (packet.body.actorList.itemInfo != null)
                {
                    PBUserProp prop = GameManager.Instance.PropInfo;
                    Tool.updatePropInfo(packet, ref prop);
                }
                if (packet.body.actorList.signInfo != null)
                {
                    PBSignList signList = GameManager.Instance.SignInfoList;
                    Tool.updateSignInfo(packet, ref signList);
                }
                if (packet.body.actorList.equipInfo != null)
                {
                    PBEquipInfoList equipList = GameManager.Instance.EquipInfoList;
                    Tool.updateEquipInfo(packet, ref equipList);
                }

                if (packet.body.actorList.skillInfo != null)
                {
                    PBUserSkil skill = GameManager.Instance.SkillInfo;
                    Tool.updateSkillInfo(packet, ref skill);
                }

                if (packet.body.actorList.heroInfo != null)
                {
                    //英雄
                    PBHeroInfoList heroList = GameManager.Instance.HeroInfoList;
                    Tool.updateHeroInfo(packet, ref heroList);
                }

                GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ALL_INFO, packet);

            }

            // The hero page is skipped while GetExcelLocalStruct.iswallpushGetUser is set. It
            // refreshes base info, and item data only in DebugMode.
            if (GameObject.Find("HeroPanel(Clone)") != null && !GetExcelLocalStruct.iswallpushGetUser)
            {
                //更新用户基础信息
                if (packet.body.actorList.baseInfo != null)
                {
                    PBUser user = GameManager.Instance.UserInfo;
                    Tool.updateUserBaseInfo(packet, ref user);
                }
                if (GameManager.Instance._gameMode == GameMode.DebugMode)
                {
                    if (packet.body.actorList.itemInfo != null)
                    {
                        PBUserProp prop = GameManager.Instance.PropInfo;
                        Tool.updatePropInfo(packet, ref prop);
                    }

                }
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);
            }
            if (GameObject.Find("AchieveWall") != null)
            {

                GameObject.Find("AchieveWall").GetComponent<AchieveWallPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);
            }

            // HeroCoreEquip(Clone) being present triggers a notification to
            // HeroContainerPanel(Clone), which must then also be active.
            if (GameObject.Find("HeroCoreEquip(Clone)") != null)
            {
                if (packet.body.actorList.baseInfo != null)
                {
                    PBUser user = GameManager.Instance.UserInfo;
                    Tool.updateUserBaseInfo(packet, ref user);
                }

                GameObject.Find("HeroContainerPanel(Clone)").GetComponent<HeroConPageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);
            }
            // Rune land is notified only when neither a battle report panel nor the chip combine
            // panel is open; the report panel is notified only when rune land is also open.
            if (GameObject.Find("RuneLandPanel(Clone)") != null && GameObject.Find("BattleReportPanel(Clone)") == null && GameObject.Find("ChipCombinePanel(Clone)") == null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);

            }
            if (GameObject.Find("BattleReportPanel(Clone)") != null && GameObject.Find("RuneLandPanel(Clone)") != null)
            {
                GameObject.Find("BattleReportPanel(Clone)").GetComponent<SignReportPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);
            }
            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);

            }
            if (GameObject.Find("ArenaRankPanel(Clone)") != null)
            {
                GameObject.Find("ArenaRankPanel(Clone)").GetComponent<ArenaRankPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);
            }
            // The chip combine panel's base and item data go through ChipCombineHelper instead of
            // Tool, and the panel is not notified here.
            if (GameObject.Find("ChipCombinePanel(Clone)") != null)
            {
                //更新用户基础信息
                if (packet.body.actorList.baseInfo != null)
                {
                    ChipCombineHelper.updateChipRobInfo(packet);
                }
                if (packet.body.actorList.itemInfo != null)
                {
                    PBUserProp prop = GameManager.Instance.PropInfo;
                    ChipCombineHelper.updateChipInfo(packet, ref prop);
                }
               
                if (packet.body.actorList.equipInfo != null)
                {
                    PBEquipInfoList equipList = GameManager.Instance.EquipInfoList;
                    Tool.updateEquipInfo(packet, ref equipList);
                }

                if (packet.body.actorList.skillInfo != null)
                {
                    PBUserSkil skill = GameManager.Instance.SkillInfo;
                    Tool.updateSkillInfo(packet, ref skill);
                }

                if (packet.body.actorList.signInfo != null)
                {
                    PBSignList signList = GameManager.Instance.SignInfoList;
                    Tool.updateSignInfo(packet, ref signList);
                }
            }
        }
        else
        {
            // Failure: one receiver from the first chain, then the arena rank and arena pages,
            // rune land or the report panel, and one of the hero, carry or recharge pages.
            if (GameObject.Find("PropPanel(Clone)") != null)
            {
                GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().ReceiveMessageFail(NET_MSG_NAME.ALL_INFO, err);
            }
            else if (GameObject.Find("SettlementWinPanel(Clone)") != null && GameObject.Find("TimeTavernPanel(Clone)") == null)
            {
                GameObject.Find("SettlementWinPanel(Clone)").GetComponent<BattleWinControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            else if (GameObject.Find("RuneLandPanel(Clone)") != null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            else if (GameObject.Find("ChipCombinePanel(Clone)") != null)
            {
                GameObject.Find("ChipCombinePanel(Clone)").GetComponent<ChipCombinePageManager>().ReceiveMessageFail(NET_MSG_NAME.ALL_INFO, err);
            }
            else if (GameObject.Find("LoadingPanel(Clone)") != null)
            {
                GameObject.Find("LoadingPanel(Clone)").GetComponent<LoadingPageControl>().ReceiveMessageFail(NET_MSG_NAME.ALL_INFO, err);
            }
            else if (GameObject.Find("TimeTavernPanel(Clone)") != null)
            {
                GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }


            if (GameObject.Find("ArenaRankPanel(Clone)") != null)
            {
                GameObject.Find("ArenaRankPanel(Clone)").GetComponent<ArenaRankPageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }

            if (GameObject.Find("ArenaPagePanel(Clone)") != null)
            {
                GameObject.Find("ArenaPagePanel(Clone)").GetComponent<ArenaPageMessageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            if (GameObject.Find("RuneLandPanel(Clone)") != null && GameObject.Find("BattleReportPanel(Clone)") == null && GameObject.Find("ChipCombinePanel(Clone)") == null)
            {
                GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            if (GameObject.Find("BattleReportPanel(Clone)") != null && GameObject.Find("RuneLandPanel(Clone)") != null)
            {
                GameObject.Find("BattleReportPanel(Clone)").GetComponent<SignReportPageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            if (GameObject.Find("HeroPanel(Clone)") != null)
            {
                GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            else if (GameObject.Find("CarryPanel(Clone)") != null)
            {
                GameObject.Find("CarryPanel(Clone)").GetComponent<HeroCarryPageControl>().ReceiveMessageFail(NET_MSG_NAME.ALL_INFO, err);
            }
            else if (GameObject.Find("RechargePanel(Clone)") != null)
            {
                GameObject.Find("RechargePanel(Clone)").GetComponent<RechargeSystem.RechargePageManager>().ReceiveMessageFail(NET_MSG_NAME.USER_INFO, err);
            }
            //失败处理
        }
    }
    //使用物品处理
    private void handleUseProp(SCPackage packet)
    {
        // PropPanel(Clone) must be active on both paths. OpenAnimation is turned off before the
        // success call forwards the package.
        int err = packet.head.errno;
        if (err == 0)
        {
            //成功处理
            PropPageControl prop = GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>();
            prop.OpenAnimation = false;
            prop.ReceiveMessageSuccess(NET_MSG_NAME.USE_PROP_REQ, packet);
            
        }
        else
        {
            GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().ReceiveMessageFail(NET_MSG_NAME.USE_PROP_REQ, err);
        }
    }

    /// <summary>
    /// A successful reply without a body or without actorList is only logged and not forwarded.
    /// Otherwise PropPanel(Clone) must be active on both paths.
    /// </summary>
    private void handleOpenProp(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (packet.body == null)
            {
                UnityEngine.Debug.Log("body is null,maybe get skill");
                return;
            }
            else if (packet.body.actorList == null)
            {
                UnityEngine.Debug.Log("body is null,maybe get something");
                return;
            }
            //成功处理
            GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.OPEN_PROP_REQ, packet);
        }
        else
        {
            GameObject.Find("PropPanel(Clone)").GetComponent<PropPageControl>().ReceiveMessageFail(NET_MSG_NAME.OPEN_PROP_REQ, err);
        }
    }

    /// <summary>
    /// Stored base info is refreshed before the UI is told. A nonzero isNewlbeLead selects
    /// ChangeNamePage(Clone), otherwise the ChangeName prompt box; the chosen one must be active.
    /// </summary>
    private void handleSetName(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            //更新用户基础信息
            PBUser user = GameManager.Instance.UserInfo;
            Tool.updateUserBaseInfo(packet, ref user);
            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
            {
                GameObject.Find("ChangeNamePage(Clone)").GetComponent<ChangeNamePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.SET_NAME_REQ, packet);
            }
            else
            {
                GameObject.Find("ChangeName").GetComponent<PromptBoxPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.SET_NAME_REQ, packet);
            }

        }
        else
        {
            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
            {
                GameObject.Find("ChangeNamePage(Clone)").GetComponent<ChangeNamePageControl>().ReceiveMessageFail(NET_MSG_NAME.SET_NAME_REQ, err);
            }
            else
            {
                GameObject.Find("ChangeName").GetComponent<PromptBoxPageControl>().ReceiveMessageFail(NET_MSG_NAME.SET_NAME_REQ, err);
            }
            //失败处理
        }
    }

    /// <summary>
    /// 修改图片
    /// </summary>
    /// <param name="packet"></param>
    private void handleHeadResourse(SCPackage packet)
    {
        // Base info is refreshed first, then ChangeHeadPage(Clone), which must be active, is told.
        int err = packet.head.errno;
        if (err == 0)
        {
            PBUser user = GameManager.Instance.UserInfo;
            Tool.updateUserBaseInfo(packet, ref user);
            GameObject.Find("ChangeHeadPage(Clone)").GetComponent<ChangeHeadPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.SET_ICON_REQ, packet);
        }
        else
        {
            GameObject.Find("ChangeHeadPage(Clone)").GetComponent<ChangeHeadPageControl>().ReceiveMessageFail(NET_MSG_NAME.SET_ICON_REQ, err);
        }
    }
    /// <summary>
    /// VIP礼包
    /// </summary>
    /// <param name="packet"></param>
    private void handleGainVipGift(SCPackage packet)
    {
        // VipPagePanel(Clone) must be active on both paths.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("VipPagePanel(Clone)").GetComponent<VipPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GAIN_VIPGIFT, packet);
        }
        else
        {
            GameObject.Find("VipPagePanel(Clone)").GetComponent<VipPageControl>().ReceiveMessageFail(NET_MSG_NAME.GAIN_VIPGIFT, err);
        }
    }

    /// <summary>
    /// 增加资源返回的处理
    /// </summary>
    /// <param name="packet"></param>
    private void handleAddCoins(SCPackage packet)
    {
        // Base info is refreshed from the package before AddCoinsPagePanel(Clone), which must be
        // active, is told.
        int err = packet.head.errno;
        if (err == 0)
        {
            //更新用户基础信息
            PBUser user = GameManager.Instance.UserInfo;
            Tool.updateUserBaseInfo(packet, ref user);
            GameObject.Find("AddCoinsPagePanel(Clone)").GetComponent<AddCoinsPagePanel>().ReceiveMessageSuccess(NET_MSG_NAME.ADD_COIN, packet);
        }
        else
        {
            GameObject.Find("AddCoinsPagePanel(Clone)").GetComponent<AddCoinsPagePanel>().ReceiveMessageFail(NET_MSG_NAME.ADD_COIN, err);
        }
    }
    /// <summary>
    /// 饮用生命
    /// </summary>
    /// <param name="packet"></param>
    private void handleDrinkAddHp(SCPackage packet)
    {
        // Drink replies and the drink-list reply below go to AchievePage, which must be active.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("AchievePage").GetComponent<AchievePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRINK_ADDLIFT, packet);
        }
        else
        {
            GameObject.Find("AchievePage").GetComponent<AchievePageControl>().ReceiveMessageFail(NET_MSG_NAME.DRINK_ADDLIFT, err);
        }
    }
    private void handleDragDrink(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("AchievePage").GetComponent<AchievePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.DRAG_DRINK, packet);
        }
        else
        {
            GameObject.Find("AchievePage").GetComponent<AchievePageControl>().ReceiveMessageFail(NET_MSG_NAME.DRAG_DRINK, err);
        }
    }
    /// <summary>
    /// 增加生命返回的处理
    /// </summary>
    /// <param name="packet"></param>
    private void handleAddHP(SCPackage packet)
    {
        // Base info is refreshed from the package before AddLifePagePanel(Clone), which must be
        // active, is told.
        int err = packet.head.errno;
        if (err == 0)
        {
            //更新用户基础信息
            PBUser user = GameManager.Instance.UserInfo;
            Tool.updateUserBaseInfo(packet, ref user);
            GameObject.Find("AddLifePagePanel(Clone)").GetComponent<AddLifePageControl>().ReceiveMessageSuccess(NET_MSG_NAME.ADD_HP_REQ, packet);
        }
        else
        {
            GameObject.Find("AddLifePagePanel(Clone)").GetComponent<AddLifePageControl>().ReceiveMessageFail(NET_MSG_NAME.ADD_HP_REQ, err);
        }
    }
    /// <summary>
    /// 技能升级
    /// </summary>
    /// <param name="packet"></param>
    private void handleUpgradeSkillForge(SCPackage packet)
    {
        // Only the coin field of the reply's base info is copied, into UserInfo.gold, before the
        // skill panel hears of it; other stored user data is left as is. A success reply without
        // actorList.baseInfo throws.
        int err = packet.head.errno;

        if (err == 0)
        {


            //更新用户基础信息  这里面装备 技能 修改了部分属性


            GameManager.Instance.UserInfo.gold = packet.body.actorList.baseInfo.coin;

            GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.UPGRADE_SKILL, packet);
        }
        else
        {
            GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().ReceiveMessageFail(NET_MSG_NAME.UPGRADE_SKILL, err);

        }
    }
    /// <summary>
    /// 英雄排序
    /// </summary>
    /// <param name="packet"></param>
    private void handleSetHeroPositionForge(SCPackage packet)
    {
        // Dropped on both paths when TeamPanel(Clone) is not open.
        int err = packet.head.errno;

        if (err == 0)
        {
            GameObject obj = GameObject.Find("TeamPanel(Clone)");
            if (obj != null)
            {
                obj.GetComponent<UIHeroPartyControl>().ReceiveMessageSuccess(NET_MSG_NAME.SET_POSITION, packet);
            }
        }
        else
        {
            GameObject obj = GameObject.Find("TeamPanel(Clone)");
            if (obj != null)
            {
                obj.GetComponent<UIHeroPartyControl>().ReceiveMessageFail(NET_MSG_NAME.SET_POSITION, err);
            }
        }
    }

    /// <summary>
    /// StrengtPanel must be active on both paths.
    /// </summary>
    private void handleEquipStrengt(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("StrengtPanel").GetComponent<StrengtPageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_STRENGT, packet);
        }
        else
        {
            GameObject.Find("StrengtPanel").GetComponent<StrengtPageSetting>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_STRENGT, err);
        }
    }
    /// <summary>
    /// KeyStrongtBox must be active on both paths.
    /// </summary>
    private void handleKeyEquipStrengt(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("KeyStrongtBox").GetComponent<keyMessControl>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_KEY_STRENGT, packet);
        }
        else
        {
            GameObject.Find("KeyStrongtBox").GetComponent<keyMessControl>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_KEY_STRENGT, err);
        }
    }
    /// <summary>
    /// StrengtForgePanel must be active on both paths.
    /// </summary>
    private void handleEquipForge(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {

            GameObject.Find("StrengtForgePanel").GetComponent<ForgePageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_FORGE, packet);
        }
        else
        {
            GameObject.Find("StrengtForgePanel").GetComponent<ForgePageSetting>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_FORGE, err);
        }
    }
    /// <summary>
    /// 装备佩戴
    /// </summary>
    /// <param name="packet"></param>
    private void handleEquipWear(SCPackage packet)
    {
        // EquipPanel first, then HeroCommonPanel; with neither open, dropped.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("EquipPanel") != null)
            {
                GameObject.Find("EquipPanel").GetComponent<EquipPageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_WEAR, packet);
            }
            else if (GameObject.Find("HeroCommonPanel") != null)
            {

                GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_WEAR, packet);
            }
        }
        else
        {
            if (GameObject.Find("EquipPanel") != null)
            {
                GameObject.Find("EquipPanel").GetComponent<EquipPageSetting>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_WEAR, err);
            }
            else if (GameObject.Find("HeroCommonPanel") != null)
            {

                GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_WEAR, err);
            }
        }
    }
    /// <summary>
    /// Dropped when EquipChangePanel is not open.
    /// </summary>
    private void handleEquipPick(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("EquipChangePanel") != null)
            {
                GameObject.Find("EquipChangePanel").GetComponent<equipChangeSeting>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_PICK, packet);
            }

        }
        else
        {
            if (GameObject.Find("EquipChangePanel") != null)
            {
                GameObject.Find("EquipChangePanel").GetComponent<equipChangeSeting>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_PICK, err);
            }
        }
    }
    /// <summary>
    /// Dropped when SkillChangePanel is not open.
    /// </summary>
    private void handleSkillPick(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            if (GameObject.Find("SkillChangePanel") != null)
            {
                GameObject.Find("SkillChangePanel").GetComponent<SkillChangeSeting>().ReceiveMessageSuccess(NET_MSG_NAME.SKILL_PICK, packet);
            }

        }
        else
        {
            if (GameObject.Find("SkillChangePanel") != null)
            {
                GameObject.Find("SkillChangePanel").GetComponent<SkillChangeSeting>().ReceiveMessageFail(NET_MSG_NAME.SKILL_PICK, err);
            }
        }
    }
    /// <summary>
    /// StrengtPanel first, then StrengtForgePanel; with neither, dropped.
    /// </summary>
    private void handleEquipSell(SCPackage packet)
    {
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("StrengtPanel") != null)
            {

                GameObject.Find("StrengtPanel").GetComponent<StrengtPageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_SELL, packet);
            }
            else if (GameObject.Find("StrengtForgePanel") != null)
            {
                GameObject.Find("StrengtForgePanel").GetComponent<ForgePageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.EQUIP_SELL, packet);
            }
        }
        else
        {
            if (GameObject.Find("StrengtPanel") != null)
            {
                GameObject.Find("StrengtPanel").GetComponent<StrengtPageSetting>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_SELL, err);
            }
            else if (GameObject.Find("StrengtForgePanel") != null)
            {
                GameObject.Find("StrengtForgePanel").GetComponent<ForgePageSetting>().ReceiveMessageFail(NET_MSG_NAME.EQUIP_SELL, err);
            }
        }
    }


    /// <summary>
    /// 英雄核心装备更改
    /// </summary>
    /// <param name="packet"></param>
    private void handleHeroCoreEquipChange(SCPackage packet)
    {
        // HeroCoreEquipPanel must be active on both paths.
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("HeroCoreEquipPanel").GetComponent<HeroCoreEquipPageSetting>().ReceiveMessageSuccess(NET_MSG_NAME.CORE_EQUIP_CHANGE, packet);
        }
        else
        {
            GameObject.Find("HeroCoreEquipPanel").GetComponent<HeroCoreEquipPageSetting>().ReceiveMessageFail(NET_MSG_NAME.CORE_EQUIP_CHANGE, err);
        }
    }

    /// <summary>
    /// 英雄秘术技能更改
    /// </summary>
    /// <param name="packet"></param>
    private void handleHeroBelongSkillChange(SCPackage packet)
    {
        // HeroCoreSkillPanel must be active on both paths.
        int err = packet.head.errno;
        if (err == 0)
        {
            //成功处理

            GameObject.Find("HeroCoreSkillPanel").GetComponent<HeroCoreSkillSeting>().ReceiveMessageSuccess(NET_MSG_NAME.BELONG_SKILL_CHANGE, packet);
        }
        else
        {
            //失败处理
            GameObject.Find("HeroCoreSkillPanel").GetComponent<HeroCoreSkillSeting>().ReceiveMessageFail(NET_MSG_NAME.BELONG_SKILL_CHANGE, err);
        }
    }

    /// <summary>
    /// SkillPanel(Clone) must be active on both paths.
    /// </summary>
    private void handleSkillWear(SCPackage packet)
    {
        int err = packet.head.errno;
        if (err == 0)
        {
            GameObject.Find("SkillPanel(Clone)").GetComponent<SkillPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.SKILL_WEAR, packet);
        }
        else
        {
            GameObject.Find("SkillPanel(Clone)").GetComponent<SkillPageControl>().ReceiveMessageFail(NET_MSG_NAME.SKILL_WEAR, err);
        }
    }
    /// <summary>
    /// 绑定符文的技能升级
    /// </summary>
    /// <param name="packet"></param>
    private void handleUpgradeGiftSkillForge(SCPackage packet)
    {
        // Same coin-only update and same panel as handleUpgradeSkillForge, reported under
        // GIFTSKILL_UP.
        int err = packet.head.errno;

        if (err == 0)
        {



            GameManager.Instance.UserInfo.gold = packet.body.actorList.baseInfo.coin;

            GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().ReceiveMessageSuccess(NET_MSG_NAME.GIFTSKILL_UP, packet);
        }
        else
        {
            GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>().ReceiveMessageFail(NET_MSG_NAME.GIFTSKILL_UP, err);

        }
    }
    /// <summary>
    /// 英雄升星处理
    /// </summary>
    /// <param name="packet"></param>
    private void handleUpStarChange(SCPackage packet)
    {
        // The one-key page is preferred; otherwise StarContents at a fixed path under
        // HeroCommonPanel must be active.
        int err = packet.head.errno;

        if (err == 0)
        {
            if (GameObject.Find("oneKeyUpStarPage") != null)
            {
                GameObject.Find("oneKeyUpStarPage").GetComponent<OneKeyUpStarControl>().ReceiveMessageSuccess(NET_MSG_NAME.UPSTAR, packet);
            }
            else
            {
                GameObject.Find("HeroCommonPanel/HeroTeamContents/StarContents").GetComponent<StarContents>().ReceiveMessageSuccess(NET_MSG_NAME.UPSTAR, packet);
            }
        }
        else
        {
            if (GameObject.Find("oneKeyUpStarPage") != null)
            {
                GameObject.Find("oneKeyUpStarPage").GetComponent<OneKeyUpStarControl>().ReceiveMessageFail(NET_MSG_NAME.UPSTAR, err);

            }
            else
            {
                GameObject.Find("HeroCommonPanel/HeroTeamContents/StarContents").GetComponent<StarContents>().ReceiveMessageFail(NET_MSG_NAME.UPSTAR, err);
            }

        }
    }

    /// <summary>
    /// Exposes the field. Assigning through the setter does not disconnect the previous manager,
    /// register onReceiveMessage or update GameManager, as the reset methods do.
    /// </summary>
    public NetworkManager NetworkManager
    {
        get { return networkManager; }
        set { networkManager = value; }
    }
    /// <summary>
    /// gm调试
    /// </summary>
    /// <param name="packet"></param>
    private void HandleGMCmd(SCPackage packet)
    {
        // GM command results reach only _gameBehaviour.
        int err = packet.head.errno;
        if (err == 0)
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageSuccess(NET_MSG_NAME.GM_CMD_REQUEST, packet);
            }
        }
        else
        {
            if (_gameBehaviour != null)
            {
                _gameBehaviour.ReceiveMessageFail(NET_MSG_NAME.GM_CMD_REQUEST, err);
            }
        }
    }
    /// <summary>
    /// Runs once per second after a wall push. While the queue has items but a function guide, a
    /// player guide module or the new-player lead is active, it does nothing; once WallPushNum is
    /// empty it cancels itself.
    /// </summary>
    public void creatPushPage()
    {

        if (GetExcelLocalStruct.WallPushNum.Count > 0 && FunctionGuideControl.myFunctionGuidePage == 0 && GameManager.Instance.PlayerGuideSetupData.module == 0 &&
            GameManager.Instance.NewlbeLeadStruct.isNewlbeLead == 0)
        {


            // A request is sent only when no WallPushPage is shown and the current scene is not
            // BattleScene. The queue is not shortened here, so each tick that passes these checks
            // sends again.
            if (GameObject.Find("WallPushPage") == null && Application.loadedLevelName != "BattleScene")
            {
                LoadNetWork();

                // Requests the anniversary wall list with id 0 and an empty string.
                GameManager.Instance.NetworkManager.SendAchieveWallInfo(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST, string.Empty);

            }

        }
        else if (GetExcelLocalStruct.WallPushNum.Count <= 0)
        {
            CancelInvoke("creatPushPage");
        }
    }

    /// <summary>
    /// Linear scan of the stored wall for a matching questid; onMessageSuccessCallback uses it to
    /// choose between updating and appending.
    /// </summary>
    bool isHasQuestID(int questid)
    {
        for (int i = 0; i < GameManager.Instance.AchieveWall.achieveWall.Count; i++)
        {
            if (questid == GameManager.Instance.AchieveWall.achieveWall[i].questid)
            {
                return true;
            }
        }
        return false;
    }




    /// <summary>
    /// Handles results addressed to this component. Only ACHIEVEWALL_LIST does any work; USER_INFO
    /// and every other name are accepted and ignored.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.ACHIEVEWALL_LIST:
                                              {
                //同ID留言的服务器替换
                for (int i = 0; i < packet.body.anniversaryList.oneinfo.Count; i++)
                {
                    // Merge by questid: an existing entry takes the server's name and text and
                    // keeps its other fields, a new questid is appended. Example: stored questids
                    // {5, 7} and a reply with {7, 9} update 7 and append 9, leaving {5, 7, 9}.
                    if (isHasQuestID(packet.body.anniversaryList.oneinfo[i].questid))
                    {
                        for (int j = 0; j < GameManager.Instance.AchieveWall.achieveWall.Count; j++)
                        {
                            if (packet.body.anniversaryList.oneinfo[i].questid == GameManager.Instance.AchieveWall.achieveWall[j].questid)
                            {
                                GameManager.Instance.AchieveWall.achieveWall[j].name = packet.body.anniversaryList.oneinfo[i].name;
                                GameManager.Instance.AchieveWall.achieveWall[j].txt = packet.body.anniversaryList.oneinfo[i].txt;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // New entries start with state 0, item position (1, 1), no parent name,
                        // color -1 and rotation 360, and take uinid from the server.
                        AchieveWallStruct award = new AchieveWallStruct();
                        award.name = packet.body.anniversaryList.oneinfo[i].name;
                        award.questid = packet.body.anniversaryList.oneinfo[i].questid;
                        award.state = 0;
                        award.itemX = 1;
                        award.itemY = 1;
                        award.itemParentName = string.Empty;
                        award.itemColor = -1;
                        award.itemRation = 360;
                        award.txt = packet.body.anniversaryList.oneinfo[i].txt;
                        award.uinid = packet.body.anniversaryList.oneinfo[i].uinid;
                        GameManager.Instance.AchieveWall.achieveWall.Add(award);
                    }
                }


                // The push UI is created only if neither the push page nor the wall page exists.
                // Both prefabs are loaded; the wall control is flagged as a push and handed to the
                // push page together with the first queued id, WallPushNum[0].
                if (GameObject.Find("WallPushPage") == null && GameObject.Find("AchieveWall") == null)
                {
                    GameObject wallPage = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/WallPushPage", "WallPushPage");

                    AchieveWallPageControl achieveWallPageControl = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchieveWall", "AchieveWall").GetComponent<AchieveWallPageControl>();
                    achieveWallPageControl.isPush = true;
                    wallPage.GetComponent<WallPushPageControl>().initData(GetExcelLocalStruct.WallPushNum[0], achieveWallPageControl);
                    // Outside BattleScene both pages are moved to the Player layer; in BattleScene
                    // they keep the layer they were loaded with.
                    if (Application.loadedLevelName != "BattleScene")
                    {

                        GetExcelLocalStruct.SetLayer(wallPage, LayerMask.NameToLayer("Player"));

                        GetExcelLocalStruct.SetLayer(achieveWallPageControl.gameObject, LayerMask.NameToLayer("Player"));
                    }
                    else
                    {
                        //battle载入

                    }
                }
            }
                                              break;
            case NET_MSG_NAME.USER_INFO:
                                       {
            }
                                       break;
        }

    }


    /// <summary>
    /// Failures addressed to this component are ignored.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {

    }
}
