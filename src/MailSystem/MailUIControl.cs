/*
 * Drives the mail panel. Start wires the return, get and delete buttons, builds one row per mail
 * from MailpageManager.LoadNewMailDate, shows the first mail and asks the server for a fresh list.
 * Clicking a row calls ShowMail, which fills the content pane and marks an unread mail as read
 * locally, in GameManager.Instance.MailList and on the server. Get and delete send their requests
 * and change the shared list right away without waiting for a reply, then redraw. Rows are told
 * apart by the index appended to each row's GameObject name.
 */
using System.Collections.Generic;
using UnityEngine;
using Common.Audio;

namespace MailSystem
{
    /// <summary>
    /// 邮件界面：左边邮件列表，右边选中邮件的内容和附件；网络部分在同一预制的 MailpageManager
    /// </summary>
    public class MailUIControl : MonoBehaviour
    {
        /// <summary>
        /// These paths only match while the panel instance sits at scene root under the name
        /// MailPanel(Clone). Otherwise GameObject.Find returns null.
        /// </summary>
        private string grid_path = "MailPanel(Clone)/FramePanel/Frame/Scroll View/Grid";
        private string content_path = "MailPanel(Clone)/FramePanel/Frame/Content";
        private string return_btn_path = "MailPanel(Clone)/FramePanel/Frame/Return";
        private string get_btn_path = "MailPanel(Clone)/FramePanel/Frame/Content/GetBtn";
        private string del_btn_path = "MailPanel(Clone)/FramePanel/Frame/Content/DelBtn";

        //打开邮件界面的页面
        public GameObject mainObject;

        /// <summary>
        /// Sibling component fetched in Start. Every server request and the cached mail data go
        /// through it.
        /// </summary>
        private MailpageManager mManager;
        /// <summary>
        /// The list that is currently drawn. Row names index into it, so it has to be replaced
        /// together with the rows.
        /// </summary>
        private List<MailDataStruct> mailTable = new List<MailDataStruct>();
        private MailDataStruct curMail;
        //领取、删除按钮隐藏后 GameObject.Find 找不到，先记下
        private GameObject getBtn, delBtn;

        void Start()
        {
            mManager = GetComponent<MailpageManager>();
            UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
            getBtn = GameObject.Find(get_btn_path);
            delBtn = GameObject.Find(del_btn_path);
            UIEventListener.Get(getBtn).onClick = ClickButtonEffect;
            UIEventListener.Get(delBtn).onClick = ClickButtonEffect;
            // Rows are built from cached data first, so the panel can be used before the list
            // request below is answered.
            InitAllMailItem(mManager.LoadNewMailDate());
            //再拉一次列表，回复到后刷新
            mManager.SendMailListMessage();
        }

        void OnDestroy()
        {
            mainObject = null;
            mManager = null;
            curMail = null;
        }

        public void InitAllMailItem(List<MailDataStruct> mails)
        {
            // Kept by reference, not copied.
            mailTable = mails;
            Transform grid = GameObject.Find(grid_path).transform;
            // Children are destroyed from the last index down. Destroy takes effect at the end of
            // the frame, so the old rows still count in childCount until then.
            for (int i = grid.childCount - 1; i >= 0; i--)
            {
                Destroy(grid.GetChild(i).gameObject);
            }
            GameObject itemPrefab = Resources.Load("Prefabs/MailPage/MailItem") as GameObject;
            for (int i = 0; i < mails.Count; i++)
            {
                GameObject item = NGUITools.AddChild(grid.gameObject, itemPrefab);
                // ClickButtonEffect parses this name back into an index. "MailItem" is 8
                // characters long, so Substring(8) of "MailItem12" gives 12.
                item.name = "MailItem" + i;
                // Rows are stacked by hand 100 units apart, so row 3 sits at y = -300.
                item.transform.localPosition = new Vector3(0, -100 * i, 0);
                item.transform.FindChild("Title").GetComponent<UILabel>().text = mails[i].title;
                item.transform.FindChild("Time").GetComponent<UILabel>().text = GameBehaviour.ConvertIntDateTime(mails[i].serverTime).ToString("yyyy-MM-dd");
                item.transform.FindChild("Read").gameObject.SetActive(mails[i].isRead);
                // The marker only checks whether attachMent is non-null, so clearing attachMent
                // after a claim hides the marker on the next rebuild.
                item.transform.FindChild("Attach").gameObject.SetActive(mails[i].attachMent != null);
                UIEventListener.Get(item).onClick = ClickButtonEffect;
            }
            // With no mails, ShowMail(null) blanks the pane and hides both buttons.
            ShowMail(mails.Count > 0 ? mails[0] : null);
        }

        //显示一封邮件，第一次打开的未读邮件发送已读；GameManager 里的这封邮件也记为已读，重建列表时仍是已读
        private void ShowMail(MailDataStruct mail)
        {
            curMail = mail;
            GameObject content = GameObject.Find(content_path);
            content.transform.FindChild("Title").GetComponent<UILabel>().text = mail == null ? string.Empty : mail.title;
            content.transform.FindChild("Text").GetComponent<UILabel>().text = mail == null ? string.Empty : mail.content;
            // Get is shown only when the mail has an attachment, and delete is shown whenever a
            // mail is on screen.
            getBtn.SetActive(mail != null && mail.attachMent != null);
            delBtn.SetActive(mail != null);
            content.transform.FindChild("AttachIcon").gameObject.SetActive(mail != null && mail.attachMent != null);
            content.transform.FindChild("AttachNum").gameObject.SetActive(mail != null && mail.attachMent != null);
            if (mail != null && mail.attachMent != null)
            {
                content.transform.FindChild("AttachIcon").GetComponent<UISprite>().spriteName = mail.attachMent.Icon.ToString();
                content.transform.FindChild("AttachNum").GetComponent<UILabel>().text = "x" + mail.attachMent.Num;
            }
            if (mail != null && !mail.isRead)
            {
                mail.isRead = true;
                GameManager.Instance.MailList.mail.Find(delegate(GameData.PBOneMail m) { return m.id == mail.id; }).status = 1;
                // The count drops only on the first view of a mail, because isRead is set above
                // and this block is then skipped.
                MailPageHelper.NewMailNum--;
                mManager.SendMailReadMessage(mail.id);
            }
        }

        private void ClickButtonEffect(GameObject button)
        {
            // Every click plays the same sound before dispatch, row clicks included.
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            // Dispatch goes by GameObject name, so any name other than Return, GetBtn or DelBtn is
            // treated as a mail row.
            switch (button.name)
            {
                case "Return":
                    mainObject.SetActive(true);
                    // Destroys the object that carries this script, and OnDestroy then clears the
                    // held references.
                    Destroy(gameObject);
                    break;
                case "GetBtn":
                    //领取成功后由 MailpageManager 加到玩家身上；GameManager 里的这封邮件也去掉附件，重建列表时不再显示
                    mManager.curAttachMentProperty = curMail.attachMent;
                    mManager.SendMailAttachMentMessage(curMail.id);
                    GameManager.Instance.MailList.mail.Find(delegate(GameData.PBOneMail m) { return m.id == curMail.id; }).mailitem.Clear();
                    curMail.attachMent = null;
                    // Redrawing with attachMent null hides the get button and the attachment icon,
                    // so the same view cannot send a second claim.
                    ShowMail(curMail);
                    break;
                case "DelBtn":
                    // The local copy is removed right after sending, without waiting for a reply.
                    // The list is then rebuilt from LoadNewMailDate, and the first remaining mail
                    // becomes the selected one.
                    mManager.SendMailDelMessage(curMail.id);
                    GameManager.Instance.MailList.mail.RemoveAll(delegate(GameData.PBOneMail m) { return m.id == curMail.id; });
                    InitAllMailItem(mManager.LoadNewMailDate());
                    break;
                default:
                    // A row's index selects from mailTable, which InitAllMailItem replaced
                    // together with the rows.
                    ShowMail(mailTable[int.Parse(button.name.Substring(8))]);
                    break;
            }
        }
    }
}
