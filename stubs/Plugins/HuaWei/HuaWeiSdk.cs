// Stand-in for the HuaWei game SDK's login: no sign-in service is reached and no payment is ever reported; the device's account logs in.
using System.IO;
using UnityEngine;

public static class HuaWeiSdk
{
	/// <summary>The device's account: made at its first login, kept under persistentDataPath as the SDK keeps it on the device.</summary>
	static string Uid()
	{
		string file = Path.Combine(Application.persistentDataPath, "HuaWeiSdk.txt");
		if (!File.Exists(file)) File.WriteAllText(file, new System.Random().Next(10000000, 100000000).ToString());
		return File.ReadAllText(file);
	}

	/// <summary>Logs the device's account in and sends its uid to HuaWeiMain on the ChannelManager object, as the SDK's UnitySendMessage does.</summary>
	public static void login()
	{
		GameObject.Find("ChannelManager").SendMessage("HandlerSuccessLogin", Uid());
	}
}
