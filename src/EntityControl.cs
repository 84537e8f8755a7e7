/*
 * Empty MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class EntityControl : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
