// Stand-in for NGUI 3.x UICamera: delivers a tap as NGUI does, as messages sent to the touched object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// <summary>The touch being handled; null outside of input.</summary>
	public static MouseOrTouch currentTouch;

	public LayerMask eventReceiverMask = -1;

	/// <summary>
	/// Sends funcName to the object's components as a tap on it does (currentTouch names the
	/// object while the message runs). A tap does not reach an inactive object or one whose
	/// collider is turned off.
	/// </summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return;
		MouseOrTouch old = currentTouch;
		if (old == null) currentTouch = new MouseOrTouch { current = go, pressed = go };
		try
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			currentTouch = old;
		}
	}
}
