/*
 * Shows a manual panel whose Return button plays a click sound, shows inLandMain again and
 * destroys this panel.
 */
using UnityEngine;

public class BattleManualUICtrol : MonoBehaviour {
	public GameObject inLandMain;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(GameObject.Find("LandManual/FramePanel/Frame/Return")).onClick = handleBtnEvent;
	}

	void OnDestroy () {
		inLandMain = null;
		Resources.UnloadUnusedAssets();
	}
	//按键消息回调
	void handleBtnEvent (GameObject btn) {
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		inLandMain.SetActive(true);
		Destroy(gameObject);
	}
}
