/*
 * Defines a channel backed by the UC game SDK. InitLoginEnv shows the area panel and configures
 * and initializes the SDK from UCConfig, and login results come back through HandlerSuccessLogin,
 * which passes the SDK fields to the login server. The shop grid uses the same six-pack layout as
 * LoLChannel, but tapping a pack or the month card only shows a notice dialog. Successful payments
 * are matched by price to a diamond count, added to UserInfo.expendGemNum, pushed to the server
 * and reported to the profiler tool. Logout exits the SDK, while Reboot logs out of it and
 * HandlerSuccessLognout reloads the game.
 */
using System;
using System.Collections.Generic;
using GameData;
using UnityEngine;
using XTool;

namespace ChannelSystem
{
    public class UCChannel : Channel
    {
        private List<ChannelData> localMoneyDataList;

        public UCChannel(string url, VersionInfo versionInfo)
        {
            ChannelData[] moneyData ={new ChannelData(){ID = 1001,Name = "一小堆钻石",DiamondNum = 100,Icon = 1001,Price = 10},
            						 new ChannelData(){ID = 1002,Name = "一大堆钻石",DiamondNum = 300,Icon = 1002,Price = 30},
            						 new ChannelData(){ID = 1003,Name = "一小包钻石",DiamondNum = 800,Icon = 1003,Price = 80},
            					     new ChannelData(){ID = 1004,Name = "一大包钻石",DiamondNum = 2000,Icon = 1004,Price = 200},
            						 new ChannelData(){ID = 1005,Name = "一小箱钻石",DiamondNum = 4000,Icon = 1005,Price = 400},
            						 new ChannelData(){ID = 1006,Name = "一大箱钻石",DiamondNum = 10000,Icon = 1006,Price = 1000}};

            localMoneyDataList = new List<ChannelData>();
            localMoneyDataList.AddRange(moneyData);
            ChannelID = versionInfo.channelID;
            ChannelUrl = url;
        }

        public override void PayMonthCard()
        {
            PBUser user = GameManager.Instance.UserInfo;
            GameTool.Tool.CreateWarnView("温馨提示", "确定", "该功能暂未开启", null);
        }

        public override void BuildUI(UnityEngine.GameObject parent, bool isFirst)
        {
            int itemSpaceX = 11;
            int itemSpaceY = 158;
            GameObject MoneyItemObj = (GameObject)Resources.Load("Prefabs/Recharge/MoneyItem");
            // Items step 169 units across (11 + 158) in columns i % 3, with the first three on row
            // -88 and the rest on row -264.
            for (int i = 0, count = localMoneyDataList.Count; i < count; i++)
            {
                GameObject go = NGUITools.AddChild(parent, MoneyItemObj);
                if (i < 3)
                {
                    go.transform.localPosition = new Vector3(82f + i * itemSpaceX + i * itemSpaceY, -88f, 0);
                }
                else
                {
                    go.transform.localPosition = new Vector3(82f + (i % 3) * itemSpaceX + (i % 3) * itemSpaceY, -264f, 0);
                }

              

                RechargePayItem script = go.GetComponent<RechargePayItem>();
                script.InitUI(localMoneyDataList[i], isFirst);
                // Each handler captures its own go, so payItem reads the itemID of the item that
                // was actually tapped.
                UIEventListener.Get(go).onClick = delegate(GameObject obj)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    RechargePayItem payItem = go.GetComponent<RechargePayItem>();
                    XDebug.Log(obj.name);
                    ChannelData data = localMoneyDataList.Find(delegate(ChannelData b) { return b.ID == payItem.itemID; });
                    PBUser user = GameManager.Instance.UserInfo;
                    GameTool.Tool.CreateWarnView("温馨提示", "确定", "该功能暂未开启", null);
                };
            }
        }

        public override void BuildLogo()
        {
            
        }

        public override void InitLoginEnv()
        {
            GameManager.Instance.UserInfo.platform = ChannelID;
            if (LogInPanelMgr.mInstance != null)
            {
                LogInPanelMgr.mInstance.SetActive("ChangeAreaPanel", true);
                Debug.Log("ChangeAreaPanel active");
            }
            // The logging, orientation and login UI setters run before initSDK, which takes its
            // IDs, server details and flags from UCConfig.
            UCGameSdk.setLogLevel(UCConfig.logLevel);
            UCGameSdk.setOrientation(UCConfig.orientation);
            //设置显示登录界面
            UCGameSdk.setLoginUISwitch(UCConfig.loginUISwitch);
            //初始化UC平台SDK     
            UCGameSdk.initSDK(UCConfig.debugMode, UCConfig.logLevel, UCConfig.cpid,
                UCConfig.gameid, UCConfig.serverid, UCConfig.servername, UCConfig.enablePayHistory,
                UCConfig.enableLogout);
        }

        public override void UserBind(int isbind)
        {
            GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
        }

        public override void HandlerSuccessLogin(params string[] msgs)
        {
            // msgs needs at least four entries; entries 0, 2 and 3 are forwarded while entry 1 is
            // skipped, and the platform comes from UserInfo, which InitLoginEnv sets.
            GameManager.Instance.NetworkManager.SendLoginServer(msgs[0], GameManager.Instance.UserInfo.platform, msgs[2], msgs[3],string.Empty);
        }

        public override void Logout()
        {
            UCGameSdk.exitSDK();
        }


        public override void HandlerSuccessLognout()
        {
            GameManager.Instance.reloadGame();
        }

        /// <summary>
        /// 重新启动
        /// </summary>
        public override void Reboot()
        {
            // Reboot only asks the SDK to log out; the game reload itself is done in
            // HandlerSuccessLognout.
            UCGameSdk.logout();
        }

        public override void HandlerSuccessPay(string msg)
        {
           
            Debug.Log("HandlerSuccessPay=" + msg);
            string[] strs = msg.Split(',');

            // Field 3 is the paid amount and maps to ten times as many diamonds, so "a,b,c,80"
            // gives num 800. Amounts outside the cases leave num at 0, but the update is still
            // sent and reported.
            if (strs.Length >= 4)
            {
                int num = 0;
                int spendDiomnds = 0;
                int money = int.Parse(strs[3]);
                switch (money)
                {
                    case 10:
                        num = 100;break;
                    case 30:
                        num = 300; break;
                    case 80:
                        num = 800; break;
                    case 200:
                        num = 2000; break;
                    case 400:
                        num = 4000; break;
                    case 1000:
                        num = 10000; break;
                }
                GameManager.Instance.UserInfo.expendGemNum += num;
                // The recharge panel is looked up by its clone name and refreshed only if it is
                // currently in the scene.
                GameObject panel = GameObject.Find("RechargePanel(Clone)");
                RechargeSystem.RechargeUIControl ctrl = panel != null ? panel.GetComponent<RechargeSystem.RechargeUIControl>() : null;
                if (ctrl != null)
                {
                    ctrl.RefreshAllUI();
                }
                GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 256, 0, 0);
                // The amount goes to the profiler as money, and the diamond count as the third
                // argument.
                ChannelManager.Instance.profilerTool.Pay(money, Umeng.GA.PaySource.支付宝, num);
            }

        }

        public override void HandlerFailPay()
        {

        }

        public override void SendExtData(params object[] data)
        {
            // data needs at least six entries, with strings at 1, 2 and 5 and ints at 3 and 4, or
            // the casts throw; entry 0 is not read. roleLevel is sent as text while zoneId stays a
            // number.
            JsonData extInfo = new JsonData();
            extInfo["roleId"] = (string)data[1];
            extInfo["roleName"] = (string)data[2];
            extInfo["roleLevel"] = ((int)data[3]).ToString();

            extInfo["zoneId"] = (int)data[4];
            extInfo["zoneName"] = (string)data[5];

            string extData = extInfo.ToJson();
            XDebug.Log(extData);
            UCGameSdk.submitExtendData("loginGameRole", extData);
        }
    }
}
