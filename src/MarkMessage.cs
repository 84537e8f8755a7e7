using UnityEngine;

/// <summary>
/// Carries an ID for other scripts to read; -1 means none is set.
/// </summary>
public class MarkMessage : MonoBehaviour {
	
	public int Id = -1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
