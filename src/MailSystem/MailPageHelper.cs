/*
 * Copies a server mail-list packet into GameManager.Instance.MailList, replacing the old list as a
 * whole. In the same pass it recounts NewMailNum from the mails whose status is 0. A packet
 * without a body or without a mail list returns early and leaves both the stored list and the
 * count unchanged.
 */
using GameData;
using lolprotocol;

namespace MailSystem
{
    /// <summary>
    /// 邮件数据：把服务器的邮件列表存进 GameManager.MailList，并记下未读邮件数
    /// </summary>
    public static class MailPageHelper
    {
        //未读邮件数，主界面的邮件红点
        public static int NewMailNum = 0;
        //1 = 刚登录，主界面还要拉一次邮件列表
        public static int StartLogin = 0;

        public static void UpdateMailList(SCPackage packet)
        {
            if (packet.body == null || packet.body.maillist == null)
            {
                return;
            }
            PBMail mailList = new PBMail();
            mailList.nowTime = packet.body.maillist.nowtime;
            // Reset before the loop so the count covers only this packet. An empty mail list
            // leaves it at 0.
            NewMailNum = 0;
            foreach (var one in packet.body.maillist.mail)
            {
                PBOneMail mail = new PBOneMail();
                mail.id = one.id;
                mail.title = one.title;
                mail.content = one.content;
                mail.sendtime = one.sendtime;
                mail.status = one.status;
                mail.type = one.type;
                // Every attachment is copied with only its itemid and num.
                foreach (var item in one.mailitem)
                {
                    PBMailItem mailItem = new PBMailItem();
                    mailItem.itemid = item.itemid;
                    mailItem.num = item.num;
                    mail.mailitem.Add(mailItem);
                }
                // status 为 0 是未读
                if (mail.status == 0)
                {
                    NewMailNum++;
                }
                mailList.mail.Add(mail);
            }
            // Assigned after the loop, so the old list stays in place until the new one is
            // complete.
            GameManager.Instance.MailList = mailList;
        }
    }
}
