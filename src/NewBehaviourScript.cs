using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	public Transform obj;
	public Camera nguica;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 vi;
			vi=new Vector3();
			vi=nguica.ScreenToWorldPoint (Input.mousePosition); 

			// Only x and y of the converted point are used; z is forced to 0.
			obj.transform.position=new Vector3(vi.x,vi.y,0);
		}


	}
}
