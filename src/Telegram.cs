/*
 * Holds one message: sender and receiver ids, a message code, the time it should be dispatched and
 * a MonoBehaviour reference, all set by the constructor.
 */
using UnityEngine;

/* 需求: 信息类,所要发送的信息类型 */
public class Telegram {
	public int Sender;
	public int Receiver;
	public int Msg;

	public float DispatchTime;
	
	/* 需求: 继承于MonoBehaviour,不推荐使用 */
	public MonoBehaviour _Behaviour;
	
	public Telegram(float atime, int asender, int areceiver, int amsg, MonoBehaviour _Be) {
		DispatchTime = atime;
		Sender = asender;
		Receiver = areceiver;
		Msg = amsg;
		_Behaviour = _Be;
	}
}
