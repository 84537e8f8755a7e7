/*
 * Keeps the client's TCP link to the game server, dispatches incoming packets to handlers, and
 * turns gameplay requests into protobuf packets. Incoming packets are queued through AddPacket.
 * Update hands them one at a time to a handler chosen by the packet's mark string, and the
 * constructor registers the connection-lifecycle handlers. The static _isDone flag gates that
 * dispatch: Update clears it before calling a handler, and the lifecycle handlers or their dialog
 * callbacks set it back to true. Each Send… method builds a CSPackage through
 * getBasePackageWithCMD, fills one body field and passes it to sendReq, which sends it at once
 * through client. initNetWork must therefore run before any of them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityNetwork;
using System;
using System.Threading;
using lolprotocol;
using GameData;
using Transit;
using XTool;
namespace UnityNetwork
{
    /// <summary>
    /// Owns one TCPPeer plus two packet queues. The handler table and the queues are per instance,
    /// but _isDone and CanSendPacket are static, so every instance reads and writes the same two
    /// flags.
    /// </summary>
    public class NetworkManager
    {
        /// <summary>
        /// Callback type for incoming packets; it receives the same NetPacket whose mark string
        /// selected it from handlers.
        /// </summary>
        public delegate void OnReceive(NetPacket packet);
        ////////////////////////////////////////////////////
        Thread myThread;
        /// <summary>
        /// True means Update may take the next incoming packet. Update sets it false just before
        /// invoking a handler, and dispatch stays paused until a handler or a dialog callback sets
        /// it true again.
        /// </summary>
        public static bool _isDone = true;
        /// <summary>
        /// Maps a packet's mark string to its handler. AddHandler uses Dictionary.Add, so
        /// registering the same mark twice throws ArgumentException.
        /// </summary>
        public  Dictionary<string, OnReceive> handlers;
        //////////////////////////////////////////////////
        private TCPPeer client;
        /// <summary>
        /// Exposes the current TCPPeer. Assigning it replaces the peer that sendReq, Update and the
        /// reconnect helpers use.
        /// </summary>
        public TCPPeer Client
        {
            get { return client; }
            set { client = value; }
        }
        /// <summary>
        /// Incoming packets in arrival order. It is a non-generic Queue, so AddPacket and GetPacket
        /// lock on the queue object itself around every access.
        /// </summary>
        private Queue Packets = new Queue();
        /// <summary>
        /// Outgoing packets waiting for Update's send branch. AddPacket_Send and GetPacket_Send
        /// lock on it, and Send(NetPacket) also enqueues here.
        /// </summary>
        private Queue SendPackets = new Queue();
        /// <summary>
        /// Static permission to send one queued packet. Update clears it after each send, so
        /// something has to set it true again before the next queued packet goes out.
        /// </summary>
        public static  bool CanSendPacket = false;
        /// <summary>
        /// Counts reconnect attempts. OnConnected and the dialog callbacks in
        /// ResetNetWorkBusyWaitState put it back to 0.
        /// </summary>
        private int CurrentReconnectNumber = 0;
        private int MaxReconnectNumber = 3;
        /// <summary>
        /// Registers handlers for the six lifecycle marks. The delegates are built from virtual
        /// methods on this instance, so a subclass override is what runs when the mark arrives.
        /// </summary>
        public NetworkManager()
        {
            _isDone = true;
            handlers = new Dictionary<string, OnReceive>();
            AddHandler("OnAccepted", OnAccepted);
            AddHandler("OnConnected", OnConnected);
            AddHandler("OnConnectFailed", OnConnectFailed);
            AddHandler("OnSendTimeOut", OnSendTimeOut);
            AddHandler("OnLost", OnLost);
            AddHandler("OnInitLogin", OnInitLogin);
        }

        /// <summary>
        //初始化网络
        /// </summary>
        public void initNetWork(string ip, int port)
        {
            // A null ip or a port of 0 only logs and returns, leaving client as it was. An empty
            // ip string passes this check.
            if (ip == null || port == 0)
            {
                Debug.LogError("ip and port error");
                return;
            }
            // Each call creates a fresh TCPPeer bound to this manager and replaces any earlier
            // client reference before connecting.
            client = new TCPPeer(this);
            client.Connect(ip, port);
        }

        /// <summary>
        /// Does nothing when initNetWork has not created a client yet; otherwise it asks the
        /// existing peer to reconnect.
        /// </summary>
        public void Reconnect()
        {
            if (client != null)
            {
                client.Reconnect();
            }
           
        }

        /// <summary>
        /// 断开网络
        /// </summary>
        public void disconnectNetwork()
        {
            // Needs client to be set, because client is dereferenced without a check.
            Debug.Log("DisconnectNetwork");
            client.Disconnected();
        }
        /// <summary>
        /// Adds a mark-to-handler entry. A duplicate mark throws, so a subclass cannot re-register
        /// the six marks the constructor already added.
        /// </summary>
        public void AddHandler(string msgid, OnReceive handler)
        {
            handlers.Add(msgid, handler);
        }
        /// <summary>
        /// 从Server发送来的数据包
        /// </summary>
        /// <param name="packet"></param>
        public void AddPacket(NetPacket packet)
        {
            // The lock lets the network side enqueue while Update dequeues on another thread.
            lock (Packets)
            {
                Packets.Enqueue(packet);
            }
        }
        /// <summary>
        /// Returns the oldest incoming packet, or null when the queue is empty. Update stops taking
        /// packets when it gets null.
        /// </summary>
        public NetPacket GetPacket()
        {
            lock (Packets)
            {
                if (Packets.Count == 0)
                {
                    return null;
                }
                return (NetPacket)Packets.Dequeue();
            }
        }
        /// <summary>
        /// Thread-safe enqueue into the outgoing queue that Update drains while CanSendPacket is
        /// true.
        /// </summary>
        public void AddPacket_Send(NetPacket packet)
        {
            lock (SendPackets)
            {
                SendPackets.Enqueue(packet);
            }
        }
       

        /// <summary>
        /// Returns the oldest outgoing packet, or null when none is waiting.
        /// </summary>
        public NetPacket GetPacket_Send()
        {
            lock (SendPackets)
            {
                if (SendPackets.Count == 0)
                {
                    return null;
                }
                return (NetPacket)SendPackets.Dequeue();
            }
        }
       

        ////////////////////////////////多线程/////////////////////////////

        public void StartThreadUpdate()
        {
            // Every call starts a new thread and overwrites myThread, so Update's thread check
            // only recognises the most recently started one.
            myThread = new Thread(new ThreadStart(ThreadUpdate));
            myThread.Start();
        }

        /// <summary>
        /// Runs forever, calling Update about every 30 ms. On this thread Update skips handler
        /// dispatch, so only its send branch does work here.
        /// </summary>
        protected void ThreadUpdate()
        {
            while (true)
            {
                Thread.Sleep(30);
                Update();
            }
        }
       

        //////////////////////////////////////////////////////////////////

        public void Update()
        {

            // Update has two independent parts: dispatching at most one incoming packet, and
            // sending at most one queued outgoing packet.
            NetPacket packet = null;

            // 处理服务器过来的数据包(只在主线程: 处理函数调用引擎接口, 多线程的 ThreadUpdate 只发送)
            if (_isDone && Thread.CurrentThread != myThread)
            {
                packet = GetPacket();
                while (packet != null)
                {
                    OnReceive handler = null;
                    // A packet whose mark has no entry is still dequeued and simply dropped. A key
                    // mapped to null is dropped the same way.
                    if (handlers.TryGetValue(packet.mark, out handler))
                    {
                        if (handler != null)
                        {
                            // Cleared before the call, so a handler that returns without setting
                            // _isDone true leaves every later packet queued until something else
                            // resets it.
                            _isDone = false;
                          
                            handler(packet);
                        }
                    }
                    // Ends the loop after the first packet, so each Update call dispatches at most
                    // one packet. For example, three queued packets take three calls, provided
                    // each handler restores _isDone.
                    packet = null;
                }
            }


            // Sending needs the static permission and a connected socket. Without them the packets
            // stay queued for a later call.
            if (CanSendPacket && client != null && client.socket != null && client.socket.Connected)
            {
                NetPacket pckg = null;
                pckg = GetPacket_Send();
                while (pckg != null)
                {
                    // Clearing the flag before sending means one permission sends exactly one
                    // packet; the loop then exits because pckg is nulled.
                    CanSendPacket = false;
                    if (client != null)
                        client.Send(client.socket, pckg, false);
                    pckg = null;
                }
            }

          
        }


        /////////////////////////////////////////Handle 处理Server发过来的数据包///////////////////////////////////////////////
        /// <summary>
        /// Server
        /// </summary>
        /// <param name="packet"></param>
        public virtual void OnAccepted(NetPacket packet)
        {

        }
        /// <summary>
        /// Client
        /// </summary>
        /// <param name="packet"></param>
        public virtual void OnConnected(NetPacket packet)
        {
            
            // A successful connection re-enables dispatch and clears the reconnect counter.
            Debug.Log("connected server");
            _isDone = true;
            CurrentReconnectNumber = 0;
            // Restarts the heartbeat timer when a network handle exists, so heartbeats are timed
            // from the fresh connection.
            if (GameManager.Instance.NetworkHandle != null)
            {
                GameManager.Instance.NetworkHandle.ResetHeatTimer();
            }
        }
        /// <summary>
        /// 账号在别的地方登录
        /// </summary>
        /// <param name="packet"></param>
        public virtual void OnInitLogin(NetPacket packet)
        {

            // Clears GameManager's isResetLogin flag and, if the area-change panel is present,
            // tells it to act before re-enabling dispatch.
            Debug.Log("OnInitLogin");
            GameManager.Instance.isResetLogin = false;
            // Looks the panel up by the name Unity gives an instantiated prefab. GameObject.Find
            // only returns active objects, so a hidden panel is skipped.
            GameObject changeAreaPanel = GameObject.Find("ChangeAreaPanel(Clone)");
            if (changeAreaPanel != null)
            {
                changeAreaPanel.GetComponent<ChangeAreaPageControl>().invoke_dosomething();
            }
            _isDone = true;
            
        }

        /// <summary>
        //发送数据包超时
        /// </summary>
        /// <param name="packet"></param>
        public virtual void OnSendTimeOut(NetPacket packet)
        {
            //关闭连接，尝试重新连接网络
            Reconnect();

            // Runs when the user confirms the timeout dialog. With a loading panel on screen it
            // plays the click sound and reloads the game; otherwise it resumes play through the
            // message box and destroys it.
            System.Action errorReportBack = () =>
            {
                // The dialog itself is looked up here, because it was created by CreateWarnView
                // under the clone name.
                GameObject mbj = GameObject.Find("MessageBox(Clone)");
                if (mbj != null)
                {
                    if (GameObject.Find("LoadingPanel(Clone)") != null)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        GameManager.Instance.reloadGame();
                    }
                    else
                    {
                        mbj.GetComponent<MessageBox>().ResumePlay();
                        UnityEngine.GameObject.Destroy(mbj);
                    }
                }
                // Dispatch resumes only after the user confirms, so incoming packets keep waiting
                // while the dialog is open.
                _isDone = true;
            };
            // When a message box is already showing, no second dialog is created, and this handler
            // leaves _isDone false.
            if (GameObject.Find("MessageBox(Clone)") == null)
            {
                // Application.loadedLevelName gives the active scene name. In the battle scene the
                // loading overlay and touch blocker are switched off and confirming reloads the
                // game; that callback does not set _isDone itself.
                if (Application.loadedLevelName == "BattleScene")
                {
                    var lp = GameManager.Instance.LoadingComponent;
                    lp.ActiveAnimation = false;
                    lp.SetActiveDisableTouchPanel(false);
                    GameTool.Tool.CreateWarnView("服务器繁忙", "确定", "请重新连接游戏",  () =>
                    {
                        GameManager.Instance.reloadGame();

                    });
                }
                else
                {
                    // Outside battle the user gets the retry dialog whose callback is
                    // errorReportBack above.
                    GameTool.Tool.CreateWarnView("网络异常", "确定", "发送数据包超时，请重新操作.", errorReportBack);
                }                
            }
           
        }

        /// <summary>
        //连接失败
        /// </summary>
        /// <param name="packet"></param>
        public virtual void OnConnectFailed(NetPacket packet)
        {
            // Logs the flag before ResetNetWorkBusyWaitState reads it; that method only reacts
            // while _isDone is false, so the order of these two calls matters.
            Debug.Log("connect failed");
            Debug.Log(_isDone);
            ResetNetWorkBusyWaitState();
            _isDone = true;
        }
        /// <summary>
        /// Drops the current connection and connects again to the IP and port stored on
        /// GameManager. It needs client to exist.
        /// </summary>
        private void ReconnectNetwork()
        {
            Debug.Log("ReconnectNetwork");
            client.Disconnected();
            client.Connect(GameManager.Instance.IP, GameManager.Instance.Port);
        }
        /// <summary>
        /// 与服务器丢失连接
        /// </summary>
        /// <param name="packet"></param>
        public virtual void OnLost(NetPacket packet)
        {
            // Shows a lost-server dialog whose confirm action reloads the game. Dispatch resumes
            // right away, without waiting for the user.
            Debug.Log("lost server");
            GameTool.Tool.CreateWarnView("丢失服务器", "确定", "请重新连接游戏", () =>
            {
                GameManager.Instance.reloadGame();
            });
			_isDone = true;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////Client send client请求////////////////////////////
        public void Send(NetPacket packet)
        {

            // Without a client the packet is discarded with an error log.
            if (client == null)
            {
                Debug.LogError("client is null");
                return;
            }
            // Only a connected socket gets the packet queued. Otherwise it is silently dropped,
            // and queued packets still wait for CanSendPacket before Update sends them.
            if (client.socket != null && client.socket.Connected)
            {
                SendPackets.Enqueue(packet);
            }
            return;
        }
        ////////////////////////////////////心跳数据包//////////////////////////////////////
        public void SendHeatBeat(int uid)
        {
            // getBasePackageWithCMD fills uid from UserInfo; the next line overwrites it with the
            // caller's uid. sendReq recognises this command and flags the send as a heartbeat.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HEATBEAT, CS_MSGID.CS_REQ_HEATBEAT);
            package.head.uid = uid;
            sendReq(package);
        }
        /// <summary>
        //许愿请求
        /// </summary>
        public void SendRestWishTreeReq()
        {
            // Empty-body request on the SG message id; the command alone identifies it.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WISH_TREE_CD_TIME_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }
        /// <summary>
        //竞技场战报列表请求
        /// </summary>
        public void SendDragArenaReportListReq()
        {
            // Uses the REG message id, unlike most gameplay requests, which use SG.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SPORT_REPORT_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            sendReq(package);
        }

        //推送主角战力
        public void SendUpdateBattlePowerReq(int num)
        {
            // Reports the caller's combat power number in combatsync.num.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COMBAT_SYNC_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.combatsync = new CSCombatSync();
            package.body.combatsync.num = num;

            sendReq(package);
        }
        //主线任务完成
        public void SendFunctionGuideReq(int type, int num)
        {
            // Sends a type and a count in functionguide, and logs both before sending.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FUNCTION_GUIDE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.functionguide = new CSFunctionGuide();
            package.body.functionguide.type = type;
            package.body.functionguide.num = num;
            XDebug.Log("&&&&&&&FunctionGuide&&&&&   type:" + type + " OOOOOOOOOOnum:" + num);
            sendReq(package);
        }
        //许愿请求
        public void SendWishTreeReq(int num)
        {
            // Carries a single count in wishreq.num.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WISH_TREE_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            package.body.wishreq = new CSWishReq();
            package.body.wishreq.num = num;
            sendReq(package);
        }
        //排行榜请求
        public void SendRankListReq(int num)
        {
            // The int argument goes into ranklistreq.type, so it selects which ranking list is
            // requested.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_RANK_LIST_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.ranklistreq = new CSRankListReq();
            package.body.ranklistreq.type = num;
            sendReq(package);
        }
        //商店购物
        public void SendBuyShopGoodsReq(CS_CMD cmd, int goodsId, int num)
        {
            // The caller picks the command, so one method serves several shops; the goods id and
            // quantity go in shopbuyReq.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.shopbuyReq = new CSShopBuyReq();
            package.body.shopbuyReq.id = goodsId;
            package.body.shopbuyReq.num = num;
            sendReq(package);
            
        }

        //拖取卖出系统
        public void SendDragSellSystemReq(CS_CMD cmd)
        {
            // Re-assigns head.uid from UserInfo, the same value the base package already holds;
            // the body stays empty.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.head.uid = (GameManager.Instance.UserInfo.uid);
            sendReq(package);
        }

        //拖取竞技场战报
        public void SendDragBattleMessageReq()
        {
            // Empty-body request; head.uid is set again from UserInfo as in SendDragSellSystemReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.head.uid = (GameManager.Instance.UserInfo.uid);
            sendReq(package);
        }

        //成长计划领取
        public void SendGainUpLvGiftReq( int id)
        {
            // Sends the reward id in uplvreq.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_UP_LV_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.uplvreq = new CSUpLvReq();
            package.body.uplvreq.id = id;
            sendReq(package);
        }
        //刷新卖出系统
        public void SendRefreshSellSystemReq(CS_CMD cmd,int type)
        {
            // The caller's command plus a flush type in tradeflush.flushtype.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.tradeflush = new CSTradeFlush();
            package.body.tradeflush.flushtype = type;
            sendReq(package);
        }

        //拖取金币或钻石兑换 
        //消耗卖出系统系统 
        public void SendBuyAndSellSellItemReq(CS_CMD cmd,int id, int num)
        {
            // Shared by buy and sell trade commands; only the command differs, and item id and
            // count go in tradeitem.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.tradeitem = new CSTradeItem();
            package.body.tradeitem.num = num;
            package.body.tradeitem.id = id;
            sendReq(package);
        }

        //卖出系统兑换金币
        public void SendExchangeCoinsBySellMoneyReq(CS_CMD cmd,int num)
        {
            // Sends the amount to exchange in tradeexchange.num under the caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.tradeexchange = new CSTradeExchange();
            package.body.tradeexchange.num = num;
            sendReq(package);

        }
        //拖拉卖出系统排行榜
        public void SendDragSellRankReq(CS_CMD cmd, int type)
        {
            // The int selects the currency type of the trade ranking through traderank.cashtype.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.traderank = new CSTradeRank();
            package.body.traderank.cashtype = type;
            sendReq(package);
        }

        //购买宝箱
        public void SendBuyTreasureReq(int _openType ,int _boxType,int _num)
        {
            // Carries three values for the box request: how it is opened, which box type, and how
            // many.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_OPEN_BOX_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.openboxreq = new CSOpenBoxReq();
            package.body.openboxreq.openType = _openType;
            package.body.openboxreq.boxType = _boxType;
            package.body.openboxreq.opennum = _num;
            sendReq(package);
        }

        /// <summary>
        /// 发送聊天信息到服务器
        /// </summary>
        /// <param name="speak">发送的信息内容</param>
        public void SendChatMessageReq(string speak)
        {
            // Chat uses the CHAT message id and copies the sender's icon, level, name and VIP
            // level from UserInfo alongside the text. It needs UserInfo to be set.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHAT_TALK_REQ, CS_MSGID.CS_REQ_MSGID_CHAT);
            GameManager gmi = GameManager.Instance;
            package.body.chatOpReq = new CSChatOpReq();
            package.body.chatOpReq.resid = gmi.UserInfo.icon;
            package.body.chatOpReq.lv = gmi.UserInfo.lv;
            package.body.chatOpReq.name = gmi.UserInfo.name;
            package.body.chatOpReq.viplv = gmi.UserInfo.vip;
            package.body.chatOpReq.content = speak;
            sendReq(package);
        }
        

        // 领取vip礼包
        public void SendGainVipGift(CS_CMD cmd, int vip)
        {
            // The VIP level to claim goes in vipgiftreq.num under the caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.vipgiftreq = new CSVIPGift();
            package.body.vipgiftreq.num = vip;
            sendReq(package);
        }

        // 金币，体力购买
        public void SendAddCoinsAddDrinkmReq(CS_CMD cmd)
        {
            // Attaches an empty setActorReq; the command alone says what to buy.
            CSPackage package = getBasePackageWithCMD(cmd,CS_MSGID.CS_REQ_MSGID_SG);
            package.body.setActorReq = new CSSetActorInfoReq();
            sendReq(package);
        }
        //拖取商店物品列表 并 购买商品
        public void SendDragShoopListReqAndBuyItem(CS_CMD cmd, int itemId)
        {
            // Uses the REG message id; the same call lists the shop or buys, depending on cmd,
            // with itemId in honorshopopReq.id.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.honorshopopReq = new CSHonorShopOpReq();
            package.body.honorshopopReq.id = itemId;
            sendReq(package);
        }
        // 开始竞技场战斗和同步竞技场战斗状态
        public void SendStartOrEndArenaBattleReq(CS_CMD cmd, int uid, int winOrfail)
        {
            // The opponent's uid goes in fuid and the win/lose value in type. The command decides
            // whether this starts or finishes the battle.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.sportbattleReq = new CSSportBattleReq();
            package.body.sportbattleReq.fuid = uid;
            package.body.sportbattleReq.type = winOrfail;
            sendReq(package);
        }
        //领取竞技场gift 和 获得荣誉值 和（已挑战次数加1）
        public void SendDragArenaGiftListAndGainHonourAndAddNum(CS_CMD cmd)
        {
            // Attaches an empty sportOpReq; the command decides which arena action is requested.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.sportOpReq = new CSSportOpReq();
            sendReq(package);
        }
        //拖取竞技场对手列表 或刷新对手  或 （挑战次数加1）
        public void SendDragArenaEnemyListReq(CS_CMD cmd ,int type,int getid)
        {
            // Sends type and getid in sportOpReq with the caller's command on the REG message id.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.sportOpReq = new CSSportOpReq();
            package.body.sportOpReq.type = type;
            package.body.sportOpReq.getid = getid;
            sendReq(package);
            
        }

        //开始符文掠夺和同步符文掠夺战斗状态
        public void SendStartOrEndPlunderSignMineReq(CS_CMD cmd, int uid, int mineId,int winOrfail)
        {
            // The target uid is written into the field named uin, together with the mine id and
            // the win/lose value.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.minerobOpReq = new CSMineRobReq();
            package.body.minerobOpReq.uin = uid;
            package.body.minerobOpReq.type = winOrfail;
            package.body.minerobOpReq.mineid = mineId;
            sendReq(package);

        }
        //拖取符文地列表 和 开采挑战次数加1 和获取开采所得 
        public void SendDragRuneLandListAndExploitAndGainReq(CS_CMD cmd,int page, int pos,int mineId)
        {
            // Page, slot position and mine id go into signmineOpReq; the command picks list,
            // exploit or collect.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.signmineOpReq = new CSSignMineOpReq();
            package.body.signmineOpReq.page = page;
            package.body.signmineOpReq.pos = pos;
            package.body.signmineOpReq.mineid = mineId;
            sendReq(package);
        }
        //领取奖励之灵列表 和 领取奖励之灵 满四个转 一个;
        public void SendDragRewardListAndGainRewardReq(CS_CMD cmd,int pos, int exptype)
        {
            // Sends a slot position and exptype in tavernOpReq under the caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.tavernOpReq = new CSTavernOpReq();
            package.body.tavernOpReq.pos = pos;
            package.body.tavernOpReq.exptype = exptype;
            sendReq(package);

        }

        //继承
        public void SendHeroCarryReq(CS_CMD cmd,int carryId,int inheritId,int propId)
        {
            // The third id argument goes into the field named pos, not into an id field.
            CSPackage package = getBasePackageWithCMD(cmd,CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroInheritReq = new CSHeroInheritReq();
            package.body.heroInheritReq.id = carryId;
            package.body.heroInheritReq.inheritid = inheritId;
            package.body.heroInheritReq.pos = propId;
            sendReq(package);
        }
        /// <summary>
        /// 一次性免费 以及 购买英雄
        /// </summary>
        /// <param name="id">英雄ID</param>
        /// <param name="itemId">用于判断购买英雄的类型</param>
        public void SendGetFreeHeroAndBuyHeroReq(CS_CMD cmd, int id, int itemId)
        {
            // Sends the hero id and the item id that decides how the hero is obtained, under the
            // caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.altarReq = new CSAltarReq();
            package.body.altarReq.id = id;
            package.body.altarReq.itemid = itemId;

            sendReq(package);
        }
        /// <summary>
        /// //领取全星奖励
        /// </summary>
        /// <param name="chapterId">大关卡ID</param>
        /// <param name="difficlty">大关卡难度</param>
        public void SendGainFullStarRewardReq(CS_CMD cmd, int chapterId,int difficlty)
        {
            // The chapter id goes in fullStarReq.id and the difficulty in fullStarReq.type.
            CSPackage package = getBasePackageWithCMD(cmd,CS_MSGID.CS_REQ_MSGID_SG);
            package.body.fullStarReq = new CSFullStarReward();
            package.body.fullStarReq.id = chapterId;
            package.body.fullStarReq.type = difficlty;
            sendReq(package);
        }

        /// <summary>
        /// //重置关卡或扫荡
        /// </summary>
        /// <param name="cmd">指令号</param>
        /// <param name="boutId">关卡ID</param>
        public void SendResetBattleOrWipeOutReq(CS_CMD cmd, int boutId)
        {
            // One request shape serves reset and sweep; only the command and the stage id differ.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.resetReq = new CSResetReq();
            package.body.resetReq.bid = boutId;
            sendReq(package);
        }
        /// <summary>
        /// //开始战斗或战斗结束协议或扫荡
        /// </summary>
        /// <param name="boutId">关卡ID</param>
        /// <param name="coinNum">铜钱副本金币+经验数</param>
        /// <param name="starNum">关卡评分</param>
        public void SendStartOrEndOrWipeOutBattleReq(CS_CMD cmd, int boutId, int coinNum,int starNum)
        {
            // Besides stage id, coin count and star rating, the request carries a random number
            // and a sign made from it with Config.CODE_KEY.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.combatReq = new CSCombatReq();
            package.body.combatReq.bid = boutId;
            package.body.combatReq.coin = coinNum;
            package.body.combatReq.star = starNum;
            // A fresh random value for every request.
            int randomNumber = NetPacket.GetRandomNumber();
            package.body.combatReq.randnum = randomNumber;
            // Only the random number and the key feed the sign; bid, coin and star do not affect
            // it.
            int roundNumHashKey = NetPacket.Encode(randomNumber, Config.CODE_KEY);
            Debug.Log("=======key:" + roundNumHashKey + "randnum:" + randomNumber);
            package.body.combatReq.sign = roundNumHashKey;
            sendReq(package);
        }
        //小游戏加金币加绿钻
        public void SendSmallGameAddCoinsAndGemsReq(int coinsNum, int gemNum)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_GAME_ADD_MONEY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.gameaddmoney = new CSGameAddMoney();
            package.body.gameaddmoney.diamond = gemNum;
            package.body.gameaddmoney.gold = coinsNum;
            int randomNumber = NetPacket.GetRandomNumber();
            package.body.gameaddmoney.randnum = randomNumber;
            // Here the sign covers the amounts too. For example, 100 gold, 5 diamonds and random
            // 2000 give mark 2105, which is encoded. A sum past int.MaxValue wraps in C#'s default
            // unchecked context.
            int mark = coinsNum + gemNum + randomNumber;
            int roundNumHashKey = NetPacket.Encode(mark, Config.CODE_KEY);
            Debug.Log("=======key:" + roundNumHashKey + "randnum:" + randomNumber + "coinsNumgemNumrandnum:" + mark);
            package.body.gameaddmoney.sign = roundNumHashKey;
            sendReq(package);
        }
        //战阵上阵与下阵
        public void SendSetPositionReq(CS_CMD cmd, PBBattleHero position, int heroId,int battle)
        {
            // Copies every hero's ID and Position from the caller's list, in list order, into the
            // position list. An empty list sends no positions, only strongheroid and combat.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            CSPositionChangeReq packages = new CSPositionChangeReq();
            for (int i = 0; i < position.BattleHeroList.Count; i++)
            {
                OnePosition positionObj = new OnePosition();
                positionObj.id = position.BattleHeroList[i].ID;
                positionObj.pos = position.BattleHeroList[i].Position;
                packages.position.Add(positionObj);
            }
            packages.strongheroid = heroId;
            packages.combat = battle;
            package.body.positionChangeReq = packages;
            sendReq(package);
        }
        //物品使用协议
        public void SendUseItemReq(int uid,int itemID, int num, CS_CMD cmd)
        {
            // Sends the item id and count in itemOpReq under the caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.itemOpReq = new CSItemOpReq();
            package.body.itemOpReq.id = (itemID);
            package.body.itemOpReq.num = (num);
            sendReq(package);
        }
        //发送设置User信息
        public void SendSetUserInfoReq(CS_CMD cmd, string name)
        {
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.setActorReq = new CSSetActorInfoReq();
            // Only the set-name command gets the name. Any other command logs an error but is
            // still sent with an empty setActorReq.
            if (cmd == CS_CMD.CS_REQ_CMD_SET_NAME)
            {
                package.body.setActorReq.name = name;
            }
            else
            {
                Debug.LogError("SendSetUserInfoReq error");
            }
            sendReq(package);
        }
        //发送设置User信息
        public void SendSetUserInfoReq(CS_CMD cmd, int numb)
        {
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.setActorReq = new CSSetActorInfoReq();
            // Add-HP puts the number in hp and set-head-resource puts it in resid. Any other
            // command logs an error and is still sent with nothing filled in.
            if (cmd == CS_CMD.CS_REQ_CMD_ADD_HP)
            {
                package.body.setActorReq.hp = numb ;
            }
            else if (cmd == CS_CMD.CS_REQ_CMD_SET_HEADRESOURCE)
            {
                package.body.setActorReq.resid = numb;
            }
            else
            {
                Debug.LogError("SendSetUserInfoReq error");
            }
            sendReq(package);
        }
        //服务器状态
        public void SendServerStateReq()
        {
            // Empty-body request on the CHAT message id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ, CS_MSGID.CS_REQ_MSGID_CHAT);

            sendReq(package);
        }
        /// <summary>
        /// 更新玩家信息
        /// </summary>
        /// <param name="uid">玩家ID</param>
        /// <param name="_flag">是否更新占星,战阵信息的标志</param>
        /// <param name="_itemFlag">是否更新玩家拥有的物资信息的标记 </param>
        /// <param name="login">是否更新战阵信息</param>
        public void SendUpdateUserInfoReq(int uid, int _flag, int _itemFlag, int login)
        {
            // fuin is the target uid, and flag, itemflag and login choose which parts of the
            // player data come back. All four values are logged first.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACTORLIST, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.actorListReq = new CSActorListReq();
            package.body.actorListReq.fuin = uid;
            package.body.actorListReq.flag = _flag;
            package.body.actorListReq.itemflag = _itemFlag;
            package.body.actorListReq.login = login;
            Debug.Log("uid:" + uid + "  flag:" + _flag + "   login:" + login);
            sendReq(package);
        }
        //提交验证信息
        public void SendVerifyReq(CSUserRegisterReq userInfo)
        {
            // The freshly built CSUserRegisterReq is replaced by the caller's object, so the
            // package refers to that object and serializes whatever it holds at send time.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_VERIFY, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.userRegisterReq = new CSUserRegisterReq();
            package.body.userRegisterReq = userInfo;
            sendReq(package);
        }
        //注册用户
        public void SendRegisteReq(string account, string password)
        {
            // Builds a new body over the one the base package created, then fills account and
            // password in userRegisterReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_REGISTE, CS_MSGID.CS_REQ_MSGID_REG);
            package.body = new CSPackageBody();
            package.body.userRegisterReq = new CSUserRegisterReq();
            package.body.userRegisterReq.user = account;
            package.body.userRegisterReq.key = password;
            sendReq(package);
        }
        //注册用户
        public void SendRegisteReq(string account, string password,int platID)
        {
            // Same as the two-argument overload, plus the platform id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_REGISTE, CS_MSGID.CS_REQ_MSGID_REG);
            package.body = new CSPackageBody();
            package.body.userRegisterReq = new CSUserRegisterReq();
            package.body.userRegisterReq.user = account;
            package.body.userRegisterReq.key = password;
            package.body.userRegisterReq.platform = platID;
            sendReq(package);
        }

        //技能升级
        public void SendUpgradeSkillReq(int id, int itemid,PBUserSkil expendSkill)
        {
            // Sends the skill being upgraded plus every consumed skill's ID and ItemId, in list
            // order.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SKILL_UPGRADE, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.skillOpReq = new CSSkillOpReq();
            package.body.skillOpReq.id = id;
            package.body.skillOpReq.itemid = itemid;
            for (int i = 0; i < expendSkill.SkillList.Count; i++)
            {
                OneSkill skillIds = new OneSkill();
                skillIds.id = expendSkill.SkillList[i].ID;
                skillIds.itemid = expendSkill.SkillList[i].ItemId;
                package.body.skillOpReq.skill.Add(skillIds);
            }
            sendReq(package);
        }

        //装备操作
        public void SendEquipOpReq(int id, int itemid,CS_CMD cmd)
        {
            // Sends an equipment id and item id under the caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.equipOpReq = new CSEquipOpReq();
            package.body.equipOpReq.id = id;
            package.body.equipOpReq.itemid = itemid;
            sendReq(package);
        }
        //装备穿装与脱下
        public void SendEquipWearReq(CS_CMD cmd,int heroid, int heroitemid, int equipid, int equipitemid, int equippos)
        {
            // Sends the hero ids, the equipment ids and the slot position; the command decides
            // wear or take off.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.equipWearReq = new CSEquipWearReq();
            package.body.equipWearReq.id = heroid;
            package.body.equipWearReq.itemid = heroitemid;
            package.body.equipWearReq.equipid = equipid;
            package.body.equipWearReq.equipitemid = equipitemid;
            package.body.equipWearReq.pos = equippos;

            sendReq(package);

        }

        ///<sumnary>
        ///点石化金 英雄操作
        ///</summary>
        public void SendCoreChangeReq(int heroid, int heroitemid, PBUserProp userProp, CS_CMD cscmdHead,int uptimes)
        {
            // Each prop's ID and Number becomes one item entry, and num carries the upgrade count.
            CSPackage package = getBasePackageWithCMD(cscmdHead, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.id = heroid;
            package.body.heroOpReq.itemid = heroitemid;
            for (int i = 0; i < userProp.PropList.Count; i++)
            {
                OneItem itemInfo = new OneItem();
                itemInfo.id = userProp.PropList[i].ID;
                itemInfo.num = userProp.PropList[i].Number;
                package.body.heroOpReq.item.Add(itemInfo);
            }
            package.body.heroOpReq.num = uptimes;
            sendReq(package);
        }
        //技能穿装与脱下
        public void SendSkillWearReq(CS_CMD cmd,int heroid, int heroitemid, int skillid,int skillItemid, int skillPos)
        {
            // Sends the hero ids, the skill ids and the slot; the command decides wear or take
            // off.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.skillWearReq = new CSSkillWearReq();
            package.body.skillWearReq.id = heroid;
            package.body.skillWearReq.itemid = heroitemid;
            package.body.skillWearReq.skillid = skillid;
            package.body.skillWearReq.skillitemid = skillItemid;
            package.body.skillWearReq.pos = skillPos;
            sendReq(package);

        }

        //技能升级
        public void SendUpgradeGiftSkillReq(int heroid, int heroItenid, int gifeId, int giftItemid, PBUserSkil costSkillInfo)
        {
            // Like SendUpgradeSkillReq, but on the bind-skill command, and it also names the hero
            // that holds the skill.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BIND_SKILL_UPGRADE, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.bindskillOpReq = new CSBindSkillOpReq();
            package.body.bindskillOpReq.id = heroid;
            package.body.bindskillOpReq.itemid = heroItenid;
            package.body.bindskillOpReq.skillid = gifeId;
            package.body.bindskillOpReq.skillitemid = giftItemid;
            for (int i = 0; i < costSkillInfo.SkillList.Count; i++)
            {
                OneSkill skillIds = new OneSkill();
                skillIds.id = costSkillInfo.SkillList[i].ID;
                skillIds.itemid = costSkillInfo.SkillList[i].ItemId;
                package.body.bindskillOpReq.skill.Add(skillIds);
            }
            sendReq(package);
        }
        //灵石合成
        public void SendSignSmeltReq(PBSignList CostSignList, List<PBUserSignChipList> CostSignChipList,CS_CMD cmd)
        {
            // Builds one sign entry per selected copy and one item entry per chip list element,
            // then sends both lists together.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.signReq = new CSSignReq();
            for (int i = 0; i < CostSignList.signStruct.Count; i++)
            {
                // For each group, takes SelectedOneNum ids counted back from the end of its IDs
                // list.
                for (int j = 0; j < CostSignList.signStruct[i].SelectedOneNum; j++)
                {
                    int len = CostSignList.signStruct[i].IDs.Count - 1;
                    OneSign oneSign = new OneSign();
                    // index = Count − 1 − j. For example, 5 ids with SelectedOneNum 2 send indices
                    // 4 and 3. Selecting more copies than there are ids drives the index below
                    // zero and the indexer throws.
                    oneSign.id = CostSignList.signStruct[i].IDs[len - j].id;
                    oneSign.itemid = CostSignList.signStruct[i].itemid;
                    oneSign.lv = CostSignList.signStruct[i].lv;
                    package.body.signReq.sign.Add(oneSign);
                }
            }
            for (int i = 0; i < CostSignChipList.Count; i++)
            {
                OneItem oneItem = new OneItem();
                oneItem.id = CostSignChipList[i].ID;
                // The chip's ID fills both id and itemid; the count comes from selectedOneNem.
                oneItem.itemid = CostSignChipList[i].ID;
                oneItem.num = CostSignChipList[i].selectedOneNem;


                package.body.signReq.item.Add(oneItem);
            }
            sendReq(package);

        }

        /// <summary>
        /// Header fields come straight from the arguments, and the single sign entry is filled
        /// according to cmd. Any command not listed in the switch sends the sign entry unfilled.
        /// </summary>
        public void SendSignOpReq(CS_CMD cmd,int heroID, int signType, PBSignStruct sign, int wearPos, int tackOff,int signid)
        {
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.signOpReq = new CSSignOpReq();
            package.body.signOpReq.id = heroID;
            package.body.signOpReq.type = signType;
            package.body.signOpReq.pos = wearPos;
            package.body.signOpReq.takeoff = tackOff;
            OneSign oneSign = new OneSign();
            switch(cmd)
            {
                case CS_CMD.CS_REQ_CMD_SIGN_WEAR :
                    // Scans from the last id backwards and takes the first one with isCloth == 0.
                    // If every id has isCloth set, id stays unassigned.
                    for (int i = sign.IDs.Count - 1; i >= 0; i--)
                    {
                        if (sign.IDs[i].isCloth == 0)
                        {
                            oneSign.id = sign.IDs[i].id;
                            break;
                        }
                    }
                     oneSign.itemid = sign.itemid;
                     oneSign.lv = sign.lv;
                break;
                case CS_CMD.CS_REQ_CMD_SIGN_UPGRADE :         
                    // signType 2 sends signid as the id with the sign's itemid and level; signType
                    // 1 sends id 0 with signid in itemid. Other types leave the entry empty.
                    if (signType == 2)
                    {
                        oneSign.id = signid;;
                        oneSign.itemid = sign.itemid;
                        oneSign.lv = sign.lv;
                    }
                    else if (signType == 1)
                    {
                        oneSign.id = 0;
                        oneSign.itemid = signid;
                    }
                    break;
                case CS_CMD.CS_REQ_CMD_SIGN_TAKE_OFF :
                    // Taking off uses signid as the id, with itemid and level read from the sign.
                    oneSign.id = signid;
                    oneSign.itemid = sign.itemid;
                    oneSign.lv = sign.lv;
                    break;
            }
            package.body.signOpReq.sign = oneSign;
            sendReq(package);
        }

        //星盘操作

        public void SendStarTreeOpReq(CS_CMD cmd, int taskid, int taskItemid, int type)
        {
            // Sends id, item id and type in startreeOpReq under the caller's command.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.startreeOpReq = new CSStarTreeOpReq();
            package.body.startreeOpReq.id = taskid;
            package.body.startreeOpReq.itemid = taskItemid;
            package.body.startreeOpReq.type = type;
            sendReq(package);
        }
        /// <summary>
        /// 主城战阵信息
        /// </summary>
        /// <param name="teatureType">0 不开启 1开启竞技场 2开启的是符文矿</param>
        /// <param name="tradeType">卖出系统类型 0 不改变 1改变</param>
        /// <param name="tradeNum">钱类型（1银币 2金币改变后的数量）</param>
        public void SendLandWarInfo(CS_CMD cmd,int teatureType,int tradeType,int tradeNum)
        {
            // The three ints map to opentype, tradetype and tradenum; the summary above lists
            // their values.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.landwarOpReq = new CSLandWarReq();
            package.body.landwarOpReq.opentype = teatureType;
            package.body.landwarOpReq.tradetype = tradeType;
            package.body.landwarOpReq.tradenum = tradeNum;
            sendReq(package);
        }

        //新手引导进度
        public void SendNewGuidInfo(int currentNum)
        {
            // Reports the current tutorial step number in newguidereq.num.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_NEW_GUIDE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.newguidereq = new CSNewGuideReq();
            package.body.newguidereq.num = currentNum;
            sendReq(package);
        }
       
        //签到操作
        public void SendSignInOp(CS_CMD cmd)
        {
            // Empty body; the command alone selects the sign-in action.
            CSPackage package = getBasePackageWithCMD(cmd, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            sendReq(package);
        }
        //成就操作

        public void SendAchieveOp(CS_CMD cmd,int id,CS_MSGID sever)
        {
            // Lets the caller choose the message id as well as the command, unlike most senders
            // here.
            CSPackage package = getBasePackageWithCMD(cmd,sever );
            package.body = new CSPackageBody();
            package.body.questOpReq = new CSQuestOpReq();
            package.body.questOpReq.id = id;
            sendReq(package);

        }
        //活动操作
        public void SendActOp(CS_CMD cmd,int actid,int giftid)
        {
            // Sends the activity id and gift id in actreq.
            CSPackage package = getBasePackageWithCMD(cmd,CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.actreq = new CSActReq();
            package.body.actreq.actid = actid;
            package.body.actreq.giftid = giftid;
            sendReq(package);
        }

        //自动恢复体力
        public void SendAutoAddPhyRe()
        {
            // Empty-body request; the command alone asks for the automatic HP recovery.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_AUTO_ADD_HP_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            sendReq(package);
        }
        //周年庆成就操作

        public void SendAchieveWallInfo(CS_CMD cmd,int id,CS_MSGID sever,string txt)
        {
            // Caller-chosen message id; sends the quest id and a text string.
            CSPackage package = getBasePackageWithCMD(cmd,sever);
            package.body = new CSPackageBody();
            package.body.setAnniversaryReq = new CSAnniversaryTxt();
            package.body.setAnniversaryReq.questid = id;
            package.body.setAnniversaryReq.txt = txt;
            sendReq(package);
        }

        //发送兑换卡号
        public void SendKeyCordRe(string keycord,int serverid,int uid)
        {
            // Sends the code string, the server id and the player id in keycode.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_KEY_CODE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.keycode = new CSKeyCode();
            package.body.keycode.keycode = keycord;
            package.body.keycode.serverid = serverid;
            package.body.keycode.uinid = uid;
            sendReq(package);
        }

        public void SendChipCdTimeReq(int id)
        {
            // Sends an id in chiprobcomOpReq on the chip-rob info command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHIP_ROB_COMITEM_INFO, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.chiprobcomOpReq = new CSChipRobComReq();
            package.body.chiprobcomOpReq.id = id;
            sendReq(package);
        }

        //恩卡结束
        public void SendLandWarFinith(CS_CMD cmd, int result)
        {
            // Same randnum/sign pairing as SendStartOrEndOrWipeOutBattleReq, with result as the
            // only other field.
            CSPackage package = getBasePackageWithCMD(cmd,CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.combatfinishReq = new CSCombatFinish();
            package.body.combatfinishReq.result = result;
            int randomNumber = NetPacket.GetRandomNumber();
            package.body.combatfinishReq.randnum = randomNumber;
           
            package.body.combatfinishReq.sign = NetPacket.Encode(randomNumber, Config.CODE_KEY); 
            sendReq(package);
        }
        //恩卡合成
        public void SendChipCombReq(int id, int num,int type)
        {
            // Sends id, count and type in chiprobcomOpReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHIP_ROB_COMPOUND, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.chiprobcomOpReq = new CSChipRobComReq();
            package.body.chiprobcomOpReq.id = id;
            package.body.chiprobcomOpReq.num = num;
            package.body.chiprobcomOpReq.type = type;
            sendReq(package);
        }
        //恩卡列表
        public void SendChipRobListReq(int id)
        {
            // Asks for the rob list of the given chip id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHIP_ROB_LIST, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.chiprobOpReq = new CSChipRobReq();
            package.body.chiprobOpReq.chipid = id;
            sendReq(package);
        }

        public void SendChipRobBuyReq()
        {
            // Empty-body request on the chip-rob buy command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHIP_ROB_BUY, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            sendReq(package);
        }
        public void SendChipRobStartReq()
        {
            // Empty-body request on the combat start command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COMBAT_START, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            sendReq(package);
        }

        public void SendChipRobFlishReq(int chipId,int state)
        {
            // The packet sent carries chipid and result only, with no randnum or sign.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COMBAT_FINISH, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.combatfinishReq = new CSCombatFinish();
            package.body.combatfinishReq.chipid = chipId;
            package.body.combatfinishReq.result = state;
            package.body.combatfinishReq = new CSCombatFinish();
            package.body.combatfinishReq.chipid = chipId;
            package.body.combatfinishReq.result = state;
            sendReq(package);
        }
        /// <summary>
        /// 邮件列表
        /// </summary>
        public void SendMailListReq()
        {
            // The list, delete and read mail requests use the MAIL message id; collecting an
            // attachment uses SG.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            sendReq(package);
        }

        /// <summary>
        /// 领取邮件附件
        /// </summary>
        /// <param name="itemId">附件ID</param>
        public void SendMailAttachMentReq(int itemId)
        {
            // Sends the mail id in mailOpReq.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.mailOpReq = new CSMailOpReq();
            package.body.mailOpReq.id = itemId;
            sendReq(package);
        }
        /// <summary>
        /// 删除邮件
        /// </summary>
        /// <param name="mailId">邮件ID</param>
        public void SendMailDelReq(int mailId)
        {
            // Sends the mail id to delete in mailOpReq.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_DELETE_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            package.body.mailOpReq = new CSMailOpReq();
            package.body.mailOpReq.id = mailId;
            sendReq(package);
        }
        /// <summary>
        /// 已读邮件
        /// </summary>
        /// <param name="mailId">邮件ID</param>
        public void SendMailReadReq(int mailId)
        {
            // Sends the mail id to mark as read in mailOpReq.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_READ_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            package.body.mailOpReq = new CSMailOpReq();
            package.body.mailOpReq.id = mailId;
            sendReq(package);
        }
        /// <summary>
        /// 选择服务器
        /// </summary>
        /// <param name="user">用户信息</param>
        public void SendSelectServer(PBUser user)
        {
            // Uses the ACCOUNT message id. The user's uid is sent as the token string, the account
            // as user, the password field as ver, and channel is empty.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SVRLIST, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = user.platform;
            package.body.userSvrListReq.token = user.uid.ToString();
            package.body.userSvrListReq.user = user.account;
            package.body.userSvrListReq.ver = user.password;
            sendReq(package);
        }
        /// <summary>
        /// 登陆服务器
        /// </summary>
        ///  <param name="serverID">服务器ID</param>
        public void SendNearLoginServer(int serverID,PBUser user)
        {
            // Same fields as SendSelectServer, plus the chosen server id in svrid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHOSE_SVR, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.svrid = serverID;
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = user.platform;
            package.body.userSvrListReq.token = user.uid.ToString();
            package.body.userSvrListReq.user = user.account;
            package.body.userSvrListReq.ver = user.password;
            sendReq(package);
        }

 

        public void SendRegisterUserByIphone(string user, string passwd,int platform)
        {
            // The password argument is sent in token, and ver and channel are empty strings.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACCOUNT_REGISTER_REQ, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = passwd;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            sendReq(package);
        }

        public void SendLoginrByIphone(string user, string passwd,int platform)
        {
            // Same layout as the register request, but on the account login command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = passwd;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            sendReq(package);
        }

        public void SendBindUserByIphone(string user, string passwd, string userbind, int platform)
        {
            // Same layout again, with the account to bind to in userbind.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = passwd;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            package.body.userSvrListReq.userbind = userbind;
            sendReq(package);
        }

        /// <summary>
        /// 获取某个账号的最近登陆服务器信息
        /// </summary>
        /// <param name="user">账号</param>
        /// <param name="platform">平台ID</param>
        public void SendLoginServer(string user, int platform)
        {
            // Sends only account and platform; channel, token and ver are empty strings.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = string.Empty;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            sendReq(package);
        }
        /// <summary>
        /// Overload that also passes a channel id, token and version string in place of the empty
        /// ones.
        /// </summary>
        public void SendLoginServer(string user, int platform,string channelid,string token,string ver)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = channelid;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = token;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = ver;
            sendReq(package);
        }
        ////////////////////////辅助方法//////////////////////
        private CSPackage getBasePackageWithCMD(CS_CMD cmd, CS_MSGID msgID)
        {
            CSPackage package = new CSPackage();
            package.head = new CSPackageHead();
            package.head.cmd = cmd;
            package.head.msgid = msgID;
            package.head.seq = getRandomNumb();
            package.head.uid = GameManager.Instance.UserInfo.uid;
            package.body = new CSPackageBody();
            return package;
        }
        /// <summary>
        /// Sends at once through client rather than through SendPackets, so these requests are not
        /// gated by CanSendPacket or by a socket check. client must not be null.
        /// </summary>
        private void sendReq(CSPackage package)
        {
            NetPacket packet = new NetPacket();
            // Serialises the protobuf package into packet.bytes, whose length is logged next.
            packet.buildProtoPacket<CSPackage>(package);
            String log = string.Format("[发送数据包] 长度 :packageLength:{0} uid:{1} seq:{2} msgid:{3} cmd:{4}", packet.bytes.Length, package.head.uid, package.head.seq, package.head.msgid, package.head.cmd);
            Debug.Log(log);
            // Only the heartbeat command is flagged, so the peer can handle heartbeats apart from
            // other requests.
            bool isHeatBeat = package.head.cmd == CS_CMD.CS_REQ_CMD_HEATBEAT ? true : false;
            client.Send(client.socket, packet,isHeatBeat);

        }
        /// <summary>
        /// Unity's int Range excludes the upper bound, so results run from 1 to 99999.
        /// </summary>
        private int getRandomNumb()
        {
            return UnityEngine.Random.Range(1, 100000);
        }
        /// <summary>
        /// Acts only while _isDone is false. Both branches turn off the loading animation and touch
        /// blocker, and both dialog callbacks play the click sound, reload the game and reset the
        /// reconnect counter.
        /// </summary>
        void ResetNetWorkBusyWaitState()
        {
            if (!_isDone)
            {
                // With a game behaviour present the dialog is always created. In the other branch
                // it is created only when no message box is already on screen.
                if (GameManager.Instance.NetworkHandle._gameBehaviour != null)
               {
                    var lc = GameManager.Instance.LoadingComponent;
                    if (lc != null)
                    {
                        lc.ActiveAnimation = false;
                        lc.SetActiveDisableTouchPanel(false);
                    }
                   System.Action errorReportBack_B =() =>
                   {
                       GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        GameManager.Instance.reloadGame();
                        CurrentReconnectNumber = 0;
                    };
                    GameTool.Tool.CreateWarnView("网络异常", "确定", "无法连接服务器,请检查您的网络,尝试再次连接.", errorReportBack_B);
                }
                else
                {
                    var lc = GameManager.Instance.LoadingComponent;
                    if (lc != null)
                    {
                        lc.ActiveAnimation = false;
                        lc.SetActiveDisableTouchPanel(false);
                    }
                    System.Action errorReportBack_A = () =>
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        GameManager.Instance.reloadGame();
                        CurrentReconnectNumber = 0;
                    };
                    if (GameObject.Find("MessageBox(Clone)") == null)
                    {
                        GameTool.Tool.CreateWarnView("网络异常", "确定", "无法连接服务器,请检查您的网络,尝试再次连接.", errorReportBack_A);
                    }
                        
                }               
                // Logging only; nothing else changes state here.
                Debug.Log("**************服务器繁忙，无返回数据*************");
                Debug.Log("NET_MSG_NAME.SERVER_BUSY：ERRNO.EMRI_SERVER_BUSY");
            }
        }
        /// <summary>
        /// Hands the clearing to the peer; client must exist.
        /// </summary>
        public void ClearNetWorkObserver()
        {
            client.ClearNetWorkObserver();
        }

        //***********************************************************************************
        //GM指令
        //**********************************************************************************
        #region 

        //GM 指令
        public void SendMailListReq(int id, int num)
        {
            // Shares a name with the mail-list request but differs by its arguments, and sends a
            // GM command with an item id and count instead.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_GM_CMD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.gmcmd = new CSGMCMD();
            package.body.gmcmd.itemid = id;
            package.body.gmcmd.num = num;
            sendReq(package);
        }
        #endregion
    }
}
