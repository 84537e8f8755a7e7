/*
 * Tests the client battle layer: a state machine's exit and enter order, delayed message delivery,
 * a three-wave stage built from hand-made tables, head-text labels, and several ActorHelper
 * calculations. Tests that touch engine state call EngineHost.Reset first and advance time only
 * through Frame, RunFrames or RunSeconds. The class sits in the Engine collection, so none of them
 * runs in parallel with other tests sharing that global state. The pure ActorHelper checks need no
 * reset.
 */
using System.Collections.Generic;
using System.Globalization;
using BattleSystem;
using BattleSystem.ActorComponent;
using BattleSystem.HeadFonts;
using Common.CachePool;
using GameData;
using PathologicalGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The client-side battle: its state machine, messages, and a campaign stage fought to its result.</summary>
	[Collection("Engine")]
	public class BattleTests
	{
		/// <summary>
		/// Logs every Enter and Exit with its name into the list the state machine passes as owner,
		/// so the call order can be asserted.
		/// </summary>
		class Recorder : State<List<string>>
		{
			readonly string name;
			public Recorder(string name) { this.name = name; }
			public override void Enter(List<string> log) { log.Add("enter " + name); }
			public override void Exit(List<string> log) { log.Add("exit " + name); }
		}

		class Listener : BaseGameEntity
		{
			public List<int> received = new List<int>();
			/// <summary>
			/// Keeps the Msg of each telegram it handles, in arrival order.
			/// </summary>
			public override bool HandleMessage(Telegram telegram) { received.Add(telegram.Msg); return true; }
		}

		[Fact]
		public void StateChangeExitsTheOldStateBeforeEnteringTheNew()
		{
			List<string> log = new List<string>();
			StateMachine<List<string>> fsm = new StateMachine<List<string>>(log);
			fsm.SetCurrentState(new Recorder("a"));
			fsm.ChangeState(new Recorder("b"));
			// SetCurrentState entered a; ChangeState then exits a before entering b.
			Assert.Equal(new[] { "enter a", "exit a", "enter b" }, log);
		}

		[Fact]
		public void DelayedMessageArrivesOnlyAfterItsDelay()
		{
			EngineHost.Reset();
			GameObject go = new GameObject("Listener");
			go.AddComponent<MessageManager>();
			Listener listener = go.AddComponent<Listener>();
			listener.SetID(90001);
			// The message is addressed to id 90001, so the listener must carry and register that
			// id before dispatch.
			EntityManager.Instance().RegisterEntity(listener);
			MessageDispatcher.Instance().DispatchMessage(1f, 1, 90001, (int)MessageType.SuperATK, null);
			// The delay is 1 s: 0.9 s falls short, and 0.2 s more brings the total to 1.1 s, past
			// it.
			EngineHost.RunSeconds(0.9f);
			Assert.Empty(listener.received);
			EngineHost.RunSeconds(0.2f);
			Assert.Equal(new[] { (int)MessageType.SuperATK }, listener.received);
			listener.removeID(90001);
		}

		// A three-wave campaign stage from small tables: the hero kills one monster a wave when it hits
		// harder than the monsters, and falls when they do.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void CampaignStageRunsToTheStrongerSide(bool heroIsStronger)
		{
			// The Camera under UI Root and the ChannelManager are created before the battle, which
			// looks them up.
			EngineHost.Reset();
			new GameObject("Camera").transform.parent = new GameObject("UI Root").transform;
			new GameObject("ChannelManager").AddComponent<ChannelManager>();
			GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
			gm._gameMode = GameMode.TestDataMode;
			// One frame runs before the tables are assigned.
			EngineHost.Frame();
			PBFator fator = new PBFator();
			// There are 110 factor rows with IDs 0 to 109. Each has ratio 1 except ID 90, which
			// has 1000.
			for (int i = 0; i < 110; i++)
				fator.fatoritem.Add(new PBFatorItem { ID = i, RatioVal = i == 90 ? 1000 : 1 });
			gm.LocalFator = fator;
			gm.LocalSkill = new PBSkill();
			gm.LocalSkill.skillList.Add(new PBSkillItem { ID = 11, TigerType = 5, EffType = 1, AckTime = 0.1f, DelayTime = "" });
			gm.LocalHero = new PBHero();
			gm.LocalHero.heroList.Add(new PBHeroItem { ID = 1, Model = "p1", AckRange = 300, StartMovespeed = 300, Size = 100, SkillSize = 100, RageLimit = 1000, Skill1 = 11 });
			gm.LocalMonster = new PBMonster();
			// Only Phyack differs between the two cases: 10 or 2000, against the hero's 1000 life
			// set below. The hero's 200 attack meets the monster's 300 Hp.
			gm.LocalMonster.MonsterList.Add(new PBMonsterProperty { ID = 1001, Name = "m", Model = "m1", AckRange = 300, Hp = 300, Phyack = heroIsStronger ? 10 : 2000, Ackspeed = 1, Movespeed = 300, Size = 100, SkillSize = 100, Skill1 = "11|1", Skill2 = "", Skill3 = "", Skill4 = "" });
			gm.LocalMap = new PBMap();
			// Each of the three waves holds one monster 1001, matching levelNumber 3 in the stage.
			gm.LocalMap.MapList.Add(new PBMapProperty { ID = 11101, Scene = "b|b|b", MonsterArr1 = "1001|", MonsterArr2 = "1001|", MonsterArr3 = "1001|" });
			gm.LocalBuff = new PBBuff();
			gm.UserInfo = new PBUser { lv = 1 };
			gm.NewlbeLeadStruct = new PBNewlbeLead();
			gm.HeroInfoList = new PBHeroInfoList();
			gm.HeroInfoList.HeroListInfo.Add(new PBHeroListStruct { id = 501, itemid = 1, lv = 1, herolifeValue = 1000, heroPhyAck = 200, heroAckSpeed = 2 });
			gm.BattleHeroInfo = new PBBattleHero();
			gm.BattleHeroInfo.BattleHeroList.Add(new PBBattleHeroList { ID = 501, Position = 1 });
			gm.myBattleSourcePage = GameManager.BattleSourcePage.Null;

			Host.Scenes.Register();
			BattleData_2 stage = new BattleData_2 { levelID = 11101, levelNumber = 3, battleType = BattleType.type1 };
			gm.gameObject.AddComponent<BattleManager>().InitBattle(stage);

			// The loop runs up to 3000 frames, until the expected settlement panel appears. It
			// taps the next-level button whenever it shows, so the stage moves on to the next
			// wave.
			for (int i = 0; i < 3000 && GameObject.Find(heroIsStronger ? "SettlementWinPanel(Clone)" : "SettlementFailPanel(Clone)") == null; i++)
			{
				GameObject root = GameObject.Find("UI Root");
				Battle running = root != null ? root.GetComponent<Battle>() : null;
				if (running != null && running.BattleUI.NextLevelButton != null && running.BattleUI.NextLevelButton.activeSelf)
					UICamera.Notify(running.BattleUI.NextLevelButton, "OnClick", null);
				EngineHost.Frame();
			}
			Battle battle = GameObject.Find("UI Root").GetComponent<Battle>();
			Assert.Equal(heroIsStronger, Battle._isWin);
			Assert.IsType<BattleEndState>(battle.getFSM().CurrentState());
			// A win reaches wave 3 with 3 stars; a loss stops in wave 1 with none.
			Assert.Equal(heroIsStronger ? 3 : 1, battle.CurrentLevelNumb);
			Assert.Equal(heroIsStronger ? 3 : 0, battle.StarNumber);
			Assert.NotNull(GameObject.Find(heroIsStronger ? "SettlementWinPanel(Clone)" : "SettlementFailPanel(Clone)"));
		}

		[Fact]
		public void HeadTextsShowForAUnitGivenNoParent()
		{
			EngineHost.Reset();
			// The pool holds one CutBlood label prefab, and the HUD is given no parent transform.
			SpawnPool pool = CachePoolHelper.CreateSpawnPool(BattleManager.PoolName, "CachePool");
			pool.CreatePrefabPool(new PrefabPool(new GameObject("CutBlood", typeof(UILabel)).transform));
			HUDFontsManager fonts = new GameObject("Unit").AddComponent<HUDFontsManager>();
			fonts.Init(pool, null);
			fonts.Add(new HeadFontsStruct { msg = "50", ShowType = AttackShowType.normal });
			fonts.SetActiveHUD(true);
			EngineHost.Frame();
			// The pool's first clone is named with the 001 suffix, and its text is compared
			// verbatim.
			Assert.Equal("r-r5r0", GameObject.Find("CachePool/CutBlood(Clone)001").GetComponent<UILabel>().text);
		}

		[Fact]
		public void RageFromAHitGrowsWithItsShareOfTheMaxHP()
		{
			// The base is 10 at no hurt. Half the max HP adds 300 (310), and all of it adds 600
			// (610).
			Assert.Equal(10, ActorHelper.GetMPWithHurt(0, 1000));
			Assert.Equal(310, ActorHelper.GetMPWithHurt(500, 1000));
			Assert.Equal(610, ActorHelper.GetMPWithHurt(1000, 1000));
		}

		[Fact]
		public void EnemyRandomSkillComesFromTheThirdSkillOnAndMissesNoneThatAreThere()
		{
			List<PBSkillItem> four = new List<PBSkillItem>();
			for (int i = 0; i < 4; i++)
				four.Add(new PBSkillItem { ID = i, TigerType = 2, TigerVal = 100 });
			HashSet<PBSkillItem> chosen = new HashSet<PBSkillItem>();
			// Over 60 draws from four equal skills, only indexes 2 and 3 come up, and both do.
			for (int i = 0; i < 60; i++)
				chosen.Add(ActorHelper.GetIndexWithTigerSkill(four, 1));
			Assert.Equal(new HashSet<PBSkillItem> { four[2], four[3] }, chosen);

			// When the third skill has TigerVal 0, the first skill is returned.
			List<PBSkillItem> three = new List<PBSkillItem> { four[0], four[1], new PBSkillItem { ID = 2, TigerType = 2, TigerVal = 0 } };
			Assert.Same(three[0], ActorHelper.GetIndexWithTigerSkill(three, 1));
		}

		[Fact]
		public void TeamOffsetDropsNinetyForEachFilledRow()
		{
			EngineHost.Reset();
			List<Actor> team = new List<Actor>();
			// Positions 1, 2 and 5 give offset 0; positions 1 and 2 alone give 90; an empty team
			// gives 180.
			foreach (int position in new[] { 1, 2, 5 })
			{
				Actor actor = new GameObject("Unit").AddComponent<Actor>();
				actor.BaseProperty = new ActorBaseProperty { actorPosition = position };
				team.Add(actor);
			}
			Assert.Equal(0f, ActorHelper.GetActorOffsetDistance(team));
			Assert.Equal(90f, ActorHelper.GetActorOffsetDistance(team.GetRange(0, 2)));
			Assert.Equal(180f, ActorHelper.GetActorOffsetDistance(new List<Actor>()));
		}

		[Fact]
		public void SkillDelayReadsTheTableDotOnACommaLocale()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			try
			{
				// German culture uses a comma as the decimal separator, yet the table's "0.45",
				// the second piped entry at index 1, must still read as 0.45.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				Assert.Equal(0.45f, ActorHelper.GetSkillDelayTime("0.2|0.45", 1));
			}
			finally
			{
				// Restoring the culture keeps it from leaking into later tests.
				CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
