/*
 * Declares zero-based battle type, init mode, skill and tiger enums, and two structs that carry
 * the inputs used to start a battle.
 */
using System.Collections.Generic;
using GameData;

namespace BattleSystem
{
    public enum BattleType
    {
        type1, type2, type3, type4, type5, type6, type7
    }

    public enum InitBattleMode
    {
        mode1, mode2, mode3, mode4
    }

    public enum SkillType
    {
        type0, type1, type2
    }

    public enum TigerType
    {
        type0, type1, type2, type3, type4, type5
    }

    public struct BattleData_2
    {
        public int levelID;

        public PBBattleHeroList playerHeroesList;

        public PBBattleHero playerPosition;

        public int battleTime;

        public BattleType battleType;

        public int levelNumber;

        /// <summary>
        /// Because this is a struct, a copy keeps the same GameObject reference rather than a
        /// duplicate object.
        /// </summary>
        public UnityEngine.GameObject caller;
    }

    public struct BattleData<T>
    {
        public BattleType battleType;

        public int levelNumber;

        /// <summary>
        /// A nested list, so enemies are held in groups of T rather than in one flat list.
        /// </summary>
        public List<List<T>> enemiesArray;

        public string[] bgArray;

        public int battleTime;

        public PBBattleHero playerHeroesList;
    }
}
