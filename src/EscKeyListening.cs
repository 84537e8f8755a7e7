/*
 * Watches the Escape key each frame. Two presses within two seconds freeze game time, reset the
 * PlayerCamera to a full-screen orthographic view and log out through the channel. Further presses
 * are then ignored until ResetKeyValue clears the state.
 */
using UnityEngine;

public class EscKeyListening : MonoBehaviour {
	int pressCount = 0;
	float firstTime;
	bool isShow = false;

	void Update(){
		ListenEscKey ();
	}

	public void ResetKeyValue()
	{
		pressCount = 0;
		isShow = false;
	}

	void ListenEscKey()
	{
		if (Input.GetKeyUp(KeyCode.Escape)&&isShow==false) {
			//记录按下的次数
			pressCount++;
			//记录第一次按下时的时间
			if(pressCount==1)
			{
				// Real time is used so the two-second window still runs while Time.timeScale is 0.
				firstTime = Time.realtimeSinceStartup;
			}
			
			//在2秒钟之内，按下两次esc，退出登录
			if(pressCount>=2)
			{
				//计算两次点击时差
				float  currTime = Time.realtimeSinceStartup- firstTime;
				//在2秒内，按下esc两次
				if(currTime<2f)
				{
					isShow = true;
					Time.timeScale = 0;

					GameObject playerCamera = GameObject.Find("PlayerCamera");
					if(playerCamera != null)
					{
						playerCamera.GetComponent<UIViewport>().topLeft =null;
						playerCamera.GetComponent<UIViewport>().bottomRight = null;
						playerCamera.GetComponent<Camera>().orthographicSize = 1;
						playerCamera.GetComponent<Camera>().rect = new Rect(0,0,1,1);
					}
					
					ChannelManager.Instance.mChannel.Logout();
				}else{
					// A late second press clears the count without opening a new window; e.g.
					// presses at 0 s and 3 s reset it, then presses at 4 s and 5 s trigger the
					// logout.
					pressCount = 0;
					isShow = false;
				}
			}
		}
	}
}
