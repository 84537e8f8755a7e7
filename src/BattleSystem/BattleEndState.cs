/*
 * Singleton battle state that freezes the battle once it is decided. It marks the end, stops the
 * UI, timer and audio, sets the star count and victory animations, and hands the result to
 * BattleEndCallBack.
 */
namespace BattleSystem
{
	/// <summary>
	/// 战斗结束状态: 停止战斗, 计算星级, 播放胜利动作, 交给BattleEndCallBack结算
	/// </summary>
	public class BattleEndState : State<Battle>
	{
		private static BattleEndState instance;

		public static BattleEndState Instance ()
		{
			if (instance == null) {
				instance = new BattleEndState ();
			}
			return instance;
		}

		public override void Enter (Battle Entity)
		{
			//已经结束(例如超时和全灭同时发生)不再重复结算
			if (Entity.getFSM ().PreviousState () == this) {
				return;
			}
			Battle._endBattle = true;
			Entity.BattleEndCommonEvent ();
			Entity.BattleUI.setNextButtonActive (false);
			Entity.BattleUI.BattleTimerComponent.PauseTimer ();
			Entity.StopBattleAudio ();
			// Battle._isWin must be set before switching here. A loss scores 0 stars, and the
			// enemies play the victory animation.
			if (Battle._isWin) {
				Entity.StarNumber = Entity.GetBattleStar ();
				ActorHelper.setAllActorWinAnimation (Entity.HeroesList);
			} else {
				Entity.StarNumber = 0;
				ActorHelper.setAllActorWinAnimation (Entity.EnemiesList);
			}
			Entity._battleEndCallBack.BattleEnd (Battle._isWin);
		}

		public override bool OnMessage (Battle Entity, Telegram telegram)
		{
			return false;
		}
	}
}
