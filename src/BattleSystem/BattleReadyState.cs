/*
 * Singleton battle state that runs the level loop. Enter resets the end flags and builds the first
 * level. Execute checks every frame for defeat, for a cleared level and for final victory, and
 * builds the next level once both Battle._endBattle and isEndBattle are true.
 */
namespace BattleSystem
{
	/// <summary>
	/// 战斗进行状态: 生成关卡, 每帧判断胜负, 一关结束后进入下一关
	/// </summary>
	public class BattleReadyState : State<Battle>
	{
		private static BattleReadyState instance;

		public static BattleReadyState Instance ()
		{
			if (instance == null) {
				instance = new BattleReadyState ();
			}
			return instance;
		}

		public override void Enter (Battle Entity)
		{
			//延时消息每帧由MessageManager发送
			if (Entity.GetComponent<MessageManager> () == null) {
				Entity.gameObject.AddComponent<MessageManager> ();
			}
			Battle._endBattle = false;
			Battle._isWin = false;
			Entity.isEndBattle = false;
			Entity.initBattle (BattleManager._initBattleMode);
		}

		public override void Execute (Battle Entity)
		{
			//英雄全部死亡: 失败
			if (Entity.checkHeroesIsDie (Entity.HeroesList)) {
				Battle._isWin = false;
				Entity.getFSM ().ChangeState (BattleEndState.Instance ());
				return;
			}
			if (!Battle._endBattle) {
				//本关敌人全部死亡并且英雄都已站立
				if (BattleHelper.IsBattleEnd (Entity.EnemiesList, Entity.HeroesList)) {
					// Clearing the last level ends the battle as a win instead of healing and
					// moving on.
					if (Entity.CurrentLevelNumb >= BattleManager.MaxLevelNumb) {
						Battle._isWin = true;
						Entity.getFSM ().ChangeState (BattleEndState.Instance ());
						return;
					}
					Entity.Heal_BattleEnd ();
					// Auto battle requests the next level at once; otherwise the next button is
					// shown and the flag is left for other code to set.
					if (Entity.AutoBattle) {
						Entity.isEndBattle = true;
					} else {
						Entity.BattleUI.setNextButtonActive (true);
					}
				}
			} else if (Entity.isEndBattle) {
				//下一关: 英雄回到起点, 生成新的敌人
				Entity.isEndBattle = false;
				Battle._endBattle = false;
				Entity.CurrentLevelNumb++;
				Entity.initBattle (BattleManager._initBattleMode);
			}
		}

		public override void Exit (Battle Entity)
		{
		}

		public override bool OnMessage (Battle Entity, Telegram telegram)
		{
			return false;
		}
	}
}
