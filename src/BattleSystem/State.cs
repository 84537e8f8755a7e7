/*
 * Base class for states. Every hook does nothing by default, and OnMessage returns false, so
 * StateMachine.HandleMessage passes an unhandled message on to the global state.
 */
namespace BattleSystem
{
	/// <summary>
	/// 有限状态机的状态基类, 状态为单例, 数据保存在实体上
	/// </summary>
	public class State<T>
	{
		public virtual void Enter (T Entity)
		{
		}

		public virtual void Execute (T Entity)
		{
		}

		public virtual void Exit (T Entity)
		{
		}

		public virtual bool OnMessage (T Entity, Telegram telegram)
		{
			return false;
		}
	}
}
