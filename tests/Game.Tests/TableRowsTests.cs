using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The pages that read a table's rows and fields by the ids that other tables and the server stand-in give.</summary>
	[Collection("Engine")]
	public class TableRowsTests : StandInPlayerTests
	{
		public TableRowsTests() { Connect(); }

		static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

		static void Click(string path) { UICamera.Notify(GameObject.Find(path), "OnClick", null); }

		// Skill page: upgrading an assist skill names the stat it adds and lists the other skills as fodder.
		[Fact]
		public void SkillUpgradeNamesItsStatAndListsTheFodder()
		{
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalFator = Table<PBFator>("PBFator");
			foreach (int id in new[] { 6, 8, 9 })
				gm.SkillInfo.SkillList.Add(new PBUserSkillList { ID = id, ItemId = 1300007, Grade = 1 });
			GameTool.Tool.LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.Frame();
			Click("SkillPanel(Clone)/FramePanel/Frame/Scroll View(Clone)/SkillGroup/Skill(Clone)/Upgrade");
			EngineHost.Frame();

			string frame = "SkillUpgradePanel(Clone)/FramePanel/Frame/";
			Assert.Equal("攻击:", Label(frame + "Frame1/SkillMessage/Propertynum/Property"));
			Assert.Equal(2, GameObject.Find(frame + "Frame2/Parent/Scroll View 1(Clone)/Group").transform.childCount);
		}

		// Core equipment: a piece's access page names the stage that drops it.
		[Fact]
		public void CoreEquipmentAccessNamesTheStageThatDropsIt()
		{
			gm.LocalCoreEquip = Table<PBCoreEquip>("PBCoreEquip");
			gm.LocalMap = Table<PBMap>("PBMap");
			GetExcelLocalStruct.currentCoreEquipID = 2;
			GetExcelLocalStruct.isClosingEquip = true;
			GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroAccess/AccessPanel", "AccessPanel");
			EngineHost.Frame();
			GetExcelLocalStruct.isClosingEquip = false;

			Assert.Equal("黄巾之乱-1-2", Label("AccessPanel/contentCase/ScoViewContents/Scroll View/pathOneBut/Background/pathLable"));
			Assert.Equal("2|1111002", gm.LocalMap.MapList.Find(m => m.ID == 11102).Drop1);
		}

		// Core equipment: for a player who has fought no stage yet, the access page's first stage (LocalMap's first row) is
		// open and a tap on it opens the stage page.
		[Fact]
		public void CoreEquipmentAccessOpensTheFirstStage()
		{
			gm.LocalCoreEquip = Table<PBCoreEquip>("PBCoreEquip");
			gm.LocalMap = Table<PBMap>("PBMap");
			new GameObject("UIPanel").transform.parent = new GameObject("Anchor").transform;
			GameObject.Find("Anchor").transform.parent = GameObject.Find("UI Root/Camera").transform;
			GetExcelLocalStruct.currentCoreEquipID = 1;
			GetExcelLocalStruct.isClosingEquip = true;
			GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroAccess/AccessPanel", "AccessPanel");
			EngineHost.Frame();
			GetExcelLocalStruct.isClosingEquip = false;
			Click("AccessPanel/contentCase/ScoViewContents/Scroll View/pathOneBut");

			Assert.Equal(11101, gm.battleBoutId);
			Assert.NotNull(GameObject.Find("UI Root/Camera/Anchor/UIPanel/DropPanel(Clone)"));
		}

		// Function guide: the wish tree's guide points at the hub's wish tree with its hint.
		[Fact]
		public void WishTreeGuideHintsAtTheWishTree()
		{
			gm.LocalGuide = Table<PBGuide>("PBGuide");
			FunctionGuideControl.InitFunctionGuideMessage();
			FunctionGuideControl.guideBtn = new GameObject("Wish");
			FunctionGuideControl.CreatFunctionGuidePage(9, 5, 1, Vector3.zero, Vector3.zero, Vector3.zero, true);
			FunctionGuideControl.InitFunctionGuideMessage();

			Assert.Equal("许愿树开启了！点击许愿树", Label("UI Root/Camera/FunctionGuidePanel/ContentPanel/fater/Content"));
		}

		// Runes and equipment: the rune list names a rune's stat and says what it is for; the strengthen page describes the piece.
		[Fact]
		public void RuneListAndStrengthenPageShowTheirTexts()
		{
			gm.LocalSign = Table<PBSign>("PBSign");
			gm.LocalProTypeList = Table<PBProType>("PBProType");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.SignInfoList.signStruct.Add(new PBSignStruct { itemid = 1821003, Num = 1, lv = 1, IDs = { new PBSignStructID { id = 1 } } });
			GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RunePanel", "RunePanel");
			EquipmentToStrengthen(100);
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
			EngineHost.RunFrames(2);

			Assert.Equal("物防:", Label("RunePanel/FramePanel/Frame/Scroll View/0/sign1/runProperty/propertyLable"));
			Assert.Equal("镶嵌后提升英雄的物防", Label("RunePanel/FramePanel/Frame/Scroll View/0/sign1/runInstro"));
			Assert.Equal("锋利的铁剑, 提升攻击", Label("StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIntroduceBround/SrengtIndroduceContents"));
		}

		// The hero soul page opened over the hero page, for an owned hero (1000001) with 5 of his souls.
		HeroSoulPageControl HeroSoulPage()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalHeroSoul = Table<PBHeroSoul>("PBHeroSoul");
			gm.LocalSign = Table<PBSign>("PBSign");
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = 1, itemid = 1000001 });
			gm.PropInfo.HeroSoulList.Add(new PBUserHeroSoulList { ID = 1700001, Number = 5 });
			HeroSoulPageControl page = GameTool.Tool.LoadPrefab("Prefabs/AltarSystem/HeroSoulPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HeroSoulPageControl>();
			page.Heropage = new GameObject("HeroPanel");
			return page;
		}

		// Hero souls: an owned hero's souls count against what its own rune's next level takes.
		[Fact]
		public void HeroSoulPageCountsAnOwnedHerosSouls()
		{
			HeroSoulPage();
			EngineHost.RunFrames(2);

			Assert.Equal("5/15", Label("HeroSoulPanel(Clone)/FramePanel/Frame/Scroll View/Group/1700001/Num"));
		}

		// Hero souls: seen from the altar, the first soul opens the list on its own page, the first.
		[Fact]
		public void HeroSoulPageOpensOnTheSeenSoulsPage()
		{
			HeroSoulPageControl page = HeroSoulPage();
			page.seeSoulId = 1700001;
			EngineHost.RunSeconds(1);

			Assert.Equal("1/2", Label("HeroSoulPanel(Clone)/FramePanel/Frame/PageLabel"));
			Assert.Equal("5/15", Label("HeroSoulPanel(Clone)/FramePanel/Frame/Scroll View/Group/1700001/Num"));
		}

		// Hero list: opened again on the back row filter that the player left it on, it shows its page and lists that row's
		// one hero (1000003).
		[Fact]
		public void HeroListOpensOnTheBackRowFilter()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			GetExcelLocalStruct.initHeroPageValue();
			GetExcelLocalStruct.heroTotal = false;
			GetExcelLocalStruct.heroBack = true;
			try
			{
				GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
				EngineHost.RunSeconds(1);

				Assert.StartsWith("1/", Label("HeroContainerPanel/HeroConCenterPanel/pageCout"));
				Assert.Equal(new[] { 1000003 }, HeroCommonFunctions.SortedBackHeroList.ConvertAll(h => h.itemid));
			}
			finally
			{
				GetExcelLocalStruct.initHeroPageValue();
			}
		}

		// Arena: the arena page and its rank page name the player's section alike.
		[Fact]
		public void ArenaAndRankPagesNameTheSameSection()
		{
			gm.UserInfo.section = 1;
			CommonFunctionControl.myArenaRankList.oneEnemy.Clear();
			GameTool.Tool.LoadPrefab("Prefabs/ArenaSystem/ArenaPagePanel", GameObject.Find("UI Root/Camera").transform).GetComponent<ArenaPageMessageControl>().HeroPage = new GameObject("HeroPanel");
			EngineHost.Frame();
			Assert.Equal("黄铜", Label("ArenaPagePanel(Clone)/FramePanel/Player/GradeLabel"));
			Click("ArenaPagePanel(Clone)/FramePanel/Rank");
			Run(() => GameObject.Find("ArenaRankPanel(Clone)") != null);
			EngineHost.Frame();

			Assert.Equal("黄铜", Label("ArenaRankPanel(Clone)/FramePanel/Frame2/MyRank"));
		}

		// Land war: whichever of a chest's twelve grids the server picks, the result page names what it gave.
		[Fact]
		public void LandWarChestResultNamesEachGrid()
		{
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			foreach (PBLevyRewardProperty chest in Table<PBLevyReward>("PBLevyReward").LevyRewardList)
				for (int pos = 1; pos <= 12; pos++)
				{
					string[] grid = ((string)typeof(PBLevyRewardProperty).GetProperty("Grid" + pos).GetValue(chest)).Split(':');
					LandTeatureGetControl page = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/LandTeatureGet", "LandTeatureGet").GetComponent<LandTeatureGetControl>();
					page.GetID = int.Parse(grid[0]);
					page.GetNum = int.Parse(grid[1]);
					EngineHost.Frame();
					Assert.NotEqual("", Label("LandTeatureGet/FramePanel/Frame/Base/PropName"));
					Object.DestroyImmediate(page.gameObject);
				}
		}

		// Hero inherit: the page says what the inherit item's row passes on (the consumed hero's star exp, by its share), and the
		// server passes that on.
		[Fact]
		public void InheritPassesOnWhatThePageSays()
		{
			Give(1000002, 1);
			Give(3, 300);
			Give(1400030, 1);
			int from = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 1 } }).body.actorList.heroInfo.heroList[1].id;
			Ask(CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR, new CSPackageBody { heroOpReq = new CSHeroOpReq { id = from, num = 3 } });
			Ask(CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR, new CSPackageBody { heroOpReq = new CSHeroOpReq { id = from, num = 6 } });
			gm.LocalHero = Table<PBHero>("PBHero");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalFator = Table<PBFator>("PBFator");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalHeroCarry = Table<PBHeres>("PBHeres");
			ReadState();
			PBHeroInfoList heroes = gm.HeroInfoList;
			gm.UserInfo.lv = 1;
			HeroCarryPageControl carry = GameTool.Tool.LoadPrefab("Prefabs/HeroCarry/CarryPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<HeroCarryPageControl>();
			carry.UpGradeHeroId = heroes.HeroListInfo[0].id;
			carry.UpGradeHeroItemId = heroes.HeroListInfo[0].itemid;
			EngineHost.Frame();
			string frame = "CarryPanel(Clone)/FramePanel/Frame/";
			Host.Program.Command("click " + frame + "Frame2/Scroll View/" + from);
			Host.Program.Command("click " + frame + "Frame1/ExpendProp/Prop2");
			Assert.Equal("[87EFFF]星级经验 [90FF00]45", Label(frame + "Frame1/HeroMessage/Describe2"));
			Assert.Equal("2", Label(frame + "Frame1/HeroMessage/Icon1/StarNum/NumUp"));
			Host.Program.Command("click " + frame + "Frame1/HeroMessage/Carry");
			Host.Program.Command("click HeroCarry/FramePanel/Frame/Ok");
			Run(() => Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 1 } }).body.actorList.heroInfo.heroList.Count == 1);

			OneHero to = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 1 } }).body.actorList.heroInfo.heroList[0];
			Assert.Equal(2, to.starlv);
			Assert.Equal(45 - 20, to.starexp);
		}

		// Workshop guide (练功房): each step's hint follows the last, and its steps run out at the six that the hub's guide counts,
		// so it no longer holds back the other guides.
		[Fact]
		public void WorkshopGuideHintsEachStepAndEnds()
		{
			gm.LocalGuide = Table<PBGuide>("PBGuide");
			PlayerOpenModelGuideHelp.mInstance.SetModelGuideSetup(1, 1, 0);
			PlayerOpenModelGuideHelp.mInstance.ControlModelGuideSetup();
			Assert.Equal("选中的碎片集齐了就能合成", GameObject.Find("UI Root/tipsWindow(Clone)").GetComponentInChildren<UILabel>().text);
			for (int i = 0; i < 10 && PlayerOpenModelGuideHelp.mInstance.GetModelGuideSetup() != null; i++)
				PlayerOpenModelGuideHelp.mInstance.ControlModelGuideSetup();
			Run(() => Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 } }).body.actorList.baseInfo.funguide?.oneguide[0].num == 6);

			gm.GuideInfo.oneguide.Add(new OneUserGuide { type = 1, num = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 } }).body.actorList.baseInfo.funguide.oneguide[0].num });
			FunctionGuideControl.ControlFunctionGuideMessage();
			Assert.Equal(FunctionGuideControl.FunctionGuidePage.None, FunctionGuideControl.myFunctionGuidePage);
		}

		// Rune land guide (符文之地): the stones that a mine gives are the rune stones that the bag's step looks up; the step points
		// at their Use with its hint, and all of them open into the chips of one rune.
		[Fact]
		public void RuneLandGuideFindsTheMinedStonesInTheBag()
		{
			gm.LocalGuide = Table<PBGuide>("PBGuide");
			gm.LocalSignMine = Table<PBSignmine>("PBSignmine");
			Ask(CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG, new CSPackageBody { signmineOpReq = new CSSignMineOpReq { pos = 1 } });
			foreach (OneItem item in Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }).body.actorList.itemInfo.itemList)
				gm.PropInfo.PropList.Add(new PBUserPropList { ID = item.id, Number = item.num, flag = 1 });
			gm.GuideInfo.oneguide.Add(new OneUserGuide { type = 4, num = 11 });
			FunctionGuideControl.ControlFunctionGuideMessage();
			GameTool.Tool.LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = new GameObject("HeroPanel");
			Run(() => GameObject.Find("FunctionGuidePanel/BtnPanel/Btn/Use") != null);

			Assert.Equal("点击开启", Label("UI Root/Camera/FunctionGuidePanel/ContentPanel/fater/Content"));
			PBSignmineProperty mine = gm.LocalSignMine.SignmineList[1];
			string[] chip = GetExcelLocalStruct.GetPBItemProperty(mine.ItemID).Contain.TrimEnd('|').Split(':');
			Assert.Equal(Table<PBSignChip>("PBSignChip").SignChipList.Find(c => c.ID == int.Parse(chip[0])).NeedNum, mine.ItemNum * int.Parse(chip[1]));
		}
	}
}
