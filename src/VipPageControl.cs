/*
 * Drives the VIP page: it shows the player's current VIP level and progress toward the next one,
 * lets the player page through levels to see each level's perks and buy its gift pack, and hands
 * off to a recharge panel when more diamonds are needed. Awake caches the red-dot badges, computes
 * progress, wires every button to ClickButtonEffect and renders the first level; Start then fills
 * the top progress bar and attaches a UI effect. setVipFrameMessage is the single render path for
 * a level. It also stores showVip, needPrice and propId, which the Gain click and the later
 * GAIN_VIPGIFT success callback read to send the request and apply its result locally. Widgets are
 * found by absolute scene paths under VipPagePanel(Clone), so the page object must keep that name
 * and hierarchy.
 */
using UnityEngine;
using Common.Audio;
using GameData;
using RechargeSystem;

/// <summary>
/// Network replies arrive through the two overridden callbacks; only GAIN_VIPGIFT is handled, and
/// any other name is logged as an error.
/// </summary>
public class VipPageControl : GameBehaviour
{ 
    //得到的道具ID
    private int propId;
    //当前钻石总数
    private int surplusGem;
    //vip界面显示的vip
    private int showVip;
    //购买vip的花费
    private int needPrice = 0;

    /// <summary>
    /// These are absolute paths resolved with GameObject.Find on each use. For buttons, the last
    /// path segment is also the name ClickButtonEffect switches on, so renaming an object breaks
    /// both lookup and dispatch.
    /// </summary>
    private string currentVip_path = "VipPagePanel(Clone)/FramePanel/Frame/TopFrame/VipCurrent";
    private string slider_path = "VipPagePanel(Clone)/FramePanel/Frame/TopFrame/Slider";
    private string needGem_path = "VipPagePanel(Clone)/FramePanel/Frame/TopFrame/Gem";
    private string vipNext1_path = "VipPagePanel(Clone)/FramePanel/Frame/TopFrame/VipNext";
    private string addGem_btn_path = "VipPagePanel(Clone)/FramePanel/Frame/TopFrame/AddGem";
	private string vipNext2_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame1/NextVip";
	/// <summary>
	/// This path is used as a prefix: the numbered labels Describe1, Describe2 and so on are found
	/// by appending a 1-based index, and Describe10 is cached separately.
	/// </summary>
	private string describe_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame1/Describe";
    private string needGem1_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame1/NeedGem";
	private string vipNext3_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/NextVip";
    private string price_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Price/Price";
    private string words_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Price/Words";
    private string priceVip_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Price/VipPrice";
    private string speak_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Describe";
    private string icon_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Gift";
    private string iconFrame_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Gift/Base";
    private string gain_btn_path = "VipPagePanel(Clone)/FramePanel/Frame/Frame2/Gain";
 
    private string up_btn_path = "VipPagePanel(Clone)/FramePanel/Frame/UpPage";
    private string down_btn_path = "VipPagePanel(Clone)/FramePanel/Frame/DownPage";
    private string return_btn_path = "VipPagePanel(Clone)/FramePanel/Frame/Return";

    /// <summary>
    /// Holds the tenth perk line, which is hidden whenever the shown level's description has fewer
    /// than ten parts.
    /// </summary>
    private GameObject describe10;

    /// <summary>
    /// Red-dot badges on the paging and gain buttons; they start hidden in Awake and are toggled by
    /// CreatUpAndDownRedPoint and setVipFrameMessage.
    /// </summary>
    private GameObject redPoint_up;
    private GameObject redPoint_down;
    private GameObject redPoint_gain;

	//用跳回来的界面对象
	public GameObject heroPage;

    //游戏管理对象
    private GameManager myGameManager;
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        redPoint_up = GameObject.Find(up_btn_path + "/redPoint");
        redPoint_down = GameObject.Find(down_btn_path + "/redPoint");
        redPoint_gain= GameObject.Find(gain_btn_path + "/redPoint");
        // The badges are hidden before anything is rendered, so a badge only shows when a later
        // refresh turns it on.
        redPoint_gain.SetActive(false);
        redPoint_up.SetActive(false);
        redPoint_down.SetActive(false);

        // surplusGem is the diamonds spent beyond the threshold of the player's current level:
        // 1500 spent with a current-level Diamond of 1000 gives 500. It stays 0 if no entry has
        // the player's level.
        for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
        {
            if (myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip)
            {
                surplusGem = myGameManager.UserInfo.expendGemNum- myGameManager.LocalVip.VipList[i].Diamond;
                break;
            }
        }
        describe10 = GameObject.Find(describe_path + "10");

        AddAllButton();

        // Level 0 is never shown as a page: a player at level 0 starts on level 1, and paging up
        // also stops at 1.
        if (myGameManager.UserInfo.vip > 0)
        {
            setVipFrameMessage(myGameManager.UserInfo.vip);
        }
        else
        {
            setVipFrameMessage(1);
        }
    }

    void Start()
    {	

        GameObject.Find(currentVip_path).GetComponent<UILabel>().text = myGameManager.UserInfo.vip.ToString();

        // Count - 1 is treated as the highest level, so the list is expected to hold one entry per
        // level starting at 0. At the top level the bar is shown full with 0 still needed.
        if (myGameManager.UserInfo.vip != myGameManager.LocalVip.VipList.Count - 1)
        {
            GameObject.Find(vipNext1_path).GetComponent<UILabel>().text = (myGameManager.UserInfo.vip + 1).ToString();
            int gemlimit=0;
            // gemlimit becomes the next level's Limit. The slider is reassigned on every pass, so
            // its final value uses the limit that was found. With surplusGem 500 and a Limit of
            // 2000, the bar shows 0.25 and the label shows 1500.
            for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
            {
                if (myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip + 1)
                {
                    gemlimit = myGameManager.LocalVip.VipList[i].Limit;
                }
                GameObject.Find(slider_path).GetComponent<UISlider>().value = (float)surplusGem / (float)gemlimit;
            }
            GameObject.Find(needGem_path).GetComponent<UILabel>().text = (gemlimit-surplusGem).ToString();
        }
        else
        {
            GameObject.Find(vipNext1_path).GetComponent<UILabel>().text = myGameManager.UserInfo.vip.ToString();
            GameObject.Find(slider_path).GetComponent<UISlider>().value = 1;
            GameObject.Find(needGem_path).GetComponent<UILabel>().text = "0";
        }

        AddEffect();
    }

	/// <summary>
	/// Runs after Awake on first activation and again on every later activation, re-rendering the
	/// level already shown so the gain button reflects the current diamond count.
	/// </summary>
	void OnEnable()
	{
		setVipFrameMessage(showVip);
	}
    /// <summary>
    /// 初始化管理实例
    /// </summary>
    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Drops the cached references before asking Unity to unload assets that are no longer
    /// referenced.
    /// </summary>
    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
		describe10 = null;
		redPoint_up = null;
		redPoint_down = null;
		redPoint_gain = null;
		heroPage = null;
        myGameManager = null;
    }

    /// <summary>
    /// 消息返回成功回调
    /// </summary>
    /// <param name="name">消息名称</param>
    /// <param name="packet">消息包</param>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            // Applies the purchase locally using showVip, propId and needPrice as they stand when
            // the reply arrives, that is, as set by the last setVipFrameMessage call.
            case NET_MSG_NAME.GAIN_VIPGIFT:
                for (int i = 0; i < myGameManager.UserInfo.vipGiftInfo.oneVipGiftInfo.Count; i++)
                {
                    if (myGameManager.UserInfo.vipGiftInfo.oneVipGiftInfo[i].vip == showVip)
                    {
                        myGameManager.UserInfo.vipGiftInfo.oneVipGiftInfo[i].flag =1;
                        break;
                    }
                }

                // One unit of the reward prop is appended as a new list entry rather than merged
                // into an existing one.
                PBUserPropList addProp = new PBUserPropList();
                addProp.ID = propId;
                addProp.Number = 1;
                addProp.flag =1;
			myGameManager.PropInfo.PropList.Add(addProp);
                // The diamonds paid are also credited one-for-one to wishPoint: a Price1 of 300
                // removes 300 diamonds and adds 300 wish points.
                myGameManager.UserInfo.diamond -= needPrice;
                myGameManager.UserInfo.wishPoint += needPrice;

                GameObject.Find(gain_btn_path).GetComponentInChildren<UILabel>().text = "已领取";
                GameObject.Find(gain_btn_path).GetComponentInChildren<UISprite>().spriteName ="strengt_btn_anniuhui";
                redPoint_gain.SetActive(false);
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
        
    }
    /// <summary>
    /// 消息返回失败callback
    /// </summary>
    /// <param name="name">消息名称</param>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        
        switch (name)
        {
            // A failed gift request leaves all local state and the button unchanged.
            case NET_MSG_NAME.GAIN_VIPGIFT:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    /// <summary>
    /// 点击按钮事件
    /// </summary>
    /// <param name="Button">点击的Button</param>
    private void ClickButtonEffect(GameObject Button)
    {
        // Dispatch is by the clicked object's name, which matches the last segment of the paths
        // registered in AddAllButton.
        switch (Button.name)
        {
            case "UpPage":
                // Paging is clamped to levels 1 through Count - 1; a click at either end does
                // nothing, not even the click sound.
                if (showVip > 1)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    setVipFrameMessage(showVip - 1);
                }
                break;
            case"DownPage":
                if (showVip < myGameManager.LocalVip.VipList.Count - 1)
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    setVipFrameMessage(showVip + 1);
                }
                break;
           
            case"Return":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				heroPage.SetActive(true);
                Destroy(this.gameObject);
                break;
            case "Gift":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                
                string giftContent=string.Empty;
                // The loop has no break, so if several items share the ID, the last one's Contain
                // is used.
                for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
                {
                    if (myGameManager.LocalItem.itemProperty[i].ID == propId)
                    {
                        giftContent = myGameManager.LocalItem.itemProperty[i].Contain;
                    }
                }

                // The gift preview is parented under the first active object named Camera, not the
                // UI Root camera used by the other popups here.
                GameObject g_showItemBoxPanel = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
                g_showItemBoxPanel.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(giftContent,propId,false);
				
                break;
            case "Gain":
                // The label text doubles as state: only the unclaimed label set by
                // setVipFrameMessage allows a purchase, and a level above the player's still fails
                // the vip check below.
                if (Button.GetComponentInChildren<UILabel>().text == "领取")
				{
                    if (myGameManager.UserInfo.vip >= showVip)
                    {
                    	myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    	if (myGameManager.UserInfo.diamond >= needPrice)
                    	{
                    		// LoadNetWork runs before the request is sent; the outcome arrives in
                    		// onMessageSuccessCallback or onMessageFailCallback.
                    		LoadNetWork();
                    		myGameManager.NetworkManager.SendGainVipGift(lolprotocol.CS_CMD.CS_REQ_CMD_VIP_GIFT_REQ, showVip);
                    	}
                    	else
                    	{
							GameObject g_promptBoxPanel = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
							// This page's colliders are switched off while the prompt is open, and
							// the prompt receives this page as lastPage.
							SetBoxColliderActive("VipPagePanel(Clone)", false);
							g_promptBoxPanel.transform.localPosition = Vector3.zero;
							g_promptBoxPanel.name = "GemsNotEnough";
							g_promptBoxPanel.GetComponent<PromptBoxPageControl>().lastPage=this.gameObject;
							g_promptBoxPanel.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
                    	}
                    }
				}
                break;
            case"AddGem":
                myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    
					// If the page was opened from the recharge panel, that panel is shown again
					// and this page is destroyed. Otherwise a new recharge panel is loaded and
					// given a reference to this now-hidden page.
					this.gameObject.SetActive(false);
					if (heroPage.name == "RechargePanel(Clone)")
					{
						heroPage.SetActive(true);
						Destroy(this.gameObject);
					}else
					{
						GameObject rechargePanel = LoadPrefab("Prefabs/Recharge/RechargePanel", GameObject.Find("UI Root/Camera").transform);
						rechargePanel.GetComponent<RechargeUIControl>()._vipEnterPanel =this.gameObject;
					}
                
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// 创建翻页按钮上面的红色提示
    /// </summary>
    /// <param name="page">当前界面显示</param>
    private void CreatUpAndDownRedPoint(int page)
    {
        // Badges depend on level ranges passed to GetVipIsCanOperate. On page 1 only the down
        // badge can show, and on the last page only the up badge. In between, the up badge checks
        // levels 0 to page - 1 and the down badge checks page to the top level.
        if (page == 1)
        {
            if (CommonFunctionControl.GetVipIsCanOperate(1, myGameManager.LocalVip.VipList.Count - 1))
            {
                redPoint_down.SetActive(true);
            }
            else
            {
                redPoint_down.SetActive(false);
            }
            redPoint_up.SetActive(false);
        }
        else if (page == myGameManager.LocalVip.VipList.Count - 1)
        {
            if (CommonFunctionControl.GetVipIsCanOperate(0, page-1))
            {
                redPoint_up.SetActive(true);
            }
            else
            {
                redPoint_up.SetActive(false);
            }
            redPoint_down.SetActive(false);
        }
        else
        {
            if (CommonFunctionControl.GetVipIsCanOperate(0, page - 1))
            {
                redPoint_up.SetActive(true);
            }
            else
            {
                redPoint_up.SetActive(false);
            }

            if (CommonFunctionControl.GetVipIsCanOperate(page, myGameManager.LocalVip.VipList.Count - 1))
            {
                redPoint_down.SetActive(true);
            }
            else
            {
                redPoint_down.SetActive(false);
            }
        }
    }

    private void AddEffect()
    {
        // The effect is parented under the price Words label.
        LoadNGUIEffect("Common/ui_2/t_dietu_18", GameObject.Find(words_path).transform);
    }
    private GameObject LoadNGUIEffect(string name, Transform parent)
    {
        GameObject prefab = Resources.Load(name) as GameObject;
        GameObject tempGameObj = Object.Instantiate(prefab) as GameObject;
        // Local position and scale are reset after parenting so the effect sits at the parent's
        // origin at unit scale.
        tempGameObj.transform.parent = parent;

        tempGameObj.transform.localPosition = Vector3.zero;
        tempGameObj.transform.localScale = Vector3.one;

        // Render queue 4000 is set on the root here and on every descendant by SetEffectDepth, so
        // the whole effect hierarchy uses the same queue.
        tempGameObj.AddComponent<SZUIRenderQueue>().renderQueue = 4000;
        SetEffectDepth(tempGameObj.transform);
        return tempGameObj;
    }
		
    /// <summary>
    /// Depth-first recursion over all descendants; each one gets its own SZUIRenderQueue component.
    /// </summary>
    private void SetEffectDepth(Transform _effect)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.AddComponent<SZUIRenderQueue>().renderQueue = 4000;
            SetEffectDepth(_effect.GetChild(i));
        }
    }


    /// <summary>
    /// 设置vip界面修改的刷新方法
    /// </summary>
    /// <param name="vip">显示的vip等级</param>
    private void setVipFrameMessage(int vip)
    {
        // showVip is stored first because the badge refresh, the gain click and the network
        // callback all read it.
        showVip = vip;
        CreatUpAndDownRedPoint(showVip);
        int need_gem=0;
        string describe="";
        for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
        {
            // Only the first entry with a matching ID is used. If none matches, need_gem stays 0,
            // describe stays empty, and needPrice and propId keep their previous values.
            if (myGameManager.LocalVip.VipList[i].ID == vip)
            {
                need_gem = myGameManager.LocalVip.VipList[i].Diamond;
                describe = myGameManager.LocalVip.VipList[i].Speak;
                needPrice = myGameManager.LocalVip.VipList[i].Price1;

                GameObject.Find(price_path).GetComponent<UILabel>().text = myGameManager.LocalVip.VipList[i].Price.ToString();
                GameObject.Find(priceVip_path).GetComponent<UILabel>().text =myGameManager.LocalVip.VipList[i].Price1.ToString();

                propId = myGameManager.LocalVip.VipList[i].Reward;
                for (int j = 0; j < myGameManager.LocalItem.itemProperty.Count; j++)
                {
                    if (myGameManager.LocalItem.itemProperty[j].ID == myGameManager.LocalVip.VipList[i].Reward)
                    {
                        GameObject.Find(icon_path).GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[j].Icon.ToString();
                        // Quality is 1-based while IconFrameColor is indexed from 0, so quality 1
                        // picks the first color.
                        GameObject.Find(iconFrame_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[j].Quality - 1];
                        break;
                    }
                }
                break;
            }
        }
        // The gain button has three looks: claimable and affordable (green with a badge),
        // claimable but unaffordable or locked (grey with the unclaimed label), and already
        // claimed (grey with the claimed label). If the player has the level but vipGiftInfo holds
        // no entry for it, the button keeps whatever state the previous page left.
        if (myGameManager.UserInfo.vip >= vip)
        {
            for (int i = 0; i < myGameManager.UserInfo.vipGiftInfo.oneVipGiftInfo.Count; i++)
            {
                if (myGameManager.UserInfo.vipGiftInfo.oneVipGiftInfo[i].vip == vip)
                {
                    if (myGameManager.UserInfo.vipGiftInfo.oneVipGiftInfo[i].flag == 0)
                    {
                        GameObject.Find(gain_btn_path).GetComponentInChildren<UILabel>().text = "领取";
                        if (myGameManager.UserInfo.diamond >= needPrice)
                        {
                            GameObject.Find(gain_btn_path).GetComponentInChildren<UISprite>().spriteName = "landing_btn_slv";
                            redPoint_gain.SetActive(true);
                        }
                        else
                        {
                            GameObject.Find(gain_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                            redPoint_gain.SetActive(false);
                        }
                    }
                    else
                    {
                        GameObject.Find(gain_btn_path).GetComponentInChildren<UILabel>().text ="已领取";
                        GameObject.Find(gain_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                        redPoint_gain.SetActive(false);
                    }
                }
            }
        }
        else
        {
            GameObject.Find(gain_btn_path).GetComponentInChildren<UILabel>().text = "领取";
            GameObject.Find(gain_btn_path).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
            redPoint_gain.SetActive(false);
        }
       

        GameObject.Find(vipNext2_path).GetComponent<UILabel>().text = vip.ToString();
		// Description parts are separated by '|', and each part loses its first two characters
		// before display, so a 7-character part shows its last 5. Labels beyond the number of
		// parts are not touched and keep their earlier text.
		string[] total = describe.Split('|');

        if(total.Length<10)
        {
            describe10.SetActive(false);
        }
        else
        {
            describe10.SetActive(true);
        }
		for (int i = 0;i < total.Length; i++ )
		{
			GameObject.Find(describe_path + (i+1)).GetComponent<UILabel>().text =total[i].Substring(2);
		}
        GameObject.Find(needGem1_path).GetComponent<UILabel>().text = need_gem.ToString();
        GameObject.Find(vipNext3_path).GetComponent<UILabel>().text = vip.ToString();
        // The text uses NGUI color tags in square brackets.
        GameObject.Find(speak_path).GetComponent<UILabel>().text = "[AAE6FF]可以超低优惠价购买[7AF4F0]VIP" + vip.ToString() + "[C6E4FF]专属礼包";

        
    }

    #region 添加按钮
    private void AddAllButton()
    {
        AddButton(icon_path);
        AddButton(return_btn_path);
        AddButton(up_btn_path);
        AddButton(down_btn_path);
        AddButton(addGem_btn_path);
        AddButton(gain_btn_path);
    }
    /// <summary>
    /// Missing objects are skipped. Assigning onClick with = replaces any earlier handler, so
    /// registering the same path twice does not fire the handler twice.
    /// </summary>
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject temp = GameObject.Find(path);
            UIEventListener.Get(temp).onClick = ClickButtonEffect;
        }
    }
    #endregion
	
}
