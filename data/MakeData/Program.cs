// Writes the .pbd tables and Version/LevelVersion.xml that the game reads from StreamingAssets.
// Run from the checkout root: dotnet run --project data/MakeData [-- OUTDIR]
// Ids agree across tables: heroes 10000xx, equipment 11110xx, skills 13000xx, items 14000xx,
// hero souls 17000xx, monsters 9100xx (the scripted first battle) and 9200xx, stages 1110x (chapter 1, as the tutorial names them).
using System.IO;
using GameData;

static class Program
{
	static string dir;

	static void Main(string[] args)
	{
		dir = args.Length > 0 ? args[0] : "Assets/StreamingAssets";
		Directory.CreateDirectory(dir + "/PBData");
		Directory.CreateDirectory(dir + "/Version");
		// ChannelManager picks one of the two by its networkIP; both name the local game server.
		Write("PBServerName1", Servers());
		Write("PBServerName2", Servers());
		Write("PBLv", Levels());
		// LoadingPageControl.initGameData reads these, in this order.
		Write("PBDoingallsever", new PBDoingallsever());
		Write("PBDoingsale", new PBDoingsale());
		Write("PBGuide", new PBGuide());
		Write("PBDoinj", new PBDoinj());
		Write("PBPlayOpen", PlayOpen());
		Write("PBPush", new PBPush());
		Write("PBWishTree", new PBWishTree { PBWishTreeList = { new PBWishTreeProperty { ID = 1, Number = 5, CD = 600, Point = "10|20|40|80" } } });
		Write("PBSounds", new PBSounds());
		Write("PBShield", new PBShield());
		Write("PBTips", new PBTips { PBTipsList = { new PBTipsProperty { text = "体力每5分钟恢复1点" } } });
		Write("PBUpLv", new PBUpLv());
		Write("PBCargo", new PBCargo());
		Write("PBBusiness", new PBBusiness { BusinessList = { new PBBusinessProperty { GoodsType = "粮食|布匹|铁器", TreasureType = "青铜|白银|黄金|", Diamond = 10, ShareRatio = 10, ParA = 1, ParB = 1, GiveNum = 2, GiveTime = 3600 } } });
		Write("PBAchievement", new PBAchievement());
		Write("PBRecord", SignIn());
		Write("PBNovice", new PBNovice { NoviceList = { new PBNoviceProperty { ID = 1, Restart = 1 } } });
		Write("PBProType", new PBProType());
		Write("PBLevyReward", new PBLevyReward());
		// Land war: three challenges a day, 120 s a fight, the fight's background drawn from Map (never its last two)
		Write("PBLevy", new PBLevy { LevyList = { new PBLevyProperty { ID = 1, ChallengeNum = 3, Money = 1000, Map = "scene01_01|scene01_02|scene01_03", LimitTime = 120000 } } });
		Write("PBShop", Shop());
		Write("PBVip", Vip());
		Write("PBCamp", new PBCamp());
		Write("PBSport", new PBSport());
		// Honor shop (arena): goods bought with honor, LimitNum a day, CD seconds between buys
		Write("PBHonor", new PBHonor { HonorList = {
			new PBHonorProperty { ID = 1, ItemID = 1400001, ItemNum = 5, ItemPrice = 100, LimitNum = 5, CD = 0, Speak = "经验药水" },
			new PBHonorProperty { ID = 2, ItemID = 1400009, ItemNum = 2, ItemPrice = 300, LimitNum = 3, CD = 3600, Speak = "小将星石" } } });
		Write("PBSportGift", new PBSportGift());
		Write("PBSportLv", new PBSportLv());
		// Rune land: the stones a plot offers; each yields ItemNum of ItemID after PickTime seconds
		Write("PBSignmine", new PBSignmine { SignmineList = {
			new PBSignmineProperty { ID = 1, Name = "青铜符石", Quality = 1, Icon = 1400009, ItemID = 1400009, ItemNum = 5, PickTime = 60 },
			new PBSignmineProperty { ID = 2, Name = "白银符石", Quality = 2, Icon = 1400009, ItemID = 1400009, ItemNum = 10, PickTime = 120 },
			new PBSignmineProperty { ID = 3, Name = "黄金符石", Quality = 3, Icon = 1400010, ItemID = 1400010, ItemNum = 5, PickTime = 300 } } });
		Write("PBStarTree", new PBStarTree());
		Write("PBSignChip", new PBSignChip());
		// Runes (符文, 18xxxxx): Type is the slot kind a rune fits; upgrade costs BaseSign × CostRide^lv smelt points; FuseNum runes fuse into one
		Write("PBSign", new PBSign { SignList = {
			new PBSignProperty { ID = 1821001, Name = "攻击符文", Quality = 1, Icon = 1821001, Type = 1, AddType = 2, AddValue = 10, UpAdd = 5, BaseSign = 100, BaseSoul = 10, CostRide = 1.5f, FuseNum = 3, Exchange = 50, Speak = "物攻+10" },
			new PBSignProperty { ID = 1821002, Name = "生命符文", Quality = 1, Icon = 1821002, Type = 2, AddType = 1, AddValue = 50, UpAdd = 20, BaseSign = 100, BaseSoul = 10, CostRide = 1.5f, FuseNum = 3, Exchange = 50, Speak = "生命+50" },
			new PBSignProperty { ID = 1821003, Name = "防御符文", Quality = 1, Icon = 1821003, Type = 3, AddType = 4, AddValue = 10, UpAdd = 5, BaseSign = 100, BaseSoul = 10, CostRide = 1.5f, FuseNum = 3, Exchange = 50, Speak = "物防+10" } } });
		// Core equipment and bound skills that HERO_CHANGE_CORE / HERO_CHANGE_BELONG deal a hero: the bonus counts while the hero wears that equipment / skill
		Write("PBBelongSkill", new PBBelongSkill { BelongSkillList = {
			new PBBelongSkillProperty { ID = 1, SkillId = 1300002, AddType = 1, AddValue = 50 },
			new PBBelongSkillProperty { ID = 2, SkillId = 1300003, AddType = 2, AddValue = 10 },
			new PBBelongSkillProperty { ID = 3, SkillId = 1300004, AddType = 3, AddValue = 10 } } });
		Write("PBCoreEquip", new PBCoreEquip { CoreEquipList = {
			new PBCoreEquipProperty { ID = 1, EquipId = 1111001, AddType = 2, AddValue = 10 },
			new PBCoreEquipProperty { ID = 2, EquipId = 1111002, AddType = 4, AddValue = 10 },
			new PBCoreEquipProperty { ID = 3, EquipId = 1111003, AddType = 1, AddValue = 50 } } });
		Write("PBEquip", Equip());
		// One row a hero quality (ID); AddStar (star chips a step) and StarExp (exp to the next star) by star grade
		Write("PBUpStars", new PBUpStars { UpStarsList = {
			new PBUpStarsProperty { ID = 1, AddExp = 10, AddStar = "0|10|20|40|80|160|", StarExp = "0|20|40|80|160|320|" },
			new PBUpStarsProperty { ID = 2, AddExp = 10, AddStar = "0|20|40|80|160|320|", StarExp = "0|30|60|120|240|480|" },
			new PBUpStarsProperty { ID = 3, AddExp = 10, AddStar = "0|30|60|120|240|480|", StarExp = "0|40|80|160|320|640|" } } });
		Write("PBItem", Items());
		Write("PBSkill", Skills());
		Write("PBHero", Heroes());
		// Help pages by the id their page opens (1 main and chat, 10 arena); "|" breaks a line
		Write("PBHelp", new PBHelp { HelpList = {
			new PBHelpProperty { ID = 1, Name = "游戏帮助", HelpText = "点击建筑进入各个玩法|体力每5分钟恢复1点" },
			new PBHelpProperty { ID = 10, Name = "竞技场", HelpText = "每天可挑战10次|胜利获得荣誉, 可在荣誉商城兑换道具" } } });
		Write("PBFator", Factors());
		// Fates (bonds) every hero lists in its Fate field; Need "5|id:id" asks for those heroes in the team, "1|camp:n" for n heroes of one camp; Icon is that need type
		Write("PBLuck", new PBLuck { luckList = {
			new PBLuckProperty { ID = 1, Name = "桃园结义", Type = 2, Icon = 5, Need = "5|1000003:1000004", AddType = 2, AddRatio = 0.1f, Speak = "关羽、张飞同时上阵, 物攻+10%" },
			new PBLuckProperty { ID = 2, Name = "同心", Type = 1, Icon = 1, Need = "1|2:3", AddType = 1, AddRatio = 0.1f, Speak = "三名同阵营英雄上阵, 生命+10%" } } });
		Write("PBMap", Stages());
		Write("PBDrop", new PBDrop());
		Write("PBDrama", Drama());
		Write("PBAltar", Altars());
		Write("PBHeroSoul", Souls());
		Write("PBEquipChip", new PBEquipChip());
		Write("PBMonster", Monsters());
		Write("PBHeres", new PBHeres());
		Write("PBTimeReward", new PBTimeReward());
		Write("PBSkillChip", new PBSkillChip());
		Write("PBReward", Treasures());
		Write("PBActivity", new PBActivity());
		Write("PBRobot", new PBRobot());
		Write("PBPayReward", new PBPayReward());
		Write("PBBuff", new PBBuff());
		Write("PBAckLimit", new PBAckLimit());
		Write("PBServerList", new PBServerList());
		HotUpdate.Write(dir, "data/resource");
	}

	static void Write<T>(string name, T table)
	{
		using (FileStream f = File.Create(dir + "/PBData/" + name + ".pbd"))
			ProtoBuf.Serializer.Serialize(f, table);
	}

	static PBServerName Servers()
	{
		return new PBServerName { PBServerNameList = { new PBServerNameProperty { ID = 1, Name = "本地服", State = 1, Ip = "127.0.0.1", Port = 12001 } } };
	}

	// Exp is what a level needs, AddExp the total to reach the next one; the code expects 60 levels.
	static PBLv Levels()
	{
		PBLv t = new PBLv();
		for (int lv = 1, sum = 0; lv <= 60; lv++)
		{
			sum += lv * 100;
			t.lvList.Add(new PBLvItem { ID = lv, Exp = lv * 100, AddExp = sum });
		}
		return t;
	}

	static PBPlayOpen PlayOpen()
	{
		string[] names = { "竞技场", "模拟战场", "星力巨树", "等级BOSS", "部落战", "符文之地", "许愿树" };
		PBPlayOpen t = new PBPlayOpen();
		for (int i = 0; i < names.Length; i++)
			t.PlayOpenList.Add(new PBPlayOpenProperty { ID = i + 1, Name = names[i], OpenLv = 1 });
		return t;
	}

	// Sign-in rewards, "itemid:count" per day.
	static PBRecord SignIn()
	{
		PBRecord t = new PBRecord();
		for (int day = 1; day <= 7; day++)
			t.RecordList.Add(new PBRecordProperty { Reward = (day % 2 == 1 ? "1400001:" : "1400009:") + day });
		return t;
	}

	static PBShop Shop()
	{
		return new PBShop { ShopList = {
			new PBShopProperty { ID = 1, ItemID = 1400001, NowPce = 20, OriPce = 30, LimitBuy = 5, Sort = 1 },
			new PBShopProperty { ID = 2, ItemID = 1400009, NowPce = 50, Sort = 2 },
			new PBShopProperty { ID = 3, ItemID = 1400010, NowPce = 200, LimitVip = 1, Sort = 3 },
		} };
	}

	// Altars 1-3 (common, excellent, epic: interval in ms, price, score, summons a day), then the
	// score milestones 4-6; the last is the full bar.
	static PBAltar Altars()
	{
		PBAltar t = new PBAltar();
		int[] ivl = { 600000, 86400000, 172800000 }, price = { 20, 100, 300 };
		for (int i = 0; i < 3; i++)
			t.AltarList.Add(new PBAltarProperty { ID = i + 1, HeroArr = "1000001|1000002|1000003|", IvlTime = ivl[i], Diamond = price[i], AddScore = 10 * (i + 1), DayNum = 5, Speak = "祭坛" + (i + 1) });
		for (int i = 0; i < 3; i++)
			t.AltarList.Add(new PBAltarProperty { ID = i + 4, HeroArr = "1000004|", ScoreLen = 100 << i });
		return t;
	}
	// Treasure chests 1-3 (price of one and of ten, score), then the score milestones 4-6.
	static PBReward Treasures()
	{
		PBReward t = new PBReward();
		for (int i = 0; i < 3; i++)
			t.RewardList.Add(new PBRewardProperty { ID = i + 1, Diamond1 = 20 << i, Diamond2 = 180 << i, AddScore = 10 << i });
		for (int i = 0; i < 3; i++)
			t.RewardList.Add(new PBRewardProperty { ID = i + 4, ScoreLen = 100 << i });
		return t;
	}
	// MineCes: the rune land plots open (the third from VIP 2)
	static PBVip Vip()
	{
		PBVip t = new PBVip();
		for (int v = 0; v <= 3; v++)
			t.VipList.Add(new PBVipProperty { ID = v, Limit = v * 100, Money = 2 + v, Physical = 2 + v, Map = 1 + v, Sweep = v, MineNum = 2, MineCes = v < 2 ? 2 : 3, Rob = 3, Price = 100 * v, Price1 = 50 * v, Diamond = 100 * v, Reward = 1400002, Speak = "VIP" + v + "特权" });
		return t;
	}

	static PBEquip Equip()
	{
		return new PBEquip { equipitem = {
			new PBEquipItem { ID = 1111001, Name = "铁剑", Icon = 1111001, Quality = 1, Type = 1, partType = 1, PhyAckMin = 20, PhyAckMax = 30, Price = 100 },
			new PBEquipItem { ID = 1111002, Name = "皮甲", Icon = 1111002, Quality = 1, Type = 2, partType = 2, PhyDeeMin = 10, PhyDeeMax = 15, Price = 100 },
			new PBEquipItem { ID = 1111003, Name = "护身符", Icon = 1111003, Quality = 2, Type = 3, partType = 3, HpMin = 100, HpMax = 150, Price = 200 },
		} };
	}

	static PBItem Items()
	{
		return new PBItem { itemProperty = {
			new PBItemProperty { ID = 1400001, Name = "经验药水", Icon = 1400001, Quality = 1, Type = 1, Stacking = 99, Speak = "使用后英雄获得经验" },
			new PBItemProperty { ID = 1400002, Name = "VIP礼包", Icon = 1400002, Quality = 3, Type = 2, Stacking = 99, Contain = "1400001:3|1400009:1|", Speak = "打开获得道具" },
			new PBItemProperty { ID = 1400009, Name = "小将星石", Icon = 1400009, Quality = 2, Type = 1, Stacking = 99, Speak = "用于英雄升星" },
			new PBItemProperty { ID = 1400010, Name = "大将星石", Icon = 1400010, Quality = 3, Type = 1, Stacking = 99, Speak = "用于英雄升星" },
			// 1400029-1400032: the four inherit (传承) items, one a slot of the inherit page
			new PBItemProperty { ID = 1400029, Name = "初级传承丹", Icon = 1400029, Quality = 1, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
			new PBItemProperty { ID = 1400030, Name = "中级传承丹", Icon = 1400030, Quality = 2, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
			new PBItemProperty { ID = 1400031, Name = "高级传承丹", Icon = 1400031, Quality = 3, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
			new PBItemProperty { ID = 1400032, Name = "顶级传承丹", Icon = 1400032, Quality = 4, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
		} };
	}

	// 1300001 is everyone's normal attack (TigerType 5); 1300002-1300006 are the heroes' own skills.
	static PBSkill Skills()
	{
		string[] names = { "普通攻击", "斩击", "火球", "治疗", "冲锋", "雷击" };
		PBSkill t = new PBSkill();
		for (int i = 0; i < names.Length; i++)
			t.skillList.Add(new PBSkillItem { ID = 1300001 + i, Name = names[i], Type = 1, Icon = 1300001 + i, SkillType = 1, TigerType = i == 0 ? 5 : 1, TargetType = 1, TargetRange = 1, EffType = 1, EffVal = i == 0 ? 20 : 60, UpEffVal = 5, AckTime = 0.3f, Speak = names[i], Fighting = 10, UpFig = 2 });
		// 1300007-1300008: assist skills (SkillType 2) a hero wears in its four skill slots, within its Captain energy (Ability each)
		t.skillList.Add(new PBSkillItem { ID = 1300007, Name = "鼓舞", Type = 1, Icon = 1300007, SkillType = 2, SkillType1 = 1, Ability = 4, TigerType = 1, TargetType = 1, TargetRange = 1, EffType = 1, EffVal = 30, UpEffVal = 5, AckTime = 0.3f, Speak = "鼓舞", Fighting = 10, UpFig = 2 });
		t.skillList.Add(new PBSkillItem { ID = 1300008, Name = "坚守", Type = 1, Icon = 1300008, SkillType = 2, SkillType1 = 2, Ability = 6, TigerType = 1, TargetType = 1, TargetRange = 1, EffType = 1, EffVal = 30, UpEffVal = 5, AckTime = 0.3f, Speak = "坚守", Fighting = 10, UpFig = 2 });
		return t;
	}

	// Index i of the list is read as fatoritem[i] (ID i + 1): 41-42 defence, 90-93 the fire gauge,
	// 94-99 rage gains; the named factors are looked up by RatioName.
	static PBFator Factors()
	{
		string[] names = { "生命系数", "攻击力系数", "法强系数", "物防系数", "法防系数", "命中系数", "闪避系数", "暴击系数", "抗暴系数", "复生系数", "真实伤害系数", "物理穿透系数", "法术穿透系数", "物理抵抗系数", "法术抵抗系数", "生命偷取系数", "法术吸血系数", "强化系数A", "强化系数B", "强化系数C", "保底等级系数", "卖出金钱系数", "白色装备品级系数", "绿色装备品级系数", "蓝色装备品级系数", "紫色装备品级系数" };
		float[] vals = new float[100];
		for (int i = 0; i < 100; i++) vals[i] = 1;
		vals[41] = 10; vals[42] = 100; vals[90] = 100; vals[91] = 10; vals[93] = 5;
		vals[94] = vals[97] = 10; vals[95] = vals[98] = 20; vals[96] = vals[99] = 5;
		PBFator t = new PBFator();
		for (int i = 0; i < 100; i++)
			t.fatoritem.Add(new PBFatorItem { ID = i + 1, RatioVal = vals[i], RatioName = i >= 50 && i - 50 < names.Length ? names[i - 50] : "" });
		return t;
	}

	static PBHero Heroes()
	{
		string[] names = { "赵云", "诸葛亮", "关羽", "张飞", "黄忠" };
		PBHero t = new PBHero();
		for (int i = 0; i < names.Length; i++)
			t.heroList.Add(new PBHeroItem { ID = 1000001 + i, Name = names[i], Icon = (1000001 + i).ToString(), Model = "hero_" + (i + 1), Quality = 1 + i % 3, Camp = 1 + i % 3, Type = 1 + i % 3, Weapon = 1, Seat = 1 + i % 3, AckRange = 100, StartHp = 800, StartPhyack = 80, StartMagack = 60, StartPhydee = 40, StartMagdee = 40, StartAckspeed = 1, StartMovespeed = 100, GrowHp = 40, GrowPhyack = 4, GrowMagack = 3, GrowPhydee = 2, GrowMagdee = 2, Skill1 = 1300001, Skill2 = 1300002 + i, ExpA = 100, ExpB = 50, Starlimit = 5, SoulID = 1700001 + i, RageLimit = 100, Size = 1, SkillSize = 1, Txt = names[i], Fate = "1|2", Captain = 10, GrowCaptain = 1 });
		return t;
	}

	static PBHeroSoul Souls()
	{
		PBHeroSoul t = new PBHeroSoul();
		for (int i = 0; i < 5; i++)
			t.HeroSoulList.Add(new PBHeroSoulProperty { ID = 1700001 + i, Name = "英魂" + (i + 1), Icon = "1000001", Model = "hero_" + (i + 1), Quality = 1, AddNum = 10, UpNum = 10, HeroID = 1000001 + i });
		return t;
	}

	// Chapter 1, normal difficulty: stages 1-3 of three waves each ("id|id|" a wave; the last one
	// has Last 1), then the chapter boss (LvBoss 1, one wave), which the code expects right after.
	static PBMap Stages()
	{
		PBMap t = new PBMap();
		for (int i = 1; i <= 4; i++)
			t.MapList.Add(new PBMapProperty { ID = 11100 + i, Name = "1-" + i, Icon = "1000001", Seat = 1, MapName = "黄巾之乱", Difficulty = 1, Bout = i, RecommendLv = "1",
				MonsterArr1 = i < 4 ? "920001|" : "920003|", MonsterArr2 = "920001|920002|", MonsterArr3 = "920002|920003|", Drop1 = "2|1111001", Drop2 = "4|1400001",
				LimitNum = 5, ResetNum = 3, ResetCost = 20, ChaCost = 6, Speak = "第" + i + "关", FullStar = 9, Exp = 60, Money = 200, Diamond = 1, Boss = i >= 3 ? 1 : 0,
				Scene = "scene01_01|scene01_02|scene01_03", OpenLv = 1, Fighting = 500 * i, MonsterType = 1, RewardBag = 1400002, Last = i == 3 ? 1 : 0, LvBoss = i == 4 ? 1 : 0 });
		return t;
	}

	// Dialogue of the scripted first battle (Battle_Drama reads ids 101 to 106).
	static PBDrama Drama()
	{
		PBDrama t = new PBDrama();
		for (int i = 101; i <= 106; i++)
			t.DramaList.Add(new PBDramaProperty { ID = i, Icon = "910001", LeftDialogue1 = "杀！", LeftDialogue3 = "1", Speak = "赵云" });
		return t;
	}

	// 910001-910005 fight for the player and 910006-910010 against him in the scripted first
	// battle; 920001-920003 are the stage monsters. Skills are "skillid|level". That battle ends
	// as a loss at 42 s (Battle_Drama.node6_event), which needs 910010 and 910002 alive then.
	// The stage monsters are weak enough for the one hero a new player starts with.
	static PBMonster Monsters()
	{
		PBMonster t = new PBMonster();
		for (int i = 1; i <= 13; i++)
		{
			int id = i <= 10 ? 910000 + i : 920000 + i - 10;
			t.MonsterList.Add(new PBMonsterProperty { ID = id, Name = (i <= 5 ? "援军" : "黄巾兵") + i, Icon = "910001", Model = "monster_" + (1 + i % 3), Quality = 1, Camp = 1, Type = 1, Weapon = 1, LV = 1, Seat = 1 + i % 3, AckRange = 100, Hp = id == 910010 ? 50000 : id == 910002 ? 20000 : i > 10 ? 150 : 300 + 20 * i, Phyack = 30, Magack = 20, Ackspeed = 1, Movespeed = 100, Skill1 = "1300001|1", RageLimit = 100, Size = 1, SkillSize = 1 });
		}
		return t;
	}
}
