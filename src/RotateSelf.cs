/*
 * Spins the object about its local Z axis at _speed degrees per second while _PlayAnimation is
 * true.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    [SerializeField]
	private float _speed = 200;
	public bool _PlayAnimation = true;

	void Start () {
	
	}
	
	void FixedUpdate () {

		if (_PlayAnimation)
			this.transform.Rotate (-Vector3.forward * _speed * Time.deltaTime, Space.Self);
	}
}
