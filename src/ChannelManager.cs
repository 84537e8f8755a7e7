/*
 * Manages account login for a Unity game through a per-channel `Channel` object, and loads the
 * protobuf data tables the login screens need. `Awake` builds the channel from inspector fields
 * and registers a singleton. `InitLoginEnv` then runs `initGameData`, which in order reads the
 * version XML, optionally downloads the server-name table, and loads and deserializes the
 * server-name and level tables. It then hands control to the channel. Register, login and bind
 * calls store the credentials, and `onMessageSuccessCallback` later forwards them through
 * `HandlerSuccessLogin` when the server confirms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security;
using ChannelSystem;
using GameData;
using GameTool;
using Mono.Xml;
using UnityEngine;
using lolprotocol;
using ProfilerTools;
using ProtoBuf;
using XTool;

public class ChannelManager : GameBehaviour
{
    /// <summary>
    /// Created in `Awake` from `channelType` and the version fields, so those serialized fields
    /// must be set before the object wakes.
    /// </summary>
    public Channel mChannel;
    public ProfilerTool profilerTool;
    public int platform;
    public ChannelCode channelID;
    public int versionBigCode;
    public int versionSmallCode;
    public ChannelType channelType;
    public NetType networkIP;
    /// <summary>
    /// Shared by `GetStreamWithPath`, which overwrites it on every call, and `initGameData`, which
    /// deserializes it right after each call returns.
    /// </summary>
    MemoryStream stream;
    byte[] protoBytes;

    /// <summary>
    /// Server record from the most recent register, login or before-choose-server reply; a
    /// server-list reply sets it back to null.
    /// </summary>
    private OneSvr _oneSvr;

    /// <summary>
    /// Kept so the register, login and bind success cases in `onMessageSuccessCallback` can forward
    /// the same credentials to `HandlerSuccessLogin`.
    /// </summary>
    private string accout;
    private string passwd;

    [NonSerialized]
    public EscKeyListening escKeyListening;

     //Manager首字母大写>>单例
    public static ChannelManager Instance { get; private set; }

    void Awake()
    {
		// Set before anything else so other components can reach this manager through `Instance`
		// as soon as it wakes.
		Instance = this;
        // Reuses an existing `EscKeyListening` on the same object and adds one only when none is
        // present, so the object never carries two listeners.
        escKeyListening = GetComponent<EscKeyListening>();
        if (escKeyListening == null)
        {
            escKeyListening = gameObject.AddComponent<EscKeyListening>();
        }
        DontDestroyOnLoad(gameObject);
        profilerTool = new UMengTool();
        mChannel = ChannelFactory.InitChannel(channelType, new VersionInfo { platform = platform, channelID = (int)channelID, versionBigCode = versionBigCode, versionSmallCode = versionSmallCode });
    }

    public IEnumerator InitLoginEnv()
    {
        // The channel's login environment starts only after every data table has loaded, because
        // the waited coroutine completes first.
        yield return StartCoroutine(initGameData());
        mChannel.InitLoginEnv();
    }

    public void Reboot()
    {
       
    }

    #region LoginManager

    /// <summary>
    /// The stored credentials are read back once the server's register reply arrives.
    /// </summary>
    public void RegisterUser(string accout, string password)
    {
        this.accout = accout;
        this.passwd = password;
        mChannel.RegisterUser(accout, password);
    }

    public void Login(string accout, string password)
    {
        this.accout = accout;
        this.passwd = password;
        mChannel.Login(accout, password);
    }
	
    public void QuitlyLogin()
    {
        string userAccout = string.Empty;
        string userPassWord = string.Empty;
        // On editor, iPhone and Mac players the quick login is tied to the device identifier with
        // a fixed password. Other platforms get two independent random numbers from
        // `getRandomNumber`, so those accounts differ on each call.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            userAccout = SystemInfo.deviceUniqueIdentifier;
            userPassWord = "1234567";
        }
        else
        {
            userAccout = getRandomNumber().ToString();
            userPassWord = getRandomNumber().ToString();
        }
        mChannel.QuitlyLogin(userAccout, userPassWord);
    }

    /// <summary>
    /// Only `msgs[0]` (account) and `msgs[1]` (password) are read here, so callers must pass at
    /// least two entries; the whole array, extra entries included, goes on to the channel. The pair
    /// is also written to `PlayerPrefs` so it persists between sessions.
    /// </summary>
    public void HandlerSuccessLogin(params string[] msgs)
    {
        GameManager.Instance.DeviceInfo.user = msgs[0];
        GameManager.Instance.DeviceInfo.key = msgs[1];
        GameManager.Instance.UserInfo.account = msgs[0];
        GameManager.Instance.UserInfo.password = msgs[1];
        PlayerPrefs.SetString("Account", GameManager.Instance.UserInfo.account);
        PlayerPrefs.SetString("Password", GameManager.Instance.UserInfo.password);
        XDebug.Log("登入成功,账号:" + msgs[0]);
        profilerTool.EventObserve(EventName.NewRegisterAccout);
        StartCoroutine(WaitEnterServerPanel(msgs));
    }

    /// <summary>
    /// `LoadNetWork` runs between two half-second waits, and the channel's own success handler runs
    /// only after the second wait.
    /// </summary>
    IEnumerator WaitEnterServerPanel(params string[] msgs)
    {
        yield return new WaitForSeconds(0.5f);
        LoadNetWork();
        yield return new WaitForSeconds(0.5f);
        mChannel.HandlerSuccessLogin(msgs);
    }

    public void HandlerSuccessPay()
    {
       
    }

    public void HandlerFailPay()
    {
    }
    #endregion

    #region 绑定账号

    public void BindUser(string userbind,string password)
    {
        this.accout = userbind;
        this.passwd = password;
       // `LoadNetWork` is called before the bind request is sent. The request carries the current
       // account from `UserInfo` together with the new bind name and password.
       LoadNetWork();
       GameManager.Instance.NetworkManager.SendBindUserByIphone(GameManager.Instance.UserInfo.account, password, userbind, GameManager.Instance.UserInfo.platform);
       
    }

    #endregion

    #region 刷新

    public void LoadLoading()
    {
        LoadNetWork();
    }

    #endregion

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {

        // Dispatches on the command in the packet header, not on the `name` argument.
        switch (packet.head.cmd)
        {
            //注册IOS账号
            case lolprotocol.CS_CMD.CS_REQ_CMD_ACCOUNT_REGISTER_REQ:
            {
                XDebug.Log("苹果注册新号成功");
                _oneSvr = packet.body.beforechoosesvr.svr;
                XDebug.Log("选服以前:svrid:" + _oneSvr.svrid);
                RegiaterPageControl registerPageControl = LogInPanelMgr.mInstance.registerPanel.GetComponent<RegiaterPageControl>();
                // Every `UIPlayAnimation` on the register button is enabled and played before
                // moving on.
                UIPlayAnimation[] uipas = registerPageControl.registerBtn.GetComponents<UIPlayAnimation>();
                foreach (UIPlayAnimation uip in uipas)
                {
                    uip.enabled = true;
                    uip.Play(true,false);
                }
                // Forwards the credentials stored by `RegisterUser`; the four nulls only pad the
                // array.
                Instance.HandlerSuccessLogin(accout, passwd, null, null, null, null);  

            }
                break;

            //登入IOS账号
            case lolprotocol.CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ:
            {
                XDebug.Log("苹果登入成功");
                XDebug.Log("进入选服界面");
                _oneSvr = packet.body.beforechoosesvr.svr;
                XDebug.Log("选服以前:svrid:" + _oneSvr.svrid);
                LogInPageControl logInPageControl = LogInPanelMgr.mInstance.LogInPanel.GetComponent<LogInPageControl>();
                UIPlayAnimation[] uipas = logInPageControl.LogInButton.GetComponents<UIPlayAnimation>();
                foreach (UIPlayAnimation uip in uipas)
                {
                    uip.enabled = true;
                    uip.Play(true,false);
                }
                Instance.HandlerSuccessLogin(accout, passwd, null, null, null, null);
            }
                break;
            //绑定账号操作
            case lolprotocol.CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ:
            {
                XDebug.Log("苹果账号绑定成功");
                BindUserPage bindUserPanel = LogInPanelMgr.mInstance.bindUserPanel.GetComponent<BindUserPage>();
                UIPlayAnimation[] uipas = bindUserPanel.registerBtn.GetComponents<UIPlayAnimation>();
                foreach (UIPlayAnimation uip in uipas)
                {
                    uip.enabled = true;
                    uip.Play(true,false);
                }
                Instance.HandlerSuccessLogin(accout, passwd, null, null, null, null);
            }

                break;
            case lolprotocol.CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR:
            {
                XDebug.Log("进入选服界面");
                _oneSvr = packet.body.beforechoosesvr.svr;
                XDebug.Log("选服以前:svrid:" + _oneSvr.svrid + " uid:" + _oneSvr.uin+",isBind:"+packet.body.beforechoosesvr.isbind);
                XDebug.Log("当前SDK账号:"+ packet.body.beforechoosesvr.accountid);
                // The account is replaced only when the server sends a non-empty SDK account id;
                // otherwise the locally stored one stays.
                if (!string.IsNullOrEmpty(packet.body.beforechoosesvr.accountid))
                {
                    GameManager.Instance.UserInfo.account = packet.body.beforechoosesvr.accountid;
                }
                mChannel.UserBind(packet.body.beforechoosesvr.isbind);
            }
		    
                break;
            
            case CS_CMD.CS_REQ_CMD_SVRLIST:
                {
                    SCSvrList remoteSvrList = packet.body.getSvrList;
                    var svrList = remoteSvrList;
                    if (svrList.lastsvr == 0) { svrList.lastsvr = 1; }   // 为了进服成功后 打开主界面加载界面不出现服务器全列表
                    // A fresh server list means no single server is selected any more.
                    _oneSvr = null;

                    XDebug.Log("拉取服务器列表:srvNum:" + svrList.svrnum + ",lastSrvID:" + svrList.lastsvr + ",OneSvr:" + svrList.svr.Count);

                    // The list is only handed to the area panel when the login panel manager
                    // exists; otherwise the reply is logged and dropped.
                    if (LogInPanelMgr.mInstance != null)
                    {
                        LogInPanelMgr.mInstance.ChangeAreaPanel.GetComponent<ChangeAreaPageControl>().Init(svrList);       //拉取服务器列表
                    } 
                }
                break;
            default:
			Debug.LogError("消息回调失败: 没有对应消息名 " + packet.head.cmd);
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Failures dispatch on the message name, since no packet is available; only register and
        // verify failures get their own messages.
        switch (name)
        {
            case NET_MSG_NAME.REGISTE_REQ:
                Debug.Log("注册新号失败");
                break;
            case NET_MSG_NAME.VERIFY_REQ:
				Debug.LogError("消息回调失败: 登入失败");
                break;
            default:
			Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    IEnumerator initGameData()
    {
        // The steps run strictly in order. `GetStreamWithPath` leaves its result in the shared
        // `stream`, so each `Deserialize` must follow its own load before the next load replaces
        // it.
        yield return StartCoroutine(ProfilerVersion());
        yield return StartCoroutine(DownServerFile());
        // A `networkIP` of 0 selects `PBServerName1`; any other value selects `PBServerName2`.
        // `DownServerFile` makes the same choice.
        string name = (int)networkIP == 0?"PBServerName1":"PBServerName2";
        yield return StartCoroutine(GetStreamWithPath(name));
		GameManager.Instance.LocalServer = Serializer.Deserialize<PBServerName>(stream);
        yield return StartCoroutine(GetStreamWithPath("PBLv"));
		GameManager.Instance.LocalLv = Serializer.Deserialize<PBLv>(stream);
    }

    IEnumerator ProfilerVersion()
    {
        string path = null;
        string files = "Version/LevelVersion.xml";
        path = Tool.getRealPath() + "/" + files;
        if (HotUpdata.HotUpdataTool.isAddHotUpdata)
        {
            path = Tool.PersistentDataPath + files;
            if (!File.Exists(path))
            {
                Debug.Log("没找到:" + path);
                path = Tool.getRealPath() + "/" + files;
            }
            else
            {
				if (Application.platform == RuntimePlatform.Android)
                    path = "file:///" + path;
            }
        }
		XDebug.Log("Version Path:" + path);
        string xmlClientVersion = null;
		if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(path);
            yield return www;
            // On a load error the coroutine ends without updating the version label.
            if (www.error != null)
            {
                XDebug.Log("LevelVersion.xml文件不存在,请点击packet/Build LevelVersion");
                yield break;

            }
            else if (www.isDone)
            {
                xmlClientVersion = www.text.Trim();
                www.Dispose();
                www = null;
            }
        }
        else
        {
			xmlClientVersion = File.ReadAllText(path,System.Text.Encoding.UTF8);
        }
        SecurityParser SP = new SecurityParser();
        SP.LoadXml(xmlClientVersion.TrimStart());
        SecurityElement SE = SP.ToXml();
        foreach (SecurityElement e in SE.Children)
        {
            if (e.Tag == "appversion")
            {
				string versioncode = string.Format("{0}.{1}.{2}",platform,(int)channelID,e.Text.Trim());
                VersionUI.mInstance.UpdataVersion(versioncode);
                break;
            }
        }
    }

    IEnumerator DownServerFile()
    {
		// Without hot update nothing is downloaded and the packaged server-name table is used.
		if (HotUpdata.HotUpdataTool.isAddHotUpdata)
		{
            string fileName = (int)networkIP == 0 ? "PBServerName1" : "PBServerName2";
            string files = "/PBData/"+fileName+".pbd";
			string WebUrl = HotUpdata.HotUpdataManager.Instance.resourcesIP;
			string target = string.Empty;
			string filePath = string.Empty;
			string dirPath = string.Empty;
			string fileUrl = string.Empty;

			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
			{
				target = "iphone";
			}
			else
			{
				target = "android";
			}

			string dataPath = Tool.PersistentDataPath + target;
			fileUrl = WebUrl + "/" + target + files;
			filePath = dataPath + files;
			dirPath = Path.GetDirectoryName(filePath);
			if (!Directory.Exists(dirPath))
			{
				Directory.CreateDirectory(dirPath);
			}
			
            // Spaces are escaped because the resource address is built by plain concatenation.
            fileUrl = fileUrl.Replace(" ", "%20");
			WWW www = new WWW(fileUrl);
			yield return www;
			if (www.error != null)
			{
				XDebug.Log(www.error);
				// On a failed download the whole platform folder under the persistent path is
				// deleted recursively, not just the one file.
				Directory.Delete(dataPath, true);
				yield break;
			}
			if (www.isDone)
			{
				File.WriteAllBytes(filePath, www.bytes);
				XDebug.Log("downLoading>>" + fileUrl);
				www.Dispose();
				www = null;
			}
        }
		
		yield return new WaitForEndOfFrame();
	}

    IEnumerator GetStreamWithPath(string fileName)
    {
        string tempPath = string.Empty;
        string files = "/PBData/"+fileName+".pbd";

        // `CheckFileExist` always reports true when hot update is off. In that case
        // `getRealPath()` returns `Tool.getRealPath()`, so both branches resolve to the packaged
        // folder.
        if (!CheckFileExist(files))
		{
			XDebug.Log("热更新文件不存在:" + fileName);
			tempPath = Tool.getRealPath() + files;
		}
        else
        {
            tempPath = getRealPath() + files;
        }
		XDebug.Log (tempPath);
        string strKey = "KEY_HERE";
        if (Application.platform != RuntimePlatform.Android)
        {
            Stream oStream = File.OpenRead(tempPath);
            protoBytes = new byte[oStream.Length];
            oStream.Read(protoBytes, 0, (int)oStream.Length);
            // Decryption depends only on the hot-update flag, not on whether the persisted or the
            // packaged file was read.
            if(HotUpdata.HotUpdataTool.isAddHotUpdata)
            {
                protoBytes = CryptoUtiliy.DecryptDES(protoBytes, strKey);
            }
            Debug.Log("File Read OK:" + fileName);
        }
        else
        {
            // Android paths go through `WWW` because packaged files there cannot be opened with
            // `File.OpenRead`.
            WWW data = new WWW(tempPath);
            yield return data;
            if (data.error == null)
            {
                protoBytes = data.bytes;
                if(HotUpdata.HotUpdataTool.isAddHotUpdata)
                {
                    protoBytes = CryptoUtiliy.DecryptDES(protoBytes, strKey);
                }
                 
                Debug.Log("File Read OK:" + fileName);
            }
            else
            {
                protoBytes = null;
                Debug.LogError("File Read Fail:" + fileName);
            }
            
        }
        // The loaded bytes are wrapped in the shared `stream` for the caller to deserialize.
        stream = new MemoryStream(protoBytes, 0, protoBytes.Length);
    }

    public string getRealPath()
    {
		if (HotUpdata.HotUpdataTool.isAddHotUpdata)
		{
			return GetPersistentPath();
		}
		else
		{
			return Tool.getRealPath();
		}
    }

    int getRandomNumber()
    {
        byte[] randomBytes = new byte[4];
        using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            rng.GetBytes(randomBytes);
        }
        // The remainder lies in 0 to 99998, so the final value is always between 1000001 and
        // 1099999. For example, a raw value of 100000 gives 1, then 2, then 1000002.
        int randomNum = (int)(BitConverter.ToUInt32(randomBytes, 0) % 99999u) + 1;
        randomNum += 1000000;
        return randomNum;
    }

	bool CheckFileExist(string fileName)
	{
		// Only the persisted hot-update copy is checked, under the persistent folder followed by
		// "lol", the platform and then `fileName`.
		if (HotUpdata.HotUpdataTool.isAddHotUpdata)
		{
			string DirName = "LoL";
			string platform = string.Empty;
			string fils = DirName.ToLower();
			string configDir = "c:/" + fils;
			
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
			{
				platform = "iphone";
			}
			else
			{
				platform = "android";
			}

            // Replaces the placeholder drive path assigned above, so only this persistent-data
            // location is ever checked.
            configDir = Application.persistentDataPath + "/" + fils + "/" + platform + fileName;
			if (!File.Exists(configDir))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Builds the same persistent folder that `CheckFileExist` checks, without the file name. The
	/// caller appends the file part.
	/// </summary>
	string GetPersistentPath  ()
	{
		string DirName = "LoL";
		string platform = string.Empty;
		string fils = DirName.ToLower();
		string configDir = "c:/" + fils;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
		{
			platform = "iphone";
		}
		else
		{
			platform = "android";
		}
		
		configDir = Application.persistentDataPath + "/" + fils + "/" + platform;
		if(Application.platform == RuntimePlatform.Android)
			configDir = "file:///" + Application.persistentDataPath + "/" + fils + "/" + platform;
		return configDir;
	}
}
