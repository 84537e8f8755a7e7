/*
 * Enumerates buff kinds and buff add types with explicit values; unnumbered members count up from
 * the one before, so HEAL is 102, BLIND 502 and NO_BUFF 1002.
 */
namespace BattleSystem.ActorComponent
{
    public enum BuffType
    {
        BLEED = 101,
        HEAL,
        POISON,
        STUN = 501,
        BLIND,
        IMPRISONMENT,
        INVINCIBLE,
        PHYSICAL_IMMUNITY = 1001,
        NO_BUFF
    }

    public enum AddType_Buff
    {
        type_6 = 6,
        type_22 = 22,
        type_35 = 35,
        type_101 = 101,
        type_111 = 111,
        type_113 = 113,
        type_114 = 114
    }
}
