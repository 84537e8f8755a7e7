// Stand-in for the UC (9game) Unity SDK's UCConfig: the settings passed to UCGameSdk (no ids are filled in here).
public static class UCConfig
{
	public static bool debugMode;
	public static int logLevel;
	public static int cpid;
	public static int gameid;
	public static int serverid;
	public static string servername = "";
	public static bool enablePayHistory;
	public static bool enableLogout;
	public static int orientation;
	public static bool loginUISwitch;
}
