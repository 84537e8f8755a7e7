/*
 * Runs the time-tavern panel. Start finds its widgets by fixed scene paths, wires clicks, fills a
 * scroll list from GameManager.RewardInfo.oneReward and shows the entry at rewardIndex in a "Case"
 * area. A one-second coroutine raises time_start, the clock every reward's cdTime is compared
 * with, while a 0.2-second poll drops expired entries and drives the countdown. Type 1 rewards
 * grant hero experience and type 2 rewards offer an item for gems. A claim sends a request and
 * locks input; the success callback applies the result locally and, for items, asks for user info,
 * whose reply shows the result panel. The shown-reward fields are set when a reward is displayed
 * and read again by the callbacks, so display must come before any claim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using lolprotocol;

public class TimeTavernPageControl : GameBehaviour
{
	/// <summary>
	/// Pages restored when leaving. Return reactivates them and moves them back to the origin.
	/// HeroPage's name is read by ShopBtn, ArenaShopBtn and the honour-shop reply, so it must be
	/// set before any of those run.
	/// </summary>
	public GameObject HeroPage;
	public GameObject LastPage;
	public GameObject page_last;

	/// <summary>
	/// Scene paths resolved with GameObject.Find. They all hang under an object named
	/// TimeTavernPanel(Clone), the same name passed to SetBoxColliderActive to lock and unlock this
	/// panel.
	/// </summary>
	string expendGemNum_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/ExpendGemNum";
	private string timeCreamNum_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/TimeCreamNum";
	private string expendNum_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/ExpendNum";
	private string gemNum_path = "TimeTavernPanel(Clone)/FramePanel/Frame/GemNum";
	private string frame2Name_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame2/FrameName";
	string scrollView_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame2/Scroll View";
	string scrollBar_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame2/Scroll Bar";
	string case_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/Case";
	private string awardContent_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/AwardContent";
	private string return_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Return";
	private string help_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Help";
	private string gain_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/Gain";
	private string gainDouble_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/GainDouble";
	private string gainProp_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/Frame1/GainProp";
	private string shop_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/ShopBtn";
	private string arenaShop_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/ArenaShopBtn";
	private string timeTavern_btn_path = "TimeTavernPanel(Clone)/FramePanel/Frame/TimeTavernBtn";
	/// <summary>
	/// Filled once in Start. The empty-state and per-type builders toggle them, so Start must fill
	/// them before TimeTavernOneRewardMessageControl first runs.
	/// </summary>
	GameObject gainButton;
	GameObject gainDoubleButton;
	GameObject gainPropButton;
	UILabel expendGemLabel;
	UILabel expenfCreamLabel;
	UILabel creamLabel;

	/// <summary>
	/// Set by the reward builders and read again later, when the network reply for a claim arrives.
	/// </summary>
	string heroName = string.Empty;
	string itemName = string.Empty;
	/// <summary>
	/// Sprite name of the offered item. SecondRewardMessageControl has a local GameObject of the
	/// same name, so it writes this field through this.itemIcon.
	/// </summary>
	private string itemIcon = string.Empty;
	/// <summary>
	/// Index into RewardInfo.oneReward of the reward on show. It is 0 after Start and after every
	/// removal of the shown entry.
	/// </summary>
	public int rewardIndex;
	/// <summary>
	/// Seconds since Awake, raised once per tick. Each cdTime is compared with it directly. For
	/// example, cdTime 125 with time_start 5 leaves 120 seconds, shown as 00:02:00.
	/// </summary>
	private int time_start;
	/// <summary>
	/// Ratio read from factor entry 35. The experience reward is divided by it to get the
	/// double-claim cost.
	/// </summary>
	private float factor_b;
	/// <summary>
	/// expendPropNum is how many of item 1400033 a double claim costs. propNum is how many the
	/// player owns.
	/// </summary>
	private int expendPropNum;
	private int propNum;
	/// <summary>
	/// Index into LocalHero.heroList of the reward's hero. It stays -1 until
	/// FristRewardMessageControl finds a match.
	/// </summary>
	int heroIndex_local = -1;
	/// <summary>
	/// Flag of the first reward in the list, or 0 when the list is empty. Start and
	/// StopTimeOneRewardAndRemove keep it in step.
	/// </summary>
	public int flag;

	/// <summary>
	/// Accumulators filled across the recursive JudgeHeroGradeWhenAddExp calls. Both exp-reward
	/// handlers reset them before each chain, then pass them to the result panel.
	/// </summary>
	private float	addSliderNum;
	private int		addExp;
	private bool	isLimit;

	/// <summary>
	/// Price, 1-based quality and count of the offered item. Quality minus one indexes the frame
	/// colour and rune base arrays, so quality must be at least 1.
	/// </summary>
	private int needGemNum;
	private int itemQuality;
	private int itemNum;
	/// <summary>
	/// Countdown label inside the current Case. It is refound whenever a Case is rebuilt.
	/// </summary>
	UILabel countTimeLabel;
	/// <summary>
	/// True once a timed reward is on show. The empty state clears it, which stops the countdown
	/// path of UpdateMessage.
	/// </summary>
	private bool isShowCD;
	private bool isChange;

	/// <summary>
	/// Chosen in SecondRewardMessageControl from the goods id range. The chosen type selects the
	/// atlas, the detail page opened on icon click, the user-info request arguments and the result
	/// text.
	/// </summary>
	private enum ItemType
	{
		Equip = 0,
		Skill = 1,
		Prop = 2,
		EquipChip = 3,
		SkillChip = 4,
		HeroSoul = 5,
		Sign = 6,
		SignChip = 7,
	}

	/// <summary>
	/// Records which claim was sent, so the REWARD_GAIN reply knows whether to double the
	/// experience and consume the items.
	/// </summary>
	private enum RewardType
	{
		Common = 0,
		Double = 1,
	}

	/// <summary>
	/// Cleared when a request is sent. Within this class only onMessageFailCallback sets it back to
	/// true, and ClickButtonEffect ignores every click while it is false.
	/// </summary>
	public bool canClick = true;

	public UIAtlas equipAtlas;
	public UIAtlas equipChipAtlas;
	public UIAtlas skillAtlas;
	public UIAtlas skillChipAtlas;
	public UIAtlas propAtlas;
	public UIAtlas heroSoulAtlas;
	public UIAtlas signChipAtlas;

	/// <summary>
	/// Cached by InitGameManager in Awake, so every method that runs after Awake can use it.
	/// ClearAll drops it on destroy.
	/// </summary>
	GameManager myGameManager;
	/// <summary>
	/// Red dot on the tavern tab. It is hidden in Awake and shown only by
	/// UpdateGetTimeTavernIsHasActivity.
	/// </summary>
	GameObject redPoint_time;
	private RewardType myRewardType;
	private ItemType myItemType;

	/// <summary>
	/// Awake runs before Start, so the tick coroutine is already counting before the list is built.
	/// The red dot is looked up here because it lives under the tavern button.
	/// </summary>
	private void Awake()
	{
		ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.TimePub);

		redPoint_time = GameObject.Find (timeTavern_btn_path + "/redPoint");
		InitGameManager (GameManager.Instance);
		redPoint_time.SetActive (false);
		StartCoroutine (IEnumeratorStartTime());
	}

	private void Start ()
	{
		// These lookups assume the panel is already in the scene. A missing label path throws on
		// GetComponent, while missing buttons are tolerated by AddButton.
		gainButton = GameObject.Find (gain_btn_path);
		gainDoubleButton = GameObject.Find (gainDouble_btn_path);
		gainPropButton = GameObject.Find (gainProp_btn_path);
		expendGemLabel = GameObject.Find (expendGemNum_path).GetComponent<UILabel> ();
		expenfCreamLabel = GameObject.Find (expendNum_path).GetComponent<UILabel> ();
		creamLabel = GameObject.Find (timeCreamNum_path).GetComponent<UILabel> ();
		AddAllButton ();
		rewardIndex = 0;
		
		// Play-open entry 1 gives the level at which the arena shop opens. Below it, the arena
		// shop button is removed immediately, so later Finds of that path return null, and the
		// tavern button moves to (455, 40).
		GameData.PBPlayOpenProperty openLv = GetExcelLocalStruct.GetPlayProperty(1);
		if (myGameManager.UserInfo.lv < openLv.OpenLv)
		{
			UnityEngine.GameObject.DestroyImmediate(GameObject.Find(arenaShop_btn_path));
			GameObject.Find(timeTavern_btn_path).transform.localPosition = new Vector3(455f, 40f, 0);
		}
		
		if (myGameManager.RewardInfo.oneReward.Count > 0)
		{
			flag = myGameManager.RewardInfo.oneReward[0].flag;
		}
		else
		{
			flag = 0;
		}
		// Order matters here. The list and gem count are built before the shown reward, and the
		// reward builder needs the widgets cached above.
		CreatAllReward ();
		UpdateGemNum ();
		TimeTavernOneRewardMessageControl ();
		// Invoked by name with no delay and then every 0.2 seconds, so renaming UpdateMessage
		// silently stops the poll.
		InvokeRepeating ("UpdateMessage", 0, 0.2f);
	}

	void UpdateMessage ()
	{
		// `isChange` is true from the timer's first tick on, so this sweep runs at each poll,
		// several times per second.
		if (isChange) 
		{
			JudgeTheRewardReduce();
		}

		if (isShowCD) 
		{
			// Remaining time is cdTime minus the tick count, clamped at zero. For example, cdTime
			// 3725 with time_start 0 gives 3725 seconds.
			int cdTime = 0;
			if (myGameManager.RewardInfo.oneReward [rewardIndex].cdTime > time_start)
			{
				cdTime = myGameManager.RewardInfo.oneReward [rewardIndex].cdTime - time_start;
			}
			else
			{
				// The expired cdTime is written back as 0 into the shared reward data, so later
				// comparisons keep treating that entry as expired.
				myGameManager.RewardInfo.oneReward[rewardIndex].cdTime = 0;
			}
			if (cdTime == 0)
			{
				// When the shown reward reaches zero, it is removed and the first remaining reward
				// is shown instead.
				StopTimeOneRewardAndRemove();
			}
			else
			{
				// For example, 3725 seconds gives hour 1, minute 2 and second 5.
				int hour = cdTime / 3600;
				int minute = cdTime % 3600 / 60;
				int second = cdTime % 3600 % 60;
				// After a Case rebuild the cached label can be missing. It is then looked up, and
				// the countdown is skipped for that poll if ResidueTime is not there.
				if(countTimeLabel != null)
				{
					setExcellentAndEpicAltarMessage (hour, minute, second);
				}
				else if(GameObject.Find(case_path + "/ResidueTime") != null)
				{
					countTimeLabel = GameObject.Find (case_path + "/ResidueTime").GetComponent<UILabel> ();
					setExcellentAndEpicAltarMessage (hour, minute, second);
				}
			}
		}
	}

	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// Drops the held references first, so Resources.UnloadUnusedAssets finds the atlases and
	/// widgets no longer referenced from here.
	/// </summary>
	private void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	private void ClearAll()
	{
		HeroPage = null;
		page_last = null;

		gainButton = null;
		gainDoubleButton = null;
		gainPropButton = null;
		expendGemLabel = null;
		expenfCreamLabel = null;
		creamLabel = null;
		countTimeLabel = null;

		equipAtlas = null;
		equipChipAtlas = null;
		skillAtlas = null;
		skillChipAtlas = null;
		propAtlas = null;
		heroSoulAtlas = null;
		signChipAtlas = null;

		myGameManager = null;
		redPoint_time = null;
	}
	

	/// <summary>
	/// Shows the red dot when CommonFunctionControl.GetTimeTavernIsCanOperate returns true and
	/// hides it otherwise. redPoint_time must have been found in Awake first.
	/// </summary>
	void UpdateGetTimeTavernIsHasActivity()
	{
		if (CommonFunctionControl.GetTimeTavernIsCanOperate ())
		{
			redPoint_time.SetActive(true);
		}
		else
		{
			redPoint_time.SetActive(false);
		}
	}

	/// <summary>
	/// Linear search of the owned heroes for the shown reward's heroId. An empty hero list gives
	/// false, which leads the REWARD_GAIN reply to the missing-hero message.
	/// </summary>
	bool isHaveTheHero ()
	{
		for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++) 
		{
			if(myGameManager.HeroInfoList.HeroListInfo[i].id == myGameManager.RewardInfo.oneReward[rewardIndex].heroId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A single click handler for every button, dispatched by the clicked object's name. Names
	/// containing "Icon" are the reward icon, renamed "Icon" plus its goods id in
	/// SecondRewardMessageControl.
	/// </summary>
	void ClickButtonEffect (GameObject Button)
	{
		string buttonName = Button.name;
		if (canClick) 
		{
			if (buttonName.Contains ("Icon"))
			{
				// Skips the four-letter prefix. For example, "Icon1400033" parses to 1400033.
				int itemid = int.Parse (buttonName.Substring(4));
				// The detail page depends on myItemType, which belongs to the reward now on show.
				// Types with no branch here, such as HeroSoul and Sign, open nothing.
				if (myItemType == ItemType.Equip)
				{
					equipChangeSeting equipSeting = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/EquipChange/EquipChangePanel", "EquipChangePanel").GetComponent<equipChangeSeting> ();
					equipSeting.IsEquipChangePage = false;
					equipSeting.equipitem = GetExcelLocalStruct.GetPBEquipItem (itemid);
				}
				else if (myItemType == ItemType.Skill)
				{
					SkillChangeSeting skillSeting = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel").GetComponent<SkillChangeSeting> ();
					skillSeting.IsSkillChangePage = false;
					skillSeting.skillItem = GetExcelLocalStruct.GetSkillItem (itemid);
				}
				else if (myItemType == ItemType.Prop)
				{
					// An item page opens only when the id is in both the local item table and the
					// owned list. If the player owns none, nothing opens. Each break stops at the
					// first match.
					for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++) 
					{
						if (myGameManager.LocalItem.itemProperty[i].ID == itemid)
						{
							for (int j = 0; j < myGameManager.PropInfo.PropList.Count; j++) 
							{
								if(myGameManager.PropInfo.PropList[j].ID == itemid)
								{
									PropShowPageControl propShow = GetExcelLocalStruct.LoadPage ("Prefabs/ShowPage/PropShowPage", "propShow").GetComponent<PropShowPageControl> ();
									propShow.propStruct = myGameManager.PropInfo.PropList[j];
									propShow.prop = myGameManager.LocalItem.itemProperty[i];
									break;
								}
							}
							break;
						}
					}
				}
				else if (myItemType == ItemType.SkillChip)
				{
					for (int i = 0; i < myGameManager.LocalSkillChip.SkillChipList.Count; i++) 
					{
						if (myGameManager.LocalSkillChip.SkillChipList[i].ID == itemid)
						{
							for (int j = 0; j < myGameManager.PropInfo.SkillChipList.Count; j++) 
							{
								if(myGameManager.PropInfo.SkillChipList[j].ID == itemid)
								{
									PropShowPageControl propShow = GetExcelLocalStruct.LoadPage ("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl> ();
									propShow.skillchipStruct = myGameManager.PropInfo.SkillChipList[j];
									propShow.skillchip = myGameManager.LocalSkillChip.SkillChipList[i];
									break;
								}
							}
							break;
						}
					}
				}
				else if (myItemType == ItemType.EquipChip)
				{
					for (int i = 0; i < myGameManager.LocalEquipChip.EquipChipList.Count; i++) 
					{
						if (myGameManager.LocalEquipChip.EquipChipList[i].ID == itemid)
						{
							for (int j = 0; j < myGameManager.PropInfo.EquipChipList.Count; j++) 
							{
								if(myGameManager.PropInfo.EquipChipList[j].ID == itemid)
								{
									PropShowPageControl propShow = GetExcelLocalStruct.LoadPage ("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl> ();
									propShow.equipchipStruct = myGameManager.PropInfo.EquipChipList[j];
									propShow.equipchip = myGameManager.LocalEquipChip.EquipChipList[i];
									break;
								}
							}
							break;
						}
					}
				}
				else if (myItemType == ItemType.SignChip)
				{
					for (int i = 0; i < myGameManager.LocalSignChip.SignChipList.Count; i++) 
					{
						if (myGameManager.LocalSignChip.SignChipList[i].ID == itemid)
						{
							for (int j = 0; j < myGameManager.PropInfo.SignChipList.Count; j++) 
							{
								if(myGameManager.PropInfo.SignChipList[j].ID == itemid)
								{
									PropShowPageControl propShow = GetExcelLocalStruct.LoadPage ("Prefabs/ShowPage/PropShowPage", "signChipShow").GetComponent<PropShowPageControl> ();
									propShow.signchipStruct = myGameManager.PropInfo.SignChipList[j];
									propShow.signchip = myGameManager.LocalSignChip.SignChipList[i];
									break;
								}
							}
							break;
						}
					}
				}
			}
			else
			{
				switch (buttonName)
				{
					// The destination is chosen first by CommonFunctionControl.myReturnPage, then
					// by whether LastPage was set. With neither, a fresh hero page is loaded.
					case "Return":
						myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
					//回到上一级页面
						if(CommonFunctionControl.myReturnPage == CommonFunctionControl.ReturnPage.ArenaPage)
						{
							DestroyImmediate(this.gameObject);
							LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel" , GameObject.Find("UI Root/Camera").transform);
							Destroy(this.gameObject);
						}
						else if(CommonFunctionControl.myReturnPage == CommonFunctionControl.ReturnPage.DropPage)
						{
							if(HeroPage != null)
							{
								if(HeroPage.activeSelf == false)
								{
									HeroPage.SetActive(true);
								}
								HeroPage.transform.localPosition = Vector3.zero;
							}
							if(page_last != null)
							{
								if(page_last.activeSelf == false)
								{
									page_last.SetActive(true);
								}
								page_last.transform.localPosition = Vector3.zero;
							}
							Destroy(this.gameObject);
						}
						else if(LastPage != null)
						{
							// The previous page gets its colliders and visibility back. A
							// page-specific refresh, chosen by the object's name, updates the
							// counts a purchase here may have changed.
							SetBoxColliderActive(LastPage.name, true);
							LastPage.SetActive(true);
							LastPage.transform.localPosition = Vector3.zero;
							if(LastPage.name == "PropPanel(Clone)")
							{
								PropPageControl propControl = LastPage.GetComponent<PropPageControl> ();
								propControl.getCurrentPropList();
								propControl.AchieveEachPropRank();
								propControl.GainThePropNum();
								propControl.SetPropRankID();
								// Looks up how many of the prop page's selected item (usePropID)
								// are still owned. It stays 0 when the item is absent from the
								// list.
								int currentPropNum = 0;
								for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) 
								{
									if (myGameManager.PropInfo.PropList[i].ID == propControl.usePropID)
									{
										currentPropNum = myGameManager.PropInfo.PropList[i].Number;
										break;
									}
								}
								// While the item is owned, its page is where it sits, four per
								// page: index 9 gives floor(9/4) = 2. Otherwise the start page is
								// clamped if the list shrank below it. Length 8 with start 2 gives
								// ceil(8/4) - 1 = 1, and length 0 gives -1.
								if(currentPropNum > 0)
								{
									for (int i = 0; i < propControl.propRankId.Length; i++) 
									{
										if(propControl.propRankId[i] == propControl.usePropID)
										{
											int pageIndex = Mathf.FloorToInt( i / 4f );
											propControl.startPageNum = pageIndex;
											break;
										}
									}
								}
								else if( propControl.propRankId.Length <= 4 * propControl.startPageNum)
								{
									propControl.startPageNum = -1 + Mathf.CeilToInt( propControl.propRankId.Length / 4f );
								}
								
								propControl.GroupingWithProp();
							}
							else if(LastPage.name == "RuneLandPanel(Clone)")
							{
								RuneLandPageControl runeLandPageControl = LastPage.GetComponent<RuneLandPageControl>();
								runeLandPageControl.SetGemNum();
								runeLandPageControl.ControlRefreshMessage();
							}
							else if(LastPage.name == "WishPanel(Clone)")
							{
								LastPage.GetComponent<WishPageControl>().UpdateWishmessage();
							}
							else if(LastPage.name == "HeroPanel(Clone)")
							{
								LastPage.GetComponent<HeroPageControl>().SetGemsNum();
							}
							else if(LastPage.name == "HeroCoreSkillPanel")
							{
								LastPage.GetComponent<HeroCoreSkillSeting>().ChangeCoreNumAfterBuy();
							}
							else if(LastPage.name == "HeroCoreEquipPanel")
							{
								LastPage.GetComponent<HeroCoreEquipPageSetting>().ChangeCoreNumAfterBuy();
							}
							else if(LastPage.name == "CarryPanel(Clone)")
							{
								LastPage.GetComponent<HeroCarryPageControl>().UpdateMessageAfterBuyShoop();
							}
							else if(LastPage.name == "HeroCommonPanel")
							{
								// Only the star and sign sub-panels get refreshed. Any other
								// current sub-panel is left as it was.
								if(LastPage.GetComponent<HeroCommonPannelSet>().CurrentPannel.name == "StarContents")
								{
									LastPage.GetComponent<HeroCommonPannelSet>().UpDatestar();
								}
								else if(LastPage.GetComponent<HeroCommonPannelSet>().CurrentPannel.name == "SignContents")
								{
									LastPage.GetComponent<HeroCommonPannelSet>().UpdateSmelt();
								}
							}
							else if(LastPage.name == "StrengtForgePanel")
							{
								LastPage.GetComponent<ForgePageSetting>().UpdateMessageAfterBuy();
							}
							else if (LastPage.name == "ArenaPagePanel(Clone)")
							{
								LastPage.GetComponent<ArenaPageMessageControl>().UpdateMessageAfterBuy();
							}
							else if (LastPage.name == "ChatPanel(Clone)")
							{
								LastPage.GetComponent<ChatPageMessageControl>().UpdateMessageAfterBuy();
							}
							else if(LastPage.name == "PickSignPage")
							{
								LastPage.GetComponent<PickSignPageSeting>().BuySucceedEffect();
							}
							if(page_last != null)
							{
								page_last.SetActive(true);
								page_last.transform.localPosition = Vector3.zero;
							}
							Destroy(this.gameObject);
						}
						else
						{
							// No remembered page, so a new hero page is loaded and its user data
							// refreshed before this panel goes.
							LastPage = LoadPrefab("Prefabs/HeroPage/HeroPanel" , GameObject.Find("UI Root/Camera").transform);
							LastPage.GetComponent<HeroPageControl>().updateUserInfoData();
							Destroy(this.gameObject);
						}
						break;
					case "Help":
						myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
						// The panel is moved off-screen, not deactivated, and handed to the help
						// page as lastPage with help id 8, so that page can bring it back.
						gameObject.transform.localPosition = new Vector3(0f,2000f,0f);
						GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
						HelpPageControl helpPageControl = LoadPrefab("Prefabs/HelpSystem/HelpPanel" , GameObject.Find("UI Root/Camera").transform).GetComponent<HelpPageControl>();
						helpPageControl.lastPage = this.gameObject;
						helpPageControl.currentId = 8;
						break;
					case "ShopBtn":
						// If the stored page is already the shop, it is reused and this panel
						// destroyed. Otherwise a shop opens with this panel parked at x 2000 as
						// its heroPage.
						if(HeroPage.name != "ShopPanel(Clone)")
						{
							ShopPageControl shopPage = LoadPrefab("Prefabs/ShopSystem/ShopPanel" , GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>();
							shopPage.heroPage = this.gameObject;
							shopPage.startPageNum = 0;
							gameObject.transform.localPosition = new Vector3(2000f, 0f, 0f);
							shopPage.myShopType = ShopPageControl.ShopType.Shop;
						}
						else
						{
							HeroPage.SetActive(true);
							HeroPage.GetComponent<ShopPageControl>().ControlArenaShopPage();
							DestroyImmediate(this.gameObject);
						}
						break;
					case "ArenaShopBtn":
						myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
						// With honour goods cached the arena shop opens at once. Otherwise the
						// list is requested with input locked, and the DRAG_HONOUR_SHOOP reply
						// opens the shop.
						if(myGameManager.HonourShoopInfo.oneHonourGoods.Count > 0)
						{
							if(HeroPage.name != "ShopPanel(Clone)")
							{
								ShopPageControl shopPage = LoadPrefab("Prefabs/ShopSystem/ShopPanel" , GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>();
								shopPage.heroPage = this.gameObject;
								shopPage.startPageNum = 0;
								gameObject.transform.localPosition = new Vector3(2000f, 0f, 0f);
								shopPage.myShopType = ShopPageControl.ShopType.ArenaShop;
							}
							else
							{
								HeroPage.SetActive(true);
								HeroPage.GetComponent<ShopPageControl>().ControlArenaShopPage();
								DestroyImmediate(this.gameObject);
							}
						}
						else
						{
							canClick = false;
							LoadNetWork();
							myGameManager.NetworkManager.SendDragShoopListReqAndBuyItem(CS_CMD.CS_REQ_CMD_SPORT_HONOR_SHOP_REQ, 0);
						}
						break;
					case "Gain":
						// A claim is allowed only while cdTime is still ahead of the tick count.
						// The third request argument differs by button: 1 for Gain, 0 for
						// GainProp, 2 for GainDouble. Input and panel colliders stay locked until
						// a reply.
						if (myGameManager.RewardInfo.oneReward [rewardIndex].cdTime > time_start)
						{
							myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
							myRewardType = RewardType.Common;
							LoadNetWork();
							myGameManager.NetworkManager.SendDragRewardListAndGainRewardReq (CS_CMD.CS_REQ_CMD_TAVERN_GET_REWARD, rewardIndex, 1);
							canClick = false;
							SetBoxColliderActive ("TimeTavernPanel(Clone)", false);
						}
						else
						{
							myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji2);
							ErrorPromptMessageContrpl(ERRNO.CE_NOT_REWARD);
						}
						break;
					case "GainProp":
						if (myGameManager.RewardInfo.oneReward [rewardIndex].cdTime > time_start)
						{
							myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
							// The gem check is local. When short, a prompt named GemsNotEnough
							// opens over this panel, and its whole subtree is moved to the NGUI
							// layer.
							if(myGameManager.UserInfo.diamond >= needGemNum)
							{
								myRewardType = RewardType.Common;
								LoadNetWork();
								myGameManager.NetworkManager.SendDragRewardListAndGainRewardReq (CS_CMD.CS_REQ_CMD_TAVERN_GET_REWARD, rewardIndex, 0);
								canClick = false;
								SetBoxColliderActive ("TimeTavernPanel(Clone)", false);
							}
							else
							{
								GameObject promptBox = LoadPrefab("Prefabs/HeroPage/PromptBox" , GameObject.Find("UI Root/Camera").transform);
								SetBoxColliderActive ("TimeTavernPanel(Clone)", false);
								promptBox.transform.localPosition = Vector3.zero;
								promptBox.name = "GemsNotEnough";
								promptBox.GetComponent<PromptBoxPageControl>().lastPage = this.gameObject;
								promptBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("钻石不足，是否充值？");
								promptBox.layer = LayerMask.NameToLayer("NGUI");
								SetEffectLayer(promptBox.transform);
							}
						}
						else
						{
							myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji2);
							ErrorPromptMessageContrpl(ERRNO.CE_NOT_REWARD);
						}
						break;
					case "GainDouble":
						// The item count is checked before expiry. When short, the item window is
						// told the index of item 1400033 in the local item table, or 0 if it is
						// absent.
						if(propNum >= expendPropNum)
						{
							if (myGameManager.RewardInfo.oneReward [rewardIndex].cdTime > time_start)
							{
								myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
								myRewardType = RewardType.Double;
								LoadNetWork();
								myGameManager.NetworkManager.SendDragRewardListAndGainRewardReq (CS_CMD.CS_REQ_CMD_TAVERN_GET_REWARD, rewardIndex, 2);
								canClick = false;
								SetBoxColliderActive ("TimeTavernPanel(Clone)", false);
							}
							else
							{
								myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji2);
								ErrorPromptMessageContrpl(ERRNO.CE_NOT_REWARD);
							}
						}
						else
						{
							myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
							CannotOpenThirdPropPage cannotOpenThirdPage = LoadPrefab("Prefabs/PropPage/PropWindowPanel3", GameObject.Find("Camera").transform).GetComponent<CannotOpenThirdPropPage>();
							int localIndex = 0;
							for (int j = 0; j < myGameManager.LocalItem.itemProperty.Count; j++) 
							{
								if(myGameManager.LocalItem.itemProperty[j].ID == 1400033)
								{
									localIndex = j;
									break;
								}
							}
							cannotOpenThirdPage.SetLabelContent(localIndex);
							cannotOpenThirdPage.lastPage = this.gameObject;
						}
						break;
					default:
						break;
				}
			}
		}
	}

	/// <summary>
	/// Depth-first walk that sets every descendant to the NGUI layer. The root itself is not
	/// changed, so callers set it separately.
	/// </summary>
	void SetEffectLayer (Transform _effect)
	{
		for (int i = 0; i < _effect.childCount; i++) 
		{
			_effect.GetChild(i).gameObject.layer = LayerMask.NameToLayer("NGUI");
			SetEffectLayer(_effect.GetChild(i));
		}
	}

	/// <summary>
	/// Adds experience one level at a time by recursion. Once the hero's level is at least three
	/// times the player level, experience stops at needExp and isLimit is set. Otherwise each
	/// level-up carries the remainder into the next bar. index_Local must be a valid index into
	/// LocalHero.heroList. addSliderNum grows by the fraction of each bar filled, so a full level
	/// adds 1.0.
	/// </summary>
	private void JudgeHeroGradeWhenAddExp(int currentExp, int needExp, int _addExp, int index_Local, int index_data)
	{
		if (myGameManager.HeroInfoList.HeroListInfo [index_data].lv >= 3 * myGameManager.UserInfo.lv)
		{
			if (currentExp + _addExp >= needExp)
			{
				isLimit = true;
				addExp += needExp - currentExp;
				addSliderNum += (float)(needExp - currentExp)/(float)needExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].exp = needExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].needExp = needExp;
			}
			else 
			{
				addExp += _addExp;
				addSliderNum += (float)_addExp/(float)needExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].exp = currentExp + _addExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].needExp = needExp;
			}
		}
		else
		{ 
			// For example, with exp 80/100, a gain of 50, ExpA 20, ExpB 10 and ExpC 0: this branch
			// adds 20 (slider +0.2) and the level becomes 2. The next bar needs 24, gets 24 and
			// reaches level 3. The last bar needs 39 and gets 6, for addExp 50 and slider about
			// 1.354.
			if (currentExp + _addExp >= needExp)
			{
				addExp += needExp - currentExp;
				addSliderNum += (float)(needExp - currentExp)/(float)needExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].lv += 1;
				GameData.PBHeroItem localHeroItem = myGameManager.LocalHero.heroList [index_Local];
				// Next bar size is lv^(ExpA/10) + lv*ExpB + ExpC, truncated to int, using the
				// level just reached.
				int newNeedExp = (int)(Mathf.Pow (myGameManager.HeroInfoList.HeroListInfo[index_data].lv, localHeroItem.ExpA / 10f) + myGameManager.HeroInfoList.HeroListInfo [index_data].lv * localHeroItem.ExpB + localHeroItem.ExpC);
				JudgeHeroGradeWhenAddExp(0, newNeedExp, currentExp + _addExp - needExp, index_Local, index_data);
			}
			else
			{
				addExp += _addExp;
				addSliderNum += (float)_addExp/(float)needExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].exp = currentExp + _addExp;
				myGameManager.HeroInfoList.HeroListInfo[index_data].needExp = needExp;
			}
		}
	}

	/// <summary>
	/// Finds the owned hero by itemid matching the reward's heroItemid. It records the level and
	/// bar fraction before the gain, applies the reward and opens the result panel. If no hero
	/// matches, no panel opens.
	/// </summary>
	private void GainExpRewardControl()
	{
		int lastLv = 0;
		int newLv = 0;
		addSliderNum = 0;
		addExp = 0;
		isLimit = false;
		for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++) 
		{
			if (myGameManager.HeroInfoList.HeroListInfo[i].itemid == myGameManager.RewardInfo.oneReward[rewardIndex].heroItemid)
			{
				lastLv = myGameManager.HeroInfoList.HeroListInfo[i].lv;
				float lastSliderValue = (float)myGameManager.HeroInfoList.HeroListInfo[i].exp/(float)myGameManager.HeroInfoList.HeroListInfo[i].needExp;
				JudgeHeroGradeWhenAddExp(myGameManager.HeroInfoList.HeroListInfo[i].exp, 
				                         myGameManager.HeroInfoList.HeroListInfo[i].needExp, 
				                         myGameManager.RewardInfo.oneReward[rewardIndex].reward, 
				                         heroIndex_local,
				                         i);
				newLv = myGameManager.HeroInfoList.HeroListInfo[i].lv;
				LoadPrefab("Prefabs/TimeTavernSystem/GainExpRewardPanel" , GameObject.Find("Camera").transform).GetComponent<GainExpRewardSucceedPageControl>().ControlGainExpSucceedMessage(heroIndex_local, lastLv, newLv, addSliderNum, addExp, lastSliderValue, isLimit);
				break;
			}
		}
	}

	/// <summary>
	/// Takes the double-claim cost from the local count of item 1400033 before applying twice the
	/// reward. The rest follows GainExpRewardControl.
	/// </summary>
	private void GainDoubleExpRewardControl()
	{
		for (int j = 0; j < myGameManager.PropInfo.PropList.Count; j++) 
		{
			if (myGameManager.PropInfo.PropList[j].ID == 1400033)
			{
				myGameManager.PropInfo.PropList[j].Number -= expendPropNum;
				break;
			}
		}
		
		int lastLv = 0;
		int newLv = 0;
		addSliderNum = 0;
		addExp = 0;
		isLimit = false;
		for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++) 
		{
			if (myGameManager.HeroInfoList.HeroListInfo[i].itemid == myGameManager.RewardInfo.oneReward[rewardIndex].heroItemid)
			{
				lastLv = myGameManager.HeroInfoList.HeroListInfo[i].lv;
				float lastSliderValue = (float)myGameManager.HeroInfoList.HeroListInfo[i].exp/(float)myGameManager.HeroInfoList.HeroListInfo[i].needExp;
				JudgeHeroGradeWhenAddExp(myGameManager.HeroInfoList.HeroListInfo[i].exp, 
				                         myGameManager.HeroInfoList.HeroListInfo[i].needExp, 
				                         myGameManager.RewardInfo.oneReward[rewardIndex].reward * 2, 
				                         heroIndex_local,
				                         i);
				newLv = myGameManager.HeroInfoList.HeroListInfo[i].lv;
				
				LoadPrefab("Prefabs/TimeTavernSystem/GainExpRewardPanel" , GameObject.Find("Camera").transform).GetComponent<GainExpRewardSucceedPageControl>().ControlGainExpSucceedMessage(heroIndex_local, lastLv, newLv, addSliderNum, addExp, lastSliderValue, isLimit);
				break;
			}
		}
	}
	
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		// Every successful reply first disables the panel's colliders. The result panels opened
		// below appear over it.
		SetBoxColliderActive ("TimeTavernPanel(Clone)", false);
		switch (name)
		{
			case NET_MSG_NAME.DRAG_HONOUR_SHOOP:
			{
				// The honour list is cleared and then rebuilt from the packet, so a missing body
				// or list leaves it empty.
				myGameManager.HonourShoopInfo.oneHonourGoods.Clear();
				if(packet.body != null && packet.body.honorshopList != null)
				{
					for (int i = 0; i < packet.body.honorshopList.honoritem.Count; i++) 
					{
						GameData.PBUserOneHonourGoods newPBUserOneHonourGoods = new GameData.PBUserOneHonourGoods();
						newPBUserOneHonourGoods.id = packet.body.honorshopList.honoritem[i].id;
						newPBUserOneHonourGoods.gainNum = packet.body.honorshopList.honoritem[i].times;
						newPBUserOneHonourGoods.cdTime = packet.body.honorshopList.honoritem[i].cd;
						myGameManager.HonourShoopInfo.oneHonourGoods.Add(newPBUserOneHonourGoods);
					}
				}
				myGameManager.UpdateArenaShopMessage();
				if(HeroPage.name != "ShopPanel(Clone)")
				{
					ShopPageControl shopPage = LoadPrefab("Prefabs/ShopSystem/ShopPanel" , GameObject.Find("UI Root/Camera").transform).GetComponent<ShopPageControl>();
					shopPage.heroPage = this.gameObject;
					shopPage.startPageNum = 0;
					gameObject.transform.localPosition = new Vector3(2000f, 0f, 0f);
					shopPage.myShopType = ShopPageControl.ShopType.ArenaShop;
				}
				else
				{
					HeroPage.SetActive(true);
					HeroPage.GetComponent<ShopPageControl>().ControlArenaShopPage();
					DestroyImmediate(this.gameObject);
				}
			}
				break;
			case NET_MSG_NAME.REWARD_GAIN:
			{
				// Handling follows the shown reward's rewardType: 1 is experience, 2 is a bought
				// item.
				if(myGameManager.RewardInfo.oneReward[rewardIndex].rewardType == 1)
				{
					if(isHaveTheHero() == true)
					{
						if(myRewardType == RewardType.Common)
						{
							GainExpRewardControl();
						}
						else if(myRewardType == RewardType.Double)
						{
							GainDoubleExpRewardControl();
							ChannelManager.Instance.profilerTool.Use(1400033, expendPropNum, 19d);
						}
					}
					else
					{
						// The reward's hero is no longer owned, so a notice naming heroName opens
						// and no experience is applied.
						LoadPrefab("Prefabs/TimeTavernSystem/NotTheHeroPanel" , GameObject.Find("UI Root/Camera").transform).GetComponent<NotTheHeroPageControl>().ControlContentMessage("[90FF00]" + ToSBC(heroName) + "[9EFFFD]" + ToSBC("已经不存在，此次奖励结束。"));
					}
				}
				else if(myGameManager.RewardInfo.oneReward[rewardIndex].rewardType == 2)
				{
					// Gems are deducted locally, and the same amount is added to wishPoint. The
					// item then comes through a user-info request whose arguments depend on
					// myItemType; its reply arrives as USER_INFO.
					myGameManager.UserInfo.diamond -= needGemNum;
					myGameManager.UserInfo.wishPoint += needGemNum;
					UpdateGemNum();

					switch (myItemType)
					{
						case ItemType.Equip:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 4, 0, 0);
							break;
						case ItemType.Skill:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 2, 0, 0);
							break;
						case ItemType.Prop:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 16, 1, 0);
							break;
						case ItemType.EquipChip:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 16, 2, 0);
							break;
						case ItemType.SkillChip:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 16, 3, 0);
							break;
						case ItemType.HeroSoul:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 16, 4, 0);
							break;
						case ItemType.Sign:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 8, 0, 0);
							break;
						case ItemType.SignChip:
							myGameManager.NetworkManager.SendUpdateUserInfoReq(myGameManager.UserInfo.uid, 16, 5, 0);
							break;
						default:
							break;
					}
				}
				break;
			}
			case NET_MSG_NAME.USER_INFO:
			{
				// Picks the result text prefix and atlas for the item type. Sign keeps a null
				// atlas and sets isSign. The panel reads itemName, itemQuality, itemIcon and
				// itemNum from the last built reward.
				string preContent = string.Empty;
				bool isHero = false;
				UIAtlas myAtlas = null;
				bool isSign = false;
				switch (myItemType)
				{
					case ItemType.Equip:
						preContent = "恭喜您获得了装备";
						myAtlas = equipAtlas;
						break;
					case ItemType.Skill:
						preContent = "恭喜您获得了技能";
						myAtlas = skillAtlas;
						break;
					case ItemType.Prop:
						preContent = "恭喜您获得了道具";
						myAtlas = propAtlas;
						break;
					case ItemType.EquipChip:
						preContent = "恭喜您获得了装备碎片";
						myAtlas = equipChipAtlas;
						break;
					case ItemType.SkillChip:
						preContent = "恭喜您获得了技能碎片";
						myAtlas = skillChipAtlas;
						break;
					case ItemType.HeroSoul:
						preContent = "恭喜您获得了英雄魂魄";
						isHero = true;
						myAtlas = heroSoulAtlas;
						break;
					case ItemType.Sign:
						preContent = "恭喜您获得了符文";
						isSign = true;
						break;
					case ItemType.SignChip:
						preContent = "恭喜您获得了符文碎片";
						myAtlas = signChipAtlas;
						isSign = false;
						break;
					default:
						break;
				}
				LoadPrefab("Prefabs/TimeTavernSystem/GainItemRewardPanel" , GameObject.Find("Camera").transform).GetComponent<GainItemRewardControl>().ControlGainItemRewardSucceedMessage(myAtlas, itemName, itemQuality, itemIcon, isHero, itemNum, preContent, isSign);
				break;
			}
			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
		// Any failed request unlocks the panel and clicks again. The switch only logs names it
		// does not list.
		SetBoxColliderActive ("TimeTavernPanel(Clone)", true);
		canClick = true;
		switch (name)
		{
			case NET_MSG_NAME.REWARD_GAIN:
				break;
			case NET_MSG_NAME.DOUBLEREWARD_GAIN:
				break;
			case NET_MSG_NAME.USER_INFO:
				break;
				default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	void ErrorPromptMessageContrpl(ERRNO _errno)
	{
		// At most one error prompt at a time, found by its instance name.
		if(GameObject.Find("ErrorPrompt(Clone)") == null)
		{
			GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
			errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject,ErrorType.warning,_errno);
		}
	}

	void UpdateGemNum ()
	{
		GameObject.Find (gemNum_path).GetComponent<UILabel> ().text = myGameManager.UserInfo.diamond.ToString ();
	}

	/// <summary>
	/// The same handler goes on each button. ClickButtonEffect tells them apart by name.
	/// </summary>
	void AddAllButton ()
	{
		AddButton (return_btn_path);
		AddButton (gain_btn_path);
		AddButton (gainDouble_btn_path);
		AddButton (gainProp_btn_path);
		AddButton (help_btn_path);
		AddButton (shop_btn_path);
		AddButton (arenaShop_btn_path);
	}

	/// <summary>
	/// A missing object is skipped. The listener assignment replaces any earlier onClick on that
	/// object.
	/// </summary>
	void AddButton (string path)
	{
		if (GameObject.Find (path) != null)
		{
			GameObject _btn = GameObject.Find (path);
			UIEventListener.Get (_btn).onClick = ClickButtonEffect;
		}
	}

	/// <summary>
	/// Clears every row except "bound", then adds one row per reward at y = 110 - 90*i (110, 20,
	/// -70 …), named by its flag. The first row is marked selected. Destroy is deferred to the end
	/// of the frame, so the child indices stay stable during the clearing loop.
	/// </summary>
	void CreatAllReward ()
	{
		for (int i = 0; i < GameObject.Find (scrollView_path).transform.childCount; i++)
		{
			if(GameObject.Find (scrollView_path).transform.GetChild(i).name != "bound")
			{
				Destroy (GameObject.Find (scrollView_path).transform.GetChild (i).gameObject);
			}
		}
		for (int i = 0; i < myGameManager.RewardInfo.oneReward.Count; i++)
		{
			GameObject oneReward = LoadPrefab("Prefabs/TimeTavernSystem/HeroItem" , GameObject.Find (scrollView_path).transform);
			oneReward.transform.localPosition = new Vector3 (0, 110 - 90 * i, -10);
			oneReward.name = myGameManager.RewardInfo.oneReward[i].flag.ToString();
			if(i == 0)
			{
				oneReward.GetComponent<OneRewardMessageControl>().ShowOneRewardMessage(i, true);
			}
			else
			{
				oneReward.GetComponent<OneRewardMessageControl>().ShowOneRewardMessage(i, false);
			}
		}
	}

	/// <summary>
	/// Returns the RatioVal of the factor with this id, or 0 when no entry matches.
	/// </summary>
	float getFactorNumByFactorId(int id)
	{
		for (int i = 0; i < myGameManager.LocalFator.fatoritem.Count; i++) 
		{
			if(myGameManager.LocalFator.fatoritem[i].ID == id)
			{
				return myGameManager.LocalFator.fatoritem[i].RatioVal;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the owned count of an item id, or 0 when it is not in the list.
	/// </summary>
	int getPropNumByPropId(int propId)
	{
		for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i++) 
		{
			if(myGameManager.PropInfo.PropList[i].ID == propId)
			{
				return myGameManager.PropInfo.PropList[i].Number;
			}
		}
		return 0;
	}

	/// <summary>
	/// True when the text takes exactly two bytes per character in Encoding.Default. "ab" is 2
	/// bytes against 4, so false. An empty string gives 0 == 0, so true.
	/// </summary>
	bool isFullCorner (string _str)
	{
		if (2 * _str.Length == System.Text.Encoding.Default.GetByteCount (_str)) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the Case area for the current rewardIndex. An empty list shows a placeholder with
	/// the buttons hidden; otherwise the builder for the reward type runs.
	/// </summary>
	public void TimeTavernOneRewardMessageControl ()
	{
		if (isFullCorner (GameObject.Find (awardContent_path).GetComponent<UILabel> ().text) == false)
		{
			ToSBC(GameObject.Find (awardContent_path).GetComponent<UILabel> ().text);
		}
		if (GameObject.Find (case_path) != null)
		{
			// Immediate removal is needed because the builders then Find case_path children. A
			// deferred Destroy would leave the old Case in place to be found first.
			DestroyImmediate (GameObject.Find (case_path));
		}

		if (myGameManager.RewardInfo.oneReward.Count == 0)
		{

			isShowCD = false;
			gainButton.SetActive (false);
			gainDoubleButton.SetActive (false);
			gainPropButton.SetActive (false);
			expendGemLabel.gameObject.SetActive (false);
			expenfCreamLabel.gameObject.SetActive (false);
			creamLabel.gameObject.SetActive (false);

			GameObject.Find (frame2Name_path).GetComponent<UILabel> ().text = "暂无英雄获得奖励";
			GameObject.Find (awardContent_path).GetComponent<UILabel> ().text = ToSBC("  努力战斗的英雄，才能在有限的时光内获得更多的成长");
		
			// The placeholder is renamed "Case" so case_path resolves to it on the next rebuild.
			GameObject emptyReward = LoadPrefab("Prefabs/TimeTavernSystem/Case1" , GameObject.Find ("TimeTavernPanel(Clone)/FramePanel/Frame/Frame1").transform);
			emptyReward.name = "Case";
			emptyReward.transform.localPosition = Vector3.zero;
	
		}
		else
		{
			GameObject.Find (frame2Name_path).GetComponent<UILabel> ().text = "以下英雄获得奖励";
			TimeTavernOneRewardMessageControlByRewardindex ();
		}
	}

	/// <summary>
	/// Sets up the experience reward. It finds the hero's local entry, where the last match wins
	/// since the loop does not break, and writes the text. It loads Case2, starts the countdown and
	/// shows the cream cost against the owned count.
	/// </summary>
	private void FristRewardMessageControl ()
	{
		heroName = string.Empty;
		int rewardNum = 0;
		expendGemLabel.gameObject.SetActive (false);
		expenfCreamLabel.gameObject.SetActive (true);
		creamLabel.gameObject.SetActive (true);
		for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i++)
		{
			if (myGameManager.LocalHero.heroList[i].ID == myGameManager.RewardInfo.oneReward[rewardIndex].heroItemid)
			{
				heroIndex_local = i;
				heroName = myGameManager.LocalHero.heroList[i].Name;
			}
		}
		rewardNum = myGameManager.RewardInfo.oneReward [rewardIndex].reward;

		GameObject.Find (awardContent_path).GetComponent<UILabel> ().text = "[90FF00]" + ToSBC("  " + heroName) + "[06DBFA]" + ToSBC("在战斗中异常努力，时光守护者特此给与该英雄") + "[90FF00]" + rewardNum.ToString() + "[06DBFA]" + ToSBC("的经验奖励");

		GameObject oneReward = LoadPrefab("Prefabs/TimeTavernSystem/Case2" , GameObject.Find ("TimeTavernPanel(Clone)/FramePanel/Frame/Frame1").transform);
		oneReward.name = "Case";
		oneReward.transform.localPosition = Vector3.zero;
		isShowCD = true;
		factor_b = getFactorNumByFactorId (35);
		// Cost is one plus the reward divided by the factor, truncated. Reward 500 with factor 200
		// gives 1 + 2 = 3.
		expendPropNum = 1 + (int)(rewardNum / factor_b);
		countTimeLabel = GameObject.Find (case_path + "/ResidueTime").GetComponent<UILabel> ();
		expenfCreamLabel.text = expendPropNum.ToString();
		propNum = getPropNumByPropId(1400033);
		creamLabel.text = propNum.ToString();

		gainButton.SetActive (true);
		gainDoubleButton.SetActive (true);
		gainPropButton.SetActive (false);
	}

	/// <summary>
	/// Refreshes the owned count of item 1400033 if the label exists, for use after that item
	/// changes elsewhere.
	/// </summary>
	public void UpdateCreamLabel ()
	{
		if (creamLabel != null)
		{
			propNum = getPropNumByPropId(1400033);
			creamLabel.text = propNum.ToString();
		}
	}

	/// <summary>
	/// Sets up the item offer. The reward value is an ID in TimeRewardList, giving goods id, count
	/// and gem price. The goods id range picks the type, name, quality and sprite, and the icon is
	/// then placed and named for clicks.
	/// </summary>
	private void SecondRewardMessageControl ()
	{
		GameObject oneReward = LoadPrefab("Prefabs/TimeTavernSystem/Case3" , GameObject.Find ("TimeTavernPanel(Clone)/FramePanel/Frame/Frame1").transform);
		oneReward.name = "Case";
		oneReward.transform.localPosition = Vector3.zero;
		countTimeLabel = GameObject.Find (case_path + "/ResidueTime").GetComponent<UILabel> ();

		gainButton.SetActive (false);
		gainDoubleButton.SetActive (false);
		gainPropButton.SetActive (true);
		expendGemLabel.gameObject.SetActive (true);
		expenfCreamLabel.gameObject.SetActive (false);
		creamLabel.gameObject.SetActive (false);

		int itemIdGet = 0;
		GameObject itemIcon = null;
		for (int j = 0; j < myGameManager.LocalReward.TimeRewardList.Count; j++)
		{
			if(myGameManager.LocalReward.TimeRewardList[j].ID == myGameManager.RewardInfo.oneReward[rewardIndex].reward)
			{
				itemIdGet = myGameManager.LocalReward.TimeRewardList[j].Goods;
				itemNum = myGameManager.LocalReward.TimeRewardList[j].Num;
				needGemNum = myGameManager.LocalReward.TimeRewardList[j].Price;
				// Range bounds are exclusive on both ends. For example, 1400033 falls in the Prop
				// range, while an id of exactly 1200000 matches no branch and keeps the previous
				// myItemType.
				if (itemIdGet > 1100000 && itemIdGet < 1200000)
				{
					myItemType = ItemType.Equip;
					for (int i = 0; i < myGameManager.LocalEqup.equipitem.Count; i++) 
					{
						if(myGameManager.LocalEqup.equipitem[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalEqup.equipitem[i].Name;
							itemQuality = myGameManager.LocalEqup.equipitem[i].Quality;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = equipAtlas;
							this.itemIcon = myGameManager.LocalEqup.equipitem[i].Icon.ToString();
							break;
						}
					}
				}
				else if (itemIdGet > 1200000 && itemIdGet < 1400000)
				{
					myItemType = ItemType.Skill;
					for (int i = 0; i < myGameManager.LocalSkill.skillList.Count; i++) 
					{
						if(myGameManager.LocalSkill.skillList[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalSkill.skillList[i].Name;
							itemQuality = myGameManager.LocalSkill.skillList[i].Type;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = skillAtlas;
							this.itemIcon = myGameManager.LocalSkill.skillList[i].Icon.ToString();
							break;
						}
					}
				}
				else if (itemIdGet > 1400000 && itemIdGet < 1500000)
				{
					myItemType = ItemType.Prop;
					for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++) 
					{
						if(myGameManager.LocalItem.itemProperty[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalItem.itemProperty[i].Name;
							itemQuality = myGameManager.LocalItem.itemProperty[i].Quality;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = propAtlas;
							this.itemIcon = myGameManager.LocalItem.itemProperty[i].Icon.ToString();
							break;
						}
					}
				}
				else if (itemIdGet > 1500000 && itemIdGet < 1600000)
				{
					myItemType = ItemType.EquipChip;
					for (int i = 0; i < myGameManager.LocalEquipChip.EquipChipList.Count; i++) 
					{
						if(myGameManager.LocalEquipChip.EquipChipList[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalEquipChip.EquipChipList[i].Name;
							itemQuality = myGameManager.LocalEquipChip.EquipChipList[i].Quality;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = equipChipAtlas;
							this.itemIcon = myGameManager.LocalEquipChip.EquipChipList[i].Icon.ToString();
						}
					}
				}
				else if (itemIdGet > 1600000 && itemIdGet < 1700000)
				{
					myItemType = ItemType.SkillChip;
					for (int i = 0; i < myGameManager.LocalSkillChip.SkillChipList.Count; i++) 
					{
						if(myGameManager.LocalSkillChip.SkillChipList[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalSkillChip.SkillChipList[i].Name;
							itemQuality = myGameManager.LocalSkillChip.SkillChipList[i].Quality;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = skillChipAtlas;
							this.itemIcon = myGameManager.LocalSkillChip.SkillChipList[i].Icon.ToString();
							break;
						}
					}
				}
				else if (itemIdGet > 1700000 && itemIdGet < 1800000)
				{
					myItemType = ItemType.HeroSoul;
					for (int i = 0; i < myGameManager.LocalHeroSoul.HeroSoulList.Count; i++) 
					{
						if(myGameManager.LocalHeroSoul.HeroSoulList[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalHeroSoul.HeroSoulList[i].Name;
							itemQuality = myGameManager.LocalHeroSoul.HeroSoulList[i].Quality;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = heroSoulAtlas;
							this.itemIcon = "changehead_icon_" + myGameManager.LocalHeroSoul.HeroSoulList[i].Icon;
							break;
						}
					}
				}
				else if (itemIdGet > 1800000 && itemIdGet < 1900000)
				{
					// Signs set no atlas or icon object here. They are drawn on Icon2 after the
					// loop.
					myItemType = ItemType.Sign;
					for (int i = 0; i < myGameManager.LocalSign.SignList.Count; i++) 
					{
						if(myGameManager.LocalSign.SignList[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalSign.SignList[i].Name;
							itemQuality = myGameManager.LocalSign.SignList[i].Quality;
							this.itemIcon = myGameManager.LocalSign.SignList[i].Icon.ToString();
							break;
						}
					}
				}
				else if (itemIdGet > 1900000 && itemIdGet < 2000000)
				{
					myItemType = ItemType.SignChip;
					for (int i = 0; i < myGameManager.LocalSignChip.SignChipList.Count; i++) 
					{
						if(myGameManager.LocalSignChip.SignChipList[i].ID == itemIdGet)
						{
							itemName = myGameManager.LocalSignChip.SignChipList[i].Name;
							itemQuality = myGameManager.LocalSignChip.SignChipList[i].Quality;
							itemIcon = GameObject.Find (case_path + "/Icon1");
							itemIcon.GetComponent<UISprite>().atlas = signChipAtlas;
							this.itemIcon = myGameManager.LocalSignChip.SignChipList[i].Icon.ToString();
							break;
						}
					}
				}
			}
		}
		
		GameObject.Find (awardContent_path).GetComponent<UILabel> ().text = "[06DBFA]" + ToSBC("  我在时光的旅途中遇到了") + "[90FF00]" + ToSBC(itemName) + "[06DBFA]" + ToSBC("，你需要它吗？");
		isShowCD = true;
		UILabel labelName = null;
		// Signs use Icon2 with a base sprite picked by quality 1 to 4 and drop Icon1. Other types
		// tint Icon1's frame by quality, drop Icon2, and drop the Soul overlay unless the item is
		// a hero soul.
		if(myItemType == ItemType.Sign)
		{
			string[] baseSpriteName = {"rune wear_icon_baige", "rune wear_icon_lvge", "rune wear_icon_langge", "rune wear_icon_chenge"};
			itemIcon = GameObject.Find (case_path + "/Icon2");
			itemIcon.GetComponent<UISprite>().spriteName = this.itemIcon;
			GameObject.Find (case_path + "/Icon2/Base").GetComponent<UISprite>().spriteName = baseSpriteName[itemQuality - 1];
			DestroyImmediate (GameObject.Find (case_path + "/Icon1"));
			// Renamed so ClickButtonEffect can parse the goods id back out of the name.
			itemIcon.name = "Icon" + itemIdGet.ToString ();
		}
		else
		{
			itemIcon.GetComponent<UISprite>().spriteName = this.itemIcon;
			GameObject.Find(case_path + "/Icon1/Base").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[itemQuality - 1];
			DestroyImmediate (GameObject.Find (case_path + "/Icon2"));
			if(myItemType != ItemType.HeroSoul)
			{
			    DestroyImmediate (GameObject.Find (case_path + "/Icon1/Soul"));
			}
			itemIcon.name = "Icon" + itemIdGet.ToString ();
		}
		UIEventListener.Get (itemIcon).onClick = ClickButtonEffect;
		labelName = GameObject.Find (case_path + "/Name").GetComponent<UILabel> ();
		GameObject.Find (case_path + "/Num").GetComponent<UILabel> ().text = "X" + itemNum.ToString();
		expendGemLabel.text = needGemNum.ToString();
		labelName.text = itemName;
		setLabelColor (labelName, itemQuality);
	}

	/// <summary>
	/// Reward type 1 or 2 selects a builder. Any other value leaves the Case area empty and
	/// isShowCD unchanged.
	/// </summary>
	private void TimeTavernOneRewardMessageControlByRewardindex ()
	{
		int rewardType = myGameManager.RewardInfo.oneReward [rewardIndex].rewardType;
		switch (rewardType) {
		case 1:
			FristRewardMessageControl ();
			break;
		case 2:
			SecondRewardMessageControl ();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// One-second tick. `isChange` is false during the first wait and true from the first tick on.
	/// The coroutine starts itself again instead of looping; the restart runs up to its wait at
	/// once, so the flag is set after it.
	/// </summary>
	System.Collections.IEnumerator IEnumeratorStartTime ()
	{
		isChange = false;
		yield return new WaitForSeconds(1f);
		time_start =  time_start + 1;
		StartCoroutine (IEnumeratorStartTime ());
		isChange = true;
	}

	/// <summary>
	/// Removes expired rewards other than the one on show and rebuilds the list each time. The one
	/// on show is left for the countdown path, which also moves the selection; a removal before it
	/// moves `rewardIndex` back with it.
	/// </summary>
	void JudgeTheRewardReduce()
	{
		for (int i = 0; i < myGameManager.RewardInfo.oneReward.Count; i++) 
		{
			if(myGameManager.RewardInfo.oneReward[i].cdTime <= time_start && i != rewardIndex)
			{
				myGameManager.RewardInfo.oneReward.RemoveAt(i);
				if(i < rewardIndex)
				{
					rewardIndex--;
				}
				CreatAllReward();
			}
		}
	}

	/// <summary>
	/// Writes "h:m:s", adding a leading zero to each part below 10. The branches cover every
	/// combination, so 1, 2, 5 shows 01:02:05 and 12, 0, 40 shows 12:00:40. All zeros ends the
	/// reward instead.
	/// </summary>
	void setExcellentAndEpicAltarMessage (int hour, int minute, int second)
	{
		if (hour != 0 || minute != 0 || second != 0) 
		{
			if (minute > 9 && second > 9 && hour > 9) {
				countTimeLabel.text = "奖励消散剩余时间：" + hour + ":" + minute + ":" + second;
			} else if (minute > 9 && second < 10 && hour > 9) {
				countTimeLabel.text = "奖励消散剩余时间：" + hour + ":" + minute + ":0" + second;
			} else if (minute < 10 && second > 9 && hour > 9) {
				countTimeLabel.text = "奖励消散剩余时间：" + hour + ":0" + minute + ":" + second;
			} else if (minute > 9 && second > 9 && hour < 10) {
				countTimeLabel.text = "奖励消散剩余时间：0" + hour + ":" + minute + ":" + second;
			} else if (minute < 10 && second < 10 && hour > 9) {
				countTimeLabel.text = "奖励消散剩余时间：" + hour + ":0" + minute + ":0" + second;
			} else if (minute < 10 && second > 9 && hour < 10) {
				countTimeLabel.text = "奖励消散剩余时间：0" + hour + ":0" + minute + ":" + second;
			} else if (minute > 9 && second < 10 && hour < 10) {
				countTimeLabel.text = "奖励消散剩余时间：0" + hour + ":" + minute + ":0" + second;
			} else {
				countTimeLabel.text = "奖励消散剩余时间：0" + hour + ":0" + minute + ":0" + second;
			}
		} 
		else 
		{
			StopTimeOneRewardAndRemove();
		}
	}

	/// <summary>
	/// Removes the shown entry, rebuilds the list, selects the first entry, refreshes flag and the
	/// Case area, and scrolls to the top. rewardIndex must be a valid index when this is called.
	/// </summary>
	public void StopTimeOneRewardAndRemove()
	{
		myGameManager.RewardInfo.oneReward.RemoveAt (rewardIndex);
		CreatAllReward ();
		rewardIndex = 0;
		if (myGameManager.RewardInfo.oneReward.Count > 0)
		{
			flag = myGameManager.RewardInfo.oneReward[0].flag;
		}
		else
		{
			flag = 0;
		}
		TimeTavernOneRewardMessageControl ();
		GameObject.Find (scrollBar_path).GetComponent<UIScrollBar>().value = 0;
	}

	/// <summary>
	/// Quality 1 to 4 picks a colour, and any other value leaves the label's colour unchanged.
	/// </summary>
	void setLabelColor (UILabel label, int quality)
	{
		switch (quality) {
		case 1:
			label.color = new Color (0.96f, 0.86f, 1, 1);
			break;
		case 2:
			label.color = new Color (0.83f, 1, 0, 1);
			break;
		case 3:
			label.color = new Color (0, 0.82f, 1, 1);
			break;
		case 4:
			label.color = new Color (1, 0.63f, 0, 1);
			break;
		default:
			break;
		}
	}

}
