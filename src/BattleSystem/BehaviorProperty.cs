/*
 * Carries the data for one attack behavior in battle: sender and receiver ids, camp, track and
 * effect kinds, and flight, range and timing values.
 */
using GameData;
using UnityEngine;

namespace BattleSystem
{
    public enum Camp
    {
        Hero, Enemy
    }

    public enum EffectType
    {
        /// <summary>
        /// EffectType starts at 1, so default(EffectType), which is 0, matches no named member.
        /// </summary>
        eff1 = 1, eff2, eff3, eff4, eff5, eff6
    }

    public enum TrackType
    {
        Track0, Track1, Track2, Track3, Track4, Track5, Track6, Track7, Track8
    }

    /// <summary>
    /// As a struct it is copied on assignment, so changing a copy does not affect the value the
    /// sender holds.
    /// </summary>
    public struct BehaviorProperty
    {
        public int atk;

        public int sendID_fsm;

        public int receiverID_fsm;

        public int EntityID;

        public TrackType trackType;

        public TargetType targetType;

        public Camp camp;

        public EffectType effectType;

        public float flySpeed;

        public int realAtk;

        public Vector3 targetPosition;

        public string senderModeName;

        public string bomb;

        public int flyRange;

        public int effPos;

        public int jumpNumber;

        public float effTime;

        public float ackTime;

        public int currentflyEffNum;

        public int maxFlyEffNumb;
    }
}
