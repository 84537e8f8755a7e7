/*
 * Reads AddLv once in Start, so it must be set before the first frame; later changes are not
 * shown. The effect destroys itself after 1.5 seconds.
 */
using UnityEngine;

/// <summary>
/// 单次强化完成的特效：显示本次提升的等级，1.5秒后自己销毁
/// </summary>
public class StrengtEffct : MonoBehaviour {

	private string GradeMessLable = "StrengtEffect/FramePanel/frame/messes";
	//本次强化提升的等级，由强化界面在加载后设置
	public int AddLv;

	void Start () {
		GameObject.Find(GradeMessLable).GetComponent<UILabel>().text = "强化等级+" + AddLv.ToString();
		Destroy(gameObject, 1.5f);
	}
}
