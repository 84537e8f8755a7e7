/*
 * Reports the battle result to the server based on the page the battle was started from, then
 * opens the matching result screen when the reply or the failure comes back. BattleEnd decides for
 * each source page whether to send a request and return, or to show the result at once. Both
 * network callbacks end in showResult, so a failed request still shows a screen, only without
 * reward data. _isWin is stored in BattleEnd because the callbacks and showResult read it later.
 */
using UnityEngine;
using lolprotocol;

namespace BattleSystem
{
	/// <summary>
	/// 战斗结束: 按战斗来源发送结束消息, 收到回复后打开胜利或失败结算界面 (碎片掠夺胜利直接回主界面)
	/// </summary>
	public class BattleEndCallBack : GameBehaviour
	{
		private static string WinPanelPath = "Prefabs/BattleScene/SettlementWinPanel";
		private static string FailPanelPath = "Prefabs/BattleScene/SettlementFailPanel";
		private static string ArenaWinPanelPath = "Prefabs/ArenaSystem/ArenaWinPanel";
		private static string LandSuccessPath = "Prefabs/ActivitySystem/InLand/LandSuccess";
		private static string LandFailPath = "Prefabs/ActivitySystem/InLand/LandFail";

		private Battle _battle;
		private bool _isWin;

		public void InitObject (Battle battle)
		{
			_battle = battle;
		}

		public void BattleEnd (bool isWin)
		{
			_isWin = isWin;
			GameManager gm = GameManager.Instance;
			UnityNetwork.NetworkManager network = gm.NetworkManager;
			int result = isWin ? 1 : 0;
			//新手剧情战斗没有结算界面: 直接回主界面, 由新手引导(NewlbeLeadStruct)接着走
			if (BattleManager.BattleType == BattleType.type7) {
				JalbeRex.UI.SceneLoadingComponent.LoadScene (JalbeRex.UI.SceneName.UI);
				return;
			}
			switch (gm.myBattleSourcePage) {
			case GameManager.BattleSourcePage.DropPage:
			case GameManager.BattleSourcePage.GradeBossPage:
				//副本和等级boss只在胜利时上报星级
				if (isWin) {
					// The boss finish command is used for the grade boss page or when isBossBattle
					// is set; otherwise the normal combat finish command is sent.
					CS_CMD cmd = gm.myBattleSourcePage == GameManager.BattleSourcePage.GradeBossPage || CommonFunctionControl.isBossBattle
						? CS_CMD.CS_REQ_CMD_LV_BOSS_FINISH_COMBIT : CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT;
					LoadNetWork ();
					network.SendStartOrEndOrWipeOutBattleReq (cmd, gm.battleBoutId, _battle.GoldNumber, _battle.StarNumber);
					return;
				}
				break;
			case GameManager.BattleSourcePage.ArenaPage:
				LoadNetWork ();
				// Arena reports both wins and losses.
				network.SendStartOrEndArenaBattleReq (CS_CMD.CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ, CommonFunctionControl.enemyUID, result);
				return;
			case GameManager.BattleSourcePage.ChipRobPage:
			case GameManager.BattleSourcePage.ChipCombPage:
				//返回掠夺界面时按isBattleEnd显示结果
				gm.isBattleEnd = (int)(isWin ? BattleManager.BattleEnd.Win : BattleManager.BattleEnd.Lose);
				LoadNetWork ();
				network.SendChipRobFlishReq (ChipRobHelper.chipRobBatStruct.chipID, result);
				return;
			case GameManager.BattleSourcePage.InlandPage:
				LoadNetWork ();
				network.SendLandWarFinith (CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_FINISH, result);
				return;
			case GameManager.BattleSourcePage.RuneLandPage:
				//符石掠夺: 对手和符石在开战前记在 GameManager 上
				LoadNetWork ();
				network.SendStartOrEndPlunderSignMineReq (CS_CMD.CS_REQ_CMD_SIGN_MINE_FINISH_ROB_REQ, gm.uid_PlunderMine, gm.mineId_PlunderMine, result);
				return;
			}
			// Reached by losses on the two pages above and by any source page that is not listed.
			showResult (null);
		}

		protected override void onMessageSuccessCallback (NET_MSG_NAME name, SCPackage packet)
		{
			GameManager gm = GameManager.Instance;
			//符石掠夺胜利: 抢到的符石加进背包, 同对手没有上阵英雄时的掠夺 (SignPlunderPageControl)
			if (name == NET_MSG_NAME.END_PLUNDER_SIGNMINE && _isWin) {
				// An entry for the mine prop is created when missing, so the count is always added
				// to PropList.
				GameData.PBUserPropList prop = gm.PropInfo.PropList.Find (delegate(GameData.PBUserPropList p) { return p.ID == gm.propId_mine; });
				if (prop == null) {
					prop = new GameData.PBUserPropList ();
					prop.ID = gm.propId_mine;
					gm.PropInfo.PropList.Add (prop);
				}
				prop.Number += gm.propNum_mine;
			}
			// Shown for every successful reply, with the packet passed on for reward data.
			showResult (packet);
		}

		protected override void onMessageFailCallback (NET_MSG_NAME name)
		{
			// The screen still opens with no packet, so no drop or hero reward is filled in.
			showResult (null);
		}

		/// <summary>
		/// 打开结算界面
		/// </summary>
		private void showResult (SCPackage packet)
		{
			GameManager gm = GameManager.Instance;
			// The panels are parented to the object named Camera, which must exist.
			Transform parent = GameObject.Find ("Camera").transform;
			if (gm.myBattleSourcePage == GameManager.BattleSourcePage.InlandPage) {
				// This page uses its own panels for both outcomes, and it is checked before the
				// general fail branch.
				LoadPrefab (_isWin ? LandSuccessPath : LandFailPath, parent);
			} else if (!_isWin) {
				LoadPrefab (FailPanelPath, parent);
			} else if (gm.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage || gm.myBattleSourcePage == GameManager.BattleSourcePage.ChipCombPage) {
				//碎片掠夺没有关卡奖励: 直接回主界面, 得到碎片时合成界面显示碎片, 否则掠夺界面显示掠夺点
				bool gotChip = packet != null && packet.body.battle != null && packet.body.battle.itemid != 0;
				gm.myBattleSourcePage = gotChip ? GameManager.BattleSourcePage.ChipCombPage : GameManager.BattleSourcePage.ChipRobPage;
				JalbeRex.UI.SceneLoadingComponent.LoadScene (JalbeRex.UI.SceneName.UI);
			} else if (gm.myBattleSourcePage == GameManager.BattleSourcePage.ArenaPage) {
				ArenaPlunderWinPageControl arenaWin = LoadPrefab (ArenaWinPanelPath, parent).GetComponent<ArenaPlunderWinPageControl> ();
				arenaWin.star_num = _battle.StarNumber;
				if (packet != null && packet.body.sportresult != null) {
					arenaWin.dropItemId = packet.body.sportresult.itemid;
				}
			} else {
				BattleWinControl win = LoadPrefab (WinPanelPath, parent).GetComponent<BattleWinControl> ();
				win.star_num = _battle.StarNumber;
				//只有副本战斗记录挑战信息和开放再次挑战
				win.isWipeOut = gm.myBattleSourcePage != GameManager.BattleSourcePage.DropPage && gm.myBattleSourcePage != GameManager.BattleSourcePage.GradeBossPage;
				// The reward fields keep their defaults when no packet or no battle body arrived.
				if (packet != null && packet.body.battle != null) {
					win.dropItemId = packet.body.battle.itemid;
					win.HeroItemIdReward = packet.body.battle.heroid;
					win.isFirstFullStar = packet.body.battle.doublereward != 0;
				}
			}
		}
	}
}
