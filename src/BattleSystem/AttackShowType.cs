/*
 * Lists the ways an attack result can be shown, numbered from zero in declaration order.
 */
namespace BattleSystem
{
    public enum AttackShowType
    {
        normal,
        miss,
        crit,
        heal,
        extraReal,
        kill_addMP,
        phy_atk,
        mag_atk,
        hpSteal,
        magSteal,
        Invincible,
        RebackDamage
    }
}
