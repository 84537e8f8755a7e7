namespace MailSystem
{
    /// <summary>
    /// 邮件列表中的一封邮件（由 MailpageManager.LoadNewMailDate 从 GameManager.MailList 生成）
    /// </summary>
    public class MailDataStruct
    {
        public int id;
        public string title;
        public string content;
        //发送时间
        public int serverTime;
        //服务器当前时间
        public int localTime;
        public bool isRead;
        public int type;
        //附件，没有附件时为 null
        public AttachMentProperty attachMent;
    }
}
