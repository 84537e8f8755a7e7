/*
 * Hides its GameObject and all children at start, then re-enables them after delayTime seconds
 * through Invoke.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
    public float delayTime = 1;

    void Start()
    {
        gameObject.SetActiveRecursively(false);
        Invoke("DelayFunc", delayTime);
    }

    void DelayFunc()
    {
        gameObject.SetActiveRecursively(true);
    }
}
