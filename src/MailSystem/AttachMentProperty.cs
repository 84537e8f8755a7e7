/*
 * Plain data class for one mail attachment. MailUIControl uses Icon as the sprite name and Num for
 * the count label.
 */
namespace MailSystem
{
    /// <summary>
    /// 邮件附件：道具表中的信息加上数量
    /// </summary>
    public class AttachMentProperty
    {
        public int Id;
        public int Icon;
        public int Quality;
        public int Type;
        public int Num;
        public string Name;
        public string Contain;
    }
}
