/*
 * Keeps this object's BoxCollider switched off by disabling it whenever it is found enabled.
 */
using UnityEngine;

public class SetBoxcCiderMessage : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
        if (gameObject.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
