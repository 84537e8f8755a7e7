/*
 * Tracks the time of the last ResetTimer call and reports ready once SkillHelper.MaxSkillCD
 * seconds have passed; before any reset it counts from game start.
 */
using UnityEngine;

namespace BattleSystem.Component
{
    /// <summary>
    /// 技能冷却: 放随机技能后重置, SkillHelper.MaxSkillCD秒后才能再放
    /// </summary>
    public class SkillCDComponent : MonoBehaviour
    {
        private float _resetTime;

        public void ResetTimer()
        {
            _resetTime = Time.time;
        }

        public bool IsReady()
        {
            return Time.time - _resetTime >= SkillHelper.MaxSkillCD;
        }
    }
}
