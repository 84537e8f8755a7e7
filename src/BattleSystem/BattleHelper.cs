/*
 * Static battle helpers: ending a battle by checking actor state names, finding the strongest
 * deployed hero, adding to a prop count, scaling distances to the screen, and parsing monster
 * skill strings. The methods share no state with each other. IsBattleEnd is the only one that
 * writes shared state, the static Battle._endBattle flag.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using Common.CachePool;
using GameData;
using System;
using BattleSystem.PBD;
using XTool;
namespace BattleSystem
{
    /// <summary>
    /// 战场管理类
    /// </summary>
    public class BattleHelper : MonoBehaviour
    {
        public static Vector3 EndPostion =Vector3.zero;


        //判断战斗时候结束
        public static bool IsBattleEnd(List<Actor> enemiesList, List<Actor> friendsList)
        {
            // Both loops must pass before the battle ends. Any enemy not in the die state, or any
            // friend not in the stand state, returns false at once and leaves the flag untouched.
            // Empty lists pass their loop, so two empty lists end the battle.
            for (int i = 0; i < enemiesList.Count; i++)
            {
                Actor enemy = enemiesList[i];
              

                // The match is on the name of the current state's class as a string, so renaming a
                // state class stops it matching ActorState.DieState or ActorState.StandState.
                string State = enemy.getFSM().CurrentState().GetType().Name;

                if(State !=ActorState.DieState)
                {
                    return false;
                }
            }

            for (int i = 0; i < friendsList.Count; i++)
            {
                Actor friend = friendsList[i];

                string State = friend.getFSM().CurrentState().GetType().Name;

                if (State != ActorState.StandState)
                {
                    return false;
                }

            }

            // This is set only on the success path. A false result never clears it.
            Battle._endBattle = true;
            return true;
        }

        public static PBHeroItem GetMaxHero(PBBattleHero battledHeroes, PBHero localHeroes, PBHeroInfoList heroInfoList)
        {
           
            // Because max starts at 0, only positive battle values can win. The strict > keeps the
            // earlier hero on ties: values 30, 50, 50 pick the second hero's itemid. If no value
            // exceeds 0, itemid stays 0 and 0 is what gets looked up.
            int max = 0;

            int itemid = 0;
            for (int i = 0; i < battledHeroes.BattleHeroList.Count; i++)
			{
                PBBattleHeroList hero = battledHeroes.BattleHeroList[i];

                PBHeroListStruct heroStruct = PBDHelper.GetBattledHeroWithID(hero.ID, heroInfoList);

                if (heroStruct.currentBattleValue > max)
                {
                    max = heroStruct.currentBattleValue;
                    itemid = heroStruct.itemid;
                }

            }

            PBHeroItem heroItem = PBDHelper.GetHeroPropertyWithID(itemid, localHeroes.heroList);
    
            return heroItem;
        }


        /// <summary>
        /// Scans for the first prop with a matching ID and adds num to its Number in place, so a
        /// negative num lowers it. With no match the list is left unchanged and no entry is added.
        /// </summary>
        public static bool isContainTheProp(int id,int num,PBUserProp userProp)
        {
            XDebug.Assert(userProp);
            for (int i = 0; i < userProp.PropList.Count; i++)
            {
                if (userProp.PropList[i].ID == id)
                {
                    userProp.PropList[i].Number += num;
             
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// The width distance is returned unchanged. Only the height is scaled to the screen.
        /// </summary>
        public static float getRealWidthDistance(float distance)
        {
            return distance;
        }
        public static float getRealHeightDistance(int distance)
        {
            // 614 is the reference screen height, and the float literal keeps the division from
            // being integer division. On a 1228-pixel-high screen the scale is 2, so a distance of
            // 10 becomes 20.
            float WidthScale = Screen.height / 614f;


            return distance * WidthScale;
        }


       /// <summary>
       /// Each argument fills the slot with the same number: skill1 goes to index 0, skill4 to
       /// index 3. Each is read as "id|level", so "1001|3" gives skillID 1001 and skillLevel 3, and
       /// any extra parts are ignored. An empty string leaves its slot at the array's default
       /// value. A null string passes the empty check and then fails in Split. A missing level or
       /// non-numeric text makes indexing or int.Parse throw.
       /// </summary>
       public static MonsterSkillItem[] parseSkilles(string skill1,string skill2,string skill3,string skill4)
        {
          MonsterSkillItem[] skilles = new MonsterSkillItem[4];

          XDebug.Log("skill id : " + skill1);
            if (skill1 != string.Empty)
            {
                string[] skill1_info = skill1.Split('|');

                MonsterSkillItem _skill = new MonsterSkillItem();

                _skill.skillID = int.Parse(skill1_info[0]);
                _skill.skillLevel = int.Parse(skill1_info[1]);

                skilles[0] = _skill;
            }

            XDebug.Log("skill id : " + skill2);
            if (skill2 != string.Empty)
            {
                string[] skill2_info = skill2.Split('|');

                MonsterSkillItem _skill2 = new MonsterSkillItem();

                _skill2.skillID = int.Parse(skill2_info[0]);
                _skill2.skillLevel = int.Parse(skill2_info[1]);

                skilles[1] = _skill2;
            }

            XDebug.Log("skill id : " + skill3);
            if (skill3 != string.Empty)
            {
                string[] skill3_info = skill3.Split('|');

                MonsterSkillItem _skill3 = new MonsterSkillItem();

                _skill3.skillID = int.Parse(skill3_info[0]);
                _skill3.skillLevel = int.Parse(skill3_info[1]);

                skilles[2] = _skill3;
            }

            XDebug.Log("skill id : " + skill4);
            if (skill4 != string.Empty)
            {
                string[] skill4_info = skill4.Split('|');

                MonsterSkillItem _skill4 = new MonsterSkillItem();

                _skill4.skillID = int.Parse(skill4_info[0]);
                _skill4.skillLevel = int.Parse(skill4_info[1]);

                skilles[3] = _skill4;
            }

            return skilles;
        }

        
    }
}
