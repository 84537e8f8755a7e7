/*
 * A hit in flight. It waits as long as the sender's projectile would need to reach the target,
 * then applies the precomputed damage and the optional buff and removes itself. It joins the
 * battle's BehaviorEntityList when created and leaves it on hit, and pauseEntity freezes its
 * timer.
 */
using UnityEngine;
using BattleSystem.PBD;

namespace BattleSystem
{
	/// <summary>
	/// 技能行为实体(子弹): 飞到目标后造成伤害并添加buff, 可以随战场暂停
	/// </summary>
	public class BehaviorEntity : MonoBehaviour
	{
		private Actor _sender;
		private Battle _battle;
		private BehaviorProperty _property;
		private AttackShowType _showType;
		private int _buffID;
		private float _timer;
		private float _flyTime;
		private bool _isPause = false;

		public Actor Target { get; set; }

		public void InitObject (Actor sender, Actor target, BehaviorProperty property, AttackShowType showType, int buffID)
		{
			_sender = sender;
			_battle = sender.BattleEntity;
			_property = property;
			_showType = showType;
			_buffID = buffID;
			Target = target;
			// 近战(Track0)立即生效, 其它按飞行速度算出飞行时间
			float distance = Mathf.Abs (property.targetPosition.x - transform.localPosition.x);
			// Only horizontal distance counts: 6 units at flySpeed 12 gives 0.5 s. Track0 or a
			// zero speed hits on the next fixed step.
			_flyTime = property.trackType != TrackType.Track0 && property.flySpeed > 0 ? distance / property.flySpeed : 0;
			_battle.BehaviorEntityList.Add (this);
		}

		public void pauseEntity (bool isPause)
		{
			_isPause = isPause;
		}

		void FixedUpdate ()
		{
			if (_isPause) {
				return;
			}
			_timer += Time.deltaTime;
			if (_timer >= _flyTime) {
				hit ();
			}
		}

		private void hit ()
		{
			if (Target != null) {
				Target.BeHited (_property.atk, _showType, _sender);
				// The buff is added only if the target survived, has a buff manager, and the ID
				// exists in the buff table.
				if (_buffID != 0 && Target.BaseProperty.hp > 0 && Target.BuffComponent != null
				    && PBDHelper.GetBuffWithID (_buffID, GameManager.Instance.LocalBuff) != null) {
					Target.BuffComponent.AddBuff (_buffID);
				}
			}
			_battle.BehaviorEntityList.Remove (this);
			Destroy (gameObject);
			// Destroy is delayed, so disabling the component stops further FixedUpdate calls from
			// hitting again in the meantime.
			enabled = false;
		}
	}
}
