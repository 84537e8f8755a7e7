/*
 * Rebuilds client-side activity and achievement lists from server packets and table rows.
 * Achievements are grouped by their Need condition and sorted by id. Cumulative activities get a
 * reached flag and a claimed flag for each tier. Buy-gift rows are read as five fixed slots. The
 * GameManager lists are cleared and refilled in place, so existing references see the new
 * contents.
 */
using System.Collections.Generic;
using GameData;
using lolprotocol;

/// <summary>
/// 活动(抵金)和成就数据的整理
/// </summary>
public class DoinjPageHelp
{
	/// <summary>
	/// 当前抵购有礼活动的 5 个礼包(下标 = buyid - 1)
	/// </summary>
	public static List<doinjSaleGiftStruct> DoinjSaleGiftList = new List<doinjSaleGiftStruct>();

	/// <summary>
	/// 成就列表：同一条件(Need 去掉最后的目标值)的成就归为一组，组内按 id 排序，第一个是当前显示的成就
	/// </summary>
	public static void GetAchieveList(SCPackage packet)
	{
		List<AchieveTypeStruct> achievelist = GameManager.Instance.AchieveList.achievelist;
		achievelist.Clear();
		// Groups are keyed by condition text, and achievelist keeps the order in which each group
		// first appears in the packet.
		Dictionary<string, AchieveTypeStruct> groups = new Dictionary<string, AchieveTypeStruct>();
		foreach (OneActivityInfo info in packet.body.achievementlist.oneinfo)
		{
			oneAchieveStruct achieve = new oneAchieveStruct();
			achieve.id = info.id;
			achieve.val = info.val;
			achieve.canGet = info.flag;
			string need = GetExcelLocalStruct.GetAchieveProperty(info.id).Need;
			// Example: Need "3|5|100" gives the key "3|5". A Need without '|' is its own key.
			string key = need.Contains("|") ? need.Substring(0, need.LastIndexOf('|')) : need;
			AchieveTypeStruct group;
			if (!groups.TryGetValue(key, out group))
			{
				group = new AchieveTypeStruct();
				groups.Add(key, group);
				achievelist.Add(group);
			}
			group.achieve.Add(achieve);
		}
		int canGetCount = 0;
		foreach (AchieveTypeStruct group in achievelist)
		{
			// Groups are created only when an entry is added, so they are never empty. After
			// sorting, index 0 holds the lowest id.
			group.achieve.Sort((a, b) => a.id.CompareTo(b.id));
			// Only the first achievement of each group counts toward the claimable total.
			if (group.achieve[0].canGet == 1)
			{
				canGetCount++;
			}
		}
		GameManager.Instance.UserInfo.AchieveInfoCount = canGetCount;
	}

	/// <summary>
	/// 累计活动：每档奖励按表中 Need 的顺序，giftid 从 1 开始
	/// </summary>
	public static void handleSeverDate(List<SCOneServerAct> seract)
	{
		List<TotaldoinjStruct> list = GameManager.Instance.TotaldoinjList.totaldoinjList;
		list.Clear();
		foreach (SCOneServerAct act in seract)
		{
			TotaldoinjStruct one = new TotaldoinjStruct();
			one.actid = act.actid;
			one.val = act.val;
			// Empty pieces are skipped, but the index still advances, so giftid follows the
			// position in the string. Example: "100||300" gives gifts 1 and 3.
			string[] needArray = HeroCommonFunctions.GetStringsByString(GetExcelLocalStruct.GetDoingServerProperty(act.actid).Need, '|');
			for (int i = 0; i < needArray.Length; i++)
			{
				if (needArray[i] == string.Empty)
				{
					continue;
				}
				TotoalDoinjOneAct gift = new TotoalDoinjOneAct();
				gift.giftid = i + 1;
				// Example: val 250 with Need "100|300" marks gift 1 as reached and gift 2 as not
				// reached. int.Parse throws on text that isn't a number.
				gift.isTotal = one.val >= int.Parse(needArray[i]) ? 1 : 0;
				// A gift is claimed when the server's getid list contains its giftid.
				gift.hasGet = act.getid.Contains(gift.giftid) ? 1 : 0;
				one.actGiftInfo.Add(gift);
			}
			list.Add(one);
		}
	}

	/// <summary>
	/// 抵购有礼活动里有几个礼包(bag 不为 0 的)
	/// </summary>
	public static int GetBuyGiftCout(PBDoingsaleProperty property)
	{
		int count = 0;
		// Always checks all five slots and counts those whose bag id isn't 0.
		for (int i = 0; i < 5; i++)
		{
			if (GetDoinsalegiftStruct(i, property).giftid != 0)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// 第 index 个礼包(0~4 对应表中 bag1~bag5, price1~price5, amount1~amount5)
	/// </summary>
	public static doinjSaleGiftStruct GetDoinsalegiftStruct(int index, PBDoingsaleProperty property)
	{
		doinjSaleGiftStruct gift = new doinjSaleGiftStruct();
		// An index outside 0 to 4 returns a gift with its fields left at their defaults.
		switch (index)
		{
			case 0:
				gift.giftid = property.bag1; gift.price = property.price1; gift.amount = property.amount1;
				break;
			case 1:
				gift.giftid = property.bag2; gift.price = property.price2; gift.amount = property.amount2;
				break;
			case 2:
				gift.giftid = property.bag3; gift.price = property.price3; gift.amount = property.amount3;
				break;
			case 3:
				gift.giftid = property.bag4; gift.price = property.price4; gift.amount = property.amount4;
				break;
			case 4:
				gift.giftid = property.bag5; gift.price = property.price5; gift.amount = property.amount5;
				break;
		}
		return gift;
	}
}
