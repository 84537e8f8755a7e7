/*
 * Start hooks Return and VipBtn to one handler and has the current channel build product items
 * under Items. First charge is flagged when isFirstCharge is 1. It then fills the diamond, VIP and
 * remaining-diamond labels. Return goes back to _vipEnterPanel when that is set, otherwise to
 * mainObject. VipBtn hides this panel and opens the VIP page with this panel as its heroPage.
 */
using UnityEngine;
using Common.Audio;

namespace RechargeSystem
{
    /// <summary>
    /// 充值界面：上方显示钻石和VIP，下方是当前渠道的商品（由渠道的 BuildUI 生成，购买也走渠道）
    /// </summary>
    public class RechargeUIControl : MonoBehaviour
    {
        private string items_path = "RechargePanel(Clone)/FramePanel/Frame/Items";
        private string gem_path = "RechargePanel(Clone)/FramePanel/Frame/TopFrame/Gem";
        private string vip_path = "RechargePanel(Clone)/FramePanel/Frame/TopFrame/Vip";
        private string needGem_path = "RechargePanel(Clone)/FramePanel/Frame/TopFrame/NeedGem";
        private string return_btn_path = "RechargePanel(Clone)/FramePanel/Frame/Return";
        private string vip_btn_path = "RechargePanel(Clone)/FramePanel/Frame/VipBtn";

        //打开充值界面的页面
        public GameObject mainObject;
        //从VIP界面进入时，返回VIP界面
        public GameObject _vipEnterPanel;

        void Start()
        {
            UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
            UIEventListener.Get(GameObject.Find(vip_btn_path)).onClick = ClickButtonEffect;
            // Only the value 1 counts as first charge; any other value shows no first-charge
            // marks.
            ChannelManager.Instance.mChannel.BuildUI(GameObject.Find(items_path), GameManager.Instance.UserInfo.isFirstCharge == 1);
            RefreshAllUI();
        }

        void OnDestroy()
        {
            mainObject = null;
            _vipEnterPanel = null;
        }

        /// <summary>
        /// 刷新钻石数、VIP等级和升到下一级还要的钻石
        /// </summary>
        public void RefreshAllUI()
        {
            GameData.PBUser user = GameManager.Instance.UserInfo;
            GameObject.Find(gem_path).GetComponent<UILabel>().text = user.diamond.ToString();
            GameObject.Find(vip_path).GetComponent<UILabel>().text = user.vip.ToString();
            // Stays 0 when no VipList entry has ID vip + 1.
            int needGem = 0;
            foreach (GameData.PBVipProperty vip in GameManager.Instance.LocalVip.VipList)
            {
                if (vip.ID == user.vip + 1)
                {
                    // For example, a next level needing 500 with 320 spent shows 180, and spending
                    // beyond 500 shows 0. If several entries match, the last one wins.
                    needGem = Mathf.Max(0, vip.Diamond - user.expendGemNum);
                }
            }
            GameObject.Find(needGem_path).GetComponent<UILabel>().text = needGem.ToString();
        }

        private void ClickButtonEffect(GameObject button)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            switch (button.name)
            {
                case "Return":
                    if (_vipEnterPanel != null)
                    {
                        _vipEnterPanel.SetActive(true);
                    }
                    else
                    {
                        // 有的页面打开充值时被移到了屏幕外
                        mainObject.SetActive(true);
                        mainObject.transform.localPosition = Vector3.zero;
                    }
                    Destroy(gameObject);
                    break;
                case "VipBtn":
                    // The panel is hidden rather than destroyed and handed to the VIP page as
                    // heroPage, so it and its built items remain while the VIP page is open.
                    gameObject.SetActive(false);
                    GameTool.Tool.LoadPrefab("Prefabs/VipSystem/VipPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<VipPageControl>().heroPage = gameObject;
                    break;
            }
        }
    }
}
