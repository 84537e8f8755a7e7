// Writes the hot-update side of the data: Version/LevelVersion.xml listing every table with its md5 (the files that
// LevelVersion copies to the persistent folder on the first start with hot update on), and the resource folder that
// HotUpdataManager.resourcesIP points at (the host's --hot-update data/resource): the server's LevelVersion.xml under
// <app version>/android/Version/ and, under android/, the tables it changes, DES-encrypted as the game reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GameData;

static class HotUpdate
{
	// The keys the readers decrypt with: ChannelManager's (server and level tables) and LoadingPageControl's (the others).
	const string ChannelKey = "KEY_HERE", TableKey = "changeme";
	// Application.version of the build: LevelVersion asks for <resources>/<version>/<target>/Version/LevelVersion.xml.
	const string AppVersion = "1.0";

	public static void Write(string dir, string resource)
	{
		// The server's changes: the server's name (the server page) and the first item's name (the sign-in page).
		PBServerName servers = Read<PBServerName>(dir, "PBServerName2");
		servers.PBServerNameList[0].Name += "(新)";
		PBItem items = Read<PBItem>(dir, "PBItem");
		items.itemProperty.Find(i => i.ID == 1400001).Name += "(新)";
		var changed = new Dictionary<string, byte[]> {
			{ "PBData/PBServerName2.pbd", Encrypt(servers, ChannelKey) },
			{ "PBData/PBItem.pbd", Encrypt(items, TableKey) } };

		StringBuilder shipped = new StringBuilder("<Version>\n  <appversion name=\"appversion\" md5=\"\">1.0.0</appversion>\n");
		StringBuilder server = new StringBuilder("<Version>\n  <appversion name=\"appversion\" md5=\"\">1.0.1</appversion>\n");
		string[] tables = Directory.GetFiles(dir + "/PBData", "*.pbd");
		Array.Sort(tables, StringComparer.Ordinal);
		foreach (string file in tables)
		{
			string name = "PBData/" + Path.GetFileName(file);
			byte[] bytes = File.ReadAllBytes(file), served;
			shipped.Append(Level(name, bytes));
			server.Append(Level(name, changed.TryGetValue(name, out served) ? served : bytes));
		}
		File.WriteAllText(dir + "/Version/LevelVersion.xml", shipped + "</Version>\n");
		Directory.CreateDirectory(resource + "/" + AppVersion + "/android/Version");
		File.WriteAllText(resource + "/" + AppVersion + "/android/Version/LevelVersion.xml", server + "</Version>\n");
		foreach (KeyValuePair<string, byte[]> file in changed)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(resource + "/android/" + file.Key));
			File.WriteAllBytes(resource + "/android/" + file.Key, file.Value);
		}
	}

	static string Level(string name, byte[] bytes)
	{
		string md5 = Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant();
		return "  <level name=\"" + name + "\" sizeKB=\"" + (bytes.Length + 1023) / 1024 + "\" md5=\"" + md5 + "\">1</level>\n";
	}

	static T Read<T>(string dir, string name)
	{
		using (FileStream f = File.OpenRead(dir + "/PBData/" + name + ".pbd"))
			return ProtoBuf.Serializer.Deserialize<T>(f);
	}

	static byte[] Encrypt<T>(T table, string key)
	{
		using (MemoryStream m = new MemoryStream())
		{
			ProtoBuf.Serializer.Serialize(m, table);
			return CryptoUtiliy.EncryptDes(m.ToArray(), key);
		}
	}
}
