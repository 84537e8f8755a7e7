/*
 * Battle formulas. One turns defense into a damage-reduction ratio. The other computes skill
 * damage or healing from attacker and target properties, rolling miss and crit with
 * UnityEngine.Random.
 */
using UnityEngine;
using GameData;

namespace BattleSystem
{
    /// <summary>
    /// 战斗公式
    /// </summary>
    public class Formula
    {
        /// <summary>
        /// 防御减伤比例 = 防御 / (防御 + 等级 * k1 + k2)
        /// </summary>
        public static float GetReduceWithPhysicDamage(float dee, int lv, float k1, float k2)
        {
            // Example: dee 100, lv 10, k1 5 and k2 50 give a total of 200 and a ratio of 0.5. A
            // total of zero or below returns 0 instead of dividing.
            float total = dee + lv * k1 + k2;
            return total > 0 ? dee / total : 0;
        }

        /// <summary>
        /// 技能伤害(或治疗量): 物攻和魔攻按技能系数, 加效果值, 扣除对方免伤; 判定闪避和暴击
        /// </summary>
        public static int GetDamage(Actor attacker, Actor target, ActorSkillStruct skill, bool isHeal, out AttackShowType showType)
        {
            ActorBaseProperty a = attacker.BaseProperty;
            ActorBaseProperty t = target.BaseProperty;
            PBSkillItem item = skill.skillItem;
            // When EffAck + EffMag is above 0, EffAck is the physical factor; otherwise the factor
            // is 1. Example: EffAck 0 and EffMag 0 give phy = physicalAtk * (1 + phyHurt) and mag
            // = 0.
            float phy = a.physicalAtk * (item.EffAck + item.EffMag > 0 ? item.EffAck : 1) * (1 + a.phyHurt);
            float mag = a.magicAtk * item.EffMag * (1 + a.magHurt);
            if (isHeal)
            {
                showType = AttackShowType.heal;
                // Healing skips the miss roll, immunity and crit, and it has no floor of 1.
                return (int)(phy + mag + skill.k3 + t.maxHP * skill.k6);
            }
            // The miss chance is the target's miss minus the attacker's himt and ung. At zero or
            // below, Random.value (0 to 1) can never be smaller, so the hit always lands.
            if (Random.value < t.miss - a.himt - a.ung)
            {
                showType = AttackShowType.miss;
                return 0;
            }
            // Clamp01 keeps each multiplier in 0..1. Example: phyImmune 0.3 and phypie 0.1 give
            // 0.8. Penetration beyond immunity can't raise it past 1.
            phy *= Mathf.Clamp01(1 - t.phyImmune + a.phypie);
            mag *= Mathf.Clamp01(1 - t.magImmune + a.magpie);
            // The flat terms are not reduced by immunity. Example: maxHP 1000, hp 400 and k8 0.1
            // add 60.
            float damage = phy + mag + skill.k3 + t.maxHP * skill.k6 + t.hp * skill.k7 + (t.maxHP - t.hp) * skill.k8 + a.extraReal;
            showType = AttackShowType.normal;
            if (Random.value < a.crit)
            {
                showType = AttackShowType.crit;
                // A crit doubles the whole total, flat terms included.
                damage *= 2;
            }
            // The cast truncates, and any hit that isn't a miss deals at least 1.
            return Mathf.Max(1, (int)damage);
        }
    }
}
