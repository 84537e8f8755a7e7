/*
 * A MonoBehaviour with a private helper that loads a prefab from Resources, instantiates it under
 * a parent, and resets its local position, rotation and scale.
 */
using UnityEngine;

public class SelectAreaPart : MonoBehaviour 
{
    public SelectAreaPart()
    { }


	// Use this for initialization
	void Start () {
        SetAllAreaNumber();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void SetAllAreaNumber()
    {
    }

    private GameObject LoadPrefab(string name, Transform parent)
    {
        Object obj = Resources.Load(name);
        GameObject go = Instantiate(obj) as GameObject;

        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        go.transform.localScale = Vector3.one;
        return go;
    }
}
