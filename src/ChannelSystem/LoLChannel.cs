/*
 * Defines a channel whose shop offers six fixed diamond packs, laid out as a two-row grid by
 * BuildUI. Every pack tap and the month card go to buy, which only shows a notice dialog. Login,
 * registration and quick login all hand the entered account and password to ChannelManager, while
 * this channel's own HandlerSuccessLogin sends UserInfo.account and UserInfo.platform to the login
 * server. InitLoginEnv has to run first, since it copies ChannelID into UserInfo.platform. Payment
 * results arrive as comma-separated text and are reported to the profiler tool before a success
 * dialog is shown.
 */
using System;
using System.Collections.Generic;
using GameData;
using UnityEngine;
using XTool;

namespace ChannelSystem
{
    public class LoLChannel : Channel
    {
        private List<ChannelData> localMoneyDataList;

        public LoLChannel(string url, VersionInfo versionInfo)
        {
            // Pack IDs 1001 to 1006 match the cases in HandlerSuccessPay, and each pack's
            // DiamondNum is ten times its Price.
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

        public override void BuildUI(GameObject parent, bool isFirst)
        {
            int itemSpaceX = 11;
            int itemSpaceY = 158;
            GameObject MoneyItemObj = (GameObject)Resources.Load("Prefabs/Recharge/MoneyItem");
            // The column is i % 3 and the row is chosen by i < 3, so x = 82 + column * (11 + 158);
            // for i = 4 the item sits at (251, -264), the middle of the second row.
            for (int i = 0,count = localMoneyDataList.Count; i < count; i++)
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
                script.InitUI(localMoneyDataList[i],isFirst);
                // The handler captures go from this iteration, so each item keeps its own object,
                // but every item ends in the same buy call whichever pack was tapped.
                UIEventListener.Get(go).onClick = delegate(GameObject obj)
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    RechargePayItem tempScript = go.GetComponent<RechargePayItem>();

                    XDebug.Log(obj.name);
                    buy();
                };
            }
        }

        private void buy()
        {
            GameTool.Tool.CreateWarnView("温馨提示", "确定", "功能未开启", null);
        }

        public override void PayMonthCard()
        {
            buy();
        }

        public override void BuildLogo()
        {

        }

        public override void InitLoginEnv()
        {
            // HandlerSuccessLogin later sends UserInfo.platform to the login server, so this
            // assignment has to happen before any login path runs.
            GameManager.Instance.UserInfo.platform = ChannelID;
            if (LogInPanelMgr.mInstance != null)
            {
                LogInPanelMgr.mInstance.SetActive("LogInPanel", true);
                Debug.Log("LogInPanel active");
            }
        }

        public override void RegisterUser(string accout, string password)
        {
            RegiaterPageControl registerPageControl = LogInPanelMgr.mInstance.registerPanel.GetComponent<RegiaterPageControl>();
            // Every UIPlayAnimation on the register button is enabled and played forward before
            // the credentials go on; the array's last four slots stay null for this channel.
            UIPlayAnimation[] playAni = registerPageControl.registerBtn.GetComponents<UIPlayAnimation>();
            foreach (UIPlayAnimation p in playAni)
            {
                p.enabled = true;
                p.Play(true, false);
            }
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { accout, password, null, null, null, null });
        }

        public override void Login(string accout, string passwd)
        {

            LogInPageControl logInPageControl = LogInPanelMgr.mInstance.LogInPanel.GetComponent<LogInPageControl>();
            UIPlayAnimation[] playAni = logInPageControl.LogInButton.GetComponents<UIPlayAnimation>();
            foreach (UIPlayAnimation p in playAni)
            {
                p.enabled = true;
                p.Play(true, false);
            }
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { accout, passwd, null, null, null, null });

        }

        public override void QuitlyLogin(string accout,string passwd)
        {
            // Quick login skips the button animations and passes the credentials straight on.
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { accout, passwd, null, null, null, null });
        }

        public override void UserBind(int isBind)
        {
            GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
        }

        public override void HandlerSuccessLogin(params string[] msgs)
        {
            // The msgs array is not read; the account and platform already stored in UserInfo are
            // sent instead.
            GameManager.Instance.NetworkManager.SendLoginServer(GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.platform);
        }

        public override void Logout()
        {
            // Both callbacks restore Time.timeScale to 1, and they are passed in the same order as
            // the button labels, cancel first.
            Action ok = () => { Time.timeScale = 1f; Application.Quit(); };
            Action cancle = () => { Time.timeScale = 1f; ChannelManager.Instance.escKeyListening.ResetKeyValue(); };
            GameTool.Tool.CreateWarnTwoView("温馨提示", "取消", "确定", "是否退出游戏?", cancle, ok);
        }

        public override void Reboot()
        {
            GameManager.Instance.reloadGame();
        }

        public override void HandlerSuccessPay(string msg)
        {
            Debug.Log("HandlerSuccessPay=" + msg);
            string[] strs = msg.Split(',');

            // At least five fields are required; field 2 is the pack ID and field 3 the price. For
            // "a,b,1003,80,c" the ID gives money 80 and price 80. An ID outside the cases leaves
            // money at 0, and a non-numeric field makes Parse throw.
            if (strs.Length > 4)
            {
                
                double price = double.Parse(strs[3]);
                int id = int.Parse(strs[2]);
                double money = 0;
                switch (id)
                {
                    case 1001:
                        money = 10;
                        break;
                    case 1002:
                        money = 30;
                        break;
                    case 1003:
                        money = 80;
                        break;
                    case 1004:
                        money = 200;
                        break;
                    case 1005:
                        money = 400;
                        break;
                    case 1006:
                        money = 1000;
                        break;
                    case 1007:
                        money = 30;
                        break;
                }
                ChannelManager.Instance.profilerTool.Pay( money, Umeng.GA.PaySource.支付宝, price);
            }
            // This dialog is shown even when the message has four fields or fewer and nothing was
            // reported.
            GameTool.Tool.CreateWarnView("温馨提示", "确定", "购买成功", null);
        }

        public override void HandlerFailPay()
        {

        }
    }

}
