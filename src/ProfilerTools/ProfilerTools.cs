/*
 * Numbered ids for tracked events, game modules and tutorial story levels; each enum starts at 1,
 * so 0 is not a member of any of them.
 */
namespace ProfilerTools
{
    public enum EventName
    {
        NewRegisterAccout = 1,
        LoginSuccess,
        NewHandEnd,
        LevelFinishByFive
    }

    public enum ModelName
    {
        /// <summary>
        /// Members count up from 1 in declaration order, so Areana is 7 and ChipBattle is 22.
        /// </summary>
        HeroCity = 1,
        HeroCall,
        WishingTree,
        RunesIsland,
        TreasureHouse,
        MysticalShop,
        Areana,
        TimePub,
        Monument,
        Quest,
        Equip,
        Skill,
        Rune,
        Prop,
        Team,
        Battle,
        StarTree,
        BattleFB,
        LevelBoss,
        Activity,
        ChipCombine,
        ChipBattle
    }

    public enum NewHandStoryLevel
    {
        /// <summary>
        /// Each StoryN member has the value N, from Story1 = 1 through Story28 = 28.
        /// </summary>
        Story1 = 1,
        Story2,
        Story3,
        Story4,
        Story5,
        Story6,
        Story7,
        Story8,
        Story9,
        Story10,
        Story11,
        Story12,
        Story13,
        Story14,
        Story15,
        Story16,
        Story17,
        Story18,
        Story19,
        Story20,
        Story21,
        Story22,
        Story23,
        Story24,
        Story25,
        Story26,
        Story27,
        Story28
    }
}
