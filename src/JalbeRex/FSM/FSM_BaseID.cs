/*
 * Base ids for state machine entities; the hero, enemy and clone bases are spaced 10000 apart.
 */
namespace JalbeRex.FSM
{
    public enum FSM_BaseID
    {
        Battle_fsmID = 10,
        HeroBaseID = 10000,
        EnemyBaseID = 20000,
        CloneHeroBaseID = 30000,
        CloneEnemyBaseID = 40000
    }
}
