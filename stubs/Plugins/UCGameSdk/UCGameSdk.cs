// Stand-in for the UC (9game) Unity SDK's UCGameSdk: no sign-in service is reached and no payment is ever reported; the device's account logs in after initSDK; each call is recorded in UCGameSdk.calls.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class UCGameSdk
{
	/// <summary>The calls made, as "method arg1 arg2...".</summary>
	public static readonly List<string> calls = new List<string>();

	static void Record(string method, params object[] args)
	{
		calls.Add(method + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
	}

	public static void setLogLevel(int logLevel) { Record("setLogLevel", logLevel); }

	public static void setOrientation(int orientation) { Record("setOrientation", orientation); }

	public static void setLoginUISwitch(bool loginUISwitch) { Record("setLoginUISwitch", loginUISwitch); }

	public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
	{
		Record("initSDK", debugMode, logLevel, cpId, gameId, serverId, serverName, enablePayHistory, enableLogout);
		// The login UI's answer: the account id, the channel id and a new session's token, handed to ChannelManager as no class of the game receives it.
		ChannelManager.Instance.HandlerSuccessLogin(new string[] { AccountId(), null, "UC", Guid.NewGuid().ToString("N"), null, null });
	}

	/// <summary>The device's account: made at its first login, kept under persistentDataPath as the SDK keeps it on the device.</summary>
	static string AccountId()
	{
		string file = Path.Combine(Application.persistentDataPath, "UCGameSdk.txt");
		if (!File.Exists(file)) File.WriteAllText(file, new System.Random().Next(10000000, 100000000).ToString());
		return File.ReadAllText(file);
	}

	public static void logout()
	{
		Record("logout");
		// The logout answer, handed to the channel as no class of the game receives it.
		ChannelManager.Instance.mChannel.HandlerSuccessLognout();
	}

	public static void exitSDK() { Record("exitSDK"); }

	public static void submitExtendData(string type, string data) { Record("submitExtendData", type, data); }
}
