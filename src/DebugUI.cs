/*
 * Builds a debug panel from scene objects looked up by path. Start keeps the DebugCamera object
 * alive across scene loads and then calls initDebugUI, which caches the UID label, wires the
 * connect button to handleButtonEvent and fills the IP popup. Clicks are dispatched by the clicked
 * object's name; the connect case starts a coroutine that adds a NetworkHandle to the GameManager
 * and turns off both the connect button's and the IP popup's colliders. Picking an IP in the popup
 * runs switchIP, which turns the chosen text into an IPSwith value and stores it on GameManager.
 * setUID and SetTextWithString let other code push text into the panel, and do nothing while their
 * targets are unset.
 */
using UnityEngine;
using System.Collections;
using XTool;

public class DebugUI : MonoBehaviour {

    //--------------------------------------------------------------------------标签
    private UILabel _ip;
    private UILabel _uid;
	
	//--------------------------------------------------------------------------Popup
	private UIPopupList _ipPopup;
	private UILabel _switchIPLabel;

    //--------------------------------------------------------------------------日志
    private UITextList _textList;
    private GameObject _TextWindow;


    //------------------------------------------------------------------------父节点路径
    private string LabelParentPath = "ChangeLabelContainer/";
	private string parentPath = "DebugPanel/";

	
	void Start () {
        GameObject _cameraTransform = GameObject.Find("DebugCamera");
        // A Unity object converts to bool, so a missing DebugCamera skips DontDestroyOnLoad
        // instead of passing null to it.
        if (_cameraTransform)
        {
            DontDestroyOnLoad(_cameraTransform);
        }

        initDebugUI();

    }

    void Update() {

    }

    public void initDebugUI()
    {
        //设置标签
        GameObject gb_uid = GameObject.Find(LabelParentPath + "UID");
        // GameObject.Find returns null when no active object matches, so this line assumes the UID
        // label exists and is active when Start runs.
        _uid = gb_uid.GetComponent<UILabel>();

        //设置按钮
        initButton();

        //ip切换脚本
        initIPSwitch();

    }



    /// <summary>
    /// Binds the log window and the text list at most once each, guarded by the null checks, then
    /// sets the window sprite to 70% opacity and the log label to fully opaque.
    /// </summary>
    private void initTextList()
    {
        if (_TextWindow == null)
        { 
            _TextWindow = GameObject.Find("TextWindow");

            GameObject _uiSprite = GameObject.Find("TextWindow");
            UISprite sprite = _uiSprite.GetComponent<UISprite>();
            sprite.alpha = 0.7f;
        }

        if (_textList == null)
        { 
            _textList = GameObject.Find("Chat Area").GetComponent<UITextList>();

            GameObject _uiLabel = GameObject.Find("Chat Area/Label");
            UILabel gb_label = _uiLabel.GetComponent<UILabel>();
            gb_label.alpha = 1.0f;
        }
    }

    //设置按钮
    private void initButton()
    {
        //连接
        GameObject gb_Bt_connet = GameObject.Find(parentPath + "ConnectButton");
        // Assigning onClick with = replaces any handler already on this button rather than adding
        // another one.
        UIEventListener.Get(gb_Bt_connet).onClick = handleButtonEvent;
    }

    /// 点击事情派发
    private void handleButtonEvent(GameObject obj)
    {
        XDebug.Log(obj.name);
        // Dispatch is by GameObject name, so a button renamed in the scene matches no case and its
        // clicks do nothing.
        switch (obj.name) 
        {
            case "ConnectButton": //开始连接
                StartCoroutine(ieConnectButton(obj));
                break;

            case "TextButton": //日志控制按钮
                // The branch taken depends on the window's current active state, and the button
                // label is rewritten in the same step as the toggle.
                if (_TextWindow.activeSelf)
                {
                    GameObject gb_text = GameObject.Find("TextButton/Label");
                    UILabel lable_text = gb_text.GetComponent<UILabel>();
                    lable_text.text = "关闭日志";
                    _TextWindow.SetActive(false);
                }
                else
                {
                    GameObject gb_text = GameObject.Find("TextButton/Label");
                    UILabel lable_text = gb_text.GetComponent<UILabel>();
                    lable_text.text = "开启日志";
                    _TextWindow.SetActive(true);
                }
                break;

            case "DeleteButton": //清空日志
                if (_textList != null)
                    _textList.Clear();
                break;
        }

    }

    /// <summary>
    /// All the work runs before the single yield, so the component is added and the controls are
    /// locked within the frame of the click; the yield is there so the method is an iterator that
    /// StartCoroutine can run.
    /// </summary>
    private IEnumerator ieConnectButton(GameObject obj)
    {
        //开始连接网关服务器
        GameManager.Instance.NetworkHandle = GameManager.Instance.gameObject.AddComponent<NetworkHandle>();

        //运行中,禁用连接按钮
        obj.GetComponent<BoxCollider>().enabled = false;
        GameObject gb_connect = GameObject.Find("ConnectButton/Label");
        UILabel lable_connect = gb_connect.GetComponent<UILabel>();
        lable_connect.text = "已连接";

        // With the connect button's collider off as well, neither control receives further clicks,
        // so a second NetworkHandle cannot be added and the IP cannot be changed after connecting.
        _ipPopup.gameObject.GetComponent<BoxCollider>().enabled = false;
        yield return 0;
    }

	/// <summary> 初始化IP切换
	/// 
	/// </summary>
	public void initIPSwitch()
	{
		_ipPopup = GameObject.Find(parentPath + "IPButton").GetComponent<UIPopupList>();
		// Clearing first means repeated calls leave only the two addresses, with the intranet one
		// at index 0.
		_ipPopup.items.Clear();
		_ipPopup.items.Add(NetworkHelper.getNetworkIP(IPSwith.Intranet));
		_ipPopup.items.Add(NetworkHelper.getNetworkIP(IPSwith.Extranet_1));
		_ipPopup.value = _ipPopup.items[0]; // default index
		
		XDebug.Log("===IP : " + _ipPopup.value);
		_switchIPLabel = GameObject.Find(parentPath + "IPButton/Label").GetComponent<UILabel>();
		//绑定IP切换回调,每当IP发生变化时,会触发回调
		EventDelegate.Add(_ipPopup.onChange, switchIP);
	}
	
	/// <summary> 当切换IP时,进行处理回调
	/// 
	/// </summary>
	private void switchIP()
	{
		// NetworkHelper turns the popup text into an index, which is cast to IPSwith; a value that
		// matches neither case is only logged, and the label and CurrentIP stay as they were.
		int index = NetworkHelper.getIndexWithString(_ipPopup.value);
		IPSwith ip = (IPSwith)index;
		switch ((IPSwith)index)
		{
		case IPSwith.Intranet:
			_switchIPLabel.text = _ipPopup.value;
			if (GameManager.Instance != null)
			{
				GameManager.Instance.CurrentIP = ip;
			}
			break;
		case IPSwith.Extranet_1:
			_switchIPLabel.text = _ipPopup.value;
			GameManager.Instance.CurrentIP = ip;
			break;
		default:
			break;
		}
		XDebug.Log("===IP : " + _ipPopup.value);
	}

    /// 更新uid
    public void setUID(string str)
    {
        // _uid is a Unity object, so this check also skips the write when the label has been
        // destroyed.
        if (_uid)
        {
            _uid.text = str;
        }
    }

    /// 增加字符进入列表
    /// uid , 内容 
    public void SetTextWithString(string str)
    {
        if (_textList != null)
        {
            // _textList is set only in initTextList, so until that has run, messages passed here
            // are dropped.
            _textList.Add(str);
        }
    }

}
