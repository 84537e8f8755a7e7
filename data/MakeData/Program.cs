// Writes the .pbd tables and Version/LevelVersion.xml that the game reads from StreamingAssets.
// Run from the checkout root: dotnet run --project data/MakeData [-- OUTDIR]
// Ids agree across tables: heroes 10000xx, equipment 11110xx, skills 13000xx, items 14000xx (1-8 the currencies),
// equipment chips 15110xx, skill chips 16110xx, hero souls 17000xx, runes 18210xx, rune chips 19210xx, trade goods 20000xx,
// monsters 9100xx (the scripted first battle) and 9200xx, stages 1110x (chapter 1, as the tutorial names them), the level boss 19001.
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
		// Function guide hints by module (PBPlayOpen's moduleID) and num, the step the page passes plus one. The wish tree's (5): the
		// hub building, the wish page's Wish button, the reward page's Ok. The rune land's (4), steps 1-27: the hub's rune land, its
		// mine, a plot, exploit, finish now and its Ok, collect, the collected stones' prompt, back to the hub; the bag, the stones' Use,
		// the count window's max and Ok, the rune chips' Ok, back to the hub; the workshop (练功房), its rune tab, max, combine, the new
		// rune's Ok, close; the hero page, the first hero, its rune tab, a rune slot, the rune's wear, close. The workshop's (1) is
		// counted by its rows (PlayerOpenModelGuideHelp): row 1 is the unlock itself, rows 2-6 the hints after each of its steps
		// (a chip picked, a combine, the raid list), in the order a player takes them, shown as a tip
		Write("PBGuide", new PBGuide { PBGuideList = {
			new PBGuideProperty { module = 5, num = 2, content = "许愿树开启了！点击许愿树" },
			new PBGuideProperty { module = 5, num = 3, content = "点击许愿，用许愿点开启宝箱" },
			new PBGuideProperty { module = 5, num = 5, content = "点击确定，收下许愿得到的奖励" },
			Guide(4, 2, "符文之地开启了！点击符文之地"),
			Guide(4, 3, "点击符文矿，去开采符石"),
			Guide(4, 4, "选择一块符石"),
			Guide(4, 5, "点击开采"),
			Guide(4, 6, "点击立即完成，马上挖出符石"),
			Guide(4, 7, "点击确定"),
			Guide(4, 8, "符石挖好了，点击收取"),
			Guide(4, 9, "符石放进了背包，点击继续"),
			Guide(4, 10, "点击返回主城"),
			Guide(4, 11, "点击背包，打开符石"),
			Guide(4, 12, "点击开启"),
			Guide(4, 13, "点击最大，一次全部打开"),
			Guide(4, 14, "点击确定"),
			Guide(4, 15, "得到了符文碎片，点击确定"),
			Guide(4, 16, "点击返回主城"),
			Guide(4, 17, "点击练功房，用碎片合成符文"),
			Guide(4, 18, "点击符文"),
			Guide(4, 19, "点击最大"),
			Guide(4, 20, "点击合成"),
			Guide(4, 21, "合成了新的符文，点击确定"),
			Guide(4, 22, "点击关闭，回到主城"),
			Guide(4, 23, "点击主城，给英雄佩戴符文"),
			Guide(4, 24, "点击这位英雄"),
			Guide(4, 25, "点击符文"),
			Guide(4, 26, "点击这个符文栏"),
			Guide(4, 27, "点击佩戴这个符文"),
			Guide(4, 28, "佩戴完成！点击关闭"),
			Guide(1, 1, "练功房开启了！"),
			Guide(1, 2, "点击练功房，用碎片合成装备、技能和符文"),
			Guide(1, 3, "选中的碎片集齐了就能合成"),
			Guide(1, 4, "缺少的碎片可以去掠夺其他玩家"),
			Guide(1, 5, "掠夺胜利就能得到碎片"),
			Guide(1, 6, "合成的装备、技能和符文放进了背包") } });
		Write("PBDoinj", Events());
		Write("PBPlayOpen", PlayOpen());
		Write("PBPush", new PBPush());
		Write("PBWishTree", new PBWishTree { PBWishTreeList = { new PBWishTreeProperty { ID = 1, Number = 5, CD = 600, Point = "10|20|40|80" } } });
		Write("PBSounds", new PBSounds());
		Write("PBShield", new PBShield());
		Write("PBTips", new PBTips { PBTipsList = { new PBTipsProperty { text = "体力每5分钟恢复1点" } } });
		Write("PBUpLv", LevelGifts());
		Write("PBCargo", Cargo());
		// Trade market: cash counts in 万 as its pages show it; GiveNum free cash (claimed while the assets are under 1000) every
		// GiveTime seconds; ShareRatio cash (1亿, the least the exchange takes) buys 10000 coins, up to ParA × level + ParB coins
		// in all; Diamond gems reprice the goods
		Write("PBBusiness", new PBBusiness { BusinessList = { new PBBusinessProperty { GoodsType = "粮食|布匹|铁器|", TreasureType = "青铜|白银|黄金|", Diamond = 10, ShareRatio = 10000, ParA = 1000, ParB = 50000, GiveNum = 20000, GiveTime = 3600 } } });
		Write("PBAchievement", Achievements());
		Write("PBRecord", SignIn());
		// Newbie guide, one row a NewLead step: TXT is the hint by the button the step points at, placed at txt_x, txt_y
		// (turn 1 mirrors it for a button on the right); Restart is where a player whose saved step is that ID comes back
		// (1 plays the first battle again; the others are SummonerSystemControl.StartNewlead's cases)
		Write("PBNovice", new PBNovice { NoviceList = {
			new PBNoviceProperty { ID = 1, Restart = 1 },
			new PBNoviceProperty { ID = 2, TXT = "你得到了第一位英雄！点击查看，进入主城", txt_y = -150, Restart = 3 },
			new PBNoviceProperty { ID = 3, TXT = "点击祭坛，召唤更多英雄", txt_x = -120, txt_y = 60, Restart = 3 },
			new PBNoviceProperty { ID = 4, TXT = "点击卓越召唤，召唤一位英雄", txt_x = -180, txt_y = -120, Restart = 6 },
			new PBNoviceProperty { ID = 5, TXT = "召唤成功！点击返回", txt_x = 250, txt_y = -150, turn = 1, Restart = 6 },
			new PBNoviceProperty { ID = 6, TXT = "再点击史诗召唤，召唤一位更强的英雄", txt_x = 180, txt_y = -120, turn = 1, Restart = 9 },
			new PBNoviceProperty { ID = 7, TXT = "召唤成功！点击返回", txt_x = 250, txt_y = -150, turn = 1, Restart = 9 },
			new PBNoviceProperty { ID = 8, TXT = "点击返回主城", txt_x = 250, txt_y = 130, turn = 1, Restart = 9 },
			new PBNoviceProperty { ID = 9, TXT = "点击布阵，安排出战的英雄", txt_x = -100, txt_y = -120, Restart = 9 },
			new PBNoviceProperty { ID = 10, TXT = "按住英雄，把它拖到这个位置上阵", txt_x = 120, txt_y = 60, turn = 1, Restart = 11 },
			new PBNoviceProperty { ID = 11, TXT = "点击快速布阵，英雄自动上阵", txt_x = -150, txt_y = -150, Restart = 13 },
			new PBNoviceProperty { ID = 12, TXT = "布阵完成，点击出战", txt_x = 250, txt_y = -150, turn = 1, Restart = 13 },
			new PBNoviceProperty { ID = 13, TXT = "点击第一章，开始征战", txt_y = 150, Restart = 13 },
			new PBNoviceProperty { ID = 14, TXT = "点击战斗，挑战第一关", txt_x = -150, txt_y = -100, Restart = 13 },
			new PBNoviceProperty { ID = 16, TXT = "战斗胜利！点击继续", txt_y = -120, Restart = 20 },
			new PBNoviceProperty { ID = 17, TXT = "点击返回章节", txt_x = 250, txt_y = 130, turn = 1, Restart = 20 },
			new PBNoviceProperty { ID = 18, TXT = "点击返回主城", txt_x = -250, txt_y = 130, Restart = 20 },
			new PBNoviceProperty { ID = 20, TXT = "点击确定，去背包打开礼包", txt_y = -150, Restart = 21 },
			new PBNoviceProperty { ID = 21, TXT = "点击背包", txt_x = -100, txt_y = -120, Restart = 21 },
			new PBNoviceProperty { ID = 22, TXT = "点击使用，打开新手大礼包", txt_x = 150, txt_y = -100, turn = 1, Restart = 24 },
			new PBNoviceProperty { ID = 23, TXT = "点击确定，收下礼包里的奖励", txt_y = -150, Restart = 24 },
			new PBNoviceProperty { ID = 24, TXT = "点击主城，查看你的英雄", txt_x = -120, txt_y = 60, Restart = 24 },
			new PBNoviceProperty { ID = 25, TXT = "点击这位英雄，查看详情", txt_x = -150, txt_y = 100, Restart = 24 },
			new PBNoviceProperty { ID = 26, TXT = "点击装备栏，给英雄穿上装备", txt_x = -150, txt_y = 60, Restart = 24 },
			new PBNoviceProperty { ID = 27, TXT = "点击这件装备，给英雄穿上", txt_x = -150, txt_y = 100, Restart = 29 },
			new PBNoviceProperty { ID = 28, TXT = "点击技能，给英雄装上技能", txt_x = 250, txt_y = 60, turn = 1, Restart = 29 },
			new PBNoviceProperty { ID = 29, TXT = "点击技能栏", txt_x = -150, txt_y = 60, Restart = 29 },
			new PBNoviceProperty { ID = 30, TXT = "点击佩戴这个技能", txt_x = 150, txt_y = 60, turn = 1, Restart = 29 },
			new PBNoviceProperty { ID = 31, TXT = "点击关闭，回到主城", txt_x = 250, txt_y = 130, turn = 1, Restart = -1 },
			new PBNoviceProperty { ID = -1, TXT = "点击装备，去强化装备", txt_x = -100, txt_y = -120, Restart = -1 },
			new PBNoviceProperty { ID = -2, TXT = "点击这件装备", txt_x = -150, txt_y = 100, Restart = -1 },
			new PBNoviceProperty { ID = -3, TXT = "点击强化，提升装备属性", txt_x = 150, txt_y = -100, turn = 1, Restart = 32 },
			new PBNoviceProperty { ID = -4, TXT = "点击关闭，回到主城", txt_x = 250, txt_y = 130, turn = 1, Restart = 32 },
			new PBNoviceProperty { ID = 32, TXT = "点击征战，继续闯关", txt_x = 120, txt_y = 60, turn = 1, Restart = 32 },
			new PBNoviceProperty { ID = 33, TXT = "点击第一章", txt_y = 150, Restart = 32 },
			new PBNoviceProperty { ID = 34, TXT = "点击战斗，挑战第二关", txt_x = -150, txt_y = -100, Restart = 32 },
			new PBNoviceProperty { ID = 35, TXT = "恭喜升级！点击返回", txt_y = -150, Restart = 36 },
			new PBNoviceProperty { ID = 36, Restart = 36 },
			new PBNoviceProperty { ID = 40, TXT = "点击宝藏，开启宝箱", txt_x = -120, txt_y = 60, Restart = 40 },
			new PBNoviceProperty { ID = 41, TXT = "点击黄金宝藏", txt_x = 180, txt_y = -120, turn = 1, Restart = 40 },
			new PBNoviceProperty { ID = 42, TXT = "点击开启一次", txt_y = -150, Restart = 45 },
			new PBNoviceProperty { ID = 43, TXT = "点击确定，收下宝箱里的东西", txt_y = -150, Restart = 45 },
			new PBNoviceProperty { ID = 44, TXT = "点击返回主城", txt_x = 250, txt_y = 130, turn = 1, Restart = 45 },
			new PBNoviceProperty { ID = 45, TXT = "点击主城，再看看你的英雄", txt_x = -120, txt_y = 60, Restart = 45 },
			new PBNoviceProperty { ID = 46, TXT = "点击这位英雄", txt_x = -150, txt_y = 100, Restart = 45 },
			new PBNoviceProperty { ID = 47, TXT = "点击一键装备，穿上最好的装备", txt_x = -150, txt_y = -100, Restart = 49 },
			new PBNoviceProperty { ID = 48, TXT = "点击关闭，回到主城", txt_x = 250, txt_y = 130, turn = 1, Restart = 49 },
			new PBNoviceProperty { ID = 49, TXT = "点击竞技场，和其他玩家比试", txt_x = 120, txt_y = 60, turn = 1, Restart = 49 },
			new PBNoviceProperty { ID = 50, TXT = "点击领取每日奖励", txt_x = -150, txt_y = -100, Restart = 51 },
			new PBNoviceProperty { ID = 51, TXT = "点击这里，新手引导就完成了", txt_x = 150, txt_y = 60, turn = 1, Restart = 51 } } });
		// Names of the hero stats by the code's stat ids (6 生命 Hp, 7 攻击 PhyAck, 8 法强 MagAck, 9 物防 PhyDee, 10 法抗 MagDee), which the
		// AddType and AddProType fields of runes, core equipment, bound skills and assist skills name
		Write("PBProType", new PBProType { ProTypeList = {
			new PBProTypeProperty { ID = 6, RatioName = "生命" },
			new PBProTypeProperty { ID = 7, RatioName = "攻击" },
			new PBProTypeProperty { ID = 8, RatioName = "法强" },
			new PBProTypeProperty { ID = 9, RatioName = "物防" },
			new PBProTypeProperty { ID = 10, RatioName = "法抗" } } });
		Write("PBLevyReward", LevyRewards());
		// Land war: three challenges a day, 120 s a fight, the fight's background drawn from Map (never its last two);
		// a won stage whose number is a multiple of GoldNum / CopperNum / GoldenNum / DiamondNum pays GoldVal diamonds /
		// a bronze / gold / diamond badge; GoldenNeed bronze badges make a gold one, DiamondNeed gold ones a diamond one
		Write("PBLevy", new PBLevy { LevyList = { new PBLevyProperty { ID = 1, ChallengeNum = 3, Money = 1000, Map = "scene01_01|scene01_02|scene01_03", LimitTime = 120000,
			GoldNum = 1, GoldVal = 10, CopperNum = 1, GoldenNum = 3, DiamondNum = 5, GoldenNeed = 5, DiamondNeed = 5 } } });
		Write("PBShop", Shop());
		Write("PBVip", Vip());
		Write("PBCamp", new PBCamp());
		// Arena: a won fight drops one of Drop's equipment and skill chips
		Write("PBSport", new PBSport { SportList = { new PBSportProperty { ID = 1, DayNum = 10, CD = 600, CDPrice = 10, AddNum = 5, WinExp = 20, LostExp = 5, Drop = "1511001|1511003|1611001|1611003|" } } });
		// Honor shop (arena): goods bought with honor, LimitNum a day, CD seconds between buys
		Write("PBHonor", new PBHonor { HonorList = {
			new PBHonorProperty { ID = 1, ItemID = 1400001, ItemNum = 5, ItemPrice = 100, LimitNum = 5, CD = 0, Speak = "经验药水" },
			new PBHonorProperty { ID = 2, ItemID = 1400009, ItemNum = 2, ItemPrice = 300, LimitNum = 3, CD = 3600, Speak = "小将星石" } } });
		Write("PBSportGift", SportGifts());
		Write("PBSportLv", SportLevels());
		// Rune land: the stones a plot offers; each yields ItemNum of ItemID (a rune stone, 1400016-1400027 as the bag's guide
		// looks them up) after PickTime ms; Icon is the stone's kind (1-3, the plunder list's icon)
		Write("PBSignmine", new PBSignmine { SignmineList = {
			new PBSignmineProperty { ID = 1, Name = "青铜符石", Quality = 1, Icon = 1, ItemID = 1400016, ItemNum = 5, PickTime = 60000 },
			new PBSignmineProperty { ID = 2, Name = "白银符石", Quality = 2, Icon = 2, ItemID = 1400017, ItemNum = 10, PickTime = 120000 },
			new PBSignmineProperty { ID = 3, Name = "黄金符石", Quality = 3, Icon = 3, ItemID = 1400018, ItemNum = 5, PickTime = 300000 } } });
		Write("PBStarTree", StarTree());
		Write("PBSignChip", SignChips());
		// Runes (符文, 18xxxxx): Type is the slot kind a rune fits; AddType the stat it adds (PBProType); upgrade costs BaseSign × CostRide^lv smelt points;
		// FuseNum runes fuse into one; Txt the rune list's line. A hero's own rune (the hero's SignID) levels up for BaseSoul × (lv + 1) × CostRide of its souls
		Write("PBSign", new PBSign { SignList = {
			new PBSignProperty { ID = 1821001, Name = "攻击符文", Quality = 1, Icon = 1821001, Type = 1, AddType = 7, AddValue = 10, UpAdd = 5, BaseSign = 100, BaseSoul = 10, CostRide = 1.5f, FuseNum = 3, Exchange = 50, Speak = "物攻+10", Txt = "镶嵌后提升英雄的攻击" },
			new PBSignProperty { ID = 1821002, Name = "生命符文", Quality = 1, Icon = 1821002, Type = 2, AddType = 6, AddValue = 50, UpAdd = 20, BaseSign = 100, BaseSoul = 10, CostRide = 1.5f, FuseNum = 3, Exchange = 50, Speak = "生命+50", Txt = "镶嵌后提升英雄的生命" },
			new PBSignProperty { ID = 1821003, Name = "防御符文", Quality = 1, Icon = 1821003, Type = 3, AddType = 9, AddValue = 10, UpAdd = 5, BaseSign = 100, BaseSoul = 10, CostRide = 1.5f, FuseNum = 3, Exchange = 50, Speak = "物防+10", Txt = "镶嵌后提升英雄的物防" } } });
		// Core equipment and bound skills that HERO_CHANGE_CORE / HERO_CHANGE_BELONG deal a hero: the bonus (AddType, a PBProType stat) counts while the hero
		// wears that equipment / skill; a core equipment's Source1-5 are where the access page sends for it, "1|stage" a stage that drops it
		Write("PBBelongSkill", new PBBelongSkill { BelongSkillList = {
			new PBBelongSkillProperty { ID = 1, SkillId = 1300002, AddType = 6, AddValue = 50 },
			new PBBelongSkillProperty { ID = 2, SkillId = 1300003, AddType = 7, AddValue = 10 },
			new PBBelongSkillProperty { ID = 3, SkillId = 1300004, AddType = 8, AddValue = 10 } } });
		Write("PBCoreEquip", new PBCoreEquip { CoreEquipList = {
			new PBCoreEquipProperty { ID = 1, EquipId = 1111001, AddType = 7, AddValue = 10, Source1 = "1|11101" },
			new PBCoreEquipProperty { ID = 2, EquipId = 1111002, AddType = 9, AddValue = 10, Source1 = "1|11102" },
			new PBCoreEquipProperty { ID = 3, EquipId = 1111003, AddType = 6, AddValue = 50, Source1 = "1|11103" } } });
		Write("PBEquip", Equip());
		// One row a hero quality (ID); AddStar (star chips a step) and StarExp (exp to the next star) by star grade
		Write("PBUpStars", new PBUpStars { UpStarsList = {
			new PBUpStarsProperty { ID = 1, AddExp = 10, AddStar = "0|10|20|40|80|160|", StarExp = "0|20|40|80|160|320|" },
			new PBUpStarsProperty { ID = 2, AddExp = 10, AddStar = "0|20|40|80|160|320|", StarExp = "0|30|60|120|240|480|" },
			new PBUpStarsProperty { ID = 3, AddExp = 10, AddStar = "0|30|60|120|240|480|", StarExp = "0|40|80|160|320|640|" } } });
		Write("PBItem", Items());
		Write("PBSkill", Skills());
		Write("PBHero", Heroes());
		// Help pages by the id their page opens; "|" breaks a line
		Write("PBHelp", new PBHelp { HelpList = {
			new PBHelpProperty { ID = 1, Name = "游戏帮助", HelpText = "点击建筑进入各个玩法|体力每5分钟恢复1点" },
			new PBHelpProperty { ID = 2, Name = "布阵", HelpText = "把英雄拖到阵上的位置|前排承受伤害, 后排输出" },
			new PBHelpProperty { ID = 3, Name = "技能", HelpText = "每个英雄可装备四个辅助技能|技能升级会消耗别的技能" },
			new PBHelpProperty { ID = 4, Name = "装备", HelpText = "强化提升装备属性, 消耗金币|锻造重新决定品质, 消耗锻造石" },
			new PBHelpProperty { ID = 5, Name = "符文", HelpText = "符文镶嵌在英雄身上|相同符文可以融合, 多余的可以熔炼" },
			new PBHelpProperty { ID = 6, Name = "祭坛", HelpText = "祭坛可以召唤英雄|已有的英雄会变成英魂, 英魂可兑换英雄" },
			new PBHelpProperty { ID = 8, Name = "商店", HelpText = "神秘商店出售各种道具|时光酒馆可以领取英雄的经验和道具" },
			new PBHelpProperty { ID = 9, Name = "符文之地", HelpText = "开采符石获得符文材料|也可以掠夺别人的符石" },
			new PBHelpProperty { ID = 10, Name = "竞技场", HelpText = "每天可挑战10次|胜利获得荣誉, 可在荣誉商城兑换道具" },
			new PBHelpProperty { ID = 12, Name = "碎片合成", HelpText = "集齐碎片合成装备、技能和符文|缺少的碎片可以去掠夺" },
			new PBHelpProperty { ID = 13, Name = "贸易市场", HelpText = "低价买入货物, 高价卖出|每天免费领取资金" } } });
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
		Write("PBEquipChip", EquipChips());
		Write("PBMonster", Monsters());
		// Hero inherit (传承): one row a slot of the inherit page (ID 1-4, its item 1400028 + ID); the share (%) of the consumed hero's
		// level exp and star exp that passes on, and SignInherit above 0 passes on the runes it wears
		Write("PBHeres", new PBHeres { HeresList = {
			new PBHeresProperty { ID = 1, ExpInherit = 50 },
			new PBHeresProperty { ID = 2, ExpInherit = 70, StarsInherit = 50 },
			new PBHeresProperty { ID = 3, ExpInherit = 90, StarsInherit = 80 },
			new PBHeresProperty { ID = 4, ExpInherit = 100, StarsInherit = 100, SignInherit = 100 } } });
		Write("PBTimeReward", new PBTimeReward { TimeRewardList = {
			new PBTimeRewardProperty { ID = 1, Goods = 1400009, Num = 2, Price = 30 },
			new PBTimeRewardProperty { ID = 2, Goods = 1111002, Num = 1, Price = 80 },
			new PBTimeRewardProperty { ID = 3, Goods = 1300007, Num = 1, Price = 100 } } });
		Write("PBSkillChip", SkillChips());
		Write("PBReward", Treasures());
		Write("PBActivity", Activities());
		// Chip rob: the fight's time limit (s) and background
		Write("PBRobot", new PBRobot { RobotList = { new PBRobotProperty { ID = 1, Map = "scene01_02|scene01_03", LimitTime = 120 } } });
		Write("PBPayReward", new PBPayReward());
		Write("PBBuff", new PBBuff());
		Write("PBAckLimit", new PBAckLimit());
		Write("PBServerList", new PBServerList());
		HotUpdate.Write(dir, "data/resource");
	}

	static PBGuideProperty Guide(int module, int num, string content)
	{
		return new PBGuideProperty { module = module, num = num, content = content };
	}

	static void Write<T>(string name, T table)
	{
		using (FileStream f = File.Create(dir + "/PBData/" + name + ".pbd"))
			ProtoBuf.Serializer.Serialize(f, table);
	}

	// Both servers are the game server stand-in on this machine; the player picks one by its ID (CHOSE_SVR).
	static PBServerName Servers()
	{
		return new PBServerName { PBServerNameList = {
			new PBServerNameProperty { ID = 1, Name = "本地服", State = 1, Ip = "127.0.0.1", Port = 12001 },
			new PBServerNameProperty { ID = 2, Name = "本地二服", State = 3, Ip = "127.0.0.1", Port = 12001 } } };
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

	// One row a function, by the ID the pages check: 1 竞技场 (and its honor shop), 2 练功房 (chips), 3 星力巨树,
	// 4 等级BOSS, 5 部落战, 6 符文之地, 7 许愿树. All open from level 1; crossing GuideLv on a level-up shows the
	// unlock notice and starts the guide of moduleID (FunctionGuideControl's 1-5, 6 the activities). The tutorial
	// leads to the arena at level 3 itself, so no other notice comes before level 4.
	static PBPlayOpen PlayOpen()
	{
		string[] names = { "竞技场", "练功房", "星力巨树", "等级BOSS", "部落战", "符文之地", "许愿树" };
		int[] guideLv = { 3, 5, 1, 1, 1, 6, 4 }, module = { 0, 1, 2, 6, 3, 4, 5 };
		PBPlayOpen t = new PBPlayOpen();
		for (int i = 0; i < names.Length; i++)
			t.PlayOpenList.Add(new PBPlayOpenProperty { ID = i + 1, Name = names[i], OpenLv = 1, GuideLv = guideLv[i], Txt = "playopen_" + (i + 1), moduleID = module[i] });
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
			// where the forge and a locked chest send a player short of the stone or the key
			new PBShopProperty { ID = 4, ItemID = 1400015, NowPce = 10, Sort = 4 },
			new PBShopProperty { ID = 5, ItemID = 1400012, NowPce = 30, Sort = 5 },
		} };
	}

	// Altars 1-3 (common, excellent, epic: interval in ms, price, score, summons a day), then the
	// score milestones 4-6; the last is the full bar. HeroArr: what a summon gives at random, heroes or hero souls
	// (the common altar gives hero souls, AddNum of them at a time)
	static PBAltar Altars()
	{
		PBAltar t = new PBAltar();
		int[] ivl = { 600000, 86400000, 172800000 }, price = { 20, 100, 300 };
		for (int i = 0; i < 3; i++)
			t.AltarList.Add(new PBAltarProperty { ID = i + 1, HeroArr = i == 0 ? "1700004|1700005|" : "1000001|1000002|1000003|", IvlTime = ivl[i], Diamond = price[i], AddScore = 10 * (i + 1), DayNum = 5, Speak = "祭坛" + (i + 1) });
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
	// MineCes: the rune land plots open (the third from VIP 2); ChipRob: the chip raids a day; Limit: Diamond less the tier's below;
	// Sweep: sweeps a day (row 0's also after a reset); Sweep1: sweep resets a day
	static PBVip Vip()
	{
		PBVip t = new PBVip();
		for (int v = 0; v <= 3; v++)
			t.VipList.Add(new PBVipProperty { ID = v, Limit = v == 0 ? 0 : 100, Money = 2 + v, Physical = 2 + v, Map = 1 + v, Sweep = 20 + 10 * v, Sweep1 = 1 + v, MineNum = 2, MineCes = v < 2 ? 2 : 3, Rob = 3, ChipRob = 10 + 5 * v, Price = 100 * v, Price1 = 50 * v, Diamond = 100 * v, Reward = 1400002,
				// the page drops each line's first two characters, the line's number
				Speak = "1.每日可购买体力" + (2 + v) + "次|2.每日可购买金币" + (2 + v) + "次|3.每日可扫荡" + (20 + 10 * v) + "次|4.符文之地开放" + (v < 2 ? 2 : 3) + "块地|5.每日可重置扫荡" + (1 + v) + "次" });
		return t;
	}

	// The activity panel's entries, by the IDs its code checks; Name picks the entry's page, Num orders them
	static PBActivity Activities()
	{
		string[] names = { "等级BOSS", "星力巨树", "征战之地", "签到领奖", "休闲饮品", "升级赠礼", "英雄进阶" };
		PBActivity t = new PBActivity();
		for (int i = 0; i < names.Length; i++)
			t.ActivityList.Add(new PBActivityProperty { ID = i + 1, Name = names[i], Icon = 1500 + i + 1, Num = names.Length - i });
		return t;
	}

	// Level gifts: Reward is "kind:amount" (1 金币, 2 钻石, 7 VIP经验), claimable from level Lv
	static PBUpLv LevelGifts()
	{
		return new PBUpLv { UpLvList = {
			new PBUpLvProperty { ID = 1, Lv = 1, Reward = "2:50", Txt = "钻石×50" },
			new PBUpLvProperty { ID = 2, Lv = 2, Reward = "1:2000", Txt = "金币×2000" },
			new PBUpLvProperty { ID = 3, Lv = 5, Reward = "2:100", Txt = "钻石×100" } } };
	}

	// Achievements (Type 1 daily, 2 lasting): Need "kind|0|count", one group a kind shown one at a time;
	// Sort is the page the row's button opens (1 altar, 2 stages, 7 strengthen); Reward "id:count", 5 is player exp;
	// the anniversary wall shows only lasting ones, from ID 500 (HeroPageControl)
	static PBAchievement Achievements()
	{
		return new PBAchievement { AchievementList = {
			new PBAchievementProperty { ID = 1, Type = 1, Name = "每日膜拜", Icon = 1, Need = "1|0|1", Reward = "2:20", Txt = "在祭坛召唤一次英雄", Sort = 1 },
			new PBAchievementProperty { ID = 2, Type = 1, Name = "每日征战", Icon = 2, Need = "2|0|3", Reward = "1:1000", Txt = "挑战关卡三次", Sort = 2 },
			new PBAchievementProperty { ID = 501, Type = 2, Name = "初试锋芒", Icon = 3, Need = "7|0|1", Reward = "5:800", Txt = "强化一次装备", Sort = 7 },
			new PBAchievementProperty { ID = 502, Type = 2, Name = "精益求精", Icon = 3, Need = "7|0|5", Reward = "2:50", Txt = "强化装备五次", Sort = 7 } } };
	}

	// Star tree levels 0-10: ReachExp is the total to pass the level (the sum of UpExp); PickTime (ms) between
	// picks of Fruits fruits, each BaseNum star chips raised by AddRatio %; TimeVal the wait (ms) before each task
	static PBStarTree StarTree()
	{
		PBStarTree t = new PBStarTree();
		for (int lv = 0, sum = 0; lv <= 10; lv++)
		{
			sum += 100 * (lv + 1);
			t.StarTreeList.Add(new PBStarTreeProperty { ID = lv + 1, LV = lv, Fruits = 3 + lv / 4, AddRatio = 5 * lv, BaseNum = 10, UpTxt = "下一级果实更多", TimeVal = "600000|600000|1200000|1200000|1800000|1800000|3600000|3600000|3600000|3600000", PickTime = 600000, PickNum = 3, UpExp = 100 * (lv + 1), ReachExp = sum, TaskExp = 50 });
		}
		return t;
	}

	// Events: the server's quests of an event are ID × 1000 + tier; tier i needs Need's i-th value and gives Reward(i+1)
	// ("id:count|"); NeedText's "#" part is replaced by that value; Go names the page the button opens
	static PBDoinj Events()
	{
		return new PBDoinj { PBDoinjList = {
			new PBDoinjProperty { ID = 1, Name = "英雄集结", Type = 5, Content = "活动期间在祭坛召唤英雄|达到次数即可领取奖励", Need = "1|3|", NeedText = "召唤#0#次英雄", Go = "神秘商店", Reward1 = "2:50|", Reward2 = "1400002:1|1:2000|" },
			new PBDoinjProperty { ID = 2, Name = "金币大放送", Type = 4, Content = "每天登录即可领取金币", Need = "1|", NeedText = "登录游戏", Reward1 = "1:5000|" } } };
	}

	// Land war treasure: the bronze, gold and diamond chests (IDs the server's box list gives), twelve grids each, "id:count" of what the
	// result page names (coins, gems, equipment, skills, items)
	static PBLevyReward LevyRewards()
	{
		PBLevyReward t = new PBLevyReward();
		for (int i = 1; i <= 3; i++)
			t.LevyRewardList.Add(new PBLevyRewardProperty { ID = i, Grid1 = "1:" + 1000 * i, Grid2 = "2:" + 10 * i, Grid3 = "1400001:" + i, Grid4 = "1400009:" + i, Grid5 = "1400033:" + i, Grid6 = "1:" + 500 * i,
				Grid7 = "1111001:1", Grid8 = "1400012:" + i, Grid9 = "2:" + 5 * i, Grid10 = "1400010:1", Grid11 = "1300007:1", Grid12 = "1400015:" + 2 * i, Txt = "宝箱" + i });
		return t;
	}

	// Arena: section tiers, one a section (Section 1-6, named as the rank page names them; Exp to pass a tier, AddExp the total), and
	// the gift packs a section reaches (Condition)
	static PBSportLv SportLevels()
	{
		string[] names = { "黄铜", "白银", "黄金", "白金", "钻石", "王者" };
		PBSportLv t = new PBSportLv();
		for (int i = 0, sum = 0; i < names.Length; i++)
		{
			sum += 100 << i;
			t.SportLvList.Add(new PBSportLvProperty { ID = i + 1, Name = names[i], Section = i + 1, SectionName = i + 1, Exp = i < 5 ? 100 << i : 100000, Icon = 1600 + i + 1, AddExp = i < 5 ? sum : 100000 });
		}
		return t;
	}

	static PBSportGift SportGifts()
	{
		return new PBSportGift { SportGiftList = {
			new PBSportGiftProperty { ID = 1, ItemID = 1400040, Condition = 1 },
			new PBSportGiftProperty { ID = 2, ItemID = 1400041, Condition = 2 } } };
	}

	// Trade market goods by the item IDs the server trades; Type is the buy page's tab, the business row's GoodsType
	static PBCargo Cargo()
	{
		return new PBCargo { CargoList = {
			new PBCargoProperty { ID = 2000001, Name = "稻米", Type = 1, Icon = "2000001" },
			new PBCargoProperty { ID = 2000002, Name = "小麦", Type = 1, Icon = "2000002" },
			new PBCargoProperty { ID = 2000003, Name = "丝绸", Type = 2, Icon = "2000003" },
			new PBCargoProperty { ID = 2000004, Name = "铁锅", Type = 3, Icon = "2000004" } } };
	}

	// Type is the stat a piece gives (1 生命 Hp, 2 攻击 PhyAck, 3 法强 MagAck, 4 物防 PhyDee, 5 法抗 MagDee);
	// GrowMin/GrowMax what each strengthen level adds; Explanation the strengthen page's line (18 characters fit).
	static PBEquip Equip()
	{
		return new PBEquip { equipitem = {
			new PBEquipItem { ID = 1111001, Name = "铁剑", Icon = 1111001, Quality = 1, Type = 2, partType = 1, PhyAckMin = 20, PhyAckMax = 30, GrowMin = 3, GrowMax = 5, Price = 100, Explanation = "锋利的铁剑, 提升攻击" },
			new PBEquipItem { ID = 1111002, Name = "皮甲", Icon = 1111002, Quality = 1, Type = 4, partType = 2, PhyDeeMin = 10, PhyDeeMax = 15, GrowMin = 2, GrowMax = 3, Price = 100, Explanation = "结实的皮甲, 提升物防" },
			new PBEquipItem { ID = 1111003, Name = "护身符", Icon = 1111003, Quality = 2, Type = 1, partType = 3, HpMin = 100, HpMax = 150, GrowMin = 15, GrowMax = 25, Price = 200, Explanation = "护身的符咒, 提升生命" },
			new PBEquipItem { ID = 1111004, Name = "法杖", Icon = 1111004, Quality = 3, Type = 3, partType = 1, MagAckMin = 30, MagAckMax = 45, GrowMin = 4, GrowMax = 6, Price = 300, Explanation = "法师的木杖, 提升法强" },
		} };
	}

	static PBItem Items()
	{
		return new PBItem { itemProperty = {
			// 1-8: the currencies a reward or a mail names (金币, 钻石, 星辰碎片, 熔炼点, 经验, 体力, VIP经验, 荣誉), shown through this table
			new PBItemProperty { ID = 1, Name = "金币", Icon = 1, Quality = 1, Type = 1, Speak = "金币" },
			new PBItemProperty { ID = 2, Name = "钻石", Icon = 2, Quality = 3, Type = 1, Speak = "钻石" },
			new PBItemProperty { ID = 3, Name = "星辰碎片", Icon = 3, Quality = 2, Type = 1, Speak = "用于英雄升星" },
			new PBItemProperty { ID = 4, Name = "熔炼点", Icon = 4, Quality = 2, Type = 1, Speak = "符文熔炼" },
			new PBItemProperty { ID = 5, Name = "经验", Icon = 5, Quality = 1, Type = 1, Speak = "提升战队等级" },
			new PBItemProperty { ID = 6, Name = "体力", Icon = 6, Quality = 1, Type = 1, Speak = "闯关时消耗" },
			new PBItemProperty { ID = 7, Name = "VIP经验", Icon = 7, Quality = 3, Type = 1, Speak = "提升VIP等级" },
			new PBItemProperty { ID = 8, Name = "荣誉", Icon = 8, Quality = 2, Type = 1, Speak = "荣誉商城购物时消耗" },
			new PBItemProperty { ID = 1400001, Name = "经验药水", Icon = 1400001, Quality = 1, Type = 1, Stacking = 99, Speak = "使用后英雄获得经验" },
			new PBItemProperty { ID = 1400002, Name = "VIP礼包", Icon = 1400002, Quality = 3, Type = 2, Stacking = 99, Contain = "1400001:3|1400009:1|", Speak = "打开获得道具" },
			new PBItemProperty { ID = 1400009, Name = "小将星石", Icon = 1400009, Quality = 2, Type = 1, Stacking = 99, Speak = "用于英雄升星" },
			new PBItemProperty { ID = 1400010, Name = "大将星石", Icon = 1400010, Quality = 3, Type = 1, Stacking = 99, Speak = "用于英雄升星" },
			// Type 3 opens with the key its OpnNeed names and gives what Contain lists; Type 4 opens by itself into the rune chips it lists
			new PBItemProperty { ID = 1400011, Name = "铜宝箱", Icon = 1400011, Quality = 2, Type = 3, Stacking = 99, OpnNeed = 1400012, Contain = "1111001:1|1111003:1|1:500|", Speak = "用铜钥匙打开, 得到装备" },
			new PBItemProperty { ID = 1400012, Name = "铜钥匙", Icon = 1400012, Quality = 1, Type = 1, Stacking = 99, Speak = "打开铜宝箱" },
			new PBItemProperty { ID = 1400013, Name = "宝石袋", Icon = 1400013, Quality = 2, Type = 4, Stacking = 99, Contain = "1921001:2|1921002:1|", Speak = "打开获得符文碎片" },
			// 1400016-1400018: the rune land's stones, which open by themselves (Type 4) into a rune chip each
			new PBItemProperty { ID = 1400016, Name = "青铜符石", Icon = 1400016, Quality = 1, Type = 4, Stacking = 99, Contain = "1921001:1|", Speak = "打开获得攻击符文碎片" },
			new PBItemProperty { ID = 1400017, Name = "白银符石", Icon = 1400017, Quality = 2, Type = 4, Stacking = 99, Contain = "1921002:1|", Speak = "打开获得生命符文碎片" },
			new PBItemProperty { ID = 1400018, Name = "黄金符石", Icon = 1400018, Quality = 3, Type = 4, Stacking = 99, Contain = "1921003:1|", Speak = "打开获得防御符文碎片" },
			new PBItemProperty { ID = 1400015, Name = "锻造石", Icon = 1400015, Quality = 2, Type = 1, Stacking = 999, Speak = "装备锻造时消耗" },
			// 1400033 doubles a time tavern reward; 1400034-1400036 the land war's bronze, gold and diamond badges
			new PBItemProperty { ID = 1400033, Name = "时光精华", Icon = 1400033, Quality = 2, Type = 1, Stacking = 999, Speak = "时光酒馆双倍领取时消耗" },
			new PBItemProperty { ID = 1400034, Name = "铜军徽", Icon = 1400034, Quality = 1, Type = 1, Stacking = 999, Speak = "打开铜宝箱" },
			new PBItemProperty { ID = 1400035, Name = "金军徽", Icon = 1400035, Quality = 3, Type = 1, Stacking = 999, Speak = "打开金宝箱" },
			new PBItemProperty { ID = 1400036, Name = "钻石军徽", Icon = 1400036, Quality = 4, Type = 1, Stacking = 999, Speak = "打开钻石宝箱" },
			// 1400040-1400041: the arena's gift packs
			new PBItemProperty { ID = 1400040, Name = "黄铜竞技礼包", Icon = 1400040, Quality = 2, Type = 2, Stacking = 99, Contain = "1:1000|1400001:1|", Speak = "黄铜段位的竞技礼包" },
			new PBItemProperty { ID = 1400041, Name = "白银竞技礼包", Icon = 1400041, Quality = 3, Type = 2, Stacking = 99, Contain = "2:20|1400009:1|", Speak = "白银段位的竞技礼包" },
			// 1400078: the newbie gift the guide opens in the bag (step 22): a life piece for the first equipment slot and a skill to wear (steps 27, 30),
			// and gems for the gold treasure (step 42)
			new PBItemProperty { ID = 1400078, Name = "新手大礼包", Icon = 1400078, Quality = 3, Type = 2, Stacking = 99, Contain = "1111003:1|1300007:1|2:100|", Speak = "打开获得装备、技能和钻石" },
			// 1400029-1400032: the four inherit (传承) items, one a slot of the inherit page
			new PBItemProperty { ID = 1400029, Name = "初级传承丹", Icon = 1400029, Quality = 1, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
			new PBItemProperty { ID = 1400030, Name = "中级传承丹", Icon = 1400030, Quality = 2, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
			new PBItemProperty { ID = 1400031, Name = "高级传承丹", Icon = 1400031, Quality = 3, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
			new PBItemProperty { ID = 1400032, Name = "顶级传承丹", Icon = 1400032, Quality = 4, Type = 1, Stacking = 99, Speak = "用于英雄传承" },
		} };
	}

	// Chips combine into what CngEquip / CngSkill names: a piece of quality q (a skill of Type q) takes the
	// q + 1 chips of one set, each row naming the others in Chip1-Chip4.
	static PBEquipChip EquipChips()
	{
		return new PBEquipChip { EquipChipList = {
			new PBEquipChipProperty { ID = 1511001, Name = "铁剑碎片一", Icon = 1511001, Quality = 1, Explanation = "集齐两块合成铁剑", Chip1 = 1511002, CngEquip = 1111001 },
			new PBEquipChipProperty { ID = 1511002, Name = "铁剑碎片二", Icon = 1511002, Quality = 1, Explanation = "集齐两块合成铁剑", Chip1 = 1511001, CngEquip = 1111001 },
			new PBEquipChipProperty { ID = 1511003, Name = "护身符碎片一", Icon = 1511003, Quality = 2, Explanation = "集齐三块合成护身符", Chip1 = 1511004, Chip2 = 1511005, CngEquip = 1111003 },
			new PBEquipChipProperty { ID = 1511004, Name = "护身符碎片二", Icon = 1511004, Quality = 2, Explanation = "集齐三块合成护身符", Chip1 = 1511003, Chip2 = 1511005, CngEquip = 1111003 },
			new PBEquipChipProperty { ID = 1511005, Name = "护身符碎片三", Icon = 1511005, Quality = 2, Explanation = "集齐三块合成护身符", Chip1 = 1511003, Chip2 = 1511004, CngEquip = 1111003 } } };
	}

	static PBSkillChip SkillChips()
	{
		return new PBSkillChip { SkillChipList = {
			new PBSkillChipProperty { ID = 1611001, Name = "鼓舞残页一", Icon = 1611001, Quality = 1, Explanation = "集齐两页合成鼓舞", Chip1 = 1611002, CngSkill = 1300007 },
			new PBSkillChipProperty { ID = 1611002, Name = "鼓舞残页二", Icon = 1611002, Quality = 1, Explanation = "集齐两页合成鼓舞", Chip1 = 1611001, CngSkill = 1300007 },
			new PBSkillChipProperty { ID = 1611003, Name = "坚守残页一", Icon = 1611003, Quality = 1, Explanation = "集齐两页合成坚守", Chip1 = 1611004, CngSkill = 1300008 },
			new PBSkillChipProperty { ID = 1611004, Name = "坚守残页二", Icon = 1611004, Quality = 1, Explanation = "集齐两页合成坚守", Chip1 = 1611003, CngSkill = 1300008 } } };
	}

	// Rune chips: NeedNum of them make the rune Sign; Type is the rune's kind (the page's filter)
	static PBSignChip SignChips()
	{
		return new PBSignChip { SignChipList = {
			new PBSignChipProperty { ID = 1921001, Name = "攻击符文碎片", Quality = 1, Icon = 1921001, Type = 1, Sign = 1821001, NeedNum = 10, Exchange = 5, Speak = "十块合成攻击符文" },
			new PBSignChipProperty { ID = 1921002, Name = "生命符文碎片", Quality = 1, Icon = 1921002, Type = 2, Sign = 1821002, NeedNum = 10, Exchange = 5, Speak = "十块合成生命符文" },
			new PBSignChipProperty { ID = 1921003, Name = "防御符文碎片", Quality = 1, Icon = 1921003, Type = 3, Sign = 1821003, NeedNum = 10, Exchange = 5, Speak = "十块合成防御符文" } } };
	}

	// 1300001 is everyone's normal attack (TigerType 5); 1300002-1300006 are the heroes' own skills. UpPro: what one of them,
	// consumed by an upgrade, adds to its win rate (× its grade × 10 ÷ the type's factor ÷ the upgraded skill's grade, in %).
	static PBSkill Skills()
	{
		string[] names = { "普通攻击", "斩击", "火球", "治疗", "冲锋", "雷击" };
		PBSkill t = new PBSkill();
		for (int i = 0; i < names.Length; i++)
			t.skillList.Add(new PBSkillItem { ID = 1300001 + i, Name = names[i], Type = 1, Icon = 1300001 + i, SkillType = 1, TigerType = i == 0 ? 5 : 1, TargetType = 1, TargetRange = 1, EffType = 1, EffVal = i == 0 ? 20 : 60, UpEffVal = 5, AckTime = 0.3f, Speak = names[i], Fighting = 10, UpFig = 2, UpPro = 25 });
		// 1300007-1300008: assist skills (SkillType 2) a hero wears in its four skill slots, within its Captain energy (Ability each); each adds
		// AddProVal of the stat AddProType names (PBProType), UpProVal more a level
		t.skillList.Add(new PBSkillItem { ID = 1300007, Name = "鼓舞", Type = 1, Icon = 1300007, SkillType = 2, SkillType1 = 1, Ability = 4, AddProType = 7, AddProVal = 10, UpProVal = 2, TigerType = 1, TargetType = 1, TargetRange = 1, EffType = 1, EffVal = 30, UpEffVal = 5, AckTime = 0.3f, Speak = "鼓舞", Fighting = 10, UpFig = 2 });
		t.skillList.Add(new PBSkillItem { ID = 1300008, Name = "坚守", Type = 1, Icon = 1300008, SkillType = 2, SkillType1 = 2, Ability = 6, AddProType = 9, AddProVal = 10, UpProVal = 2, TigerType = 1, TargetType = 1, TargetRange = 1, EffType = 1, EffVal = 30, UpEffVal = 5, AckTime = 0.3f, Speak = "坚守", Fighting = 10, UpFig = 2 });
		return t;
	}

	// Index i of the list is read as fatoritem[i] (ID i + 1); ids 8-11 and 33 price a skill upgrade, 35 a doubled tavern reward, 36-37 the
	// gold bought, 38-41 a chip's plunder points by quality; 42-43 defence, 91-94 the fire gauge, 95-100 rage
	// gains; 101-104 the rage scale of battle types 2, 4, 5 and 6. The named factors are looked up by RatioName.
	static PBFator Factors()
	{
		string[] names = { "生命系数", "攻击力系数", "法强系数", "物防系数", "法防系数", "命中系数", "闪避系数", "暴击系数", "抗暴系数", "复生系数", "真实伤害系数", "物理穿透系数", "法术穿透系数", "物理抵抗系数", "法术抵抗系数", "生命偷取系数", "法术吸血系数", "强化系数A", "强化系数B", "强化系数C", "保底等级系数", "卖出金钱系数", "白色装备品级系数", "绿色装备品级系数", "蓝色装备品级系数", "紫色装备品级系数" };
		float[] vals = new float[104];
		for (int i = 0; i < vals.Length; i++) vals[i] = 1;
		vals[7] = vals[8] = vals[9] = vals[10] = 10; vals[32] = 100; vals[34] = 100; vals[35] = 100; vals[36] = 1000;
		vals[37] = 1; vals[38] = 2; vals[39] = 3; vals[40] = 4;
		vals[41] = 10; vals[42] = 100; vals[90] = 100; vals[91] = 10; vals[93] = 5;
		vals[94] = vals[97] = 10; vals[95] = vals[98] = 20; vals[96] = vals[99] = 5;
		// 强化: (lv^(A/10) + lv·B + C) × quality / 10 coins; selling adds what lies above 保底等级 × 卖出金钱系数
		vals[67] = 20; vals[68] = 10; vals[69] = 50; vals[70] = 5; vals[71] = 0.5f;
		vals[72] = 10; vals[73] = 12; vals[74] = 15; vals[75] = 20;
		PBFator t = new PBFator();
		for (int i = 0; i < vals.Length; i++)
			t.fatoritem.Add(new PBFatorItem { ID = i + 1, RatioVal = vals[i], RatioName = i >= 50 && i - 50 < names.Length ? names[i - 50] : "" });
		return t;
	}

	// SignID is the hero's own rune (the rune page's gift slot), one of the three runes in turn
	static PBHero Heroes()
	{
		string[] names = { "赵云", "诸葛亮", "关羽", "张飞", "黄忠" };
		PBHero t = new PBHero();
		for (int i = 0; i < names.Length; i++)
			t.heroList.Add(new PBHeroItem { ID = 1000001 + i, Name = names[i], Icon = (1000001 + i).ToString(), Model = "hero_" + (i + 1), Quality = 1 + i % 3, Camp = 1 + i % 3, Type = 1 + i % 3, Weapon = 1, Seat = 1 + i % 3, AckRange = 100, StartHp = 800, StartPhyack = 80, StartMagack = 60, StartPhydee = 40, StartMagdee = 40, StartAckspeed = 1, StartMovespeed = 100, GrowHp = 40, GrowPhyack = 4, GrowMagack = 3, GrowPhydee = 2, GrowMagdee = 2, Skill1 = 1300001, Skill2 = 1300002 + i, ExpA = 100, ExpB = 50, Starlimit = 5, SoulID = 1700001 + i, SignID = 1821001 + i % 3, RageLimit = 100, Size = 1, SkillSize = 1, Txt = names[i], Fate = "1|2", Captain = 10, GrowCaptain = 1 });
		return t;
	}

	// A hero's soul: the same quality, camp, class (Type) and look as the hero it turns into
	static PBHeroSoul Souls()
	{
		string[] names = { "赵云", "诸葛亮", "关羽", "张飞", "黄忠" };
		PBHeroSoul t = new PBHeroSoul();
		for (int i = 0; i < 5; i++)
			t.HeroSoulList.Add(new PBHeroSoulProperty { ID = 1700001 + i, Name = names[i] + "之魂", Icon = (1000001 + i).ToString(), Model = "hero_" + (i + 1), Quality = 1 + i % 3, Camp = 1 + i % 3, Type = 1 + i % 3, Weapon = 1, AddNum = 10, UpNum = 10, HeroID = 1000001 + i });
		return t;
	}

	// Chapter 1, normal difficulty: stages 1-3 of three waves each ("id|id|" a wave; the last one
	// has Last 1), then the chapter boss (LvBoss 1, one wave), which the code expects right after. Exp grows a stage: the
	// first two stages' doubled first-win exp takes a new player to level 3, where the guide's level-up step (35) waits. Stages 1-3
	// drop the three core equipment pieces, which the core equipment table's sources name.
	static PBMap Stages()
	{
		PBMap t = new PBMap();
		for (int i = 1; i <= 4; i++)
			t.MapList.Add(new PBMapProperty { ID = 11100 + i, Name = "1-" + i, Icon = "1000001", Seat = 1, MapName = "黄巾之乱", Difficulty = 1, Bout = i, RecommendLv = "1",
				MonsterArr1 = i < 4 ? "920001|" : "920003|", MonsterArr2 = "920001|920002|", MonsterArr3 = "920002|920003|", Drop1 = "2|" + (1111000 + (i < 4 ? i : 1)), Drop2 = "4|1400001",
				LimitNum = 5, ResetNum = 3, ResetCost = 20, ChaCost = 6, Speak = "第" + i + "关", FullStar = 9, Exp = 60 * i, Money = 200, Diamond = 1, Boss = i >= 3 ? 1 : 0,
				Scene = "scene01_01|scene01_02|scene01_03", OpenLv = 1, Fighting = 500 * i, MonsterType = 1, RewardBag = 1400002, Last = i == 3 ? 1 : 0, LvBoss = i == 4 ? 1 : 0 });
		// The activity panel's level boss (Seat 100), one wave
		t.MapList.Add(new PBMapProperty { ID = 19001, Name = "黄巾力士", Icon = "1000001", Seat = 100, MapName = "等级BOSS", Difficulty = 1, Bout = 1, RecommendLv = "1", MonsterArr1 = "920003|",
			LimitNum = 3, ChaCost = 10, Speak = "击败黄巾力士获得礼包", Exp = 100, Money = 500, Scene = "scene01_03", OpenLv = 1, Fighting = 800, MonsterType = 2, RewardBag = 1400002, Last = 1 });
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
