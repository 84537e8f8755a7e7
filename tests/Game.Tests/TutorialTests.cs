using System;
using GameData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The newbie guide: a returning player's restart, through the login the host plays.</summary>
	public partial class NewPlayerJobsTests
	{
		// A player who quit at step 9 (formation) with step 8 saved logs in again: the UI scene opens the hub and points the
		// guide at the formation button with that step's hint, as the guide table's restart row for 8 says.
		[Fact]
		public void ReturningPlayerResumesTheGuideAtTheSavedStepsRestartPoint()
		{
			int uid = NewPlayer(8);
			LogIn(server.Port);
			Assert.True(Run(() => GameObject.Find("NewLeadPanel/father/BuzhenBtn") != null, 3000));

			Assert.Equal("UI", Application.loadedLevelName);
			Assert.Equal(9, GameManager.Instance.NewlbeLeadStruct.currentID);
			Assert.Equal(GetExcelLocalStruct.GetNoviceItem(9).TXT, GameObject.Find("NewLeadPanel/father/newlbeTxt/Label").GetComponent<UILabel>().text);
			Assert.NotEmpty(GetExcelLocalStruct.GetNoviceItem(9).TXT);
			// The tap on the hint's copy goes on to the formation page at step 10.
			Tap("UI Root/NewLeadPanel/father/BuzhenBtn");
			Assert.True(Run(() => GameObject.Find("TeamPanel(Clone)") != null, 100));
			Assert.Equal(10, GameManager.Instance.NewlbeLeadStruct.currentID);
			Assert.Equal(9, PlayerPrefs.GetInt("NewLead" + uid));
		}

		// Strengthen steps: a player who quit after choosing the equipment (-2 saved) comes back at the equipment button;
		// the strengthen step's tap sends EQUIP_STRONG and moves the guide to Close (row -4), whose tap goes back to the hub at
		// the campaign (step 32), the restart point that both steps save.
		[Fact]
		public void GuideGoesFromTheStrengthenToCloseAndTheCampaign()
		{
			int uid = NewPlayer(-2);
			foreach (int[] gift in new[] { new[] { 1111001, 1 }, new[] { 1, 1000 } })
				server.Players.Answer(new lolprotocol.CSPackage { head = new lolprotocol.CSPackageHead { cmd = lolprotocol.CS_CMD.CS_REQ_CMD_GM_CMD_REQ, uid = uid },
					body = new lolprotocol.CSPackageBody { gmcmd = new lolprotocol.CSGMCMD { itemid = gift[0], num = gift[1] } } });
			LogIn(server.Port);
			Assert.True(Run(() => GameObject.Find("NewLeadPanel/father/EquipBtn") != null, 3000));
			Tap("UI Root/NewLeadPanel/father/EquipBtn");
			Assert.True(Run(() => GameObject.Find("NewLeadPanel/father/CompoundBut") != null, 100));
			Tap("UI Root/NewLeadPanel/father/CompoundBut");
			Assert.True(Run(() => GameObject.Find("NewLeadPanel/father/strentFunButPath") != null, 100));

			Tap("UI Root/NewLeadPanel/father/strentFunButPath");
			Assert.True(Run(() => Logged("CS_REQ_CMD_EQUIP_STRONG"), 400));
			Assert.Equal(GetExcelLocalStruct.GetNoviceItem(-4).TXT, GameObject.Find("NewLeadPanel/father/newlbeTxt/Label").GetComponent<UILabel>().text);
			Assert.Equal(-3, PlayerPrefs.GetInt("NewLead" + uid));
			Assert.Equal(32, GetExcelLocalStruct.GetNoviceItem(-3).Restart);
			Tap("UI Root/NewLeadPanel/father/StrengtCloseBut");
			Assert.True(Run(() => GameObject.Find("NewLeadPanel/father/Chip") != null, 100));
			Assert.Equal(32, GameManager.Instance.NewlbeLeadStruct.currentID);
			Assert.Equal(GetExcelLocalStruct.GetNoviceItem(32).TXT, GameObject.Find("NewLeadPanel/father/newlbeTxt/Label").GetComponent<UILabel>().text);
			Assert.Null(GameObject.Find("StrengtPanel"));
			Assert.Equal(32, GetExcelLocalStruct.GetNoviceItem(PlayerPrefs.GetInt("NewLead" + uid)).Restart);
		}

		// The last step: a player who quit after the daily reward (50 saved) comes back at the arena page, which the opponent list's
		// reply opens; its hint points at the first opponent, another player of the server, whose tap ends the guide (51 saved and sent).
		[Fact]
		public void ReturningPlayerEndsTheGuideAtTheArenasFirstOpponent()
		{
			Assert.StartsWith("player rival01 uid", server.Command("player rival01 secret02"));
			int uid = NewPlayer(50);
			LogIn(server.Port);
			Assert.True(Run(() => GameObject.Find("NewLeadPanel/father/Enemy2") != null, 3000));
			Assert.Equal(GetExcelLocalStruct.GetNoviceItem(51).TXT, GameObject.Find("NewLeadPanel/father/newlbeTxt/Label").GetComponent<UILabel>().text);

			Tap("UI Root/NewLeadPanel/father/Enemy2");
			Assert.True(Run(() => Logged("CS_REQ_CMD_NEW_GUIDE_REQ"), 400));
			Assert.Equal(51, PlayerPrefs.GetInt("NewLead" + uid));
			Assert.Equal(0, GameManager.Instance.NewlbeLeadStruct.isNewlbeLead);
			Assert.Null(GameObject.Find("NewLeadPanel"));
			// The guide's end is kept in statics that outlive the scene, as on the game's own restart.
			GetExcelLocalStruct.InitLocalStaticValue();
			PlayerOpenFucHelp.InitLocalStaticValue();
		}
	}

	/// <summary>The rules the guide's start rests on: GameTool.Tool.GetNewLeadMess reads the saved step and the guide table.</summary>
	[Collection("Engine")]
	public class TutorialTests : StandInPlayerTests, IDisposable
	{
		public TutorialTests()
		{
			gm.LocalNovice = Table<PBNovice>("PBNovice");
			Connect();
		}

		// The guide's statics outlive the scene, as on the game's own restart (GameManager.reloadGame).
		public new void Dispose()
		{
			GetExcelLocalStruct.InitLocalStaticValue();
			PlayerOpenFucHelp.InitLocalStaticValue();
			base.Dispose();
		}

		// Only the first step's row replays the scripted first battle; a later step restarts in the UI scene; 51 ends the guide.
		[Fact]
		public void SavedStepDecidesTheFirstBattleTheRestartAndTheEnd()
		{
			string key = "NewLead" + gm.UserInfo.uid;
			foreach (int saved in new[] { 1, 8, 51 })
			{
				PlayerPrefs.SetInt(key, saved);
				GetExcelLocalStruct.isnewleadRestart = false;
				GameTool.Tool.GetNewLeadMess();

				Assert.Equal(saved == 1, Config.IsOpenBattleLead);
				Assert.Equal(saved == 8, GetExcelLocalStruct.isnewleadRestart);
				Assert.Equal(saved == 51 ? 0 : 1, gm.NewlbeLeadStruct.isNewlbeLead);
			}
		}

		// The level-up step (35) waits for a player who reaches level 3 in the second stage, as the first two stages' first wins
		// (doubled exp) take a new player there and no sooner.
		[Fact]
		public void FirstTwoStagesTakeANewPlayerToLevelThree()
		{
			PBMap stages = Table<PBMap>("PBMap");
			PBLv levels = Table<PBLv>("PBLv");
			int first = 2 * stages.MapList.Find(m => m.ID == 11101).Exp, second = first + 2 * stages.MapList.Find(m => m.ID == 11102).Exp;
			Assert.InRange(first, levels.lvList.Find(l => l.ID == 1).AddExp, levels.lvList.Find(l => l.ID == 2).AddExp - 1);
			Assert.InRange(second, levels.lvList.Find(l => l.ID == 2).AddExp, levels.lvList.Find(l => l.ID == 3).AddExp - 1);
		}

		// Step 30 points at a skill to wear; a player with no skills is pointed at Return instead, whose tap ends the guide.
		[Fact]
		public void SkillPageWithNoSkillsLetsTheGuideEndAtReturn()
		{
			PlayerPrefs.SetInt("NewLead" + gm.UserInfo.uid, 29);
			GameTool.Tool.GetNewLeadMess();
			gm.NewlbeLeadStruct.currentID = 30;
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			GameTool.Tool.LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.Frame();

			Assert.Equal(GetExcelLocalStruct.GetNoviceItem(51).TXT, GameObject.Find("NewLeadPanel/father/newlbeTxt/Label").GetComponent<UILabel>().text);
			UICamera.Notify(GameObject.Find("NewLeadPanel/father/Return"), "OnClick", null);
			Assert.Equal(51, PlayerPrefs.GetInt("NewLead" + gm.UserInfo.uid));
			Assert.Equal(0, gm.NewlbeLeadStruct.isNewlbeLead);
		}
	}
}
