/*
 * Translates between an IPSwith choice and the address strings held in Config, and from such a
 * string back to a numeric index.
 */
using UnityEngine;

public class NetworkHelper : MonoBehaviour {

	//得到当前的IP地址
	public static string getNetworkIP(IPSwith currentIP)
	{
		string currIP=string.Empty;
		switch(currentIP)
		{
		case IPSwith.Intranet:
			currIP=Config.IP_Intranet;
			break;
		case IPSwith.Extranet_1:
			currIP=Config.IP_Extranet;
			break;
		case IPSwith.Extranet_Login:
			currIP=Config.IP_Extranet_Login;
			break;
		default:
			// Unmapped values yield the text Error.
			currIP="Error";
			break;
		}
        return currIP;
    }

    //通过名字来得到index
    public static int getIndexWithString(string name)
    { 
        int index = 0;
        if (string.Equals(name, Config.IP_Intranet))
            index = 0;
        else if (string.Equals(name, Config.IP_Extranet))
            index = 1;
        else if (string.Equals(name, Config.IP_Extranet_Login))
            index = 2;
        // A name matching none of the three addresses also returns 0, the same as the intranet
        // one.
        return index;
    }

}
