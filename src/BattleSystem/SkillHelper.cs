/*
 * Static targeting helpers for skills. They pick actors from a list by distance to a caster, by x
 * position, by remaining HP or at random, and compute points between the closest and farthest
 * picks. Distances use only the x and y of local positions. Every picker except GetLongEnemey
 * compares with <= or >=, so among ties the later actor in the list wins. Empty lists give null or
 * a zero vector, except in GetHPMinActorWithActorList, which reads the first element.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
	/// <summary>
	/// 技能的辅助函数
	/// </summary>
	public class SkillHelper : MonoBehaviour
	{
		public static float MaxSkillCD = 2f;

		/// <summary>
		/// 求出一组单位的中间单位的坐标
		/// </summary>
		public static Vector2 GetTrack5EndPos(List<Actor> enemiesList, GameObject selfObject)
		{
			Vector2 pos = Vector2.zero;

			// A null or empty list returns Vector2.zero; a single actor returns its own local x
			// and y.
			if (enemiesList != null)
			{
				if (enemiesList.Count == 1)
				{
					pos = new Vector2(enemiesList[0].transform.localPosition.x, enemiesList[0].transform.localPosition.y);
				}
				else if (enemiesList.Count > 1)
				{
					// Nearest and farthest are measured from selfObject, so the result lies
					// between those two actors.
					Vector3 nearPos = GetNearEnemey(enemiesList, selfObject).transform.localPosition;
					Vector3 longPos = GetLongEnemey(enemiesList, selfObject).transform.localPosition;

					float x, y;

					// When the axis values differ, the result is the midpoint of the two
					// actors; nearest at x 100 and farthest at x 300 gives x
					// 200.
					if (nearPos.x == longPos.x)
						x = nearPos.x;
					else
						x = (longPos.x + nearPos.x) / 2;

					if (nearPos.y == longPos.y)
						y = nearPos.y;
					else
						y = (longPos.y + nearPos.y) / 2;

					pos = new Vector2(x, y);
				}
			}

			return pos;
		}

		/// <summary>
		/// 求出一组敌人的中间敌人,后续因求中心点而调整
		/// </summary>
		public static Vector3 GetCenterWithActorList(List<Actor> actorList)
		{
			// Unlike GetTrack5EndPos, near and far here mean the smallest and largest local x, not
			// distance from a caster.
			Actor nearEnemey = GetNearActor(actorList);
			Actor longEnemey = GetFarActor(actorList);
			if (nearEnemey != null && longEnemey != null)
			{
				Vector3 nearPos = nearEnemey.transform.localPosition;
				Vector3 longPos = longEnemey.transform.localPosition;

				float x, y;

				if (nearPos.x == longPos.x)
					x = nearPos.x;
				else
					x = (longPos.x + nearPos.x) / 2;

				if (nearPos.y == longPos.y)
					y = nearPos.y;
				else
				{
					// With two actors, y is their midpoint, e.g. (100,20) and (300,40) give
					// (200,30). With three or more actors whose y values differ, y is fixed at 10,
					// so three actors spanning x 100 to 300 give (200,10).
					if (actorList.Count <= 2)
						y = (longPos.y + nearPos.y) / 2;
					else
						y = 10; //这里是瞄向Z
				}
				return new Vector3(x, y, 0);
			}
			return Vector3.zero;
		}

		/// <summary>
		/// 找出较近的敌人
		/// </summary>
		private static Actor GetNearActor(List<Actor> actorList)
		{
			// Starting at 9999 means an actor whose x is above 9999 is never chosen; <= lets the
			// last of equal x values win.
			float dis = 9999;
			Actor actor = null;
			for (int i = 0; i < actorList.Count; i++)
			{
				Actor a = actorList[i];
				float posX = a.transform.localPosition.x;
				if(posX <= dis)
				{
					dis = posX;
					actor = a;
				}
			}
			return actor;
		}

		/// <summary>
		/// 找出较远的敌人
		/// </summary>
		private static Actor GetFarActor(List<Actor> actorList)
		{
			// Mirror of GetNearActor: it starts at -9999, and ties go to the last actor.
			float dis = -9999f;
			Actor actor = null;
			for (int i = 0; i < actorList.Count; i++)
			{
				Actor a = actorList[i];
				float posX = a.transform.localPosition.x;
				if (posX >= dis)
				{
					dis = posX;
					actor = a;
				}
			}
			return actor;
		}


		/// <summary>
		/// 获取血量最少的敌人
		/// </summary>
		public static Actor GetHPMinActorWithActorList(List<Actor> actorList)
		{
			XTool.XDebug.Assert(actorList);

			// The first actor's hp seeds the minimum and the loop starts at index 0, so minActor
			// is always set; an empty list fails at this index.
			int min = actorList[0].BaseProperty.hp;
			Actor minActor = null;
			for (int i = 0; i < actorList.Count; i++)
			{
				Actor a = actorList[i];
				if (a.BaseProperty.hp <= min)
				{
					min = a.BaseProperty.hp;
					minActor = a;
				}
			}
			return minActor;
		}

		/// <summary>
		/// 获取血量最少的敌人_按血量占比
		/// </summary>
		public static Actor GetHPMinScaleActorWithActorList(List<Actor> actorList)
		{
			XTool.XDebug.Assert(actorList);

			Actor minActor = null;

			if (actorList.Count > 0)
			{
				// The ratio is hp over maxHP as floats, e.g. 30 of 120 gives 0.25, so the lowest
				// share of health wins rather than the lowest absolute hp.
				float min = (float)actorList[0].BaseProperty.hp / (float)actorList[0].BaseProperty.maxHP;

				for (int i = 0; i < actorList.Count; i++)
				{
					Actor a = actorList[i];
					float minScale = (float)a.BaseProperty.hp / (float)a.BaseProperty.maxHP;
					if (minScale <= min)
					{
						min = minScale;
						minActor = a;
					}
				}
			}
			return minActor;
		}

		/// <summary>
		/// 随机返回一个敌人
		/// </summary>
		public static Actor GetRandomEnemy(List<Actor> enemyList)
		{
			int count = enemyList.Count;
			if (count > 0)
			{
				int randomRan = NGUITools.RandomRange(0, count - 1);
				return enemyList[randomRan];
			}
			return null;
		}

		/// <summary>
		/// 寻找两个点相邻的敌人,isDoneList是已判断过的,
		/// </summary>
		public static Actor GetTrack6Enemey(List<Actor> enemiesList, List<Actor> isDoneList, GameObject selfObject)
		{
			Vector3 pos = selfObject.transform.localPosition;

			float dis = 9999f;
			Actor nearestEnemy = null;
			for (int i = 0; i < enemiesList.Count; i++)
			{
				Actor a = enemiesList[i];
				// Actors in isDoneList are skipped, so calls that add each result to that list
				// return a different actor each time until none remain.
				if (!isDoneList.Contains(a))
				{
					float tempDis = Vector2.Distance(new Vector2(pos.x, pos.y), new Vector2(a.transform.localPosition.x, a.transform.localPosition.y));
                    // Only distances up to 9999 qualify; null means every actor is done or out of
                    // that range.
                    if (tempDis <= dis)
                    {
                        dis = tempDis;
                        nearestEnemy = a;
                    }
				}
			}

			return nearestEnemy;
		}

		/// <summary>
		/// 寻找最近的一个敌人
		/// </summary>
		public static Actor GetNearEnemey(List<Actor> enemiesList, GameObject selfObject)
		{
			Vector3 pos = selfObject.transform.localPosition;

			float dis = 9999f;
			Actor nearestEnemy = null;
			for (int i = 0; i < enemiesList.Count; i++)
			{
				Actor a = enemiesList[i];

				float tempDis = Vector2.Distance(new Vector2(pos.x, pos.y), new Vector2(a.transform.localPosition.x, a.transform.localPosition.y));

				if (tempDis <= dis)
				{
					dis = tempDis;
					nearestEnemy = a;
				}
			}

			return nearestEnemy;
		}

		/// <summary>
		/// 寻找最远的一个敌人
		/// </summary>
		public static Actor GetLongEnemey(List<Actor> enemiesList, GameObject selfObject)
		{
			Vector3 pos = selfObject.transform.localPosition;

			// Starting at 0 with a strict > means an actor at the caster's own position is never
			// chosen, and the first of equal distances is kept.
			float dis = 0;
			Actor nearestEnemy = null;
			for (int i = 0; i < enemiesList.Count; i++)
			{
				Actor a = enemiesList[i];

				float tempDis = Vector2.Distance(new Vector2(pos.x, pos.y), new Vector2(a.transform.localPosition.x, a.transform.localPosition.y));

				if (tempDis > dis)
				{
					dis = tempDis;
					nearestEnemy = a;
				}
			}

			return nearestEnemy;
		}
	}
}
