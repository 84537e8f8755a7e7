using UnityEngine;

/// <summary>
/// Holds two float fields and empty Start and Update; nothing here reads or writes the fields.
/// </summary>
public class MainScrollView_BarSize : MonoBehaviour {
	//背包中心滑动栏，管理滑动栏大小的关联脚本
	private float startvalue;
	private float endvalue;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
