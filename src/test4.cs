/*
 * At Start, sets this object's local rotation once from the Euler angles that
 * ActorHelper.GetEffectLookAt returns for Camp.Enemy.
 */
using UnityEngine;
using BattleSystem;
using Common;

public class test4 : MonoBehaviour
{



    void Start()
    {
        transform.localRotation = Quaternion.Euler(ActorHelper.GetEffectLookAt(Camp.Enemy));
    }
}
