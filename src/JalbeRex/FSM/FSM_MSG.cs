/*
 * State machine message ids starting at 50 and rising by one, so Actor_ContinuousSkill is 55.
 */
namespace JalbeRex.FSM
{
    public enum FSM_MSG
    {
        Battle_Heal = 50,
        Battle_AllAttack,
        Actor_Attack,
        Actor_Heal,
        Actor_Buff,
        Actor_ContinuousSkill
    }
}
