// Stand-in for the UC (9game) Unity SDK's UCGameSdk: no sign-in service is reached and no payment is ever reported; each call is recorded in UCGameSdk.calls.
using System.Collections.Generic;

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
	}

	public static void logout() { Record("logout"); }

	public static void exitSDK() { Record("exitSDK"); }

	public static void submitExtendData(string type, string data) { Record("submitExtendData", type, data); }
}
