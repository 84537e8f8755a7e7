/*
 * Drives the login panel. Awake finds the account input, the password input and the login button
 * by fixed scene paths and caches GameManager.Instance. Start then wires the three buttons to one
 * click handler, adds a background effect under each input and prefills both inputs from
 * PlayerPrefs. Clicks are told apart by the clicked object's name. The login branch requires both
 * inputs to reach 7 characters, shows a single warning prompt otherwise, and passes the
 * credentials to ChannelManager. Awake must run first because Start relies on the cached inputs
 * and GameManager.
 */
using XTool;
using GameTool;
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using lolprotocol;
using Common.Audio;

/*
 *  登陆界面控制
 */
public class LogInPageControl : GameBehaviour
{
    //账号
    GameObject account;
    GameObject password;
    //账号输入
    UIInput idInput;
    //密码输入
    UIInput codeInput;

    //GameManager引用
    GameManager myGameManager;

    #region 按钮
    public GameObject LogInButton;   //登陆按钮；
    #endregion 按钮

    //按钮路径
    string login_btn_path       = "LogInPanel(Clone)/FramePanel/Frame1/LogInButton";
    string register_btn_path    = "LogInPanel(Clone)/FramePanel/Frame1/RegisterButton";
    string quicklogin_btn_path  = "LogInPanel(Clone)/FramePanel/Frame1/QuickLogInButton";
    //输入框路径
    string accountnumber_path   = "LogInPanel(Clone)/FramePanel/Frame1/IdInput";
    string password_path        = "LogInPanel(Clone)/FramePanel/Frame1/CodeInput";

    void Awake()
    {
        //用来控制屏幕宽高比例
        gameObject.AddComponent<Adapter>();

        //获取按钮实例
        LogInButton = GameObject.Find(login_btn_path);
        //获取账号输入框
        account = GameObject.Find(accountnumber_path);
        // GameObject.Find returns null for an absent path, so this line and the password lookup
        // assume LogInPanel(Clone) already exists with exactly this hierarchy; a missing node
        // makes GetComponent throw.
        idInput = account.GetComponent<UIInput>();
        //获取密码输入框
        password = GameObject.Find(password_path);
        codeInput = password.GetComponent<UIInput>();

        //初始化GameMrg
        InitGameManager(GameManager.Instance);
    }


    // Use this for initialization
    void Start ()
    {
        // 给按钮添加方法
        AddAllButton();
        //特效
        SetAccountNumberAndPassword();
	}

    /// 初始化GameManager
    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// 清除数据
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");

        // ClearAll runs first so that these fields no longer hold the inputs when
        // UnloadUnusedAssets looks for unreferenced assets.
        ClearAll();
        //释放资源
        Resources.UnloadUnusedAssets();
    }


    //清除所有
    void ClearAll()
    {
        account = null;
        password = null;
        idInput = null;
        codeInput = null;
        myGameManager = null;

    }
    /// <summary>
    /// 按钮点击回调
    /// </summary>
    /// <param name="Button"></param>
    void ClickButtonEffect(GameObject Button)
    {
        // All three buttons share this handler, so the GameObject name set in the scene picks the
        // branch; a renamed button falls to default and only plays the click sound.
        string name = Button.name;

        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);

        switch (name)
        {
            //登陆
            case "LogInButton":

                // Both fields need at least 7 characters and the account is checked first: a
                // 6-character account such as "abc123" reports CE_ACCOUNT_LESS even when the
                // password is also short.
                if (idInput.value.Length < 7)
                {
                    // A prompt is created only when no ErrorPrompt(Clone) exists, so repeated
                    // clicks never stack warnings.
                    if(GameObject.Find("ErrorPrompt(Clone)")==null)
                    {
                        GameObject go = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("LogInPanel(Clone)/FramePanel").transform);
                        go.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_ACCOUNT_LESS);
                    }
                }
                else if (codeInput.value.Length < 7)
                {
                    if (GameObject.Find("ErrorPrompt(Clone)") == null)
                    {
                        GameObject go = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("LogInPanel(Clone)/FramePanel").transform);
                        go.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_PASSWORD_LESS);
                    }
                }
                else
                {
                    ChannelManager.Instance.Login(idInput.value, codeInput.value);
                }
                break;
            //注册
            case "RegisterButton":
              
                break;
            //快速登录
            case "QuickLogInButton":

                // Quick login skips input validation and goes straight to ChannelManager.
                ChannelManager.Instance.QuitlyLogin();

                break;

            default:
                break;
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        // No command has a case, so every successful packet routed here is logged as an error.
        switch (packet.head.cmd)
        {
            default:
                Debug.LogError("消息回调失败: 没有对应消息名 " + packet.head.cmd);
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            // A failed VERIFY_REQ is ignored silently; any other failed message is logged.
            case NET_MSG_NAME.VERIFY_REQ:
                break;
            default:
                {
                    Debug.LogError("消息回调失败: 没有对应消息名");
                    break;
                }
        }
    }



    /// <summary>
    /// Recursively puts every descendant of _effect, depth first, on layer 14. The root itself is
    /// not touched, so callers set its layer themselves.
    /// </summary>
    void SetEffectLayer(Transform _effect, int layer)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i), layer);
        }
    }


    //账号背景特效
    void SetAccountNumberAndPassword()
    {
        //账号
        GameObject prefab = LoadPrefab("Common/UI/t_zhoubian_02", account.transform);
        prefab.layer = 14;
        prefab.transform.localPosition = new Vector3(-34.2f,-28.0f,0);
        prefab.name = "Effect1";

        SetEffectLayer(prefab.transform,14);
        //密码
        GameObject prefab2 = LoadPrefab("Common/UI/t_zhoubian_02", password.transform);
        prefab2.layer = 14;
        prefab2.transform.localPosition = new Vector3(-34.2f, -28.0f, 0);
        prefab2.name = "Effect2";

        SetEffectLayer(prefab2.transform,14);

        // This returns null on the first run, which leaves the inputs empty; otherwise the saved
        // account and password fill the two inputs.
        string[] info = getLocationUserInfo();

        if(info!=null)
        {
            idInput.value = info[0];
            codeInput.value = info[1];
        }
    }

    //添加按钮事件
    void AddButton(string path)
    {
        // A path that is not found is skipped silently, so that button gets no handler.
        if (GameObject.Find(path) != null)
        {
            GameObject btn = GameObject.Find(path);
            UIEventListener.Get(btn).onClick = ClickButtonEffect;
        }
    }

    //添加所有按钮事件
    void AddAllButton()
    {
        AddButton(login_btn_path);
        AddButton(register_btn_path);
        AddButton(quicklogin_btn_path);
    }

    ////获取本地数据
    string[] getLocationUserInfo()
    {
        string[] mUserInfo = null;
        //判断是否首次进入游戏
        if (PlayerPrefs.HasKey("IsFirstIn"))
        {

            string userAccount = PlayerPrefs.GetString("Account");
            string userPassword = PlayerPrefs.GetString("Password");
            if (userAccount != null && userPassword != null)
            {
                mUserInfo = new string[2];
                mUserInfo[0] = userAccount;
                mUserInfo[1] = userPassword; 

                // Besides prefilling the inputs, the saved credentials are copied into
                // GameManager's DeviceInfo, so myGameManager must already have been set in Awake.
                myGameManager.DeviceInfo.user = userAccount;
                myGameManager.DeviceInfo.key = userPassword;
            }
            else
            {
                Debug.Log("account and password is null");
            }
        }
        else
        {
            // On first launch the marker and ver 1 are written and null is returned, so the next
            // launch takes the saved-credentials branch.
            PlayerPrefs.SetString("IsFirstIn", "IsFirstIn");
            PlayerPrefs.SetInt("ver", 1);
        }

        return mUserInfo;
    }
}
