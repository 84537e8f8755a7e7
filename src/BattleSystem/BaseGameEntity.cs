/*
 * Gives each entity an integer ID and a message hook that subclasses override. The ID registry and
 * the fsm counter are static, so all entities share them.
 */
using UnityEngine;
using System.Collections.Generic;
using XTool;

namespace BattleSystem
{
	/// <summary>
	/// 游戏实体基类: 有唯一ID, 可以接收消息
	/// </summary>
	public class BaseGameEntity : MonoBehaviour
	{
		//已使用的ID
		private static List<int> _usedIDs = new List<int> ();
		//状态机计数,每次读取加1,用来生成角色的fsmID
		private static int _fsmCounter = 0;
		private int _id;

		public int ID ()
		{
			return _id;
		}

		public void SetID (int id)
		{
			// A duplicate ID is only logged; it is still assigned.
			if (_usedIDs.Contains (id)) {
				XDebug.LogError ("entity id is used : " + id);
			} else {
				_usedIDs.Add (id);
			}
			_id = id;
		}

		public void removeID (int id)
		{
			_usedIDs.Remove (id);
		}

		public int fsmCounter {
			get { return ++_fsmCounter; }
		}

		/// <summary>
		/// 收到消息时调用
		/// </summary>
		public virtual bool HandleMessage (Telegram telegram)
		{
			return false;
		}
	}
}
