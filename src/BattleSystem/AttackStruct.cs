/*
 * Value types that pair a battle position with hero, hero list or monster data for one actor, plus
 * a skill id and level pair.
 */
namespace BattleSystem
{
    public struct BattledActorStruct
    {
        public int Position;

        public GameData.PBHeroItem HeroItem;

        public GameData.PBHeroListStruct heroProperty;

        public GameData.PBMonsterProperty monsterItem;
    }

    /// <summary>
    /// Generic variant that carries an actor payload of any type T together with its position and
    /// an ID.
    /// </summary>
    public struct BattledActorProperty<T>
    {
        public int Position;

        public T ActorProtperty;

        public int ID;
    }

    public struct HeroProperty
    {
        public int Position;

        public GameData.PBHeroItem HeroItem;

        public GameData.PBHeroListStruct heroProperty;

        public GameData.PBMonsterProperty heroProperty_monster;
    }

    public struct MonsterSkillItem
    {
        public int skillID;

        public int skillLevel;
    }
}
