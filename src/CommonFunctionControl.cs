/*
 * Keeps game state shared across screens in static fields, and offers static helpers that copy
 * server packets into the data model on GameManager.Instance, stack received items into inventory
 * lists, decide whether a feature has something the player can act on, and step countdown timers.
 * The packet handlers mostly clear a target list and rebuild it, and lookups such as
 * isContainTheBount, JudgeTheBoutIsOpen and GetRuneLandIsCanOperate then read that rebuilt data.
 * The countdown methods subtract one from cdTime fields per call, so the caller decides how often
 * they tick. DragEnemyMessage fills battleHeroEnemyList and heroEnemyList, which the private
 * luck-matching methods read. The stage checks read the static myGameManager, which
 * JudgeTheBoutIsOpen or CalculateCargoTotalNum must assign first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, but every member apart from the empty Awake is static, so its state
/// belongs to the process rather than to any attached component.
/// </summary>
public class CommonFunctionControl : MonoBehaviour
{
	/// <summary>
	/// Value type of myClick, which starts as Equip and is put back to Equip by InitStaticValue.
	/// </summary>
	public enum FailClickButtonName
	{
		Skill,
		Equip,
		Hero
	}

	/// <summary>
	/// Value type of myReturnPage; InitStaticValue does not reset that field, so it keeps its last
	/// value across resets.
	/// </summary>
	public enum ReturnPage
	{
		HeroPage,
		ArenaPage,
		DropPage
	}

	/// <summary>
	/// Selects the scale animation in AddTweenScale, which configures only Middle_small_page,
	/// Horizontal_page, Vertical_page and Special_page3.
	/// </summary>
	public enum SurfaceType
	{
		Middle_small_page,
		Big_page,
		Horizontal_page,
		Vertical_page,
		Special_page1,
		Special_page2,
		Special_page3,
		Special_page4,
		Special_page5,
		Special_page6,
		Special_page7
	}

	/// <summary>
	/// Assigned only by JudgeTheBoutIsOpen and CalculateCargoTotalNum. isBattleTheBout,
	/// isAllBoutBattle, getTheChapterBoutNum and isFullStarTheDifficulty read it without assigning
	/// it, so one of those two must have run first; InitStaticValue sets it back to null.
	/// </summary>
	public static GameManager myGameManager = null;

	public static bool isBattleFail = false;

	public static int buyNum = 0;

	public static GameData.OneTrade buyTrade = null;

	public static int profit = 0;

	public static GameObject sellObj = null;

	public static GameData.OneBuyTradeItem sellTrade = null;

	public static int costSellMoneyNum = 0;

	public static int exchangeCoinsNum = 0;

	/// <summary>
	/// When true, UpdateSellMessage takes the first LocalBusiness entry's Diamond from
	/// UserInfo.diamond and adds the same amount to wishPoint, but only when the sell page object
	/// is found; UpdateSellMessage does not clear it.
	/// </summary>
	public static bool isCostGem = false;

	/// <summary>
	/// Set by UpdateSellMessage to SellInfo.cash plus CalculateCargoTotalNum, so it holds cash plus
	/// the current price of every bought item.
	/// </summary>
	public static int propertyTotal = 0;

	public static bool isPlayerOwn = true;

	public static GameObject seeEnemyPage = null;

	public static int enemyUID = 0;

	public static GameData.PBHeroListStruct enemyList = new GameData.PBHeroListStruct();

	public static GameData.PBEquipInfoList equipEnemyList = new GameData.PBEquipInfoList();

	public static GameData.PBUserSkil skillEnemyList = new GameData.PBUserSkil();

	public static GameData.PBSignList signEnemyList = new GameData.PBSignList();

	/// <summary>
	/// Luck IDs that AddOrRemoveLuckyType adds and removes as each LocalLuck row is evaluated
	/// against the enemy lineup; InitStaticValue swaps in an empty instance.
	/// </summary>
	private static GameData.PBLuck enemyLuck = new GameData.PBLuck();

	/// <summary>
	/// Filled by DragEnemyMessage with only those enemy heroes whose id also appears in
	/// battleHeroEnemyList; getItemIdById reads it to turn a hero id into an itemid.
	/// </summary>
	public static GameData.PBHeroInfoList heroEnemyList = new GameData.PBHeroInfoList();

	/// <summary>
	/// Enemy lineup as id and Position pairs, rebuilt by DragEnemyMessage; every luck check
	/// iterates this list.
	/// </summary>
	public static GameData.PBBattleHero battleHeroEnemyList = new GameData.PBBattleHero();

	public static bool isFristHeroUpgrade = false;

	public static GameData.PBLuck myLuck = new GameData.PBLuck();

	/// <summary>
	/// Index into LocalMap.MapList that isContainTheBount uses in place of a parameter, so it must
	/// point at the stage being settled before that call.
	/// </summary>
	public static int mapIndex = 0;

	public static bool isPlayerOpenStart = false;

	public static FailClickButtonName myClick = FailClickButtonName.Equip;

	/// <summary>
	/// Set to true by GetIsHasActivity at each of its four exact clock times; apart from that, only
	/// InitStaticValue sets it to false.
	/// </summary>
	public static bool isChangeDrink = false;

	/// <summary>
	/// exploitMax, signPlunderMax and exploitPageMax stay 0 until GetRuneLandExploitAndPlunderNum
	/// finds the user's VIP row. While exploitPageMax is 0, GetRuneLandIsCanOperate checks no pages
	/// and returns false.
	/// </summary>
	public static int exploitMax = 0;

	public static int signPlunderMax = 0;

	public static int exploitPageMax = 0;

	public static bool isFailLead = false;

	public static GameObject LeadBtn = null;

	public static bool isBossBattle = false;

	public static bool isNewChatMessage = false;

	public static GameObject playerCamera = null;

	/// <summary>
	/// UpDateDragPowerRankListMessage replaces this with a new object on each packet, so a
	/// reference taken earlier keeps the old ranking.
	/// </summary>
	public static GameData.PBRankList rankList_power = new GameData.PBRankList();

	public static GameData.PBUserArena myArenaRankList = new GameData.PBUserArena();

	public static int RankArenaSection = 0;

	public static ReturnPage myReturnPage = ReturnPage.HeroPage;

	private static Dictionary<string, int> wd;

	private void Awake()
	{
	}

	/// <summary>
	/// Puts the shared state back to the starting values declared above. Data objects are replaced
	/// with new empty instances rather than cleared, so anything still holding an old instance
	/// keeps its contents. myReturnPage and wd are not touched.
	/// </summary>
	public static void InitStaticValue()
	{
		isBossBattle = false;
		myGameManager = null;
		isBattleFail = false;
		buyNum = 0;
		buyTrade = null;
		profit = 0;
		sellObj = null;
		sellTrade = null;
		costSellMoneyNum = 0;
		exchangeCoinsNum = 0;
		isCostGem = false;
		propertyTotal = 0;
		isPlayerOwn = true;
		seeEnemyPage = null;
		enemyList = new GameData.PBHeroListStruct();
		equipEnemyList = new GameData.PBEquipInfoList();
		skillEnemyList = new GameData.PBUserSkil();
		signEnemyList = new GameData.PBSignList();
		heroEnemyList = new GameData.PBHeroInfoList();
		battleHeroEnemyList = new GameData.PBBattleHero();
		isFristHeroUpgrade = false;
		mapIndex = 0;
		isPlayerOpenStart = false;
		myClick = FailClickButtonName.Equip;
		isChangeDrink = false;
		exploitMax = 0;
		signPlunderMax = 0;
		exploitPageMax = 0;
		isFailLead = false;
		LeadBtn = null;
		myLuck = new GameData.PBLuck();
		enemyLuck = new GameData.PBLuck();
		isBossBattle = false;
		isNewChatMessage = false;
		playerCamera = null;
		rankList_power = new GameData.PBRankList();
		enemyUID = 0;
		myArenaRankList = new GameData.PBUserArena();
		RankArenaSection = 0;
	}

	/// <summary>
	/// Grades 1 to 4 map to white, green, blue and orange on the label's color; any other grade
	/// leaves the current color in place.
	/// </summary>
	public static void SetLabelColor(UILabel _item, int _grade)
	{
		Color white = new Color(0.9f, 0.97f, 0.97f, 1f);
		Color green = new Color(0.66f, 1f, 0f, 1f);
		Color blue = new Color(0f, 0.71f, 1f, 1f);
		Color orange = new Color(1f, 0.49f, 0f, 1f);
		switch (_grade)
		{
		case 1:
			_item.color = white;
			break;
		case 2:
			_item.color = green;
			break;
		case 3:
			_item.color = blue;
			break;
		case 4:
			_item.color = orange;
			break;
		}
	}

	/// <summary>
	/// Uses the same grade-to-colour mapping as SetLabelColor but writes gradientBottom, so it
	/// tints only the lower end of the label's gradient; other grades leave it unchanged.
	/// </summary>
	public static void SetLabelColorName(UILabel _item, int _grade)
	{
		Color white = new Color(0.9f, 0.97f, 0.97f, 1f);
		Color green = new Color(0.66f, 1f, 0f, 1f);
		Color blue = new Color(0f, 0.71f, 1f, 1f);
		Color orange = new Color(1f, 0.49f, 0f, 1f);
		switch (_grade)
		{
		case 1:
			_item.gradientBottom = white;
			break;
		case 2:
			_item.gradientBottom = green;
			break;
		case 3:
			_item.gradientBottom = blue;
			break;
		case 4:
			_item.gradientBottom = orange;
			break;
		}
	}

	/// <summary>
	/// Adds num to the Number of the first PropList entry whose ID matches and returns true, or
	/// returns false and changes nothing when no entry matches. A negative num subtracts, and
	/// duplicates after the first match are never touched.
	/// </summary>
	public static bool isContainTheProp(int propid, int num)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.PropList.Count; i++)
		{
			if (instance.PropInfo.PropList[i].ID == propid)
			{
				instance.PropInfo.PropList[i].Number += num;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same add-and-report rule as isContainTheProp, applied to EquipChipList.
	/// </summary>
	public static bool isContainTheEquipChip(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.EquipChipList.Count; i++)
		{
			if (instance.PropInfo.EquipChipList[i].ID == itemId)
			{
				instance.PropInfo.EquipChipList[i].Number += num;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same add-and-report rule as isContainTheProp, applied to SkillChipList.
	/// </summary>
	public static bool isContainTheSkillChip(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.SkillChipList.Count; i++)
		{
			if (instance.PropInfo.SkillChipList[i].ID == itemId)
			{
				instance.PropInfo.SkillChipList[i].Number += num;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same add-and-report rule as isContainTheProp, applied to HeroSoulList.
	/// </summary>
	public static bool isContainTheHeroSoul(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.HeroSoulList.Count; i++)
		{
			if (instance.PropInfo.HeroSoulList[i].ID == itemId)
			{
				instance.PropInfo.HeroSoulList[i].Number += num;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same add-and-report rule as isContainTheProp, applied to SignChipList.
	/// </summary>
	public static bool isContainTheSignChip(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.SignChipList.Count; i++)
		{
			if (instance.PropInfo.SignChipList[i].ID == itemId)
			{
				instance.PropInfo.SignChipList[i].Number += num;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Stacks onto an existing entry through isContainTheProp, and appends a new entry with Number
	/// = num only when no entry has that ID. Each ID therefore gets at most one new row from this
	/// path. The five Add methods differ only in their target list and the flag they stamp, from 1
	/// for props to 5 for sign chips.
	/// </summary>
	public static void AddPropInPropList(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		// The lookup already adds num on a match, so the branch below must not add it again.
		bool stacked = isContainTheProp(itemId, num);
		if (!stacked)
		{
			GameData.PBUserPropList pBUserPropList = new GameData.PBUserPropList();
			pBUserPropList.ID = itemId;
			pBUserPropList.Number = num;
			pBUserPropList.flag = 1;
			instance.PropInfo.PropList.Add(pBUserPropList);
		}
	}

	/// <summary>
	/// Equip-chip counterpart of AddPropInPropList; new entries get flag 2.
	/// </summary>
	public static void AddEquipChipInEquipChipList(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		bool stacked = isContainTheEquipChip(itemId, num);
		if (!stacked)
		{
			GameData.PBUserEquipChipList pBUserEquipChipList = new GameData.PBUserEquipChipList();
			pBUserEquipChipList.ID = itemId;
			pBUserEquipChipList.Number = num;
			pBUserEquipChipList.flag = 2;
			instance.PropInfo.EquipChipList.Add(pBUserEquipChipList);
		}
	}

	/// <summary>
	/// Skill-chip counterpart of AddPropInPropList; new entries get flag 3.
	/// </summary>
	public static void AddSkillChipInSkillChipList(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		bool stacked = isContainTheSkillChip(itemId, num);
		if (!stacked)
		{
			GameData.PBUserSkillChipList pBUserSkillChipList = new GameData.PBUserSkillChipList();
			pBUserSkillChipList.ID = itemId;
			pBUserSkillChipList.Number = num;
			pBUserSkillChipList.flag = 3;
			instance.PropInfo.SkillChipList.Add(pBUserSkillChipList);
		}
	}

	/// <summary>
	/// Hero-soul counterpart of AddPropInPropList; new entries get flag 4.
	/// </summary>
	public static void AddHeroSoulInHeroSoulList(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		bool stacked = isContainTheHeroSoul(itemId, num);
		if (!stacked)
		{
			GameData.PBUserHeroSoulList pBUserHeroSoulList = new GameData.PBUserHeroSoulList();
			pBUserHeroSoulList.ID = itemId;
			pBUserHeroSoulList.Number = num;
			pBUserHeroSoulList.flag = 4;
			instance.PropInfo.HeroSoulList.Add(pBUserHeroSoulList);
		}
	}

	/// <summary>
	/// Sign-chip counterpart of AddPropInPropList; new entries get flag 5.
	/// </summary>
	public static void AddSignChipInSignChipList(int itemId, int num)
	{
		GameManager instance = GameManager.Instance;
		bool stacked = isContainTheSignChip(itemId, num);
		if (!stacked)
		{
			GameData.PBUserSignChipList pBUserSignChipList = new GameData.PBUserSignChipList();
			pBUserSignChipList.ID = itemId;
			pBUserSignChipList.Number = num;
			pBUserSignChipList.flag = 5;
			instance.PropInfo.SignChipList.Add(pBUserSignChipList);
		}
	}

	/// <summary>
	/// Routes one unit of an item to the inventory list chosen by its id range, with every bound
	/// exclusive. For example, 1500001 lands in EquipChipList, while 1500000 itself matches no
	/// branch. Ids between 1800000 and 1900000, or outside all ranges, are dropped without effect.
	/// </summary>
	public static void SaveBattleWinArena(int itemId)
	{
		GameManager instance = GameManager.Instance;
		if (itemId > 1400000 && itemId < 1500000)
		{
			AddPropInPropList(itemId, 1);
		}
		else if (itemId > 1500000 && itemId < 1600000)
		{
			AddEquipChipInEquipChipList(itemId, 1);
		}
		else if (itemId > 1600000 && itemId < 1700000)
		{
			AddSkillChipInSkillChipList(itemId, 1);
		}
		else if (itemId > 1700000 && itemId < 1800000)
		{
			AddHeroSoulInHeroSoulList(itemId, 1);
		}
		else if (itemId > 1900000 && itemId < 2000000)
		{
			AddSignChipInSignChipList(itemId, 1);
		}
	}

	/// <summary>
	/// Adds one unit to PropList for ids strictly between 1400000 and 1500000, or between 0 and
	/// 100; every other id is ignored.
	/// </summary>
	public static void SaveBattleWinDrop(int itemId)
	{
		GameManager instance = GameManager.Instance;
		if ((itemId > 1400000 && itemId < 1500000) || (itemId < 100 && itemId > 0))
		{
			AddPropInPropList(itemId, 1);
		}
	}

	/// <summary>
	/// Reads the item id from the battle section of the packet. Ids in the equip and skill ranges
	/// take their details from the first element of oneequip or oneskill, so those lists must hold
	/// at least one entry. Other ranges stack through the same Add methods and exclusive bounds as
	/// SaveBattleWinArena.
	/// </summary>
	public static void SaveBattleWinDrop(lolprotocol.SCPackage packet)
	{
		GameManager instance = GameManager.Instance;
		int itemid = packet.body.battle.itemid;
		if (itemid > 1111000 && itemid < 1200000)
		{
			GameData.PBEquipListStruct pBEquipListStruct = new GameData.PBEquipListStruct();
			pBEquipListStruct.id = packet.body.battle.oneequip[0].id;
			pBEquipListStruct.itemid = packet.body.battle.oneequip[0].itemid;
			pBEquipListStruct.equiplv = packet.body.battle.oneequip[0].stronglv;
			// iplanx arrives scaled by 100; for example 85 becomes an equipQuality of 0.85.
			pBEquipListStruct.equipQuality = (float)packet.body.battle.oneequip[0].iplanx / 100f;
			pBEquipListStruct.isequiped = packet.body.battle.oneequip[0].flag;
			// An equip whose id is 0 is built but not stored. BattleValue is set after the Add,
			// which still reaches the stored entry because the list holds this same object.
			if (pBEquipListStruct.id != 0)
			{
				instance.EquipInfoList.EquipInfoList.Add(pBEquipListStruct);
			}
			// The base value is multiplied by the battle factor and truncated to int; a base of
			// 200 with a factor of 1.25 gives 250.
			pBEquipListStruct.BattleValue = (int)((float)EquipCommonFunctions.GetBaseEquipValue(pBEquipListStruct.equiplv, pBEquipListStruct.id) * EquipCommonFunctions.GetBattleFator(pBEquipListStruct.id));
		}
		else if (itemid > 1200000 && itemid < 1400000)
		{
			GameData.PBUserSkillList pBUserSkillList = new GameData.PBUserSkillList();
			pBUserSkillList.ID = packet.body.battle.oneskill[0].id;
			pBUserSkillList.ItemId = packet.body.battle.oneskill[0].itemid;
			pBUserSkillList.Grade = packet.body.battle.oneskill[0].skilllv;
			pBUserSkillList.Dress = packet.body.battle.oneskill[0].flag;
			instance.SkillInfo.SkillList.Add(pBUserSkillList);
		}
		else if (itemid > 1400000 && itemid < 1500000)
		{
			AddPropInPropList(itemid, 1);
		}
		else if (itemid > 1500000 && itemid < 1600000)
		{
			AddEquipChipInEquipChipList(itemid, 1);
		}
		else if (itemid > 1600000 && itemid < 1700000)
		{
			AddSkillChipInSkillChipList(itemid, 1);
		}
		else if (itemid > 1700000 && itemid < 1800000)
		{
			AddHeroSoulInHeroSoulList(itemid, 1);
		}
		else if (itemid > 1900000 && itemid < 2000000)
		{
			AddSignChipInSignChipList(itemid, 1);
		}
	}

	/// <summary>
	/// Finds the BattleInfo entry whose bid equals the Seat of MapList[_index], then reports
	/// whether it holds a battleType matching that stage's Difficulty. Only the first entry with a
	/// matching bid is examined, because of the break after it.
	/// </summary>
	public static bool isContainTheBountByDifficult(int _index)
	{
		GameData.PBBattle battleInfo = GameManager.Instance.BattleInfo;
		GameData.PBMap localMap = GameManager.Instance.LocalMap;
		for (int i = 0; i < battleInfo.battle.Count; i++)
		{
			if (battleInfo.battle[i].bid != localMap.MapList[_index].Seat)
			{
				continue;
			}
			for (int j = 0; j < battleInfo.battle[i].battleType.Count; j++)
			{
				if (battleInfo.battle[i].battleType[j].type == localMap.MapList[_index].Difficulty)
				{
					return true;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// True when any BattleInfo entry has a bid equal to the Seat of MapList[_index], whatever its
	/// difficulties.
	/// </summary>
	public static bool isContainTheBountBySeat(int _index)
	{
		GameData.PBBattle battleInfo = GameManager.Instance.BattleInfo;
		GameData.PBMap localMap = GameManager.Instance.LocalMap;
		for (int i = 0; i < battleInfo.battle.Count; i++)
		{
			if (battleInfo.battle[i].bid == localMap.MapList[_index].Seat)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Settles a result for the stage at the static mapIndex. It raises that stage's starlv to the
	/// larger of the old value and starNum, and keeps totalStarNum in step. Returns false without
	/// adding anything when no attack record exists for the stage.
	/// </summary>
	public static bool isContainTheBount(int starNum)
	{
		GameData.PBBattle battleInfo = GameManager.Instance.BattleInfo;
		GameData.PBMap localMap = GameManager.Instance.LocalMap;
		for (int i = 0; i < battleInfo.battle.Count; i++)
		{
			if (battleInfo.battle[i].bid != localMap.MapList[mapIndex].Seat)
			{
				continue;
			}
			for (int j = 0; j < battleInfo.battle[i].battleType.Count; j++)
			{
				if (battleInfo.battle[i].battleType[j].type == localMap.MapList[mapIndex].Difficulty)
				{
					for (int k = 0; k < battleInfo.battle[i].battleType[j].attack.Count; k++)
					{
						if (battleInfo.battle[i].battleType[j].attack[k].bid == localMap.MapList[mapIndex].ID)
						{
							// Removing the old starlv before the Max and adding the new one
							// afterwards keeps the total exact. For example, a total of 7 with an
							// old starlv of 2 and starNum 3 goes 7 to 5 to 8; with starNum 1 the
							// starlv stays 2 and the total returns to 7.
							battleInfo.battle[i].battleType[j].totalStarNum -= battleInfo.battle[i].battleType[j].attack[k].starlv;
							battleInfo.battle[i].battleType[j].attack[k].starlv = Mathf.Max(battleInfo.battle[i].battleType[j].attack[k].starlv, starNum);
							battleInfo.battle[i].battleType[j].totalStarNum += battleInfo.battle[i].battleType[j].attack[k].starlv;
							return true;
						}
					}
					break;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// A packet without a body or honorshopList leaves the current goods unchanged. Otherwise the
	/// goods list is cleared and rebuilt in packet order, and GameManager is told to refresh only
	/// after the whole list is in place.
	/// </summary>
	public static void DragArenaShopMessage(lolprotocol.SCPackage packet)
	{
		GameData.PBUserHonourShoop honourShoopInfo = GameManager.Instance.HonourShoopInfo;
		if (packet.body == null || packet.body.honorshopList == null)
		{
			return;
		}
		honourShoopInfo.oneHonourGoods.Clear();
		for (int i = 0; i < packet.body.honorshopList.honoritem.Count; i++)
		{
			GameData.PBUserOneHonourGoods pBUserOneHonourGoods = new GameData.PBUserOneHonourGoods();
			pBUserOneHonourGoods.id = packet.body.honorshopList.honoritem[i].id;
			pBUserOneHonourGoods.gainNum = packet.body.honorshopList.honoritem[i].times;
			pBUserOneHonourGoods.cdTime = packet.body.honorshopList.honoritem[i].cd;
			honourShoopInfo.oneHonourGoods.Add(pBUserOneHonourGoods);
		}
		GameManager.Instance.UpdateArenaShopMessage();
	}

	/// <summary>
	/// Takes one step off each good's cdTime and stops at 0, so an entry that is already 0 stays
	/// there.
	/// </summary>
	public static void ArenaShopCDTimeCountDown()
	{
		GameData.PBUserHonourShoop honourShoopInfo = GameManager.Instance.HonourShoopInfo;
		for (int i = 0; i < honourShoopInfo.oneHonourGoods.Count; i++)
		{
			if (honourShoopInfo.oneHonourGoods[i].cdTime > 0)
			{
				honourShoopInfo.oneHonourGoods[i].cdTime--;
			}
		}
	}

	/// <summary>
	/// Checks every owned prop against every matching item definition. Types 2 and 4 qualify when
	/// more than zero are held. Type 3 qualifies only when, in addition, the prop named by its
	/// OpnNeed is held in a positive amount. Any other type never makes the result true.
	/// </summary>
	public static bool GetPropIsCanOperate()
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.PropList.Count; i++)
		{
			for (int j = 0; j < instance.LocalItem.itemProperty.Count; j++)
			{
				if (instance.LocalItem.itemProperty[j].ID == instance.PropInfo.PropList[i].ID)
				{
					if (instance.LocalItem.itemProperty[j].Type == 2 || instance.LocalItem.itemProperty[j].Type == 4)
					{
						if (instance.PropInfo.PropList[i].Number > 0)
						{
							return true;
						}
					}
					else if (instance.LocalItem.itemProperty[j].Type == 3 && instance.PropInfo.PropList[i].Number > 0 && getPropNumById(instance.LocalItem.itemProperty[j].OpnNeed) > 0)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the Number of the first matching PropList entry, or 0 when none matches, so a
	/// missing prop and a zero count look the same to callers.
	/// </summary>
	private static int getPropNumById(int id)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.PropInfo.PropList.Count; i++)
		{
			if (instance.PropInfo.PropList[i].ID == id)
			{
				return instance.PropInfo.PropList[i].Number;
			}
		}
		return 0;
	}

	/// <summary>
	/// Scans oneVipGiftInfo from start up to but not including end; for example, 0 and 3 checks
	/// indices 0, 1 and 2. A gift counts when the user's vip meets its requirement and its flag is
	/// still 0. The caller must keep end within the list's Count.
	/// </summary>
	public static bool GetVipIsCanOperate(int start, int end)
	{
		GameManager instance = GameManager.Instance;
		for (int i = start; i < end; i++)
		{
			if (instance.UserInfo.vipGiftInfo.oneVipGiftInfo[i].vip <= instance.UserInfo.vip && instance.UserInfo.vipGiftInfo.oneVipGiftInfo[i].flag == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True exactly when the reward list has at least one entry.
	/// </summary>
	public static bool GetTimeTavernIsCanOperate()
	{
		if (GameManager.Instance.RewardInfo.oneReward.Count > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the reward list before reading the packet, so a packet without opTavern leaves it
	/// empty. Each reward's flag records its position in the packet. When the list ends up empty,
	/// neither the update nor the stop call on GameManager is made; otherwise isUpdate chooses
	/// between them.
	/// </summary>
	public static void UpDateDragTimeTavernMessage(lolprotocol.SCPackage packet, bool isUpdate)
	{
		GameManager instance = GameManager.Instance;
		instance.RewardInfo.oneReward.Clear();
		if (packet.body != null && packet.body.opTavern != null)
		{
			for (int i = 0; i < packet.body.opTavern.tavernreward.Count; i++)
			{
				GameData.PBUserOneReward pBUserOneReward = new GameData.PBUserOneReward();
				pBUserOneReward.heroId = packet.body.opTavern.tavernreward[i].id;
				pBUserOneReward.heroItemid = packet.body.opTavern.tavernreward[i].itemid;
				pBUserOneReward.cdTime = packet.body.opTavern.tavernreward[i].cdtime;
				pBUserOneReward.rewardType = packet.body.opTavern.tavernreward[i].type;
				pBUserOneReward.reward = packet.body.opTavern.tavernreward[i].reward;
				pBUserOneReward.flag = i;
				instance.RewardInfo.oneReward.Add(pBUserOneReward);
			}
		}
		if (instance.RewardInfo.oneReward.Count <= 0)
		{
			return;
		}
		if (isUpdate)
		{
			instance.UpdateTimeTavernMessage();
			return;
		}
		instance.StopUpdateTimeTavernMessage();
	}

	/// <summary>
	/// Takes one off each reward's cdTime and removes the entry when the result equals 0. Stepping
	/// i back keeps the next element, which moves into slot i, from being skipped. For example,
	/// cdTimes [1, 5] become [4] after one call.
	/// </summary>
	public static void CountDownTimeTavernTime()
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.RewardInfo.oneReward.Count; i++)
		{
			instance.RewardInfo.oneReward[i].cdTime--;
			if (instance.RewardInfo.oneReward[i].cdTime == 0)
			{
				instance.RewardInfo.oneReward.RemoveAt(i);
				i--;
			}
		}
	}

	/// <summary>
	/// Returns a count of claimable arena gifts rather than a bool. A gift counts when isGain is 0,
	/// num is positive, its SportGift row exists, and the SportLv row matching the user's section
	/// has a Section at or above the gift's Condition. When no SportLv row matches the user's
	/// section, nothing is counted.
	/// </summary>
	public static int isHaveSectionCanGain()
	{
		GameManager instance = GameManager.Instance;
		GameData.PBUserArena arenaInfo = instance.ArenaInfo;
		GameData.PBSportGift localSportGift = instance.LocalSportGift;
		GameData.PBSportLv localSportLv = instance.LocalSportLv;
		int gainableGifts = 0;
		for (int i = 0; i < arenaInfo.oneGift.Count; i++)
		{
			if (arenaInfo.oneGift[i].isGain != 0 || arenaInfo.oneGift[i].num <= 0)
			{
				continue;
			}
			for (int j = 0; j < localSportGift.SportGiftList.Count; j++)
			{
				if (localSportGift.SportGiftList[j].ID != arenaInfo.oneGift[i].id)
				{
					continue;
				}
				for (int k = 0; k < localSportLv.SportLvList.Count; k++)
				{
					if (localSportLv.SportLvList[k].ID == instance.UserInfo.section)
					{
						if (localSportLv.SportLvList[k].Section >= localSportGift.SportGiftList[j].Condition)
						{
							gainableGifts++;
						}
						break;
					}
				}
				break;
			}
		}
		return gainableGifts;
	}

	/// <summary>
	/// Clears the rune-land pages before reading the packet, so a packet without opSignMine leaves
	/// no pages. Each mine's status is mapped to the isExploit and isGet pair. The rune-land update
	/// on GameManager starts only if at least one mine is mid-exploit with a positive cd.
	/// </summary>
	public static void UpDateDragRuneLandMessage(lolprotocol.SCPackage packet)
	{
		bool mineCountingDown = false;
		GameManager instance = GameManager.Instance;
		instance.RuneLandInfo.oneRuneLand.Clear();
		if (packet.body != null && packet.body.opSignMine != null)
		{
			instance.RuneLandInfo.robtimes = packet.body.opSignMine.robtimes;
			instance.RuneLandInfo.exploitNum = packet.body.opSignMine.minetimes;
			for (int i = 0; i < packet.body.opSignMine.mineinfo.Count; i++)
			{
				GameData.PBUserOneRuneLand pBUserOneRuneLand = new GameData.PBUserOneRuneLand();
				pBUserOneRuneLand.page = packet.body.opSignMine.mineinfo[i].page;
				for (int j = 0; j < packet.body.opSignMine.mineinfo[i].minelist.Count; j++)
				{
					GameData.PBUserOneMine pBUserOneMine = new GameData.PBUserOneMine();
					pBUserOneMine.cdTime = packet.body.opSignMine.mineinfo[i].minelist[j].cd;
					pBUserOneMine.id = packet.body.opSignMine.mineinfo[i].minelist[j].id;
					// Status 0 means not exploited, 1 means exploited but not collected, and 2
					// means both. Any other status leaves the two fields as the new object set
					// them.
					switch (packet.body.opSignMine.mineinfo[i].minelist[j].status)
					{
					case 0:
						pBUserOneMine.isExploit = 0;
						pBUserOneMine.isGet = 0;
						break;
					case 1:
						if (packet.body.opSignMine.mineinfo[i].minelist[j].cd > 0)
						{
							mineCountingDown = true;
						}
						pBUserOneMine.isExploit = 1;
						pBUserOneMine.isGet = 0;
						break;
					case 2:
						pBUserOneMine.isExploit = 1;
						pBUserOneMine.isGet = 1;
						break;
					}
					pBUserOneRuneLand.oneMine.Add(pBUserOneMine);
				}
				instance.RuneLandInfo.oneRuneLand.Add(pBUserOneRuneLand);
			}
		}
		if (mineCountingDown)
		{
			instance.UpdateRuneLandMessage();
		}
	}

	/// <summary>
	/// Counts down only mines that are exploited, not yet collected and still above 0; all other
	/// mines keep their cdTime.
	/// </summary>
	public static void CountDownRuneLandTime()
	{
		GameData.PBUserRuneLand runeLandInfo = GameManager.Instance.RuneLandInfo;
		for (int i = 0; i < runeLandInfo.oneRuneLand.Count; i++)
		{
			for (int j = 0; j < runeLandInfo.oneRuneLand[i].oneMine.Count; j++)
			{
				if (runeLandInfo.oneRuneLand[i].oneMine[j].isExploit == 1 && runeLandInfo.oneRuneLand[i].oneMine[j].isGet == 0 && runeLandInfo.oneRuneLand[i].oneMine[j].cdTime > 0)
				{
					runeLandInfo.oneRuneLand[i].oneMine[j].cdTime--;
				}
			}
		}
	}

	/// <summary>
	/// Copies the mining and robbing limits from the LocalVip row whose ID equals the user's vip.
	/// When no row matches, the three static limits keep their previous values.
	/// </summary>
	public static void GetRuneLandExploitAndPlunderNum()
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.LocalVip.VipList.Count; i++)
		{
			if (instance.LocalVip.VipList[i].ID == instance.UserInfo.vip)
			{
				exploitMax = instance.LocalVip.VipList[i].MineNum;
				signPlunderMax = instance.LocalVip.VipList[i].Rob;
				exploitPageMax = instance.LocalVip.VipList[i].MineCes;
				break;
			}
		}
	}

	/// <summary>
	/// A page makes the result true when it has no mine in progress and the exploit count is still
	/// below exploitMax, or when it holds a finished mine waiting to be collected. Pages are read
	/// by index, so oneRuneLand must have at least exploitPageMax entries.
	/// </summary>
	public static bool GetRuneLandIsCanOperate()
	{
		GameData.PBUserRuneLand runeLandInfo = GameManager.Instance.RuneLandInfo;
		for (int i = 0; i < exploitPageMax; i++)
		{
			if ((isNotExploit(i) && runeLandInfo.exploitNum < exploitMax) || isExploitButGain(i))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when no mine on the page is exploited but uncollected, which includes a page that has
	/// no mines at all.
	/// </summary>
	public static bool isNotExploit(int num)
	{
		GameData.PBUserRuneLand runeLandInfo = GameManager.Instance.RuneLandInfo;
		for (int i = 0; i < runeLandInfo.oneRuneLand[num].oneMine.Count; i++)
		{
			if (runeLandInfo.oneRuneLand[num].oneMine[i].isExploit == 1 && runeLandInfo.oneRuneLand[num].oneMine[i].isGet == 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when some mine on the page has finished its countdown (cdTime 0), was exploited, and
	/// has not been collected.
	/// </summary>
	public static bool isExploitButGain(int num)
	{
		GameData.PBUserRuneLand runeLandInfo = GameManager.Instance.RuneLandInfo;
		for (int i = 0; i < runeLandInfo.oneRuneLand[num].oneMine.Count; i++)
		{
			if (runeLandInfo.oneRuneLand[num].oneMine[i].cdTime == 0 && runeLandInfo.oneRuneLand[num].oneMine[i].isGet == 0 && runeLandInfo.oneRuneLand[num].oneMine[i].isExploit == 1)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Looks at no more than the first three altars, pairing the altar at position i with the
	/// AltarList row whose ID is i + 1. An altar is ready when its cd is 0, accepttimes is below
	/// that row's DayNum, and attacktimes has reached its Map value.
	/// </summary>
	public static bool GetAltarIsCanOperate()
	{
		GameManager instance = GameManager.Instance;
		GameData.PBAltar localAltar = instance.LocalAltar;
		GameData.PBHeroAltar altarInfo = instance.AltarInfo;
		for (int i = 0; i < altarInfo.onealter.Count && i < 3; i++)
		{
			if (altarInfo.onealter[i].cd != 0)
			{
				continue;
			}
			for (int j = 0; j < localAltar.AltarList.Count; j++)
			{
				if (localAltar.AltarList[j].ID == i + 1 && altarInfo.onealter[i].accepttimes < localAltar.AltarList[j].DayNum && altarInfo.onealter[i].attacktimes >= localAltar.AltarList[j].Map)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Unlike the other countdowns, this one returns quietly when GameManager or AltarInfo is null,
	/// so it can run before game data is loaded.
	/// </summary>
	public static void CountDownAltarTime()
	{
		if (GameManager.Instance == null)
		{
			return;
		}
		GameData.PBHeroAltar altarInfo = GameManager.Instance.AltarInfo;
		if (altarInfo != null)
		{
			for (int i = 0; i < altarInfo.onealter.Count; i++)
			{
				if (altarInfo.onealter[i].cd > 0)
				{
					altarInfo.onealter[i].cd--;
				}
			}
		}
	}

	/// <summary>
	/// Only ever sets activity 3 to 1 and never clears it here. It returns early when the battle
	/// count has reached the first LevyList ChallengeNum and none of the three prop ids is held. If
	/// a prop id appears more than once, the later entry's Number wins.
	/// </summary>
	public static void GetInLandHasActivity()
	{
		GameManager instance = GameManager.Instance;
		int bronzeCount = 0;
		int goldCount = 0;
		int diamondCount = 0;
		foreach (GameData.PBUserPropList prop in instance.PropInfo.PropList)
		{
			if (prop.ID == 1400034)
			{
				bronzeCount = prop.Number;
			}
			else if (prop.ID == 1400035)
			{
				goldCount = prop.Number;
			}
			else if (prop.ID == 1400036)
			{
				diamondCount = prop.Number;
			}
		}
		if (instance.InLandStruct.battleTimes >= instance.LocalLevy.LevyList[0].ChallengeNum && bronzeCount < 1 && goldCount < 1 && diamondCount < 1)
		{
			return;
		}
		GameData.PBPlayOpenProperty playProperty = GetExcelLocalStruct.GetPlayProperty(5);
		if (instance.UserInfo.lv >= playProperty.OpenLv)
		{
			GetExcelLocalStruct.GetAcitivityStruct(3).isHasActivity = 1;
		}
	}

	/// <summary>
	/// Activity 4 mirrors isSignIn directly: it is 1 while the user has not signed in (isSignIn ==
	/// 0) and 0 otherwise.
	/// </summary>
	public static void GetSignInHasActivity()
	{
		GameManager instance = GameManager.Instance;
		if (instance.SignInStruct.isSignIn == 0)
		{
			GetExcelLocalStruct.GetAcitivityStruct(4).isHasActivity = 1;
		}
		else
		{
			GetExcelLocalStruct.GetAcitivityStruct(4).isHasActivity = 0;
		}
	}

	/// <summary>
	/// Counts UpLv rows the user's level has reached and whose ID is not yet in uplvrecord;
	/// activity 6 is 1 when that count is positive and 0 otherwise.
	/// </summary>
	public static void GetUpLvInHasActivity()
	{
		GameManager instance = GameManager.Instance;
		int gainableUpLvGifts = 0;
		for (int i = 0; i < instance.LocalUpLv.UpLvList.Count; i++)
		{
			if (!isGainTheGift(instance.LocalUpLv.UpLvList[i].ID) && instance.UserInfo.lv >= instance.LocalUpLv.UpLvList[i].Lv)
			{
				gainableUpLvGifts++;
			}
		}
		if (gainableUpLvGifts > 0)
		{
			GetExcelLocalStruct.GetAcitivityStruct(6).isHasActivity = 1;
		}
		else
		{
			GetExcelLocalStruct.GetAcitivityStruct(6).isHasActivity = 0;
		}
	}

	/// <summary>
	/// Linear search of uplvrecord for the gift id.
	/// </summary>
	public static bool isGainTheGift(int id)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.UserInfo.uplvrecord.Count; i++)
		{
			if (instance.UserInfo.uplvrecord[i].id == id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the device's local clock. eatstate and isChangeDrink change only when a call lands
	/// within the exact seconds 12:00:00, 13:00:00, 18:00:00 and 19:00:00. Whatever those blocks
	/// set, the final if/else decides activity 5. The call to GetStarTreeIsHasActivity at the end
	/// runs on every call.
	/// </summary>
	public static void GetIsHasActivity()
	{
		GameManager instance = GameManager.Instance;
		System.DateTime now = System.DateTime.Now;
		if (now.Hour == 12 && now.Minute == 0 && now.Second == 0)
		{
			instance.UserInfo.eatstate = 1;
			isChangeDrink = true;
			GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 1;
		}
		if (now.Hour == 13 && now.Minute == 0 && now.Second == 0)
		{
			instance.UserInfo.eatstate = 0;
			isChangeDrink = true;
			GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 0;
		}
		if (now.Hour == 18 && now.Minute == 0 && now.Second == 0)
		{
			instance.UserInfo.eatstate = 1;
			isChangeDrink = true;
			GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 1;
		}
		if (now.Hour == 19 && now.Minute == 0 && now.Second == 0)
		{
			instance.UserInfo.eatstate = 0;
			isChangeDrink = true;
			GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 0;
		}
		// Activity 5 ends up 1 only while eatstate is 1 and the hour is 12 or 18; at 12:30 with
		// eatstate 1 it is 1, and at 13:05 it is 0.
		if (instance.UserInfo.eatstate == 1 && (now.Hour == 12 || now.Hour == 18))
		{
			GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 1;
		}
		else
		{
			GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 0;
		}
		GetStarTreeIsHasActivity();
	}

	/// <summary>
	/// Returns early without changes when the user is below the open level of play property 3. The
	/// tree is ready when picking is off cooldown with fewer than 3 picks, or when a task is off
	/// cooldown with a taskOrder other than 0. HasFirst and NoHasFirst make the open activity page
	/// rebuild only once each time the state flips.
	/// </summary>
	public static void GetStarTreeIsHasActivity()
	{
		GameManager instance = GameManager.Instance;
		if (instance == null || instance.StarTreeStruct == null)
		{
			return;
		}
		GameData.PBPlayOpenProperty playProperty = GetExcelLocalStruct.GetPlayProperty(3);
		if (instance.UserInfo.lv < playProperty.OpenLv)
		{
			return;
		}
		// && binds tighter than ||, so each pair of conditions is one branch. For example, pickcd
		// 60, pickPassTime 60 and pickFinishTimes 2 is enough on its own.
		if (instance.StarTreeStruct.pickcd - instance.StarTreeStruct.pickPassTime <= 0 && instance.StarTreeStruct.pickFinishTimes < 3 || instance.StarTreeStruct.taskcd - instance.StarTreeStruct.taskPassTime <= 0 && instance.StarTreeStruct.taskOrder != 0)
		{
			// A taskOrder of 11 or more returns without touching the flag, so activity 2 keeps
			// whatever value it had.
			if (instance.StarTreeStruct.taskOrder >= 11)
			{
				return;
			}
			GetExcelLocalStruct.GetAcitivityStruct(2).isHasActivity = 1;
			GetExcelLocalStruct.NoHasFirst = true;
			// The page is rebuilt only if activity items exist, this is the first ready pass
			// (HasFirst), and the activity page object is present and active.
			if (GetExcelLocalStruct.activityItems.Count == 0 || !GetExcelLocalStruct.HasFirst || !(GetExcelLocalStruct.activityPage != null) || !GetExcelLocalStruct.activityPage.activeSelf)
			{
				return;
			}
			ActivityPageControl pageWithActivity = GameObject.Find("ActivityPanel(Clone)").GetComponent<ActivityPageControl>();
			pageWithActivity.CreateActivityItem(pageWithActivity.SortActivity(instance.ActivityList));
			// Clearing HasFirst stops later ready calls from rebuilding again until a not-ready
			// pass sets it back to true.
			GetExcelLocalStruct.HasFirst = false;
			if (pageWithActivity.CurrentActivity.name == "SkyPanel")
			{
				// Re-clicks button 2 only when the star-tree panel is the one on screen, so its
				// content shows the new state.
				pageWithActivity.ClickTheActivityButton(2, true);
			}
			return;
		}
		// Not-ready path: it mirrors the branch above with the roles of HasFirst and NoHasFirst
		// swapped.
		GetExcelLocalStruct.GetAcitivityStruct(2).isHasActivity = 0;
		GetExcelLocalStruct.HasFirst = true;
		if (GetExcelLocalStruct.activityItems.Count == 0 || !GetExcelLocalStruct.NoHasFirst || !(GetExcelLocalStruct.activityPage != null) || !GetExcelLocalStruct.activityPage.activeSelf)
		{
			return;
		}
		ActivityPageControl pageWithoutActivity = GameObject.Find("ActivityPanel(Clone)").GetComponent<ActivityPageControl>();
		pageWithoutActivity.CreateActivityItem(pageWithoutActivity.SortActivity(instance.ActivityList));
		GetExcelLocalStruct.NoHasFirst = false;
		if (pageWithoutActivity.CurrentActivity.name == "SkyPanel")
		{
			pageWithoutActivity.ClickTheActivityButton(2, true);
		}
	}

	/// <summary>
	/// A packet without battle data returns before anything is cleared, keeping the old progress.
	/// Otherwise BattleInfo is rebuilt from the packet, and each battleType's totalStarNum is
	/// summed from its attack records; starlv values 3, 2 and 0 give 5. isContainTheBount keeps
	/// that total current afterwards. body, actorList and baseInfo must be non-null.
	/// </summary>
	public static void UpDateDragBattleMessage(lolprotocol.SCPackage packet)
	{
		GameManager instance = GameManager.Instance;
		if (packet.body.actorList.baseInfo.battle == null)
		{
			return;
		}
		instance.BattleInfo.battle.Clear();
		instance.BattleInfo.cleartimes = packet.body.actorList.baseInfo.battle.cleartimes;
		instance.BattleInfo.resettimes = packet.body.actorList.baseInfo.battle.resettimes;
		for (int i = 0; i < packet.body.actorList.baseInfo.battle.battle.Count; i++)
		{
			GameData.PBOneBattle pBOneBattle = new GameData.PBOneBattle();
			pBOneBattle.bid = packet.body.actorList.baseInfo.battle.battle[i].bid;
			for (int j = 0; j < packet.body.actorList.baseInfo.battle.battle[i].battleType.Count; j++)
			{
				GameData.PBOneBattleType pBOneBattleType = new GameData.PBOneBattleType();
				pBOneBattleType.havereward = packet.body.actorList.baseInfo.battle.battle[i].battleType[j].havereward;
				pBOneBattleType.type = packet.body.actorList.baseInfo.battle.battle[i].battleType[j].type;
				pBOneBattleType.totalStarNum = 0;
				for (int k = 0; k < packet.body.actorList.baseInfo.battle.battle[i].battleType[j].attack.Count; k++)
				{
					GameData.PBOneAttack pBOneAttack = new GameData.PBOneAttack();
					pBOneAttack.bid = packet.body.actorList.baseInfo.battle.battle[i].battleType[j].attack[k].bid;
					pBOneAttack.attacktimes = packet.body.actorList.baseInfo.battle.battle[i].battleType[j].attack[k].attacktimes;
					pBOneAttack.starlv = packet.body.actorList.baseInfo.battle.battle[i].battleType[j].attack[k].starlv;
					pBOneBattleType.totalStarNum += pBOneAttack.starlv;
					pBOneAttack.resettimes = packet.body.actorList.baseInfo.battle.battle[i].battleType[j].attack[k].resettimes;
					pBOneBattleType.attack.Add(pBOneAttack);
				}
				pBOneBattle.battleType.Add(pBOneBattleType);
			}
			instance.BattleInfo.battle.Add(pBOneBattle);
		}
	}

	/// <summary>
	/// A packet without ranklist keeps the previous rows. Otherwise the shared RankListInfo list is
	/// cleared and refilled in packet order.
	/// </summary>
	public static void UpDateDragRankListMessage(lolprotocol.SCPackage packet)
	{
		GameManager instance = GameManager.Instance;
		if (packet.body.ranklist == null)
		{
			return;
		}
		instance.RankListInfo.oneRank.Clear();
		for (int i = 0; i < packet.body.ranklist.onerank.Count; i++)
		{
			GameData.PBOneRank pBOneRank = new GameData.PBOneRank();
			pBOneRank.heroId = packet.body.ranklist.onerank[i].heroid;
			pBOneRank.lastRank = packet.body.ranklist.onerank[i].lastrank;
			pBOneRank.Lv = packet.body.ranklist.onerank[i].lv;
			pBOneRank.Name = packet.body.ranklist.onerank[i].name;
			pBOneRank.nowRank = packet.body.ranklist.onerank[i].nowrank;
			pBOneRank.Uid = packet.body.ranklist.onerank[i].uid;
			pBOneRank.Val = packet.body.ranklist.onerank[i].val;
			pBOneRank.vipLv = packet.body.ranklist.onerank[i].viplv;
			instance.RankListInfo.oneRank.Add(pBOneRank);
		}
	}

	/// <summary>
	/// Allocates a new PBRankList instead of clearing the old one, so earlier holders of
	/// rankList_power keep the old rows. A packet without ranklist leaves the field as it was.
	/// </summary>
	public static void UpDateDragPowerRankListMessage(lolprotocol.SCPackage packet)
	{
		if (packet.body.ranklist == null)
		{
			return;
		}
		rankList_power = new GameData.PBRankList();
		rankList_power.oneRank.Clear();
		for (int i = 0; i < packet.body.ranklist.onerank.Count; i++)
		{
			GameData.PBOneRank pBOneRank = new GameData.PBOneRank();
			pBOneRank.heroId = packet.body.ranklist.onerank[i].heroid;
			pBOneRank.lastRank = packet.body.ranklist.onerank[i].lastrank;
			pBOneRank.Lv = packet.body.ranklist.onerank[i].lv;
			pBOneRank.Name = packet.body.ranklist.onerank[i].name;
			pBOneRank.nowRank = packet.body.ranklist.onerank[i].nowrank;
			pBOneRank.Uid = packet.body.ranklist.onerank[i].uid;
			pBOneRank.Val = packet.body.ranklist.onerank[i].val;
			pBOneRank.vipLv = packet.body.ranklist.onerank[i].viplv;
			rankList_power.oneRank.Add(pBOneRank);
		}
	}

	/// <summary>
	/// True when the text contains any shield-list Name as a substring. An empty text returns false
	/// without reading the list.
	/// </summary>
	public static bool isContainSpecialCharacter(string _text)
	{
		if (_text != string.Empty)
		{
			GameData.PBShield localShield = GameManager.Instance.LocalShield;
			for (int i = 0; i < localShield.PBShieldList.Count; i++)
			{
				if (_text.Contains(localShield.PBShieldList[i].Name))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Replaces every occurrence of each listed word with a single "*", whatever the word's length;
	/// for example, "abcd" with the entry "bc" becomes "a*d". Words are applied in list order, so
	/// later entries see the text already changed by earlier ones.
	/// </summary>
	public static string ReplaceSpecialCharacter(string _text)
	{
		if (_text != string.Empty)
		{
			GameData.PBShield localShield = GameManager.Instance.LocalShield;
			for (int i = 0; i < localShield.PBShieldList.Count; i++)
			{
				if (_text.Contains(localShield.PBShieldList[i].Name))
				{
					_text = _text.Replace(localShield.PBShieldList[i].Name, "*");
				}
			}
		}
		return _text;
	}

	/// <summary>
	/// Clears both enemy lists before reading, so a packet without positions or heroInfo leaves
	/// them empty or partly filled. A hero is kept only when its itemid is non-zero and its id is
	/// in the lineup just built, which is why positions must be read first. Each kept hero is
	/// passed to HeroCommonFunctions.SaveLocalHeroData before it is added. body and actorList must
	/// be non-null.
	/// </summary>
	public static void DragEnemyMessage(lolprotocol.SCPackage packet)
	{
		battleHeroEnemyList.BattleHeroList.Clear();
		heroEnemyList.HeroListInfo.Clear();
		if (packet.body.actorList.baseInfo != null && packet.body.actorList.baseInfo.position != null)
		{
			for (int i = 0; i < packet.body.actorList.baseInfo.position.Count; i++)
			{
				GameData.PBBattleHeroList pBBattleHeroList = new GameData.PBBattleHeroList();
				pBBattleHeroList.ID = packet.body.actorList.baseInfo.position[i].id;
				pBBattleHeroList.Position = packet.body.actorList.baseInfo.position[i].pos;
				battleHeroEnemyList.BattleHeroList.Add(pBBattleHeroList);
			}
		}
		if (packet.body.actorList.heroInfo == null)
		{
			return;
		}
		for (int j = 0; j < packet.body.actorList.heroInfo.heroList.Count; j++)
		{
			if (packet.body.actorList.heroInfo.heroList[j].itemid == 0 || battleHeroEnemyList == null || !isBattleTheHero(packet.body.actorList.heroInfo.heroList[j].id))
			{
				continue;
			}
			GameData.PBHeroListStruct pBHeroListStruct = new GameData.PBHeroListStruct();
			pBHeroListStruct.equip1 = packet.body.actorList.heroInfo.heroList[j].equip1;
			pBHeroListStruct.equip2 = packet.body.actorList.heroInfo.heroList[j].equip2;
			pBHeroListStruct.equip3 = packet.body.actorList.heroInfo.heroList[j].equip3;
			pBHeroListStruct.equip4 = packet.body.actorList.heroInfo.heroList[j].equip4;
			pBHeroListStruct.equip5 = packet.body.actorList.heroInfo.heroList[j].equip5;
			pBHeroListStruct.equip6 = packet.body.actorList.heroInfo.heroList[j].equip6;
			pBHeroListStruct.exp = packet.body.actorList.heroInfo.heroList[j].exp;
			pBHeroListStruct.heroStarGrade = packet.body.actorList.heroInfo.heroList[j].starlv;
			pBHeroListStruct.id = packet.body.actorList.heroInfo.heroList[j].id;
			pBHeroListStruct.itemid = packet.body.actorList.heroInfo.heroList[j].itemid;
			pBHeroListStruct.lv = packet.body.actorList.heroInfo.heroList[j].lv;
			pBHeroListStruct.skill1 = packet.body.actorList.heroInfo.heroList[j].skill1;
			pBHeroListStruct.skill2 = packet.body.actorList.heroInfo.heroList[j].skill2;
			pBHeroListStruct.skill3 = packet.body.actorList.heroInfo.heroList[j].skill3;
			pBHeroListStruct.skill4 = packet.body.actorList.heroInfo.heroList[j].skill4;
			pBHeroListStruct.starexp = packet.body.actorList.heroInfo.heroList[j].starexp;
			// grade takes the same packet lv value as lv.
			pBHeroListStruct.grade = packet.body.actorList.heroInfo.heroList[j].lv;
			pBHeroListStruct.core1 = packet.body.actorList.heroInfo.heroList[j].core1;
			pBHeroListStruct.core2 = packet.body.actorList.heroInfo.heroList[j].core2;
			pBHeroListStruct.core3 = packet.body.actorList.heroInfo.heroList[j].core3;
			pBHeroListStruct.core4 = packet.body.actorList.heroInfo.heroList[j].core4;
			pBHeroListStruct.belong1 = packet.body.actorList.heroInfo.heroList[j].belong1;
			pBHeroListStruct.belong2 = packet.body.actorList.heroInfo.heroList[j].belong2;
			pBHeroListStruct.belong3 = packet.body.actorList.heroInfo.heroList[j].belong3;
			pBHeroListStruct.belong4 = packet.body.actorList.heroInfo.heroList[j].belong4;
			for (int k = 0; k < packet.body.actorList.heroInfo.heroList[j].skill.Count; k++)
			{
				GameData.PBUserSkillList pBUserSkillList = new GameData.PBUserSkillList();
				pBUserSkillList.ID = packet.body.actorList.heroInfo.heroList[j].skill[k].id;
				pBUserSkillList.ItemId = packet.body.actorList.heroInfo.heroList[j].skill[k].itemid;
				pBUserSkillList.Grade = packet.body.actorList.heroInfo.heroList[j].skill[k].skilllv;
				pBUserSkillList.Dress = packet.body.actorList.heroInfo.heroList[j].skill[k].flag;
				pBHeroListStruct.giftskill.Add(pBUserSkillList);
			}
			pBHeroListStruct.signlv = packet.body.actorList.heroInfo.heroList[j].signlv;
			pBHeroListStruct.sign1 = packet.body.actorList.heroInfo.heroList[j].sign1;
			pBHeroListStruct.sign2 = packet.body.actorList.heroInfo.heroList[j].sign2;
			pBHeroListStruct.sign3 = packet.body.actorList.heroInfo.heroList[j].sign3;
			pBHeroListStruct.sign4 = packet.body.actorList.heroInfo.heroList[j].sign4;
			pBHeroListStruct.sign5 = packet.body.actorList.heroInfo.heroList[j].sign5;
			pBHeroListStruct.sign6 = packet.body.actorList.heroInfo.heroList[j].sign6;
			HeroCommonFunctions.SaveLocalHeroData(pBHeroListStruct);
			heroEnemyList.HeroListInfo.Add(pBHeroListStruct);
		}
	}

	/// <summary>
	/// Returns the index in LocalHero.heroList whose ID equals the given item id, or -1. The luck
	/// checks use the result directly as an index, so each lineup hero's itemid must exist in
	/// LocalHero.
	/// </summary>
	private static int getIndexByItemId(int _ItemId)
	{
		for (int i = 0; i < GameManager.Instance.LocalHero.heroList.Count; i++)
		{
			if (GameManager.Instance.LocalHero.heroList[i].ID == _ItemId)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Maps an enemy hero's instance id to its itemid through heroEnemyList and returns 0 when the
	/// id is absent.
	/// </summary>
	private static int getItemIdById(int id)
	{
		for (int i = 0; i < heroEnemyList.HeroListInfo.Count; i++)
		{
			if (heroEnemyList.HeroListInfo[i].id == id)
			{
				return heroEnemyList.HeroListInfo[i].itemid;
			}
		}
		return 0;
	}

	/// <summary>
	/// Index of the LocalLuck row with the given ID, or -1.
	/// </summary>
	private static int getIndexByLuckyId(int luckyId)
	{
		for (int i = 0; i < GameManager.Instance.LocalLuck.luckList.Count; i++)
		{
			if (GameManager.Instance.LocalLuck.luckList[i].ID == luckyId)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// True when enemyLuck already holds the ID of LocalLuck row Index.
	/// </summary>
	private static bool isContainTheLuckTypeByIndex(int Index)
	{
		for (int i = 0; i < enemyLuck.luckList.Count; i++)
		{
			if (enemyLuck.luckList[i].ID == GameManager.Instance.LocalLuck.luckList[Index].ID)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Position inside enemyLuck of the ID from LocalLuck row _index, or -1; AddOrRemoveLuckyType
	/// uses it to remove that entry.
	/// </summary>
	private static int getIndexByIndex(int _index)
	{
		for (int i = 0; i < enemyLuck.luckList.Count; i++)
		{
			if (enemyLuck.luckList[i].ID == GameManager.Instance.LocalLuck.luckList[_index].ID)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Re-evaluates every LocalLuck row against the current enemy lineup, adding or removing IDs in
	/// enemyLuck. It reads battleHeroEnemyList and heroEnemyList, so DragEnemyMessage must have run
	/// first.
	/// </summary>
	private static void LuckyTypeByHeroId()
	{
		for (int i = 0; i < GameManager.Instance.LocalLuck.luckList.Count; i++)
		{
			TheLuckyTypeByLuckyId(i);
		}
	}

	/// <summary>
	/// Parses a row's Need string, whose first '|' part names the luck kind. An Icon 3 row becomes
	/// a whole-string position mask, with empty parts read as 0; "3|1|0|1" gives [3,1,0,1]. Kind
	/// "5" lists hero item ids after a ':' split. Other kinds read "type:num" pairs; "1|2:3|4:1"
	/// gives types [2,4] and nums [3,1]. Non-numeric parts make int.Parse throw.
	/// </summary>
	private static void TheLuckyTypeByLuckyId(int luckyIndex)
	{
		int index = luckyIndex;
		string need = GameManager.Instance.LocalLuck.luckList[index].Need;
		string[] needParts = need.Split('|');
		if (GameManager.Instance.LocalLuck.luckList[index].Icon == 3)
		{
			int[] positionMask = new int[needParts.Length];
			for (int i = 0; i < needParts.Length; i++)
			{
				if (needParts[i] == string.Empty)
				{
					positionMask[i] = 0;
				}
				else
				{
					positionMask[i] = int.Parse(needParts[i]);
				}
			}
			LuckGroupByLuckNeed(index, needParts[0], positionMask, null);
		}
		else if (needParts[0] == "5")
		{
			string[] heroItemIds = needParts[1].Split(':');
			bool isArouse = isFiveKindLuck(heroItemIds);
			AddOrRemoveLuckyType(isArouse, index);
		}
		else
		{
			int[] needTypes = new int[needParts.Length - 1];
			int[] needNums = new int[needParts.Length - 1];
			for (int j = 1; j < needParts.Length; j++)
			{
				string[] pair = needParts[j].Split(':');
				needTypes[j - 1] = int.Parse(pair[0]);
				needNums[j - 1] = int.Parse(pair[1]);
				// This call runs once per pair while later slots are still 0; the call after the
				// last pair sees the full arrays and is the one that leaves enemyLuck in its final
				// state.
				LuckGroupByLuckNeed(index, needParts[0], needTypes, needNums);
			}
		}
	}

	/// <summary>
	/// Kind "1" compares Camp, "2" Weapon, "3" lineup positions and "4" Quality. Any other kind
	/// string changes nothing. Kind "3" receives a null needNum, which isThirdKindLuck never reads.
	/// </summary>
	private static void LuckGroupByLuckNeed(int index, string _type, int[] needType, int[] needNum)
	{
		switch (_type)
		{
		case "1":
		{
			bool isArouse = isFristKindLuck(needType, needNum);
			AddOrRemoveLuckyType(isArouse, index);
			break;
		}
		case "2":
		{
			bool isArouse = isSecondKindLuck(needType, needNum);
			AddOrRemoveLuckyType(isArouse, index);
			break;
		}
		case "3":
		{
			bool isArouse = isThirdKindLuck(needType);
			AddOrRemoveLuckyType(isArouse, index);
			break;
		}
		case "4":
		{
			bool isArouse = isFourKindLuck(needType, needNum);
			AddOrRemoveLuckyType(isArouse, index);
			break;
		}
		}
	}

	/// <summary>
	/// Adds the row's ID only when the condition holds and the ID is not yet listed, and removes it
	/// only when it fails and is listed. Repeated calls therefore never duplicate an ID.
	/// </summary>
	private static void AddOrRemoveLuckyType(bool isArouse, int index)
	{
		bool isListed = isContainTheLuckTypeByIndex(index);
		if (isArouse)
		{
			if (!isListed)
			{
				GameData.PBLuckProperty pBLuckProperty = new GameData.PBLuckProperty();
				pBLuckProperty.ID = GameManager.Instance.LocalLuck.luckList[index].ID;
				enemyLuck.luckList.Add(pBLuckProperty);
			}
		}
		else if (isListed && getIndexByIndex(index) >= 0)
		{
			enemyLuck.luckList.RemoveAt(getIndexByIndex(index));
		}
	}

	/// <summary>
	/// For each required Quality it counts lineup heroes with that Quality and demands an exact
	/// match, not a minimum. With types [2] and nums [3], three heroes of Quality 2 pass but four
	/// fail.
	/// </summary>
	private static bool isFourKindLuck(int[] needType, int[] needNum)
	{
		int[] matchCounts = new int[needNum.Length];
		for (int i = 0; i < battleHeroEnemyList.BattleHeroList.Count; i++)
		{
			int index = getIndexByItemId(getItemIdById(battleHeroEnemyList.BattleHeroList[i].ID));
			for (int j = 0; j < needType.Length; j++)
			{
				if (GameManager.Instance.LocalHero.heroList[index].Quality == needType[j])
				{
					matchCounts[j]++;
				}
			}
		}
		for (int k = 0; k < matchCounts.Length; k++)
		{
			if (matchCounts[k] != needNum[k])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Slot 0 holds the kind code, so counting starts at 1. The lineup size must equal the number
	/// of slots set to 1, and every hero's Position must index a non-zero slot. With [3,1,0,1],
	/// heroes at positions 1 and 3 pass, while a hero at position 2 fails. Positions must be
	/// smaller than the mask length.
	/// </summary>
	private static bool isThirdKindLuck(int[] needType)
	{
		int neededPositions = 0;
		for (int i = 1; i < needType.Length; i++)
		{
			if (needType[i] == 1)
			{
				neededPositions++;
			}
		}
		if (battleHeroEnemyList.BattleHeroList.Count == neededPositions)
		{
			for (int j = 0; j < battleHeroEnemyList.BattleHeroList.Count; j++)
			{
				int position = battleHeroEnemyList.BattleHeroList[j].Position;
				if (needType[position] == 0)
				{
					return false;
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same exact-count rule as isFourKindLuck, compared on the hero's Weapon.
	/// </summary>
	private static bool isSecondKindLuck(int[] needType, int[] needNum)
	{
		int[] matchCounts = new int[needNum.Length];
		for (int i = 0; i < battleHeroEnemyList.BattleHeroList.Count; i++)
		{
			int index = getIndexByItemId(getItemIdById(battleHeroEnemyList.BattleHeroList[i].ID));
			for (int j = 0; j < needType.Length; j++)
			{
				if (GameManager.Instance.LocalHero.heroList[index].Weapon == needType[j])
				{
					matchCounts[j]++;
				}
			}
		}
		for (int k = 0; k < matchCounts.Length; k++)
		{
			if (matchCounts[k] != needNum[k])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Same exact-count rule as isFourKindLuck, compared on the hero's Camp.
	/// </summary>
	private static bool isFristKindLuck(int[] needType, int[] needNum)
	{
		int[] matchCounts = new int[needNum.Length];
		for (int i = 0; i < battleHeroEnemyList.BattleHeroList.Count; i++)
		{
			int index = getIndexByItemId(getItemIdById(battleHeroEnemyList.BattleHeroList[i].ID));
			for (int j = 0; j < needType.Length; j++)
			{
				if (GameManager.Instance.LocalHero.heroList[index].Camp == needType[j])
				{
					matchCounts[j]++;
				}
			}
		}
		for (int k = 0; k < matchCounts.Length; k++)
		{
			if (matchCounts[k] != needNum[k])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Each listed item id must appear at least once in the lineup, and extra heroes do not matter.
	/// With ids ["101","102"], a lineup holding 101, 102 and 103 passes, while one holding only 101
	/// fails.
	/// </summary>
	private static bool isFiveKindLuck(string[] needType)
	{
		int[] matchCounts = new int[needType.Length];
		for (int i = 0; i < battleHeroEnemyList.BattleHeroList.Count; i++)
		{
			for (int j = 0; j < needType.Length; j++)
			{
				if (getItemIdById(battleHeroEnemyList.BattleHeroList[i].ID) == int.Parse(needType[j]))
				{
					matchCounts[j]++;
				}
			}
		}
		for (int k = 0; k < matchCounts.Length; k++)
		{
			if (matchCounts[k] < 1)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Linear search of the enemy lineup for the hero id; DragEnemyMessage calls it as its filter.
	/// </summary>
	public static bool isBattleTheHero(int id)
	{
		for (int i = 0; i < battleHeroEnemyList.BattleHeroList.Count; i++)
		{
			if (battleHeroEnemyList.BattleHeroList[i].ID == id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Loads the prefab from Resources by name, instantiates it under parent at zero local position
	/// and unit scale, and gives the root and every descendant an SZUIRenderQueue set to
	/// _renderQueue. The recursive SetEffectDepth handles only children, so the root is set here. A
	/// ParticleScaler with particleScale 2 is then added.
	/// </summary>
	public static GameObject LoadNGUIEffect(string name, Transform parent, int _renderQueue)
	{
		GameObject prefab = Resources.Load(name) as GameObject;
		GameObject effect = Object.Instantiate(prefab) as GameObject;
		effect.transform.parent = parent;
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localScale = Vector3.one;
		SZUIRenderQueue renderQueue = (SZUIRenderQueue)effect.AddComponent("SZUIRenderQueue");
		renderQueue = (SZUIRenderQueue)effect.GetComponent(typeof(SZUIRenderQueue));
		renderQueue.renderQueue = _renderQueue;
		SetEffectDepth(effect.transform, _renderQueue);
		effect.AddComponent<ParticleScaler>().particleScale = 2f;
		return effect;
	}

	/// <summary>
	/// Walks the hierarchy depth-first under _effect, reusing an existing SZUIRenderQueue or adding
	/// one, so each descendant ends up with exactly _renderQueue. The transform passed in is not
	/// changed itself.
	/// </summary>
	public static void SetEffectDepth(Transform _effect, int _renderQueue)
	{
		for (int i = 0; i < _effect.childCount; i++)
		{
			if (_effect.GetChild(i).gameObject.GetComponent<SZUIRenderQueue>() == null)
			{
				SZUIRenderQueue sZUIRenderQueue = (SZUIRenderQueue)_effect.GetChild(i).gameObject.AddComponent("SZUIRenderQueue");
				sZUIRenderQueue = (SZUIRenderQueue)_effect.GetChild(i).gameObject.GetComponent(typeof(SZUIRenderQueue));
				sZUIRenderQueue.renderQueue = _renderQueue;
			}
			else
			{
				_effect.GetChild(i).gameObject.GetComponent<SZUIRenderQueue>().renderQueue = _renderQueue;
			}
			SetEffectDepth(_effect.GetChild(i), _renderQueue);
		}
	}

	/// <summary>
	/// Moves every descendant to the layer with the given name, recursing depth-first; the
	/// transform passed in keeps its own layer.
	/// </summary>
	public static void SetEffectLayer(Transform _effect, string name)
	{
		for (int i = 0; i < _effect.childCount; i++)
		{
			_effect.GetChild(i).gameObject.layer = LayerMask.NameToLayer(name);
			SetEffectLayer(_effect.GetChild(i), name);
		}
	}

	/// <summary>
	/// Splits a value into three groups of four decimal digits, counted in units of 10^8, 10^4 and
	/// 1. For example, 1234567890 gives trillions = 12, hundredMillions = 3456 and tenThousands = 7890, shown as
	/// "12兆3456亿7890万". A group that is zero is left out of the text. When all three groups are
	/// zero, the label shows "0".
	/// </summary>
	public static void ShowPropertyMessage(UILabel _label, int num)
	{
		int trillions = num / 100000000;
		int hundredMillions = num % 100000000 / 10000;
		int tenThousands = num % 100000000 % 10000;
		// C# division keeps the sign of num, so a negative value gives negative groups that still
		// count as non-zero; -5 shows as "-5万".
		if (trillions != 0 && hundredMillions != 0 && tenThousands != 0)
		{
			_label.text = trillions + "兆" + hundredMillions + "亿" + tenThousands + "万";
		}
		else if (trillions != 0 && hundredMillions != 0 && tenThousands == 0)
		{
			_label.text = trillions + "兆" + hundredMillions + "亿";
		}
		else if (trillions != 0 && hundredMillions == 0 && tenThousands != 0)
		{
			_label.text = trillions + "兆" + tenThousands + "万";
		}
		else if (trillions == 0 && hundredMillions != 0 && tenThousands != 0)
		{
			_label.text = hundredMillions + "亿" + tenThousands + "万";
		}
		else if (trillions != 0 && hundredMillions == 0 && tenThousands == 0)
		{
			_label.text = trillions + "兆";
		}
		else if (trillions == 0 && hundredMillions != 0 && tenThousands == 0)
		{
			_label.text = hundredMillions + "亿";
		}
		else if (trillions == 0 && hundredMillions == 0 && tenThousands != 0)
		{
			_label.text = tenThousands + "万";
		}
		else
		{
			_label.text = "0";
		}
	}

	/// <summary>
	/// nowprice of the first trade with this itemid, or 0 when none exists, so an unknown item and
	/// a zero price look the same.
	/// </summary>
	public static int GetSellPiceByItemId(int itemid)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.SellInfo.onetrade.Count; i++)
		{
			if (instance.SellInfo.onetrade[i].itemid == itemid)
			{
				return instance.SellInfo.onetrade[i].nowprice;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the stored trade object itself, so changes to it show in SellInfo; returns null when
	/// there is no match.
	/// </summary>
	public static GameData.OneTrade GetSellItemByItemId(int itemid)
	{
		GameManager instance = GameManager.Instance;
		for (int i = 0; i < instance.SellInfo.onetrade.Count; i++)
		{
			if (instance.SellInfo.onetrade[i].itemid == itemid)
			{
				return instance.SellInfo.onetrade[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Index in LocalCargo.CargoList whose ID matches, or -1.
	/// </summary>
	public static int GetSellIndexByItemId(int itemid)
	{
		GameData.PBCargo localCargo = GameManager.Instance.LocalCargo;
		for (int i = 0; i < localCargo.CargoList.Count; i++)
		{
			if (localCargo.CargoList[i].ID == itemid)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Clears and refills SellRankInfo in packet order, copying each row into a new protocol
	/// object; body.traderank must be non-null.
	/// </summary>
	public static void UpdateSellRankMessage(lolprotocol.SCPackage packet)
	{
		GameManager instance = GameManager.Instance;
		instance.SellRankInfo.onerank.Clear();
		for (int i = 0; i < packet.body.traderank.onerank.Count; i++)
		{
			lolprotocol.OneTradeRank oneTradeRank = new lolprotocol.OneTradeRank();
			oneTradeRank.name = packet.body.traderank.onerank[i].name;
			oneTradeRank.rank = packet.body.traderank.onerank[i].rank;
			oneTradeRank.totalcash = packet.body.traderank.onerank[i].totalcash;
			oneTradeRank.uin = packet.body.traderank.onerank[i].uin;
			oneTradeRank.graderank = packet.body.traderank.onerank[i].graderank;
			instance.SellRankInfo.onerank.Add(oneTradeRank);
		}
	}

	/// <summary>
	/// Replaces SellInfo with a fresh object, so holders of the old one keep stale data.
	/// propertyTotal is computed only after both onetrade and onebuytrade are rebuilt, because
	/// CalculateCargoTotalNum reads both. The open sell page is refreshed, and the gem cost
	/// applied, only when that page exists.
	/// </summary>
	public static void UpdateSellMessage(lolprotocol.SCPackage packet)
	{
		GameManager instance = GameManager.Instance;
		instance.SellInfo = new GameData.PBUserTradeInfo();
		instance.SellInfo.cash = packet.body.tradeinfo.cash;
		instance.SellInfo.exchangemoney = packet.body.tradeinfo.exchangemoney;
		instance.SellInfo.lastrank = packet.body.tradeinfo.lastrank;
		instance.SellInfo.lefttime = packet.body.tradeinfo.lefttime;
		instance.SellInfo.rank = packet.body.tradeinfo.rank;
		instance.SellInfo.freelefttime = packet.body.tradeinfo.freelefttime;
		instance.SellInfo.onetrade.Clear();
		for (int i = 0; i < packet.body.tradeinfo.onetrade.Count; i++)
		{
			GameData.OneTrade oneTrade = new GameData.OneTrade();
			oneTrade.itemid = packet.body.tradeinfo.onetrade[i].itemid;
			oneTrade.lastprice = packet.body.tradeinfo.onetrade[i].lastprice;
			oneTrade.nowprice = packet.body.tradeinfo.onetrade[i].nowprice;
			instance.SellInfo.onetrade.Add(oneTrade);
		}
		instance.SellInfo.oneradio.Clear();
		for (int j = 0; j < packet.body.tradeinfo.oneradio.Count; j++)
		{
			GameData.OneRadio oneRadio = new GameData.OneRadio();
			oneRadio.itemid = packet.body.tradeinfo.oneradio[j].itemid;
			oneRadio.itemnum = packet.body.tradeinfo.oneradio[j].itemnum;
			oneRadio.money = packet.body.tradeinfo.oneradio[j].money;
			oneRadio.name = packet.body.tradeinfo.oneradio[j].name;
			oneRadio.tradetype = packet.body.tradeinfo.oneradio[j].tradetype;
			instance.SellInfo.oneradio.Add(oneRadio);
		}
		instance.SellInfo.onebuytrade.Clear();
		for (int k = 0; k < packet.body.tradeinfo.onebuytrade.Count; k++)
		{
			GameData.OneBuyTradeItem oneBuyTradeItem = new GameData.OneBuyTradeItem();
			oneBuyTradeItem.buyprice = packet.body.tradeinfo.onebuytrade[k].buyprice;
			oneBuyTradeItem.id = packet.body.tradeinfo.onebuytrade[k].id;
			oneBuyTradeItem.itemid = packet.body.tradeinfo.onebuytrade[k].itemid;
			oneBuyTradeItem.isSelled = 0;
			// Bought items are tagged with flag 10, 11, 12 and so on in packet order.
			oneBuyTradeItem.flag = k + 10;
			instance.SellInfo.onebuytrade.Add(oneBuyTradeItem);
		}
		GameManager.Instance.StartSellTimeCountDown();
		propertyTotal = instance.SellInfo.cash + CalculateCargoTotalNum();
		// Unity's bool conversion on GameObject tests whether the object exists, so a missing page
		// skips the refresh and the gem deduction.
		if ((bool)GameObject.Find("SellPagePanel(Clone)"))
		{
			SellPageControl sellPage = GameObject.Find("SellPagePanel(Clone)").GetComponent<SellPageControl>();
			sellPage.ShowTimeLabelMessage();
			sellPage.UpdateSellMessageControl();
			sellPage.ControlRefreshBtnMessage();
			sellPage.UpdateRedioMessageControl();
			if (isCostGem)
			{
				instance.UserInfo.diamond -= instance.LocalBusiness.BusinessList[0].Diamond;
				instance.UserInfo.wishPoint += instance.LocalBusiness.BusinessList[0].Diamond;
			}
		}
	}

	/// <summary>
	/// Adds, for each bought item, the nowprice of the first trade with the same itemid. Bought
	/// items with no trade add nothing. Two bought items priced 50 and one priced 30 give 130. It
	/// also assigns myGameManager as a side effect.
	/// </summary>
	public static int CalculateCargoTotalNum()
	{
		myGameManager = GameManager.Instance;
		int cargoTotal = 0;
		for (int i = 0; i < myGameManager.SellInfo.onebuytrade.Count; i++)
		{
			for (int j = 0; j < myGameManager.SellInfo.onetrade.Count; j++)
			{
				if (myGameManager.SellInfo.onetrade[j].itemid == myGameManager.SellInfo.onebuytrade[i].itemid)
				{
					cargoTotal += myGameManager.SellInfo.onetrade[j].nowprice * 1;
					break;
				}
			}
		}
		return cargoTotal;
	}

	/// <summary>
	/// A packet without reportlist keeps the old reports. Otherwise ArenaReportInfo is replaced by
	/// a new object filled in packet order, with vip taken from m_iRicalvip.
	/// </summary>
	public static void UpdateArenaReport(lolprotocol.SCPackage packet)
	{
		if (packet.body.reportlist == null)
		{
			return;
		}
		GameManager.Instance.ArenaReportInfo = new GameData.UserSportReport();
		for (int i = 0; i < packet.body.reportlist.onereport.Count; i++)
		{
			GameData.OneUserSportReport oneUserSportReport = new GameData.OneUserSportReport();
			oneUserSportReport.m_iAftSportExp = packet.body.reportlist.onereport[i].m_iAftSportExp;
			oneUserSportReport.m_iPreSportExp = packet.body.reportlist.onereport[i].m_iPreSportExp;
			oneUserSportReport.m_iResult = packet.body.reportlist.onereport[i].m_iResult;
			oneUserSportReport.m_iRicalAftSportExp = packet.body.reportlist.onereport[i].m_iRicalAftSportExp;
			oneUserSportReport.m_iRicalPreSportExp = packet.body.reportlist.onereport[i].m_iRicalPreSportExp;
			oneUserSportReport.m_iRivalLv = packet.body.reportlist.onereport[i].m_iRivalLv;
			oneUserSportReport.m_iRivalName = packet.body.reportlist.onereport[i].m_iRivalName;
			oneUserSportReport.m_iRivalResID = packet.body.reportlist.onereport[i].m_iRivalResID;
			oneUserSportReport.m_iTime = packet.body.reportlist.onereport[i].m_iTime;
			oneUserSportReport.m_uiRivalUin = packet.body.reportlist.onereport[i].m_uiRivalUin;
			oneUserSportReport.vip = packet.body.reportlist.onereport[i].m_iRicalvip;
			GameManager.Instance.ArenaReportInfo.onereport.Add(oneUserSportReport);
		}
	}

	/// <summary>
	/// Adds a TweenScale, then configures the one GetComponent returns, so parent should carry no
	/// TweenScale before the call. The four handled types set a start scale and a curve that
	/// overshoots past 1 before settling at 1 from about a third of the way in. Other types get the
	/// component with only updateTable set.
	/// </summary>
	public static void AddTweenScale(GameObject parent, SurfaceType _type)
	{
		parent.AddComponent("TweenScale");
		TweenScale tweenScale = parent.GetComponent<TweenScale>();
		tweenScale.updateTable = true;
		switch (_type)
		{
		case SurfaceType.Middle_small_page:
			tweenScale.from = new Vector3(0.7f, 0.7f, 1f);
			tweenScale.to = Vector3.one;
			tweenScale.animationCurve = new AnimationCurve(new Keyframe(0f, -1f), new Keyframe(0.1283f, 1.784f), new Keyframe(0.199f, 0.687f), new Keyframe(0.2668f, 1.089f), new Keyframe(0.3293f, 1f), new Keyframe(1f, 1f));
			break;
		case SurfaceType.Horizontal_page:
			tweenScale.from = new Vector3(1f, 0f, 1f);
			tweenScale.to = Vector3.one;
			tweenScale.animationCurve = new AnimationCurve();
			tweenScale.animationCurve.AddKey(new Keyframe(0f, -2.46f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.164f, 1.81f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.288f, 0.56f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.374f, 1.27f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.446f, 1f));
			tweenScale.animationCurve.AddKey(new Keyframe(1f, 1f));
			break;
		case SurfaceType.Vertical_page:
			tweenScale.from = new Vector3(0f, 1f, 1f);
			tweenScale.to = Vector3.one;
			tweenScale.animationCurve = new AnimationCurve();
			tweenScale.animationCurve.AddKey(new Keyframe(0f, 0f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.097f, 1.158f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.142f, 0.418f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.225f, 1.34f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.281f, 0.905f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.328f, 1.061f));
			tweenScale.animationCurve.AddKey(new Keyframe(0.384f, 1f));
			tweenScale.animationCurve.AddKey(new Keyframe(1f, 1f));
			break;
		case SurfaceType.Special_page3:
			tweenScale.from = new Vector3(0f, 1f, 1f);
			tweenScale.to = Vector3.one;
			tweenScale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.028f), new Keyframe(0.1637f, 1.125f), new Keyframe(0.2891f, 0.959f), new Keyframe(0.3751f, 1.003f), new Keyframe(0.4455f, 1f), new Keyframe(1f, 1f));
			break;
		}
	}

	/// <summary>
	/// Decides whether the stage at MapList[index] may be entered, and assigns myGameManager first
	/// because the helpers it calls read it. A stage already fought is always open. A group's first
	/// stage follows the difficulty and seat rules below. A later stage opens when it is the next
	/// ID after the last attack record of its seat and difficulty, and that record has stars.
	/// </summary>
	public static bool JudgeTheBoutIsOpen(int index)
	{
		myGameManager = GameManager.Instance;
		bool fought = isBattleTheBout(index);
		if (fought)
		{
			return true;
		}
		int difficulty = myGameManager.LocalMap.MapList[index].Difficulty;
		int seat = myGameManager.LocalMap.MapList[index].Seat;
		// The stage starts a new group when its difficulty or seat differs from the entry just
		// before it in LocalMap. The first entry always starts a new group; otherwise this check
		// reads index - 1.
		if (index == 0 || myGameManager.LocalMap.MapList[index].Difficulty != myGameManager.LocalMap.MapList[index - 1].Difficulty || myGameManager.LocalMap.MapList[index].Seat != myGameManager.LocalMap.MapList[index - 1].Seat)
		{
			// Difficulty 1 opens on seat 1. On any other seat it needs the previous seat's
			// difficulty-1 stages all cleared, and otherwise falls through to false.
			if (difficulty == 1)
			{
				if (seat == 1)
				{
					return true;
				}
				if (isAllBoutBattle(seat - 1))
				{
					return true;
				}
			}
			else
			{
				// A higher difficulty opens only when the same seat has full stars on the
				// difficulty one below it.
				if (isFullStarTheDifficulty(seat, difficulty - 1))
				{
					return true;
				}
				return false;
			}
		}
		else
		{
			for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
			{
				if (myGameManager.BattleInfo.battle[i].bid == seat)
				{
					for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
					{
						if (myGameManager.BattleInfo.battle[i].battleType[j].type == difficulty)
						{
							// The attack list for this seat and difficulty must be non-empty,
							// because count - 1 is used as an index.
							int count = myGameManager.BattleInfo.battle[i].battleType[j].attack.Count;
							// For example, a last record with bid 1005 and starlv 2 opens the
							// stage with ID 1006, while a starlv of 0 keeps it closed.
							if (myGameManager.LocalMap.MapList[index].ID == myGameManager.BattleInfo.battle[i].battleType[j].attack[count - 1].bid + 1 && myGameManager.BattleInfo.battle[i].battleType[j].attack[count - 1].starlv > 0)
							{
								return true;
							}
							break;
						}
					}
					break;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when an attack record exists for the stage's ID under its seat and difficulty. Only the
	/// first BattleInfo entry with that seat is examined.
	/// </summary>
	public static bool isBattleTheBout(int index)
	{
		for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
		{
			if (myGameManager.BattleInfo.battle[i].bid != myGameManager.LocalMap.MapList[index].Seat)
			{
				continue;
			}
			for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
			{
				if (myGameManager.BattleInfo.battle[i].battleType[j].type == myGameManager.LocalMap.MapList[index].Difficulty)
				{
					for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++)
					{
						if (myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == myGameManager.LocalMap.MapList[index].ID)
						{
							return true;
						}
					}
					break;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// A seat counts as fully cleared at difficulty 1 when its record count equals the number of
	/// difficulty-1 stages LocalMap lists for it, and the last record has at least one star. For
	/// example, 8 stages with 8 records and a last starlv of 1 pass.
	/// </summary>
	public static bool isAllBoutBattle(int seat)
	{
		for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
		{
			if (myGameManager.BattleInfo.battle[i].bid != seat)
			{
				continue;
			}
			for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
			{
				if (myGameManager.BattleInfo.battle[i].battleType[j].type == 1)
				{
					int count = myGameManager.BattleInfo.battle[i].battleType[j].attack.Count;
					if (count == getTheChapterBoutNum(seat, 1) && myGameManager.BattleInfo.battle[i].battleType[j].attack[count - 1].starlv > 0)
					{
						return true;
					}
					break;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Counts LocalMap stages with the given seat and difficulty; other checks compare this count
	/// against server records.
	/// </summary>
	public static int getTheChapterBoutNum(int seat, int difficulty)
	{
		int boutCount = 0;
		for (int i = 0; i < myGameManager.LocalMap.MapList.Count; i++)
		{
			if (myGameManager.LocalMap.MapList[i].Seat == seat && myGameManager.LocalMap.MapList[i].Difficulty == difficulty)
			{
				boutCount++;
			}
		}
		return boutCount;
	}

	/// <summary>
	/// Full stars means the starlv sum equals 3 times the stage count, so 5 stages need 15. When
	/// the seat has no record, the sum is 0, and the check passes only when LocalMap lists no
	/// stages for it.
	/// </summary>
	public static bool isFullStarTheDifficulty(int seat, int difficulty)
	{
		int starTotal = 0;
		for (int i = 0; i < myGameManager.BattleInfo.battle.Count; i++)
		{
			if (myGameManager.BattleInfo.battle[i].bid != seat)
			{
				continue;
			}
			for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
			{
				if (myGameManager.BattleInfo.battle[i].battleType[j].type == difficulty)
				{
					for (int k = 0; k < myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++)
					{
						starTotal += myGameManager.BattleInfo.battle[i].battleType[j].attack[k].starlv;
					}
					break;
				}
			}
			break;
		}
		if (starTotal == 3 * getTheChapterBoutNum(seat, difficulty))
		{
			return true;
		}
		return false;
	}
}
