/*
 * Drives the registration panel. Awake finds the account, password and confirmation inputs and the
 * register button by fixed scene paths. Start adds a background effect under the account input,
 * then wires the register button and the background panel to one click handler. A register click
 * requires an account and password of at least 7 characters and a confirmation equal to the
 * password. It shows one warning prompt for the first failed check and otherwise passes the
 * credentials to ChannelManager.RegisterUser. A background click only plays a sound.
 */
using lolprotocol;
using Common.Audio;
using GameTool;
using UnityEngine;
using XTool;

public class RegiaterPageControl : GameBehaviour
{
    GameObject accountnumber;
    UIInput idInput;
    UIInput codeInput;
    UIInput affirmCodeInput;

    //GameManager引用
    GameManager myGameManager;

    #region 按钮
    public GameObject registerBtn;   //注册按钮；
    #endregion 按钮

    //路径：按钮
    string register_btn_path        = "RegisterPanel(Clone)/BottomPanel/RegisterButton";
    //路径：账号输入框
    string accountnumber_path       = "RegisterPanel(Clone)/FramePanel/Frame/IdInput";
    string password_path            = "RegisterPanel(Clone)/FramePanel/Frame/CodeInput";
    string affirmpassword_path      = "RegisterPanel(Clone)/FramePanel/Frame/AffirmCodeInput";
    string return_btn_path          = "RegisterPanel(Clone)/BGPanel";

    void Awake()
    {
        //用来控制屏幕宽高比例
        gameObject.AddComponent<Adapter>();

        //获取按钮实例
        registerBtn = GameObject.Find(register_btn_path);
        //获取账号输入框Input
        accountnumber = GameObject.Find(accountnumber_path);
        // Each lookup assumes RegisterPanel(Clone) is in the scene with this hierarchy; a missing
        // node makes the chained GetComponent call throw.
        idInput = accountnumber.GetComponent<UIInput>();
        codeInput = GameObject.Find(password_path).GetComponent<UIInput>();
        affirmCodeInput = GameObject.Find(affirmpassword_path).GetComponent<UIInput>();

        //初始化GameMrg
        InitGameManager(GameManager.Instance);
    }


    // Use this for initialization
    void Start()
    {
        GameObject prefab = LoadPrefab("Common/UI/t_zhoubian_03", accountnumber.transform);
        prefab.layer = 14;
        prefab.transform.localPosition = new Vector3(0, -28.0f, 0);
        prefab.name = "Effect1";

        // The effect root is put on layer 14 above, and SetEffectLayer then covers its
        // descendants.
        SetEffectLayer(prefab.transform, 14);

        // 给按钮添加方法
        AddAllButton();
    }

    /// <summary>
    /// Recursively puts every descendant of _effect, depth first, on layer 14.
    /// </summary>
    void SetEffectLayer(Transform _effect, int layer)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i), layer);
        }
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

        ClearAll();
        //释放资源
        Resources.UnloadUnusedAssets();
    }


    //清除所有
    void ClearAll()
    {
        accountnumber = null;
        idInput = null;
        codeInput = null;
        affirmCodeInput = null;
        myGameManager = null;
        registerBtn = null;

    }

    /// <summary>
    /// 按钮点击回调
    /// </summary>
    /// <param name="Button"></param>
    void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;

        switch (name)
        {
            //注册
            case "RegisterButton":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                //执行请求
                string m_account = idInput.value;
                string m_password = codeInput.value;
                // The checks run in order and stop at the first failure: for account "abcdefg" (7
                // characters) and password "abc" (3 characters) the prompt shows CE_PASSWORD_LESS.
                if (m_account.Length < 7)
                {
                     ControlErrorPrompt(ERRNO.CE_ACCOUNT_LESS);
                }
                else if (m_password.Length < 7)
                {
                    ControlErrorPrompt(ERRNO.CE_PASSWORD_LESS);
                }
                else if (GameObject.Find(affirmpassword_path).GetComponent<UIInput>().value != m_password)
                {
                     ControlErrorPrompt(ERRNO.CE_ACC_PASS_DISMATCH);
                }
                else
                {
                    // The clicked button replaces the reference found in Awake before the request
                    // is sent.
                    registerBtn = Button;
                    ChannelManager.Instance.RegisterUser(m_account, m_password);
                }
                break;
            case "BGPanel":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                break;

            default:
                break;
        }
    }

    private void ControlErrorPrompt(ERRNO _error)
    {
        // Only one prompt exists at a time, and it is parented under UI Root/Camera rather than
        // under the panel.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject go = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
            go.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, _error);
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        // With no cases, every successful packet routed here is logged as an error.
        switch (packet.head.cmd)
        {
            default:
                Debug.LogError("消息回调失败: 没有对应消息名 " + packet.head.cmd);
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Every failed message is logged, whatever its name.
        switch (name)
        {
            default:
                {
                    Debug.LogError("消息回调失败: 没有对应消息名");
                    break;
                }
        }
    }
    //添加按钮事件
    void AddButton(string path)
    {
        // A missing path is skipped silently, which leaves that object without a click handler.
        if (GameObject.Find(path) != null)
        {
            GameObject btn = GameObject.Find(path);
            UIEventListener.Get(btn).onClick = ClickButtonEffect;
        }
    }

    //添加所有按钮事件
    void AddAllButton()
    {
        AddButton(register_btn_path);
        AddButton(return_btn_path);
    }
}
