/*
 * Moves this object toward target along an arc. Each frame it faces the target, pitches up by an
 * amount that shrinks with the remaining distance, and steps forward until it is within 0.5 units.
 */
using UnityEngine;
using System.Collections;
using BattleSystem;
using Common;

public class test2 : MonoBehaviour
{


    public GameObject target;
    private float distanceToTarget;
    public float speed = 10;
    bool move = true;

    // Use this for initialization
    void Start()
    {
        distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
    {
        while (move)
        {
            Vector3 targetPos = target.transform.position;
            transform.LookAt(targetPos);

            // Example: at the start the ratio is 1, giving 45 degrees, clamped to a 42-degree
            // upward pitch. At half the initial distance it is 22.5.
            float angle = Mathf.Min(1, Vector3.Distance(transform.position, targetPos) / distanceToTarget) * 45.0f;
            transform.rotation *= Quaternion.Euler(Mathf.Clamp(-angle, -42f, 42f), 0, 0);
            float currentDist = Vector3.Distance(transform.position, target.transform.position);
            if (currentDist < 0.5F)
            {
                move = false;
            }

            // Capping the step at currentDist keeps the object from passing the target on a long
            // frame.
            transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));

            yield return null;
        }
    }
}
