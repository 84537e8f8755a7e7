/*
 * Base MonoBehaviour for UI pages that make network requests and show a shared loading overlay.
 * LoadNetWork registers the page in GameManager.Instance.NetworkHandle._gameBehaviour and turns on
 * the LoadingComponent's animation and touch-blocking panel. The ReceiveMessageSuccess and
 * ReceiveMessageFail overloads run an overridable callback, hide that overlay and clear the
 * registration, so a page is registered for one response at a time. On failure an error prompt
 * prefab is instantiated under a UI root. Static helpers convert strings to full-width characters
 * and epoch seconds to local time.
 */
using System;
using JalbeRex.UI;
using lolprotocol;
using UnityEngine;
using XTool;

public class GameBehaviour : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public virtual void initWithPage()
	{
	}

	/// <summary>
	/// Sets every BoxCollider under the named object to _isActive; if no object has that name,
	/// nothing changes. Colliders on inactive children are not returned by GetComponentsInChildren
	/// and keep their state.
	/// </summary>
	protected virtual void SetBoxColliderActive(string _page, bool _isActive)
	{
		if (GameObject.Find(_page) != null)
		{
			BoxCollider[] componentsInChildren = GameObject.Find(_page).GetComponentsInChildren<BoxCollider>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].enabled = _isActive;
			}
		}
	}

	/// <summary>
	/// Parenting happens before the resets, so zero rotation and unit scale are relative to the
	/// parent.
	/// </summary>
	protected virtual GameObject LoadPrefab(string name, Transform parent)
	{
		GameObject original = Resources.Load(name) as GameObject;
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject.transform.parent = parent;
		// Places the child at the parent's own origin, whatever the parent's local position.
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
		gameObject.transform.localScale = Vector3.one;
		return gameObject;
	}

	public virtual void LoadNetWork()
	{
		GameManager.Instance.NetworkHandle._gameBehaviour = this;
		LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
		loadingComponent.ActiveAnimation = true;
		loadingComponent.SetActiveDisableTouchPanel(true);
	}

	/// <summary>
	/// Registration happens either way; the overlay appears only when show is true.
	/// </summary>
	public virtual void LoadNetWork(bool show)
	{
		GameManager.Instance.NetworkHandle._gameBehaviour = this;
		if (show)
		{
			LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
			loadingComponent.ActiveAnimation = true;
			loadingComponent.SetActiveDisableTouchPanel(true);
		}
	}

	public virtual void StartLoad()
	{
		LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
		loadingComponent.ActiveAnimation = true;
		loadingComponent.SetActiveDisableTouchPanel(true);
	}

	public virtual void EndLoad()
	{
		LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
		loadingComponent.ActiveAnimation = false;
		loadingComponent.SetActiveDisableTouchPanel(false);
	}

	/// <summary>
	/// The callback runs first, so if an override starts a new request with LoadNetWork, that
	/// registration is cleared again when it returns.
	/// </summary>
	public virtual void ReceiveMessageSuccess(NET_MSG_NAME name)
	{
		this.onMessageSuccessCallback(name);
		LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
		loadingComponent.ActiveAnimation = false;
		loadingComponent.SetActiveDisableTouchPanel(false);
		GameManager.Instance.NetworkHandle._gameBehaviour = null;
        XDebug.Print1();
	}

	public virtual void ReceiveMessageSuccess(NET_MSG_NAME name, SCPackage packet)
	{
		this.onMessageSuccessCallback(name, packet);
		this.EndLoad();
		GameManager.Instance.NetworkHandle._gameBehaviour = null;
	}

	public virtual void ReceiveMessageSuccess(SCPackage packet)
	{
		this.onMessageSuccessCallback(packet);
		this.EndLoad();
		GameManager.Instance.NetworkHandle._gameBehaviour = null;
	}

	/// <summary>
	/// The prompt goes under this object when its root carries a UIRoot, otherwise under the object
	/// found at "UI Root/Camera". The fail callback runs after the prompt exists.
	/// </summary>
	public virtual void ReceiveMessageFail(NET_MSG_NAME name, int errno)
	{
		this.EndLoad();
		GameObject uiroot = base.gameObject;
		UIRoot component = uiroot.transform.root.GetComponent<UIRoot>();
		if (component == null)
		{
			uiroot = GameObject.Find("UI Root/Camera");
		}
		ErrorPromptControl component2 = this.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", uiroot.transform).GetComponent<ErrorPromptControl>();
		component2.initErrorControl(uiroot, ErrorType.warning, (ERRNO)errno);
		this.onMessageFailCallback(name);
		GameManager.Instance.NetworkHandle._gameBehaviour = null;
	}

	/// <summary>
	/// No fail callback runs here, and the prompt is always parented to this object.
	/// </summary>
	public virtual void ReceiveMessageFail(int errno)
	{
		this.EndLoad();
		ErrorPromptControl component = this.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", (base.gameObject.transform)).GetComponent<ErrorPromptControl>();
		component.initErrorControl(base.gameObject, ErrorType.warning, (ERRNO)errno);
		GameManager.Instance.NetworkHandle._gameBehaviour = null;
	}

	protected GameObject getLoadingObject()
	{
		LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
		return loadingComponent.DisableTouchPanel;
	}

	protected virtual void onMessageSuccessCallback(NET_MSG_NAME name)
	{
	}

	protected virtual void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
	}

	protected virtual void onMessageSuccessCallback(SCPackage packet)
	{
	}

	protected virtual void onMessageFailCallback(NET_MSG_NAME name)
	{
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Only stored and returned by SetCollider in this class.
	/// </summary>
	private bool isCollider = true;

	public bool SetCollider
	{
		get
		{
			return this.isCollider;
		}
		set
		{
			this.isCollider = value;
		}
	}

	public bool OpenAnimation
	{
		get
		{
			return this.openAnimation;
		}
		set
		{
			this.openAnimation = value;
		}
	}

	public string LoadingPath
	{
		get
		{
			return this.loadingPath;
		}
		set
		{
			this.loadingPath = value;
		}
	}

	/// <summary>
	/// A space becomes the ideographic space, and every other char below 0x7F is shifted by 0xFEE0.
	/// For example, 'A' (0x41) becomes 0xFF21, full-width A.
	/// </summary>
	public static string ToSBC(string input)
	{
		char[] array = input.ToCharArray();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == ' ')
			{
				array[i] = '　';
			}
			else if (array[i] < '\u007f')
			{
				array[i] += '\ufee0';
			}
		}
		return new string(array);
	}

	/// <summary>
	/// d is seconds since the Unix epoch, taken in local time; d = 1.5 adds 1500 milliseconds.
	/// </summary>
	public static DateTime ConvertIntDateTime(double d)
	{
		DateTime result = DateTime.MinValue;
		result = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(0x7b2, 1, 1)).AddMilliseconds(d * 1000.0);
		return result;
	}

	/// <summary>
	/// Starts only the animation: no touch panel and no registration with the network handle.
	/// </summary>
	public void LoadNetworkAnimation()
	{
		JalbeRex.UI.LoadingComponent loadingComponent = GameManager.Instance.LoadingComponent;
		loadingComponent.ActiveAnimation = true;
	}

	public virtual System.Collections.IEnumerator WaitTimeSetBool(bool currBool, float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		currBool = !currBool;
	}

	private bool openAnimation = true;

	private string loadingPath = "Prefabs/NetLoading/NetLoading";
}
