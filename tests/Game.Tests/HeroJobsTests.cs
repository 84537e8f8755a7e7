using System;
using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Hero, equipment, skill, rune and bag jobs: a page's request to the game server stand-in, its reply through NetworkHandle, the page's update.</summary>
	[Collection("Engine")]
	public class HeroJobsTests : StandInPlayerTests
	{
		public HeroJobsTests()
		{
			gm.LocalHero = Table<PBHero>("PBHero");
			Connect();
		}

		// Bag: using a gift (ITEM_USE) takes one from the server's bag and gives what the item table says it holds; the bag page counts both.
		[Fact]
		public void UsingAGiftTakesItAndAddsWhatItHolds()
		{
			Give(1400002, 2);
			gm.PropInfo.PropList.Add(new PBUserPropList { ID = 1400002, Number = 2 });
			PropPageControl page = GameTool.Tool.LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>();
			page.mainObject = new GameObject("HeroPanel");
			EngineHost.Frame();

			page.usePropID = 1400002;
			page.userPropContain = GetExcelLocalStruct.GetPBItemProperty(1400002).Contain;
			gm.NetworkManager.SendUseItemReq(gm.UserInfo.uid, 1400002, 1, CS_CMD.CS_REQ_CMD_ITEM_USE);
			Run(() => gm.PropInfo.PropList.Exists(p => p.ID == 1400001));

			Assert.Equal(1, gm.PropInfo.PropList.Find(p => p.ID == 1400002).Number);
			Assert.Equal(3, gm.PropInfo.PropList.Find(p => p.ID == 1400001).Number);
			// The server's bag agrees.
			SCActorList actor = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 16 } }).body.actorList;
			Assert.Equal(1, actor.itemInfo.itemList.Find(i => i.id == 1400002).num);
			Assert.Equal(3, actor.itemInfo.itemList.Find(i => i.id == 1400001).num);
		}

		// Hero star up: HERO_UPGRADE_STAR takes the star chips and the stone for exp (10 a step, a small stone's step 20); the reply's first hero
		// is the upgraded one, whose star exp the hero page keeps.
		[Fact]
		public void StarUpReplyCarriesTheUpgradedHero()
		{
			foreach (int itemid in new[] { 1000001, 1000002, 1400009 })
				Give(itemid, 1);
			Give(3, 20);
			OneHero hero = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 1 } }).body.actorList.heroInfo.heroList.Find(h => h.itemid == 1000002);
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = hero.id, itemid = hero.itemid, heroStarGrade = 1 });
			gm.UserInfo.HeroConOutHeroStruct = hero.id;
			GameObject common = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
			HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", common);
			PBUserProp stones = new PBUserProp();
			stones.PropList.Add(new PBUserPropList { ID = 1400009, Number = 1 });
			gm.NetworkManager.SendCoreChangeReq(hero.id, hero.itemid, stones, CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR, 1);
			Run(() => gm.HeroInfoList.HeroListInfo[0].starexp != 0);

			Assert.Equal(20, gm.HeroInfoList.HeroListInfo[0].starexp);
			SCActorList actor = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 256 + 16 } }).body.actorList;
			Assert.DoesNotContain(actor.itemInfo.itemList, i => i.id == 1400009);
			Assert.Equal(0, actor.baseInfo.starchip);
		}

		// Hero star up, one tap: with chips for fewer steps than the stones would take, each step uses a stone, and the page
		// shows that exp (2 steps with small stones, 20 each) and those stones.
		[Fact]
		public void OneTapStarUpShortOfChipsShowsTheExpOfItsSteps()
		{
			gm.UserInfo.starChip = 20;
			GameObject page = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroStar/oneKeyUpStarPage", "oneKeyUpStarPage");
			OneKeyUpStarControl c = page.GetComponent<OneKeyUpStarControl>();
			c.herostruct = new PBHeroListStruct { itemid = 1000001, heroStarGrade = 1 };
			c.currentNeedExp = 100;
			c.oneCostChips = 10;
			c.propType = 2;
			c.ownPropTypeNum = 5;
			EngineHost.Frame();

			string values = "oneKeyUpStarPage/contentCase/back/centerBack/";
			Assert.Equal("2", GameObject.Find(values + "addStarTimes").GetComponent<UILabel>().text);
			Assert.Equal("40", GameObject.Find(values + "addStarExp").GetComponent<UILabel>().text);
			Assert.Equal("2", GameObject.Find(values + "CostPropNum").GetComponent<UILabel>().text);
		}

		// Hero advance: HERO_CHANGE_CORE deals the hero four core equipments from the table for a 1400001; the core page names them.
		[Fact]
		public void CoreChangeShowsTheDealtEquipment()
		{
			foreach (int itemid in new[] { 1000001, 1400001 })
				Give(itemid, 1);
			OneHero hero = Ask(CS_CMD.CS_REQ_CMD_ACTORLIST, new CSPackageBody { actorListReq = new CSActorListReq { fuin = gm.UserInfo.uid, flag = 1 } }).body.actorList.heroInfo.heroList[0];
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = hero.id, itemid = hero.itemid });
			gm.UserInfo.HeroConOutHeroStruct = hero.id;
			gm.PropInfo.PropList.Add(new PBUserPropList { ID = 1400001, Number = 1 });
			gm.LocalCoreEquip = Table<PBCoreEquip>("PBCoreEquip");
			gm.LocalEqup = Table<PBEquip>("PBEquip");
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			gm.LocalBelongSkill = Table<PBBelongSkill>("PBBelongSkill");
			gm.LocalSign = Table<PBSign>("PBSign");
			gm.LocalProTypeList = Table<PBProType>("PBProType");
			gm.LocalFator = Table<PBFator>("PBFator");
			GameObject page = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreEquipRes/HeroCoreEquipPanel", "HeroCoreEquipPanel");
			page.GetComponent<HeroCoreEquipPageSetting>();
			EngineHost.Frame();
			UICamera.Notify(GameObject.Find("HeroCoreEquipPanel/HeroCoreContents/ContentBround/ChangeBut"), "OnClick", null);
			Run(() => gm.HeroInfoList.HeroListInfo[0].core4 != 0);

			string name = page.transform.Find("HeroCoreContents/ContentBround/itemBround/item4/iemName").GetComponent<UILabel>().text;
			Assert.Equal(GetExcelLocalStruct.GetPBEquipItem(GetExcelLocalStruct.GetCoreEquipStructByitemID(gm.HeroInfoList.HeroListInfo[0].core4).EquipId).Name, name);
			Assert.NotEmpty(name);
			Assert.Equal(0, gm.PropInfo.PropList[0].Number);
		}
	}
}
