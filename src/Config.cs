/*
 * Global settings kept in public static fields that other code reads and overwrites at run time,
 * grouped into frame rate, network, audio, UI and battle values. The login address is chosen once
 * during static initialization from ChannelManager.Instance, so that instance must be usable
 * before Config is first touched.
 */
using UnityEngine;


public class Config{

	//----Config-video
	public static int Normal_Frame = 30;

	//----Config-Network
	public static string TestAccount = "10000001";
	public static string IP_Intranet = "192.168.1.117";
	public static string IP_Extranet = "203.0.113.10";

	public static string IP_Extranet_Login = ChannelManager.Instance.networkIP==ChannelSystem.NetType.ExternalIP?  "203.0.113.20" : "203.0.113.30";

	public static int Port_Login = 12001;
	/// <summary>
	/// 1 means on; AudioManager compares these two flags with 1, so any other value counts as off.
	/// </summary>
	public static int Audio_IsOpen_SoundEff = 1;
	public static int Audio_IsOpen_BJSound = 1;
	public static int Active_word_isUse = 0;

	//----Config-UIConfig
	public static int ResolutionWidth = 1024;
	/// <summary>
	/// Same design size as the Adapter defaults.
	/// </summary>
	public static int ResolutionHeight = 614;
	public static int IsOpenNewLead = 0;
	public static Color BackgroundColor = new Color(1,1,1,0.7f);
	public static bool IsOpenAppStorePay = false;
	public static bool IsOpenActiveCode = false;

	//----Config-BattleCoder
	public static int Battle_Frame = 30;
	public static float Battle_FixedDeltaTime = 0.02f;
	public static bool Battle_Debug = false;
	public static bool IsOpenSkillLimit = true;
	public static bool IsOpenBattleLead = true;
	public static bool IsOpenAckLimit = true;
	public static bool IsTestATKPanel = false;
	public static bool IsTestDrama = false;


	//----Config-CODE_KEY
	public static int CODE_KEY = 20150917;
}
