/*
 * Binds a user name and password to the current account. Awake finds the input fields by fixed
 * scene paths, and Start adds a decoration effect and wires the register and background buttons.
 * ClickButtonEffect either validates the fields and passes them to ChannelManager.BindUser, or
 * leaves the page by showing the loading screen and sending a server selection. Validation
 * failures open a single error prompt under the UI camera, and OnDestroy drops the cached
 * references and unloads unused assets.
 */
using UnityEngine;
using Common.Audio;
using XTool;

public class BindUserPage : GameBehaviour
{
    GameObject accountnumber;
    UIInput idInput;
    UIInput codeInput;
    UIInput affirmCodeInput;
    GameManager myGameManager;

    string register_btn_path = "BindUserPanel/BottomPanel/RegisterButton";
    string accountnumber_path = "BindUserPanel/FramePanel/Frame/IdInput";
    string password_path = "BindUserPanel/FramePanel/Frame/CodeInput";
    string affirmpassword_path = "BindUserPanel/FramePanel/Frame/AffirmCodeInput";
    string return_btn_path = "BindUserPanel/BGPanel";
    public GameObject registerBtn;


    // Use this for initialization
    void Awake()
    {
        // The scene paths are absolute, so these lookups need the BindUserPanel hierarchy to be
        // loaded and active when Awake runs.
        gameObject.AddComponent<Adapter>();
        registerBtn = GameObject.Find(register_btn_path);
        accountnumber = GameObject.Find(accountnumber_path);
        idInput = accountnumber.GetComponent<UIInput>();
        codeInput = GameObject.Find(password_path).GetComponent<UIInput>();
        affirmCodeInput = GameObject.Find(affirmpassword_path).GetComponent<UIInput>();
        InitGameManager(GameManager.Instance);
    }

    void Start()
    {
        GameObject effect1 = LoadPrefab("Common/UI/t_zhoubian_03", accountnumber.transform);
        // Layer 14 is set on the effect root here and on all of its descendants by SetEffectLayer,
        // so the whole effect is on one layer.
        effect1.layer = 14;
        effect1.transform.localPosition = new Vector3(0f, -28f, 0f);
        effect1.name = "Effect1";
        SetEffectLayer(effect1.transform, 14);
        AddAllButton();
    }

    void SetEffectLayer(Transform _effect,int layer)
    {
	    // Walks the hierarchy depth-first and sets every descendant below the given transform; the
	    // transform itself is left unchanged.
	    for(int i = 0 ;i < _effect.childCount ;i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i), layer);
        }
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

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
    /// 点击按钮特效
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;

        switch (name)
        {

            case "RegisterButton":
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    string Username = idInput.value;
                    string PassWord = codeInput.value;

                    // Checks run in order, and the first failure shows its prompt and stops; for
                    // example, a six-character user name reports CE_ACCOUNT_LESS without checking
                    // the password.
                    if (Username.Length < 7)
                    {
                        ControlErrorPrompt(ERRNO.CE_ACCOUNT_LESS);
                        break;
                    }

                    if (PassWord.Length < 7)
                    {
                        ControlErrorPrompt(ERRNO.CE_PASSWORD_LESS);
                        break;
                    }

                    if (GameObject.Find(affirmpassword_path).GetComponent<UIInput>().value != PassWord)
                    {
                        ControlErrorPrompt(ERRNO.CE_ACC_PASS_DISMATCH);
                        break;
                    }

                    registerBtn = Button;

                    ChannelManager.Instance.BindUser(Username, PassWord);
                }
                break;

            case "BGPanel":
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                    // Backing out shows the loading screen and asks the network layer to select a
                    // server for the current user instead of binding.
                    ChannelManager.Instance.LoadLoading();
                    GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Controls the error prompt.
    /// </summary>
    /// <param name="_error">Error.</param>
    private void ControlErrorPrompt(ERRNO _error)
    {
        // At most one prompt is shown. A new one is created only when no object named
        // ErrorPrompt(Clone) exists, so failures that happen while it is open are not reported.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject UI_ErrorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
            UI_ErrorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, _error);
        }
    }

    private void AddButton(string path)
    {
        // Missing buttons are skipped silently, and assigning onClick replaces any handler already
        // on that object.
        if (GameObject.Find(path) != null)
        {
            GameObject t_Button = GameObject.Find(path);
            UIEventListener.Get(t_Button).onClick = ClickButtonEffect;
        }
    }

    void AddAllButton()
    {
        AddButton(register_btn_path);
        AddButton(return_btn_path);
    }
}
