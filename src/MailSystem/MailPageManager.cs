/*
 * Turns the server's mail list into UI rows, requests mail actions from the server, and applies
 * claimed attachments to the local player data. A successful list response runs LoadNewMailDate,
 * which sorts the shared mail list newest first and builds one row per mail for MailUIControl. A
 * successful attachment response credits whatever the caller put in curAttachMentProperty, then
 * clears it. A push notice only sends a new list request, which ends in the list path again.
 */
using System;
using System.Security.Policy;
using UnityEngine;
using System.Collections.Generic;
using GameData;
using JalbeRex.UI;
using XTool;
using Object = UnityEngine.Object;

namespace MailSystem
{
    public class MailpageManager : GameBehaviour
    {
        /// <summary>
        /// Taken from the same GameObject in Awake, and again in Start if still null. The list
        /// callback relies on it being set.
        /// </summary>
        private MailUIControl mMailUICtrl;

        //for mail prop
        [HideInInspector]
        public AttachMentProperty curAttachMentProperty;
        #region behaviour exec order
        void Awake()
        {
            mMailUICtrl = GetComponent<MailUIControl>();
        }

        // Use this for initialization
        public void Start()
        {
            mMailUICtrl = (mMailUICtrl == null) ? GetComponent<MailUIControl>() : mMailUICtrl;
        }

        private void OnDestroy()
        {
            curAttachMentProperty = null;
        }
        #endregion
        #region local init

        /// <summary>
        /// Builds no rows and always returns an empty list.
        /// </summary>
        public List<MailDataStruct> LoadLocalMailDate()
        {
            List<MailDataStruct> newMailTable = new List<MailDataStruct>();
            return newMailTable;
        }

        public List<MailDataStruct> LoadNewMailDate()
        {
            List<MailDataStruct> newMailTable = new List<MailDataStruct>();
            List<PBOneMail> tmpMailList = GameManager.Instance.MailList.mail;
            // Sorts the list held by GameManager in place, so other readers of MailList.mail also
            // see it in the new order.
            tmpMailList.Sort(delegate(PBOneMail a, PBOneMail b)
            {
                // b compared to a gives descending order: a mail sent at 200 comes before one sent
                // at 100.
                return b.sendtime.CompareTo(a.sendtime);
            });
            for (int i = 0, j = tmpMailList.Count; i < j; i++)
            {
                MailDataStruct tmpMailData = new MailDataStruct();
                tmpMailData.id = tmpMailList[i].id;
                tmpMailData.title = tmpMailList[i].title;
                tmpMailData.content = tmpMailList[i].content;
                tmpMailData.serverTime = tmpMailList[i].sendtime;
                // Every row gets the same local time, which is the list's nowTime, not a per-mail
                // value.
                tmpMailData.localTime = GameManager.Instance.MailList.nowTime;
                // Any status other than 0 counts as read.
                tmpMailData.isRead = tmpMailList[i].status == 0 ? false : true;
                tmpMailData.type = tmpMailList[i].type;
                string _str = String.Format("** mail ID: {0} , title ：{1},content:{2},isRead:{3},type:{4}", tmpMailData.id, tmpMailData.title, tmpMailData.content
                    , tmpMailList[i].status, tmpMailData.type);
                XDebug.Log(_str);
                // Only the first mail item becomes the attachment; any further items are not shown
                // in the row.
                if (tmpMailList[i].mailitem.Count > 0)
                {
                    tmpMailData.attachMent = new AttachMentProperty();
                    PBItemProperty tmpItemData = GetExcelLocalStruct.GetPBItemProperty(tmpMailList[i].mailitem[0].itemid);
                    // If the item table has no entry for the ID, the attachment object stays in
                    // place with default fields.
                    if (tmpItemData != null)
                    {
                        tmpMailData.attachMent.Id = tmpItemData.ID;
                        tmpMailData.attachMent.Icon = tmpItemData.Icon;
                        tmpMailData.attachMent.Quality = tmpItemData.Quality;
                        tmpMailData.attachMent.Type = tmpItemData.Type;
                        tmpMailData.attachMent.Num = tmpMailList[i].mailitem[0].num;
                        tmpMailData.attachMent.Name = tmpItemData.Name;
                        tmpMailData.attachMent.Contain = tmpItemData.Contain;
                    }
                }
                newMailTable.Add(tmpMailData);
            }
            return newMailTable;
        }
        #endregion

        #region network communication
        public void SendMailListMessage()
        {
            // The list and attachment requests call LoadNetWork first. The delete and read
            // requests below go straight to the network manager.
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendMailListReq();
        }

        public void SendMailAttachMentMessage(int itemId)
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendMailAttachMentReq(itemId);
        }

        public void SendMailDelMessage(int mailId)
        {
            GameManager.Instance.NetworkManager.SendMailDelReq(mailId);
        }

        public void SendMailReadMessage(int mailId)
        {
            GameManager.Instance.NetworkManager.SendMailReadReq(mailId);
        }
        private void updatePropInfo(AttachMentProperty curAttachMent)
        {
            if (curAttachMent != null)
            {
                // IDs 1 to 11 are player counters, not inventory items. Each one adds Num to its
                // field and returns without touching the prop list. For example, Id 2 with Num 50
                // adds 50 to diamond.
                if (curAttachMent.Id >= 1 && curAttachMent.Id < 12)
                {
                    switch (curAttachMent.Id)
                    {
                        case 1:
                            GameManager.Instance.UserInfo.gold += curAttachMent.Num;
                            break;
                        case 2:
                            GameManager.Instance.UserInfo.diamond += curAttachMent.Num;
                            break;
                        case 3:
                            GameManager.Instance.UserInfo.starChip += curAttachMent.Num;
                            break;
                        case 4:
                            GameManager.Instance.UserInfo.SmeltNum += curAttachMent.Num;
                            break;
                        case 5:
                            GameManager.Instance.UserInfo.currentEXP += curAttachMent.Num;
                            break;
                        case 6:
                            GameManager.Instance.UserInfo.phyRe += curAttachMent.Num;
                            break;
                        case 7:
                            GameManager.Instance.UserInfo.expendGemNum += curAttachMent.Num;
                            break;
                        case 8:
                            GameManager.Instance.UserInfo.honor += curAttachMent.Num;
                            break;
                        case 9:
                            GameManager.Instance.ChipPageInfo.robPoint += curAttachMent.Num;
                            break;
                        case 10:
                            GameManager.Instance.UserInfo.expSection += curAttachMent.Num;
                            break;

                        case 11:
                            GameManager.Instance.StarTreeStruct.currentExp += curAttachMent.Num;
                            break;
                        default:
                            break;
                    }
                    return;
                }
                // For any other ID, an existing entry's Number is raised by Num. A missing ID gets
                // a new entry with that count and flag 1. For example, Id 30 with Num 3 and no
                // entry yet gives a new entry with Number 3.
                PBUserProp itemList = GameManager.Instance.PropInfo;
                int _index = itemList.PropList.FindIndex(delegate(PBUserPropList a)
                {
                    return a.ID == curAttachMent.Id;
                });
                if (_index >= 0)
                {
                    itemList.PropList[_index].Number += curAttachMent.Num;
                }
                else
                {
                    PBUserPropList tmpProp = new PBUserPropList();
                    tmpProp.ID = curAttachMent.Id;
                    tmpProp.Number = curAttachMent.Num;
                    tmpProp.flag = 1;
                    itemList.PropList.Add(tmpProp);
                }
                XDebug.Log("添加道具:" + curAttachMent.Id + ",num:" + curAttachMent.Num);
            }

        }
        /// <summary>
        /// 网络回调处理
        /// </summary>
        /// <param name="name"> 哪条消息的回调 </param>
        protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
        {
            switch (name)
            {
                case NET_MSG_NAME.MAIL_LIST_REQUEST:
                    XDebug.Log("获取邮件列表:成功");
                    mMailUICtrl.InitAllMailItem(LoadNewMailDate());
                    break;
                case NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST:
                    XDebug.Log("获取邮件附件:成功");
                    // A null curAttachMentProperty changes nothing. It is cleared after use, so a
                    // second success response without a new value credits nothing.
                    updatePropInfo(curAttachMentProperty);
                    curAttachMentProperty = null;
                    break;
                case NET_MSG_NAME.MAIL_PUSH_REQUEST:
                    XDebug.Log("获取邮件推送:成功");
                    // Sends the list request directly, without LoadNetWork. Its success then
                    // rebuilds the rows in the list branch above.
                    GameManager.Instance.NetworkManager.SendMailListReq();
                    break;
                default:
                    break;
            }
        }
        #endregion
        protected override void onMessageFailCallback(NET_MSG_NAME name)
        {
            switch (name)
            {
                // List and attachment failures are ignored without a log, and
                // curAttachMentProperty keeps its value. Only unknown message names log an error.
                case NET_MSG_NAME.MAIL_LIST_REQUEST:
                    break;
                case NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST:
                    break;
                default:
                    XDebug.LogError("消息回调失败: 没有对应消息名");
                    break;
            }
        }
    }
}
