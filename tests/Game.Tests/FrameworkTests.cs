/*
 * Tests XDebug's print switch and the shared page helpers on a bare GameManager. NewGameManager
 * gives it empty guide, user and achievement objects. The guide test fills the guide table, checks
 * the step count for a module, then replaces the setup data and adds saved guide progress to check
 * which guide resumes. The achievement test feeds a list packet to DoinjPageHelp.GetAchieveList
 * and checks the chains and the claim count it builds.
 */
using System;
using System.IO;
using GameData;
using lolprotocol;
using UnityEngine;
using XTool;
using Xunit;

namespace Game.Tests
{
	/// <summary>XDebug and the shared helpers that the pages call.</summary>
	[Collection("Engine")]
	public class FrameworkTests
	{
		static GameManager NewGameManager()
		{
			EngineHost.Reset();
			GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
			gm.GuideInfo = new UserFunctionGuide();
			gm.PlayerGuideSetupData = new PlayerGuideSetup();
			gm.UserInfo = new PBUser();
			gm.AchieveList = new AchieveListInfo();
			return gm;
		}

		[Fact]
		public void XDebugPrintsOnlyWhenEnabled()
		{
			// Console output is captured and restored in finally, and printing is switched back
			// off, because the setting is static and would reach other tests.
			TextWriter old = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				XDebug._enablePrint = false;
				XDebug.Log("fw-off");
				XDebug._enablePrint = true;
				XDebug.Log("fw-on");
			}
			finally
			{
				Console.SetOut(old);
				XDebug._enablePrint = false;
			}
			Assert.DoesNotContain("fw-off", output.ToString());
			Assert.Contains("fw-on", output.ToString());
		}

		// Level-up opens a module's guide (PlayerUpgradePageControl); after a restart the unfinished one comes back.
		[Fact]
		public void ModuleGuideTakesItsStepsFromTheGuideTableAndResumesAfterRestart()
		{
			GameManager gm = NewGameManager();
			gm.LocalGuide = new PBGuide();
			for (int i = 1; i <= 3; i++)
				gm.LocalGuide.PBGuideList.Add(new PBGuideProperty { module = 6, num = i, content = "step" + i });
			// Module 6 has three rows in the guide table, so its total is 3.
			PlayerOpenModelGuideHelp.mInstance.SetModelGuideSetup(6, 1, 0);
			Assert.Equal(3, PlayerOpenModelGuideHelp.mInstance.GetModelGuideSetup().totalSetup);

			// Fresh setup data stands for a restart. Of the saved guides, type 6 at step 2 is
			// expected back, not type 1 at step 0.
			gm.PlayerGuideSetupData = new PlayerGuideSetup();
			gm.GuideInfo.oneguide.Add(new OneUserGuide { type = 1, num = 0 });
			gm.GuideInfo.oneguide.Add(new OneUserGuide { type = 6, num = 2 });
			PlayerGuideSetup restart = PlayerOpenModelGuideHelp.mInstance.AssertRestartGuide();
			Assert.Equal(6, restart.module);
			Assert.Equal(2, restart.setup);
		}

		// ACHIEVE_LISTINFO: achievements with the same condition form one chain, lowest id first.
		[Fact]
		public void AchievementsAreChainedByConditionAndTheClaimableHeadsCounted()
		{
			GameManager gm = NewGameManager();
			gm.LocalAchieve = new PBAchievement();
			// IDs 1 and 3 share the condition "1|0|…" and make one chain, while 2 is alone, so
			// there are 2 chains.
			gm.LocalAchieve.AchievementList.Add(new PBAchievementProperty { ID = 1, Need = "1|0|10" });
			gm.LocalAchieve.AchievementList.Add(new PBAchievementProperty { ID = 2, Need = "2|0|5" });
			gm.LocalAchieve.AchievementList.Add(new PBAchievementProperty { ID = 3, Need = "1|0|20" });
			SCPackage packet = new SCPackage { body = new SCPackageBody { achievementlist = new SCAchievementList() } };
			// Fed in reverse id order, so the chain's [1, 3] order has to come from sorting. Only
			// id 1 is flagged, so one is claimable.
			foreach (int id in new[] { 3, 2, 1 })
				packet.body.achievementlist.oneinfo.Add(new OneActivityInfo { id = id, flag = id == 1 ? 1 : 0 });
			DoinjPageHelp.GetAchieveList(packet);
			Assert.Equal(2, gm.AchieveList.achievelist.Count);
			Assert.Equal(new[] { 1, 3 }, gm.AchieveList.achievelist[0].achieve.ConvertAll(a => a.id).ToArray());
			Assert.Equal(1, gm.UserInfo.AchieveInfoCount);
		}
	}
}
