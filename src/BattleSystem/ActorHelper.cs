using UnityEngine;
using XTool;
using GameData;
using System.Collections.Generic;
using System;
using BattleSystem;
using BattleSystem.ActorComponent;

namespace BattleSystem
{
	public class ActorHelper : MonoBehaviour {
		public static int Skill01_Lv = 0;
		public static int Skill02_Lv = 0;
		public static int Skill03_Lv = 0;
		public static int Skill04_Lv = 0;
		public static float AddMp_once_Scale = 1.0f;
		/// <summary>
		///检查演员是否已经都死亡.
		/// </summary>
		/// <returns><c>true</c>, if actors is die was checked, <c>false</c> otherwise.</returns>
		/// <param name="actorList">Actor list.</param>
		public static bool checkActorsIsDie(List<Actor> actorList)
		{
			// An empty list counts as all dead and returns true. Callers use a true result to stop
			// looking for targets.
			foreach(Actor ac in actorList)
			{
				// A fighter's state is matched by the class name of its current FSM state, so
				// renaming DieState changes this result.
				string obj = ac.getFSM().CurrentState().GetType().Name;
				if(obj != "DieState")
				{
					return false;
				}
			}
			
			return true;
		}
		/// <summary>
		/// 是否能播放大招.
		/// </summary>
		/// <returns><c>true</c>, if play big skill was ised, <c>false</c> otherwise.</returns>
		/// <param name="actor">Actor.</param>
		public static bool IsCanPlayBigSkill(Actor actor)
		{
			// The rage bar must be full, and the fighter must not be in the special-skill state,
			// dead, stunned or an avatar. A null BuffComponent also blocks the special skill.
			if(actor.BaseProperty.mp >= actor.MaxMp &&
			   actor.CurrentStateName != ActorState.SkillState &&
			   actor.CurrentStateName != ActorState.DieState &&
			   actor.BuffComponent != null &&
			   !actor.BuffComponent.IsContainBuffType(BuffType.STUN)
			   && !actor.BaseProperty.isAvatar)
			{
				// Heroes also need a UI component. Enemies need more than two skills, because the
				// special skill sits past the first two entries.
				if(actor.BaseProperty.camp == Camp.Hero)
				{
					if(actor.ActorUIComponent != null)
					{
						return true;
					}
				}
				else if(actor.BaseProperty.camp == Camp.Enemy)
				{
					if(actor.BaseProperty.skillList.Count > 2)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 根據阵营决定特效角度.
		/// </summary>
		/// <returns>The effect look at.</returns>
		public static Vector3 GetEffectLookAt(Camp camp)
		{
			Vector3 pos = Vector3.zero;
			if(camp == Camp.Hero)
			{
				pos = new Vector3(0,0,0);
			}
			else if(camp == Camp.Enemy)
			{
				// Enemies face the other way, so their effects turn 180 degrees around Y.
				pos = new Vector3(0,-180,0);
	
			}
			return pos;
		}
		/// <summary>
		/// 根据受到伤害算出加的怒气值(小于1都为1).
		/// </summary>
		/// <returns>The MP with hurt.</returns>
		/// <param name="damge">Damge.</param>
		/// <param name="hpMax">Hp max.</param>
		public static int GetMPWithHurt(int damge,int hpMax)
		{
			// The damage is multiplied before the integer division, so the rage grows with the
			// damage's share of hpMax. For example, damage 500 with hpMax 1000 gives 300+10 = 310,
			// and damage 1000 gives 610. An hpMax of zero throws.
			return damge*600/hpMax + 10;
		}
		/// <summary>
		/// 获得数组里最小hp的Actor
		/// </summary>
		/// <returns>The actor with minimum HP.</returns>
		/// <param name="actorList">Actor list.</param>
		public static Actor GetActorWithMinHP(List<Actor> actorList)
		{
			int count= actorList.Count;
			if(count > 0)
			{
				// The starting value is the first actor's hp. Because the comparison is <=, a tie
				// goes to the last actor in the list with that hp.
				int temp = actorList[0].BaseProperty.hp;
				Actor returnActor = null;
				
				for(int i = 0; i < count; i++)
				{
					Actor actor = actorList[i];
					if(actor.BaseProperty.hp <= temp)
					{
						temp = actor.BaseProperty.hp;
						returnActor = actor;
					}
				}
				return returnActor;
			}
			return null;
		}
        /// <summary>
        /// 得到骨骼conbim位置.
        /// </summary>
        /// <returns>The actor effect position.</returns>
        /// <param name="str">String.</param>
        /// <param name="actor">Actor.</param>
        public static Vector3 GetActorEffectPosition(string str, GameObject actor)
		{
			string name = null;
			switch(str)
			{
				case "atk":
					name = "send_01";
					break;
				case "skill":
					name = "send_02";
					break;
				case "xskill":
					name = "send_03";
					break;
				case "zskill":
					name = "send_04";
					break;
				default:
					Debug.LogError("Error:" + str);
					break;
			}
            Vector3 pos;
            // The bone is looked up as a child path under the actor's name. If the name is unknown
            // or no such child exists, the actor's own position is used.
            GameObject boneObj = GameObject.Find(actor.name + "/" + name);
            if (boneObj != null)
            {
                pos = boneObj.transform.position;
            }
            else
            {
                pos = actor.transform.position;
            }
			return pos;
		}
		/// <summary>
		/// 装换动画的名字对应的骨骼的名字
		/// </summary>
		/// <returns>The transfrom_ animation_ to_ bone name.</returns>
		/// <param name="str">String.</param>
		public static string Transfrom_AnimationName_To_BoneName(string str)
		{
			// An unknown animation name logs an error and returns an empty string.
			string name = string.Empty;
			switch(str)
			{
				case "atk":
					name = "send_01";
					break;
				case "skill":
					name = "send_02";
					break;
				case "xskill":
					name = "send_03";
					break;
				case "zskill":
					name = "send_04";
					break;
				default:
					Debug.LogError("Error:" + str);
					break;
			}

			return name;
		}
		/// <summary>
		/// 获得延时时间.
		/// </summary>
		/// <returns>The skill delay time.</returns>
		/// <param name="delayStr">Delay string.</param>
		/// <param name="index">Index.</param>
		public static float GetSkillDelayTime(string delayStr, int index)
		{
			// delayStr holds values separated by '|'. For example, "0.2|0.45" with index 1 gives
			// 0.45. An empty whole string or an empty slot gives 0. An index past the last slot
			// throws.
			if(delayStr != string.Empty)
			{
				string[] str = delayStr.Split('|');
				
				if(str[index] != string.Empty)
				{
					return float.Parse(str[index], System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			return 0;
		}
		/// <summary>
		/// 得到随机技能公式const index = math.floor((Math.random() * (skillLen-2)) + 2)
		/// </summary>
		/// <returns>The index.</returns>
		/// <param name="skillList">Skill list.</param>
		/// <param name="lv">Lv.</param>
		public static PBSkillItem GetIndexWithTigerSkill(List<PBSkillItem> skillList, int lv)
		{
			
			// The int version of Random.Range excludes its max, so index falls in 2..Count-1. For
			// example, Count 5 gives 2, 3 or 4.
			int index = UnityEngine.Random.Range(2, skillList.Count);

			XDebug.Log("Random Skill Number : " + index + "skillList count :" + skillList.Count);
			// When none of the chosen, fourth (if there is one) or third skills trigger, or their
			// level is not reached, skill 0 is used as the normal attack.
			if(index < skillList.Count)
			{
				if(IsTigerSkill(skillList[index], ActorState.AttackState))
				{
					return skillList[index];
				}
				if(index == 2 && lv >= Skill04_Lv)
				{
					if(skillList.Count > 3 && IsTigerSkill(skillList[3], ActorState.AttackState))
					{
						return skillList[3];
					}
				}
				else if(IsTigerSkill(skillList[2], ActorState.AttackState) && lv >= Skill03_Lv)
				{
					return skillList[2];
				}
			}
				
			return skillList[0];
		}
		/// <summary>
		/// 是否能触发技能.
		/// </summary>
		/// <returns><c>true</c>, if tiger skill was ised, <c>false</c> otherwise.</returns>
		/// <param name="skillItem">Skill item.</param>
		/// <param name="currentState">Current state.</param>
		public static bool IsTigerSkill(PBSkillItem skillItem, string currentState)
		{
			// Only type2 can return true, and only while attacking.
			switch((TigerType)skillItem.TigerType)
			{
				case TigerType.type0:
					break;
				case TigerType.type1:
					if(currentState == ActorState.SkillState)
					{
						
					}
					break;
				case TigerType.type2:
					if(currentState == ActorState.AttackState)
					{
						// The int version of Random.Range gives 1..99, so a TigerVal of 50
						// triggers on 50 out of 99 rolls. A TigerVal of 99 or more always
						// triggers.
						int rate = UnityEngine.Random.Range(1, 100);
						if(rate <= skillItem.TigerVal)
						{
							return true;
						}
					}
					break;
				case TigerType.type3:
					if(currentState == ActorState.HurtState)
					{
						
					}
					break;
				case TigerType.type4:
					break;
				case TigerType.type5:
					break;
				default:
					XDebug.LogError("no type");
					break;
			}
			return false;
		}
		/// <summary>
		/// 根据英雄ID获得actor的具体属性.
		/// </summary>
		/// <returns>The actor property with ID.</returns>
		/// <param name="itemID">Item I.</param>
		public static PBMonsterProperty GetMonsterPropertyWithID(int itemID, PBMonster localMonster)
		{
			PBMonsterProperty heroItem = null;
			// The first entry with a matching ID wins. A missing ID logs an error and returns
			// null.
			foreach(PBMonsterProperty property in localMonster.MonsterList)
			{
				if(property.ID == itemID)
				{
					heroItem = property;
					return heroItem;
				}
			}
			Debug.LogError("not found hero with ID:" + itemID);
			return null;
		}
		/// <summary>
		/// 获得与ID对于的英雄属性.
		/// </summary>
		/// <returns>The hero property with ID.</returns>
		/// <param name="itemID">Item I.</param>
		public static PBHeroItem GetHeroPropertyWithID(int itemID, PBHero localHero)
		{
			PBHeroItem heroItem = null;
			foreach(PBHeroItem property in localHero.heroList)
			{
				if(property.ID == itemID)
				{
					heroItem = property;
					return heroItem;
				}
			}
			Debug.LogError("not found hero with ID:" + itemID);
			return null;
		}
		public static void ResetActorsPosition(List<Actor> actorList)
		{
			if(actorList != null &&
			   actorList.Count > 0
			  )
			{
				for(int i = 0; i < actorList.Count; i++)
				{
					Actor actor = actorList[i];
					// 400 is the distance the actor is placed behind its slot, matching
					// SetActorPosition's distance argument.
					actor.ResetPosition(actor.BaseProperty.actorPosition, actor.BaseProperty.camp, 400);
				}
			}
		}
		public static float GetActorOffsetDistance(List<Actor> actorList)
		{
			// Each row with an actor in it (slots 1-3, slots 4-6) takes 90 off once, so the result
			// is 0 (both rows), 90 (one row) or 180 (none).
			bool row1 = false;
			bool row2 = false;

			float offsetDistance = 180f;

			for(int i = 0; i < actorList.Count; i++)
			{
				Actor actor = actorList[i];
				if(!row1)
				{
					if(actor.BaseProperty.actorPosition == 1 || actor.BaseProperty.actorPosition == 2 || actor.BaseProperty.actorPosition == 3)
					{
						offsetDistance -= 90f;
						row1 = true;
						continue;
					}
				}
				if(!row2)
				{
					
					if(actor.BaseProperty.actorPosition == 4 || actor.BaseProperty.actorPosition == 5 || actor.BaseProperty.actorPosition == 6)
					{
						offsetDistance -= 90f;
						row2 = true;
						continue;
					}
				}

			}
			return offsetDistance;
		}
		/// <summary>
		/// Sets the actor position.
		/// </summary>
		/// <param name="pos">Position.</param>
		/// <param name="camp">Camp.</param>
		/// <param name="distance">Distance.</param>
		/// <param name="obj">Object.</param>
		/// <param name="offsetDistance">Offset distance.</param>
		public static void SetActorPosition(int pos, Camp camp, int distance, GameObject obj, float offsetDistance)
		{
			Vector3 posTemp = Vector3.one;
			Vector3 posResult = Vector3.one;
			switch (camp)
			{
				case Camp.Enemy:
					// Slot markers are found by scene path, e.g. "e3". A missing marker throws
					// here.
					posTemp = GameObject.Find("ForegroundPanel/ActorPosition/enemies/e" + pos).transform.localPosition;
					// Enemies sit to the right of their slot and heroes are mirrored to the left.
					// For example, slot x 300, distance 400, offset 90 gives 610 for an enemy. An
					// unknown camp leaves the position at Vector3.one.
					posResult = new Vector3(posTemp.x + distance - offsetDistance, posTemp.y, posTemp.z);
					break;
				case Camp.Hero:
                    posTemp = GameObject.Find("ForegroundPanel/ActorPosition/heroes/h" + pos).transform.localPosition;
					posResult = new Vector3(posTemp.x - distance + offsetDistance, posTemp.y, posTemp.z);
					break;
				default:
					XDebug.LogError("camp errror");
					break;
			}
			obj.transform.localPosition = posResult;
		}
		/// <summary>
		/// 设置所有演员为某一个状态.
		/// </summary>
		/// <param name="state">State.</param>
		/// <param name="actorList">Actor list.</param>
		public static void SetAllActorState(State<Actor> state, List<GameObject> actorList)
		{
			foreach(GameObject obj in actorList)
			{
				Actor actor = obj.GetComponent<Actor>();
				// AI is switched on before the state change, so the new state's Execute runs under
				// AI.
				actor.ActiveAI = true;
				actor.getFSM().ChangeState(state);
			}
		}
		public static void setAllActorAI(List<GameObject> actorList, bool active)
		{
			foreach(GameObject obj in actorList)
			{
				Actor actor = obj.GetComponent<Actor>();
				actor.ActiveAI = active;
			}
		}
		/// <summary>
		/// 设置所有检查actor(除了死亡的 其他都显示动作).
		/// </summary>
		/// <param name="actorList">Actor list.</param>
		/// <param name="animateName">Animate name.</param>
		public static void setAllActorAction(List<Actor> actorList, string animateName)
		{
			//设置所有演员的动作(除了死亡)
			foreach(Actor actor in actorList)
			{
				string name = actor.getFSM().CurrentState().GetType().Name;
				if(name != ActorState.DieState)
				{
					// AI is turned off so the FSM does not override the forced animation.
					actor.ActiveAI = false;
					if(!actor.ActorVisible)
					{
						actor.ActorVisible = true;
					}
					if(actor._currentActorSize != actor.ActorSize)
					{
						actor.setActorSize(actor.BaseProperty.camp, actor.ActorSize);
					}
                    if (Blood.BloodComponent.AlwaysShow)
                    {
                        actor._bloodComponent.Show(false, 1);
                    }
                    // Track 1 is the track the states animate. If the requested animation does not
                    // exist in this skeleton, walk is played instead.
                    Spine.Animation obj = actor.getSkeleton().skeleton.Data.FindAnimation(animateName);//1-walk 2-stand不需要修改TrackEntry
					if(obj == null)
					{
						actor.getSkeleton().state.SetAnimation(1, SpineAnimation.walk, true);
					}
					else
					{
						actor.getSkeleton().state.SetAnimation(1, animateName, true);
					}
				}
			}
		}

		public static void setAllActorWinAnimation(List<Actor> actorList)
		{
			//设置所有演员的动作(除了死亡)的胜利动作
			foreach(Actor actor in actorList)
			{
				string name = actor.getFSM().CurrentState().GetType().Name;
				if(name != ActorState.DieState)
				{
					actor.ActiveAI = false;
					if(!actor.ActorVisible)
					{
						actor.ActorVisible = true;
					}
					if(actor._currentActorSize != actor.ActorSize)
					{
						actor.setActorSize(actor.BaseProperty.camp, actor.ActorSize);
					}
					actor._bloodComponent.Show(false, 1);
					// Skeletons without a win animation fall back to stand.
					Spine.Animation obj = actor.getSkeleton().skeleton.Data.FindAnimation(SpineAnimation.win);//1-walk 2-stand不需要修改TrackEntry
					if(obj == null)
					{
						actor.getSkeleton().state.SetAnimation(1, SpineAnimation.stand, true);
					}
					else
					{
						actor.getSkeleton().state.SetAnimation(1, SpineAnimation.win, true);
					}
				}
			}
		}


		/// <summary>
		/// 检查队伍是不是都处于死亡状态.
		/// </summary>
		/// <returns><c>true</c>, if all actor is die state was checked, <c>false</c> otherwise.</returns>
		/// <param name="actorList">Actor list.</param>
		public static bool CheckAllActorIsDieState(List<Actor> actorList)
		{
			foreach(Actor actor in actorList)
			{
				string name = actor.getFSM().CurrentState().GetType().Name;
				if(name != ActorState.DieState)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 设置角色的朝向相机-特效为倒影需要这样设置.
		/// </summary>
		/// <param name="camp">Camp.</param>
		/// <param name="transform">Transform.</param>
		public static void SetActorLookAt(Camp camp, Transform transform)
		{
			XDebug.Assert(transform);
		}
		/// <summary>
		/// 设置层级.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="obj">Object.</param>
		public static void SetMarkLayerAllChilds(string name, GameObject obj)
		{
			obj.layer = LayerMask.NameToLayer(name);
			// GetComponentsInChildren includes obj's own transform, so the root is set twice with
			// the same layer.
			Transform[] transArr = obj.GetComponentsInChildren<Transform>();
			for (int i = 0; i < transArr.Length; ++i)
			{
				transArr[i].gameObject.layer = LayerMask.NameToLayer(name);
			}
		}
		/// <summary>
		///  重置所有Delay脚本.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void ReloadDelayScript(GameObject obj)
		{
			Delay[] delays = obj.GetComponentsInChildren<Delay>();
			for(int i = 0; i < delays.Length; i++)
			{
				if(delays[i].enabled)
				{
					// The delay is read before the component is destroyed, then copied onto a
					// fresh Delay so its timer starts over. Destroy is deferred to the end of the
					// frame, so the old and new components briefly coexist.
					float timeDelay = delays[i].delayTime;
					
					UnityEngine.GameObject.Destroy(delays[i].gameObject.GetComponent<Delay>());

					Delay delay = delays[i].gameObject.AddComponent<Delay>();
					delay.delayTime = timeDelay;
				}
			}
		}
		/// <summary>
		/// 根据阵营得到移动的距离.
		/// </summary>
		/// <returns>The actor move distance with camp.</returns>
		/// <param name="actor">Actor.</param>
		/// <param name="distance">Distance.</param>
		public static int GetActorMoveDistanceWithCamp(Actor actor, int distance)
		{
			if(actor != null)
			{
				// A negative X scale marks a mirrored actor, so the distance is negated. A null
				// actor gets the distance unchanged.
				if(actor.transform.localScale.x > 0)
				{
					return distance;
				}
				else
				{
					distance = -distance;
				}
			}
			return distance;
		}
		/// <summary>
		/// 如果actor死亡 的时候 检查actorList里的actor是否攻击目标是actor 如果是重置目标为null.
		/// </summary>
		/// <param name="actorList">Actor list.</param>
		/// <param name="obj">Object.</param>
		public static void RemoveEnemyAttackTarget(List<GameObject> actorList, GameObject obj)
		{
			for(int i = 0; i < actorList.Count; i++)
			{
				Actor temp = actorList[i].GetComponent<Actor>();
				if(obj == temp.Target)
				{
					temp.Target = null;
				}
			}
		}
		/// <summary>
		/// 让添加的uid不重复不同阵营.
		/// </summary>
		/// <returns>The clone UI DW ith camp.</returns>
		/// <param name="camp">Camp.</param>
		public static int GetCloneUIDWithCamp(Camp camp)
		{
			// Clone uids for heroes start at 30000 and for enemies at 40000, keeping the two camps
			// apart. Other camps get 0.
			int i = 0;
			switch(camp)
			{
				case Camp.Hero:
					i = 30000;
					break;
				case Camp.Enemy:
					i = 40000;
					break;
				default:
					break;
			}
			return i;
		}
		/// <summary>
		/// Disables the delay script.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void DisableDelayScript(GameObject obj)
		{
			Delay delay = obj.GetComponent<Delay>();
			if(delay)
			{
				if(delay.enabled)
				{
					delay.enabled = false;
				}
			}
		}
		/// <summary>
		/// 寻找目标.
		/// </summary>
		/// <returns>The target type1.</returns>
		/// <param name="enemiesList">Enemies list.</param>
		/// <param name="self">Self.</param>
		public static Actor FindTargetType1(List<Actor> enemiesList, Actor self)
		{
			Actor tempActor = null;
			// The search starts at atkRange and shrinks to the closest hit. Because the comparison
			// is <=, a tie picks the later enemy in the list. Only X distance counts, and dead
			// enemies are skipped.
			int distance = self.BaseProperty.atkRange;
			if(enemiesList != null)
			{
				int c = enemiesList.Count;
				for(int a = 0; a < c; a++)
				{
					Actor obj = enemiesList[a];
					int dis = (int)Mathf.Abs(self.transform.localPosition.x - obj.transform.localPosition.x);
					string name = obj.getFSM().CurrentState().GetType().Name;
					if(dis <= self.BaseProperty.atkRange
					   && name != "DieState"
					   && dis <= distance)
					{
						tempActor = obj;
						distance = dis;
					}
				}
			}

			return tempActor;
		}
		/// <summary>
		/// Gets the front distance.
		/// </summary>
		/// <returns>The front distance.</returns>
		/// <param name="actor">Actor.</param>
		public static int getFrontDistance(Actor actor)
		{
			// This is half the collider width, negated for enemies because they face left.
			int x = (int)Mathf.Abs(actor.BoxColliderSize.x / 2);
			if(actor.BaseProperty.camp == Camp.Enemy)
			{
				x = -x;
			}
			return x;
		}
		/// <summary>
		/// Gets the track position.
		/// </summary>
		/// <returns>The track position.</returns>
		/// <param name="camp">Camp.</param>
		public static Vector3 GetSelfTrack5PositionWithCamp(Camp camp)
		{
			GameObject tempObj = GameObject.Find("ForegroundPanel/ActorPosition/Track5Pos");
			Vector3 obj = Vector3.zero;
			if(tempObj)
			{
				Vector3 temp = tempObj.transform.localPosition;
				switch (camp)
				{
					case Camp.Hero:
						// Track5Pos is stored for the enemy side. The hero side mirrors its X.
						obj = new Vector3(-temp.x, temp.y, temp.z);
						break;
					case Camp.Enemy:
						obj = temp;
						break;
					default:
						break;
				}
			}
			else
			{
				XDebug.LogError("Track5Position is null");
			}
			return obj;
		}
		/// <summary>
		/// Gets the enemy track5 position with camp.
		/// </summary>
		/// <returns>The enemy track5 position with camp.</returns>
		public static Vector3 GetEnemyTrack5PositionWithCamp(Camp camp)
		{
			GameObject tempObj = GameObject.Find("ForegroundPanel/ActorPosition/Track5Pos");
			Vector3 obj = Vector3.zero;
			if(tempObj)
			{
				Vector3 temp = tempObj.transform.localPosition;
				switch (camp)
				{
					case Camp.Enemy:
						obj = new Vector3(-temp.x, temp.y, temp.z);
						break;
					case Camp.Hero:
						obj = temp;
						break;
					default:
						break;
				}
			}
			else
			{
				XDebug.LogError("Track5Position is null");
			}
			return obj;
		}
		/// <summary>
		/// 计算两点间符合重力抛物线的点.
		/// </summary>
		/// <returns>The points.</returns>
		/// <param name="startPos">Start position.</param>
		/// <param name="endPos">End position.</param>
		/// <param name="h">The height.</param>
		/// <param name="pointNumber">Point number.</param>
		/// <param name="obj">Object.</param>
		public static Vector3[] getPointsWithParabolaVertex(Vector3 startPos, Vector3 endPos, float h, int pointNumber, GameObject obj)
		{
			// The array holds the exact start at [0] and the end at [pointNumber+1], with
			// pointNumber sampled points between them. The samples run from startPos.x up to
			// endPos.x inclusive, so the ends appear twice.
			Vector3[] points = new Vector3[pointNumber + 2];
			Vector3 tempPos = Vector3.zero;
			// The step is the X span divided by pointNumber-1. For example, a span of 200 with 5
			// points gives a step of 50.
			float distance = Mathf.Abs(startPos.x - endPos.x) / (float)(pointNumber - 1);
			float a = getA(startPos, endPos, h);
			float b = getB(startPos, endPos, a);
			float c = getC(startPos, a, b);
			// Positions are in the parent's local space, so obj must have a parent. The output is
			// in world space.
			points[0] = obj.transform.parent.localToWorldMatrix.MultiplyPoint(startPos);
			points[pointNumber + 1] = obj.transform.parent.localToWorldMatrix.MultiplyPoint(endPos);
			for(int i = 0; i < pointNumber; i++)
			{
				float x = startPos.x;
				float y = 0;
				if(startPos.x >= endPos.x)
				{
					x -= i * distance;
				}
				else
				{
					x += i * distance;
				}
				y = getY(a, b, c, x);

				tempPos = new Vector3(x, y, startPos.z);
				tempPos = obj.transform.parent.localToWorldMatrix.MultiplyPoint(tempPos);
				points[i + 1] = tempPos;
			}
			return points;
		}
		/// <summary>
		/// 根据2个点直接的距离获得抛物线高度.
		/// </summary>
		/// <returns>The height of the parabola with distance.</returns>
		/// <param name="distance">Distance.</param>
		public static float GetHeightOfTheParabolaWithDistance(float distance)
		{
			
			float height = 0;
			
			// Distances of 200 or more give height 100, distances over 100 give 60, and anything
			// else gives 30.
			if(distance >= 200)
			{
				height = 100;
			}
			else if(distance <= 200 && distance > 100)
			{
				height = 60;
			}
			else
			{
				height = 30;
			}
			return height;
		}
		/// <summary>
		/// 得到Y的值.
		/// </summary>
		/// <returns>The y.</returns>
		/// <param name="a">The alpha component.</param>
		/// <param name="b">The blue component.</param>
		/// <param name="c">C.</param>
		/// <param name="x">The x coordinate.</param>
		public static float getY(float a, float b, float c, float x)
		{
			float y = a * Mathf.Pow(x, 2) + b * x + c;
			return y;
		}
		/// <summary>
		/// 得到A的值.
		/// </summary>
		/// <returns>The a.</returns>
		/// <param name="pos1">Position1.</param>
		/// <param name="pos2">Position2.</param>
		/// <param name="h">The height.</param>
		public static float getA(Vector3 pos1, Vector3 pos2, float h)
		{
			// This makes the curve pass through height h at the midpoint X. For example, (0,0) to
			// (200,0) with h 100 gives a = -400/40000 = -0.01. Equal start and end X divides by
			// zero.
			float a = (2 * pos2.y - 4 * h + 2 * pos1.y) / ((pos2.x - pos1.x) * (pos2.x - pos1.x));
			return a;
		}
		/// <summary>
		/// 得到B的值.
		/// </summary>
		/// <returns>The b.</returns>
		/// <param name="pos1">Position1.</param>
		/// <param name="pos2">Position2.</param>
		/// <param name="a">The alpha component.</param>
		public static float getB(Vector3 pos1, Vector3 pos2, float a)
		{
			// Continuing the example, b = (0 - (-0.01)(0 - 40000)) / (0 - 200) = 2, so y(100) =
			// -100 + 200 = 100.
			float b = (pos1.y - pos2.y - a * (Mathf.Pow(pos1.x, 2) - Mathf.Pow(pos2.x, 2))) / (pos1.x - pos2.x);
			return b;
		}
		/// <summary>
		/// Getss the c.
		/// </summary>
		/// <returns>The c.</returns>
		/// <param name="pos1">Position1.</param>
		/// <param name="a">The alpha component.</param>
		/// <param name="b">The blue component.</param>
		public static float getC(Vector2 pos1, float a, float b)
		{
			float c = pos1.y - a * pos1.x * pos1.x - b * pos1.x;
			return c;
		}
        /// <summary>
        /// 根据itemid 找出Actor
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public static Actor GetActorWithItemID(int itemID,List<Actor> actorList)
        {
            // The first actor with a matching actorID is returned, or null if none matches.
            for (int i = 0; i < actorList.Count; i++)
            {
                Actor actor = actorList[i];
                if (itemID == actor.BaseProperty.actorID)
                {
                    return actor;
                }
            }
            return null;
        }
    }
}
