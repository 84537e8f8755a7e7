using UnityEngine;

/// <summary>
/// Delayed messages go out only while an active instance runs Update, once per frame.
/// </summary>
public class MessageManager : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		//1.延迟发送信息
		MessageDispatcher.Instance().DispatchDelayedMessages();
	}
}
