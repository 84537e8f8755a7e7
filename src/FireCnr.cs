/*
 * A MonoBehaviour whose Start and Update hooks contain no code.
 */
using UnityEngine;

public class FireCnr : MonoBehaviour {
	

	void Start () {
	
	}
	

	void Update () {
	
	}
}
