// Stand-in for the Umeng analytics Unity SDK (Analytics, GA): no service is reached; each call is recorded in Analytics.calls.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		/// <summary>The calls made, as "Method arg1 arg2...".</summary>
		public static readonly List<string> calls = new List<string>();

		/// <summary>
		/// Recording is all a call does here: nothing is sent, unlike the Umeng SDK, which reports
		/// events to its service; nothing in this stub clears calls.
		/// </summary>
		protected static void Record(string method, params object[] args)
		{
			calls.Add(method + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Record("StartWithAppKeyAndChannelId", appKey, channelId); }

		public static void SetLogEnabled(bool value) { Record("SetLogEnabled", value); }

		public static void Event(string eventId) { Record("Event", eventId); }

		/// <summary>The device's id, as the SDK reports it for test devices.</summary>
		public static string GetDeviceInfo()
		{
			return "{\"device_id\":\"" + SystemInfo.deviceUniqueIdentifier + "\"}";
		}
	}

	public class GA : Analytics
	{
		public enum PaySource
		{
			支付宝 = 2,
		}

		public enum BonusSource
		{
			玩家赠送 = 1,
			Source4 = 4,
		}

		public static void ProfileSignIn(string userId) { Record("ProfileSignIn", userId); }

		public static void ProfileSignIn(string userId, string provider) { Record("ProfileSignIn", userId, provider); }

		public static void ProfileSignOff() { Record("ProfileSignOff"); }

		public static void SetUserLevel(int level) { Record("SetUserLevel", level); }

		public static void StartLevel(string level) { Record("StartLevel", level); }

		public static void FinishLevel(string level) { Record("FinishLevel", level); }

		public static void FailLevel(string level) { Record("FailLevel", level); }

		public static void Pay(double cash, PaySource source, double coin) { Record("Pay", cash, source, coin); }

		public static void Buy(string item, int amount, double price) { Record("Buy", item, amount, price); }

		public static void Use(string item, int amount, double price) { Record("Use", item, amount, price); }

		public static void Bonus(double coin, BonusSource source) { Record("Bonus", coin, source); }

		public static void Bonus(string item, int amount, double price, BonusSource source) { Record("Bonus", item, amount, price, source); }
	}
}
