/*
 * Handles the hurt reaction as one shared state instance for all actors, holding no per-actor
 * data. On entry it plays the non-looping hurt animation on track 1. Each update it waits for that
 * track to clear and then stands. If the track is still playing and enemies remain, it walks when
 * there is no target, or counts down the attack timer and attacks when the timer runs out.
 */
using UnityEngine;

namespace BattleSystem
{
	/// <summary>
	/// 受到技能打击状态.
	/// </summary>
	public class HurtState : State<Actor>
	{
		private static HurtState instance ;

		public HurtState ()
		{
		}
		public static HurtState Instance ()
		{
			// The instance is created on the first call and reused afterwards.
			if (instance == null) {
				instance = new HurtState ();
			}
			return instance;

		}
		public override void Enter (Actor Entity)
		{

			// The recorded name comes from the state machine's current state, so it is only
			// correct once the machine has switched to this state.
			Entity.CurrentStateName = Entity.getFSM ().CurrentState ().GetType ().Name;
			Entity.getSkeleton ().state.SetAnimation (1, SpineAnimation.hurt, false);


		}

		public override void Execute (Actor Entity)
		{
			//如果动画播放结束,返回站立状态
			if (Entity.getSkeleton ().state.GetCurrent (1) == null) {

				Entity.getFSM ().ChangeState (StandState.Instance ());

				return;
			}
			//如果 当前有敌人在场上
			if (Entity.BattleEntity.getEnemiesList (Entity.BaseProperty.camp).Count > 0) {

				//如果没有敌人进入攻击范围 进入移动状态
				if (Entity.Target == null) {

					Entity.getFSM ().ChangeState (WalkState.Instance ());

				} else {
					// 当前 攻击计时减去帧时间
					Entity.AtkSpeedCounter -= Time.deltaTime;

					// For example, with atkSpeed 0.5 and a 0.1 s frame, a counter at 0.05 drops to
					// -0.05. It is then reset to 0.5 and the attack starts.
					if (Entity.AtkSpeedCounter <= 0) {
						//每过一个攻击周期 重置为攻击间隔
						Entity.AtkSpeedCounter = Entity.BaseProperty.atkSpeed;
						//进入攻击状态
						Entity.getFSM ().ChangeState (AttackState.Instance ());

					}
	
				}

			}
		}

		public override  void Exit (Actor Entity)
		{
            Entity.ExitCommonEvent_Actor();
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
		
			return true;
		}
	}
}
