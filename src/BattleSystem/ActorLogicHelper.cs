/*
 * Runs each battle actor through a state machine whose states are shared singletons, with all
 * per-actor timing kept in Actor fields. StandState waits while any enemy is alive and CanAttack
 * holds. With no target and no imprisonment buff it switches to WalkState, which looks for a
 * target and steps forward until one is found. With a target, StandState counts down the attack
 * speed and enters AttackState. AttackState and SkillState both pick their skill through
 * Enter_AttackState_Event, fire its effect once the animation reaches AtkAnimateFinishTime, and
 * return to StandState when the animation ends. DieState plays the death animation, clears
 * references to the actor, and removes it when the animation ends.
 */
using UnityEngine;
using XTool;
using GameData;
using BattleSystem.ActorComponent;
using BattleSystem;

namespace BattleSystem
{
	public class ActorLogicHelper : MonoBehaviour {
		public static void Enter_AttackState_Event(Actor Entity)
		{
			// The name is refreshed before IsCanPlayBigSkill reads it, so the big-skill check
			// compares against the state being entered rather than the one being left.
			Entity.CurrentStateName = Entity.getFSM().CurrentState().GetType().Name;
			// Restarting the counter makes AtkAnimateFinishTime, IsDisappear and SkillOver offsets
			// from entering the state.
			Entity.AnimationCounter = 0;
			if(ActorHelper.IsCanPlayBigSkill(Entity))
			{
				if(Entity.BaseProperty.camp == Camp.Hero)
				{
					// A hero with full rage under manual control does not start the big skill
					// here; it falls through to a random or normal skill.
					if(Entity.BattleEntity.AutoBattle)
					{
						//主线关卡自动战斗播放大招
						Entity.PlaySkillEffectEvent();
					}
					else
					{
						Enter_AttackState_PlaySkill(Entity);
					}
				}
				else if(Entity.BaseProperty.camp == Camp.Enemy)
				{
					Entity.PlaySkillEffectEvent();
				}
			}
			else
			{
				Enter_AttackState_PlaySkill(Entity);
			}
		}
		/// <summary>
		/// 进入攻击状态播放技能.
		/// </summary>
		/// <param name="Entity">Entity.</param>
		public static void Enter_AttackState_PlaySkill(Actor Entity)
		{
			// A new skill is chosen only in AttackState; otherwise CurrentSkillComponet keeps its
			// earlier value, and its skillItem is still read below.
			if(Entity.CurrentStateName == ActorState.AttackState)
			{

				if(Entity.CanPlaySkill_actor())
				{
					//随机技能
					Entity.CurrentSkillComponet = Entity.SkillComponent.GetRandomSkill();
					// The cooldown restarts only when a random skill was taken, so normal attacks
					// do not delay the next random skill.
					Entity.SkillCDComponent.ResetTimer();
				}
				else
				{
					//播放普通攻击
					Entity.CurrentSkillComponet = Entity.SkillComponent.GetNormalSkill();
				}
			}
			Entity.PlayReleaseEffect(Entity);
			Entity.AtkEndTime = Entity.getSkeleton().state.GetCurrent(1).EndTime;
			var item = Entity.CurrentSkillComponet.skillItem;
			// TrackType 0 or EffType 6 uses AckTime; otherwise the second '|' field of DelayTime
			// is used, e.g. "0.2|0.5" gives 0.5, and an empty DelayTime gives 0, so the effect
			// fires on the first frame.
			if(item.TrackType == 0)
			{
				Entity.AtkAnimateFinishTime = item.AckTime;
			}
			else if(item.EffType == 6)
			{
				Entity.AtkAnimateFinishTime = item.AckTime;
			}
			else
			{
				Entity.AtkAnimateFinishTime = ActorHelper.GetSkillDelayTime(item.DelayTime, 1);
			}
		}
	}

	public class GlobalState : State<Actor>
	{
		/// <summary>
		/// Created on first call and then shared by every actor, which is why no state keeps
		/// per-actor data in fields.
		/// </summary>
		private static GlobalState instance= null;

		public static GlobalState Instance()
		{
			if (instance == null)
			{
				instance = new GlobalState ();
			}
			
			return instance;
		}
		public override void Enter (Actor Entity)
		{
		}
		
		public override void Execute (Actor Entity)
		{
		}
		
		public override void Exit (Actor Entity)
		{
		}
		
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			return true;
		}
	}

	public class StandState : State<Actor>
	{
		private static StandState instance= null;

		public static StandState Instance()
		{
			if (instance == null)
			{
				instance = new StandState ();
			}
			
			return instance;
		}
		public override void Enter (Actor Entity)
		{
			Entity.CurrentStateName = Entity.getFSM().CurrentState().GetType().Name;
			Entity.getSkeleton().state.SetAnimation(1, SpineAnimation.stand, true);
		}
		
		public override void Execute (Actor Entity)
		{

			// Both this check and the one in WalkState treat an empty enemy list as all dead, so
			// the actor just stands.
			if(!ActorHelper.checkActorsIsDie(Entity.BattleEntity.getEnemiesList(Entity.BaseProperty.camp)) &&
			   Entity.CanAttack())
			{
				// Without a target, WalkState is entered only when a buff component exists and no
				// imprisonment buff is active.
				if(Entity.Target == null)
				{
					//一直站立直到目标出现.
					if(Entity.BuffComponent != null)
					{
						//如果存在禁锢效果，那么继续等待
						if(!Entity.BuffComponent.IsContainBuffType(BuffType.IMPRISONMENT))
						{
							Entity.getFSM().ChangeState(WalkState.Instance());
						}
					}
				}
				else
				{
					//等待攻速时间
					Entity.AtkSpeedCounter -= Time.deltaTime;
					// The counter reloads from atkSpeed before switching, so with atkSpeed 1.5 and
					// a target present, the actor stands 1.5 s between attacks.
					if(Entity.AtkSpeedCounter <= 0)
					{
						Entity.AtkSpeedCounter = Entity.BaseProperty.atkSpeed;
						Entity.getFSM().ChangeState(AttackState.Instance());
					}
				}
			}
		}
		
		public override void Exit (Actor Entity)
		{
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			return true;
		}
	}
	
	public class WalkState : State<Actor>
	{
		private static WalkState instance= null;

		public static WalkState Instance()
		{
			if (instance == null)
			{
				instance = new WalkState ();
			}
			
			return instance;
		}
		public override void Enter (Actor Entity)
		{
			Entity.CurrentStateName = Entity.getFSM().CurrentState().GetType().Name;
			Entity.getSkeleton().state.SetAnimation(1, SpineAnimation.walk, true);
		}
		
		public override void Execute (Actor Entity)
		{
			// Walking continues only while there is no target; once FindTargetType1 sets one, the
			// next frame takes the else branch back to StandState.
			if(!ActorHelper.checkActorsIsDie(Entity.BattleEntity.getEnemiesList(Entity.BaseProperty.camp)) &&
			   Entity.CanAttack() && Entity.BuffComponent.CanWalk()
			   && Entity.Target == null)
			{
				//寻找目标.
				Entity.Target = ActorHelper.FindTargetType1(Entity.BattleEntity.getEnemiesList(Entity.BaseProperty.camp), Entity);

				// The step is moveSpeed per frame, not scaled by Time.deltaTime, so walking speed
				// depends on frame rate.
				Vector3 newPos = new Vector3(Entity.transform.localPosition.x + Entity.BaseProperty.moveSpeed, Entity.transform.localPosition.y, Entity.transform.localPosition.z);
				Entity.transform.localPosition = newPos;
					
			}
			else
			{
				//如果位置没有变换那么直接进入待机状态
				Entity.getFSM().ChangeState(StandState.Instance());
			}
		}
		
		public override void Exit (Actor Entity)
		{
			// ExitCommonEvent_Actor runs on leaving Walk, Run, Attack, Skill, Die and Win, but not
			// Stand or Global.
			Entity.ExitCommonEvent_Actor();
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			XTool.XDebug.Log("2");
			return true;
		}
	}

	public class RunState : State<Actor>
	{
		private static RunState instance= null;

		public static RunState Instance()
		{
			if (instance == null)
			{
				instance = new RunState ();
			}
			
			return instance;
		}
		public override void Enter (Actor Entity)
		{
			Entity.CurrentStateName = Entity.getFSM().CurrentState().GetType().Name;
		}
		
		public override void Execute (Actor Entity)
		{

		}
		
		public override void Exit (Actor Entity)
		{
			Entity.ExitCommonEvent_Actor();
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			XTool.XDebug.Log("1");
			return true;
		}
	}

	public class AttackState : State<Actor>
	{
		private static AttackState instance= null;

		public static AttackState Instance()
		{
			if (instance == null)
			{
				instance = new AttackState ();
			}
			
			return instance;
		}
		public override void Enter (Actor Entity)
		{
			// The skill must be chosen before its release music is read on the next line.
			ActorLogicHelper.Enter_AttackState_Event(Entity);
			PBSkillItem item = Entity.CurrentSkillComponet.skillItem;
			Entity.PlaySkillAudio(item.ReleaseMusic);

		}
		
		public override void Execute (Actor Entity)
		{
			PBSkillItem item = Entity.CurrentSkillComponet.skillItem;
			if(item != null)
			{
				//游戏时间
				float time = Entity.AnimationCounter;
				time += Time.deltaTime;
				//播放技能动画
				Entity.AnimationCounter = time;
				// Returning to StandState needs track 1 to be empty and more than IsDisappear
				// seconds elapsed; because of the else, the effect does not also fire on that
				// frame.
				if(Entity.getSkeleton().state.GetCurrent(1) == null && time > item.IsDisappear)
				{
					if(Entity.ActorVisible == false)
					{
						Entity.ActorVisible = true;
					}
					Entity.getFSM().ChangeState(StandState.Instance());
				}
				//产生效果
				else if(time >= Entity.AtkAnimateFinishTime && !Entity.IsPlaySkill)
				{
					// The IsPlaySkill latch keeps producedBehaviorEntity to one call per entry;
					// Exit clears it for the next attack.
					Entity.IsPlaySkill = true;
					Entity.producedBehaviorEntity(item);
				}
			}
			else
			{
				XDebug.LogError("Skill Item is null");
			}
		}
		
		public override void Exit (Actor Entity)
		{
			if(Entity.ActorVisible == false)
			{
				Entity.ActorVisible = true;
			}
			Entity.IsPlaySkill = false;
			Entity.AnimationCounter = 0;
			
			// Visibility and the renderer are both restored here, so whatever the skill hid does
			// not carry into the next state.
			if(Entity.gameObject.renderer.enabled == false)
			{
				Entity.gameObject.renderer.enabled = true;
			}
			Entity.ExitCommonEvent_Actor();
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			return true;
		}
	}

	public class SkillState : State<Actor>
	{
		private static SkillState instance= null;

		public static SkillState Instance()
		{
			if (instance == null)
			{
				instance = new SkillState ();
			}

			return instance;
		}
		public override void Enter (Actor Entity)
		{
			//重置退出英雄大招状态事件
			Entity._isExitSkillStateEvent = false;
			// The effect latch is cleared before the skill is chosen, so the new skill can fire
			// even if the previous state left it set.
			Entity.IsPlaySkill = false;
			ActorLogicHelper.Enter_AttackState_Event(Entity);
			Entity.AddPlaySkillEffect();
			// The raised render queue and ActorSkillScale apply during the big skill; normal size
			// returns once the effect fires, and again on Exit.
			Entity.SetActiveUpdateRenderQ(5000, true);
			Entity.setActorSize(Entity.BaseProperty.camp, Entity.ActorSkillScale);
			PBSkillItem item = Entity.CurrentSkillComponet.skillItem;
			Entity.PlaySkillAudio(item.ReleaseMusic);
		}

		public override void Execute (Actor Entity)
		{
			PBSkillItem item = Entity.CurrentSkillComponet.skillItem;
			if(item != null)
			{
				//游戏时间
				float time = Entity.AnimationCounter;
				time += Time.deltaTime;
				//播放技能动画
				Entity.AnimationCounter = time;
				if(Entity.getSkeleton().state.GetCurrent(1) == null && time > item.IsDisappear)
				{
					if(Entity.ActorVisible == false)
					{
						Entity.ActorVisible = true;
					}
					Entity.getFSM().ChangeState(StandState.Instance());
					// Returning here keeps the SkillOver check from running after the state
					// change, which would duplicate the ExitSkillStateEvent call that Exit already
					// makes.
					return;
				}
				if(time >= Entity.AtkAnimateFinishTime && !Entity.IsPlaySkill)
				{
					Entity.IsPlaySkill = true;
					Entity.producedBehaviorEntity(item);
					Entity.setActorSize(Entity.BaseProperty.camp, Entity.ActorSize);
				}
				//大招状态结束退出大招状态
				if(time >= item.SkillOver)
				{
					// This runs every frame after SkillOver; _isExitSkillStateEvent, reset on
					// Enter and Exit, is the per-actor flag tied to this event.
					Entity.ExitSkillStateEvent();
				}

			}
			else
			{
				XDebug.LogError("Skill Item is null");
			}
		}

		public override void Exit (Actor Entity)
		{
			if(Entity.ActorVisible == false)
			{
				Entity.ActorVisible = true;
			}
			Entity.IsPlaySkill = false;
			Entity.AnimationCounter = 0;
			//退出大招状态事件
			Entity.ExitSkillStateEvent();
			// The flag is reset after the event so the next big skill starts clean.
			Entity._isExitSkillStateEvent = false;

			//退出还原大小
			Entity.setActorSize(Entity.BaseProperty.camp, Entity.ActorSize);

			Entity.ExitCommonEvent_Actor();
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			return true;
		}
	}

	public class DieState : State<Actor>
	{
		private static DieState instance= null;

		public static DieState Instance()
		{
			if (instance == null)
			{
				instance = new DieState ();
			}
			
			return instance;
		}
		public override void Enter (Actor Entity)
		{
			Entity.CurrentStateName = Entity.getFSM().CurrentState().GetType().Name;
			Entity.getSkeleton().state.SetAnimation(1, SpineAnimation.die, false);
			
			// Behavior entities aimed at this actor drop it as their target, as do enemies below.
			for(int i = 0; i < Entity.BattleEntity.BehaviorEntityList.Count; i++)
			{
				Actor actor = Entity.BattleEntity.BehaviorEntityList[i].Target;
				if(actor == Entity)
				{
					Entity.BattleEntity.BehaviorEntityList[i].Target = null;
				}
			}
			Entity.removeEnemyAttackTarget(Entity.BattleEntity.getEnemiesList(Entity.BaseProperty.camp));
			//死亡状态头部血条消失
			if(Entity._bloodComponent != null)
			{
				Entity._bloodComponent.Show(false);
			}
			Entity.RemoveBuffManager();
			Entity.AddEffect_fireFly();			//添加死亡飘烟效果
		}
		
		public override void Execute (Actor Entity)
		{
			// The die animation does not loop, so track 1 empties when it finishes; only then is
			// the actor removed.
			if(Entity.getSkeleton().state.GetCurrent(1) == null)
			{
				///播放完毕模型去掉
				Entity.RemoveSelfWithFriendList();
				//自我删除
				Entity.removeSelf();
			}
		}
		
		public override void Exit (Actor Entity)
		{
			Entity.ExitCommonEvent_Actor();
		}
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			// This is the only state whose OnMessage returns false.
			return false;
		}
	}

	public class WinState : State<Actor>
	{
		private static WinState instance = null;
		public static WinState Instance()
		{
			if(instance == null)
			{
				instance = new WinState();
			}
			return instance;
		}
		public override void Enter (Actor Entity)
		{
			// Win does nothing per frame; the victory animation is set separately by
			// setAllActorWinAnimation.
			Entity.CurrentStateName = Entity.getFSM().CurrentState().GetType().Name;
		}
		
		public override void Execute (Actor Entity)
		{
		}
		
		public override void Exit (Actor Entity)
		{
			Entity.ExitCommonEvent_Actor();
		}
		
		public override bool OnMessage (Actor Entity, Telegram telegram)
		{
			return true;
		}
	}
}
