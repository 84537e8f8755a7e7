/*
 * Finds rows by ID in locally loaded tables and in the player's hero list. Each lookup is a linear
 * List.Find that returns the first match or null. Only the hero-instance and monster lookups log
 * an error on a miss; the others return null silently, so callers must check.
 */
using System.Collections.Generic;
using GameData;
using XTool;

namespace BattleSystem.PBD
{
    /// <summary>
    /// 在本地表(PBD)和玩家数据中查找条目
    /// </summary>
    public class PBDHelper
    {
        /// <summary>
        /// 按英雄ID(玩家拥有的英雄实例id)找英雄数据
        /// </summary>
        public static PBHeroListStruct GetBattledHeroWithID(int id, PBHeroInfoList heroInfoList)
        {
            // This matches the player's hero instance id, not the hero table item id.
            PBHeroListStruct hero = heroInfoList.HeroListInfo.Find(a => a.id == id);
            if (hero == null)
            {
                XDebug.LogError("not found battled hero with id:" + id);
            }
            return hero;
        }

        /// <summary>
        /// 英雄ID对应的英雄表itemid, 没有时为0
        /// </summary>
        public static int GetItemIDWithID(int id, PBHeroInfoList heroInfoList)
        {
            PBHeroListStruct hero = GetBattledHeroWithID(id, heroInfoList);
            // 0 stands for "not found", because GetBattledHeroWithID returns null then and has
            // already logged the error.
            return hero != null ? hero.itemid : 0;
        }

        /// <summary>
        /// itemID is a hero table id, such as the value that GetItemIDWithID returns.
        /// </summary>
        public static PBHeroItem GetHeroPropertyWithID(int itemID, List<PBHeroItem> heroList)
        {
            return heroList.Find(a => a.ID == itemID);
        }

        public static PBMonsterProperty GetMonsterPropertyWithID(int itemID, List<PBMonsterProperty> monsterList)
        {
            PBMonsterProperty monster = monsterList.Find(a => a.ID == itemID);
            if (monster == null)
            {
                XDebug.LogError("not found monster with ID:" + itemID);
            }
            return monster;
        }

        public static PBBuffProperty GetBuffWithID(int itemID, PBBuff buff)
        {
            // Returns null silently when no buff has this ID.
            return buff.BuffList.Find(a => a.ID == itemID);
        }

        public static PBDramaProperty GetDramaStruct(int itemID, PBDrama drama)
        {
            return drama.DramaList.Find(a => a.ID == itemID);
        }

        public static PBFatorItem GetFatorItemFromBPD(int itemID, PBFator fator)
        {
            return fator.fatoritem.Find(a => a.ID == itemID);
        }
    }
}
