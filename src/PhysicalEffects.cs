/*
 * Plays knockback and knock-up tweens on an actor with LeanTween. Both methods bracket the tween
 * with the actor's PhyEffect_Begin and, on completion, PhyEffect_End, build target points in the
 * parent's local space, convert them to world space for the tween, and clear the actor's target. A
 * null actor or zero distance does nothing.
 */
using UnityEngine;
using BattleSystem;

/// <summary>
/// 物理效果
/// </summary>
public class PhysicalEffects : MonoBehaviour {
    private static float RepelSpeed = 0.2f;
    private static float FlySpeed = 0.2f;

    #region  //击退

    /// <summary>
    /// 攻击击退效果
    /// </summary>
    /// <param name="actor">被攻击者</param>
    /// <param name="distance">偏移距离</param>
    public static void Attack_Repel(BattleSystem.Actor actor, uint distance)
    {
        if (actor != null && distance != 0)
        {
            actor.PhyEffect_Begin();
            Vector3 oldLocalPos = actor.transform.localPosition;
            Vector3 nextLocalPos = Vector3.one;
            // Heroes are pushed toward negative x and enemies toward positive x, both by the full
            // distance in local units.
            if (actor.BaseProperty.camp == BattleSystem.Camp.Hero)
            {
                nextLocalPos = new Vector3(oldLocalPos.x - distance, oldLocalPos.y, oldLocalPos.z);
            }
            else if (actor.BaseProperty.camp == BattleSystem.Camp.Enemy)
            {
                nextLocalPos = new Vector3(oldLocalPos.x + distance, oldLocalPos.y, oldLocalPos.z);
            }
            // LeanTween.move works on world position, so the local point is mapped through the
            // parent's matrix; the actor must have a parent.
            nextLocalPos = actor.transform.parent.localToWorldMatrix.MultiplyPoint(nextLocalPos);
            LeanTween.move(actor.gameObject, nextLocalPos, RepelSpeed).setOnComplete(actor.PhyEffect_End);
            //清除此次攻击的目标，解决目标被击退后攻击落空BUG
            actor.Target = null;
        }
    }

    #endregion

    #region //抛起

    /// <summary>
    /// 攻击抛起效果
    /// </summary>
    /// <param name="actor">被攻击者</param>
    /// <param name="distance">偏移距离</param>
    public static void Attack_Fly(BattleSystem.Actor actor, uint distance)
    {
        if (actor != null && distance != 0)
        {
            actor.PhyEffect_Begin();
            Vector3 oldLocalPos = actor.transform.localPosition;
            Vector3[] pos = new Vector3[8];
            // distance is a uint, so this is integer division: 10 gives 3, while 1 or 2 give 0 and
            // a flat path.
            float tempUHeigth = distance / 3;
            // With step 3, the y offsets are 0,3,6,9,9,6,3,0, so the peak is at the fourth and fifth points.
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    pos[i] = actor.transform.parent.localToWorldMatrix.MultiplyPoint(new Vector3(oldLocalPos.x, oldLocalPos.y + tempUHeigth * i, oldLocalPos.z));
                }
                else
                {
                    pos[i] = actor.transform.parent.localToWorldMatrix.MultiplyPoint(new Vector3(oldLocalPos.x, oldLocalPos.y + tempUHeigth * (7 - i), oldLocalPos.z));
                }

            }

            LTSpline tempSpline = new LTSpline(pos);
            // The arc uses RepelSpeed, 0.2 seconds, as its tween time, the same as a knockback.
            LeanTween.move(actor.gameObject, tempSpline.pts, RepelSpeed).setOnComplete(actor.PhyEffect_End);
            actor.Target = null;
        }
    }

    #endregion
}
