/*
 * Finite state machine for an owner of type T. On each update the global state runs before the
 * current state. Messages go to the current state first and to the global one only if unhandled.
 * ChangeState keeps the previous state.
 */
namespace BattleSystem
{
	/// <summary>
	/// 有限状态机: 当前状态, 上一个状态, 全局状态
	/// </summary>
	public class StateMachine<T>
	{
		/// <summary>
		/// The owner is passed to every state hook.
		/// </summary>
		private T _owner;
		private State<T> _currentState;
		private State<T> _previousState;
		private State<T> _globalState;

		public StateMachine (T owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// 直接设置当前状态(不执行旧状态的Exit), 并进入新状态
		/// </summary>
		public void SetCurrentState (State<T> state)
		{
			// The old state gets no Exit and _previousState is not updated. A null state throws
			// when Enter is called.
			_currentState = state;
			_currentState.Enter (_owner);
		}

		public void SetGlobalStateState (State<T> state)
		{
			// The global state gets no Enter call when it is set.
			_globalState = state;
		}

		/// <summary>
		/// 每帧更新: 先全局状态, 再当前状态
		/// </summary>
		public void SMUpdate ()
		{
			if (_globalState != null) {
				_globalState.Execute (_owner);
			}
			if (_currentState != null) {
				_currentState.Execute (_owner);
			}
		}

		/// <summary>
		/// 切换状态: 旧状态Exit, 再新状态Enter
		/// </summary>
		public void ChangeState (State<T> newState)
		{
			// The previous state is recorded before Exit runs, and it is null on the first change.
			_previousState = _currentState;
			if (_currentState != null) {
				_currentState.Exit (_owner);
			}
			_currentState = newState;
			// newState must not be null, or Enter throws after the old state has already exited.
			_currentState.Enter (_owner);
		}

		/// <summary>
		/// 消息先交给当前状态, 未处理再交给全局状态
		/// </summary>
		public bool HandleMessage (Telegram telegram)
		{
			if (_currentState != null && _currentState.OnMessage (_owner, telegram)) {
				return true;
			}
			return _globalState != null && _globalState.OnMessage (_owner, telegram);
		}

		public State<T> CurrentState ()
		{
			return _currentState;
		}

		public State<T> PreviousState ()
		{
			return _previousState;
		}
	}
}
