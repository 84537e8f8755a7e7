/*
 * A shared, stateless state that freezes the actor's animation on entry by setting the timescale
 * to 0. Execute does nothing, so the actor stays frozen until another state is set.
 */
using UnityEngine;

namespace BattleSystem
{
	/// <summary>
	/// 不反抗受伤状态
	/// </summary>
	public class NoRevoltState : State<Actor>
	{
		private static NoRevoltState instance ;

		public NoRevoltState ()
		{
		}
		public static NoRevoltState Instance ()
		{
			if (instance == null) {
				instance = new NoRevoltState ();
			}
			return instance;

		}
		public override void Enter (Actor Entity)
		{

			Entity.CurrentStateName = Entity.getFSM ().CurrentState ().GetType ().Name;

			Entity.getSkeleton ().state.TimeScale = 0f;


		}

		public override void Execute (Actor Entity)
		{


		}

		public override void Exit (Actor Entity)
		{
		   // Restores normal playback speed when leaving, so the next state animates.
		   Entity.getSkeleton ().state.TimeScale = 1f;
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{

			return true;
		}
	}
}
