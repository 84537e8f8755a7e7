/*
 * Analytics reporter that overrides every ProfilerTool method to log a prefixed message and then
 * forward it to the Umeng SDK through Analytics or GA. Init must run before the rest, since it
 * starts the SDK with the app key for the running platform. Item ids get "shop" or "prop" prefixes
 * and numbered levels get "Level-", so purchases, uses and levels reported from different methods
 * share the same names.
 */
using UnityEngine; 
using Umeng; 
using System;

namespace ProfilerTools{
public class UMengTool : ProfilerTool {
	
		private string appKeyForAndroid="YOUR_ANDROID_APP_KEY";
		private string appKeyForIOS="YOUR_IOS_APP_KEY";
		private string appKeyForMac="YOUR_MAC_APP_KEY";

		public UMengTool ()
		{
		}

		public override void Init(string channelId)
		{
			Debug.Log (" UMengTool Init channelId ===> " + channelId);

			// Only Android, iPhone and OSX players start the SDK; on any other platform no Start
			// call is made, but device info is still read and logging still switched off.
			if(Application.platform == RuntimePlatform.Android){
				Analytics.StartWithAppKeyAndChannelId(appKeyForAndroid,channelId);
			}else if(Application.platform == RuntimePlatform.IPhonePlayer){
				Analytics.StartWithAppKeyAndChannelId(appKeyForIOS,channelId);				
			}else if(Application.platform == RuntimePlatform.OSXPlayer){
				Analytics.StartWithAppKeyAndChannelId(appKeyForMac,channelId);				

			}
			
			string message = Analytics.GetDeviceInfo();
			Debug.Log(message);	
			Analytics.SetLogEnabled(false);		

		}


		public override void LoginObserve(string uid,string channelID=null){
			Debug.Log ("UMengTool LoginObserve ===> " + uid+",channelID: "+channelID);
			// A null channel uses the one-argument ProfileSignIn instead of passing null on.
			if(channelID==null){
				GA.ProfileSignIn(uid);
			}else{
				GA.ProfileSignIn(uid,channelID);
			
			}
		}


		public override void LogOutObserve(){
			Debug.Log ("UMengTool LogOutObserve ===> " );	
			GA.ProfileSignOff();
			
		}
		
		public override void ModelObserve (ModelName name)
		{
			Debug.Log ("UMengTool model ===> " + name);
			Analytics.Event(name.ToString());
		}

		public override void StartStoryLevel(NewHandStoryLevel level)
		{
			Debug.Log ("UMengTool Start Story Level ===> " + level);
			// Story steps are reported by enum member name, keeping them apart from the "Level-"
			// names used for numbered levels.
			GA.StartLevel(level.ToString ());
		}
		
		public override void FinishStoryLevel(NewHandStoryLevel level)
		{
			Debug.Log ("UMengTool Finish Story Level ===> " + level);
			GA.FinishLevel(level.ToString ());
		}	
		
		
		public override void StartLevel(string level)
		{
			// For example level "5" is reported as "Level-5"; a null level here gives "Level-".
			string newLevel="Level-" + level;
			Debug.Log ("UMengTool Start Level ===> " + newLevel);
			GA.StartLevel(newLevel);
		}
		
		public override void FinishLevel(string level)
		{
			string newLevel="Level-" + level;
			Debug.Log ("UMengTool Finish Level ===> " + newLevel);
			GA.FinishLevel(newLevel);
		}

		public override void FailLevel(string level){
			// Unlike Start and Finish, a null level stays null rather than becoming "Level-".
			level=level!=null?"Level-" + level:null;
			Debug.Log ("UMengTool Fail Level ===> " + level);
			GA.FailLevel(level);
		}


		public override void LevelPropBonus(string itemId,int amount){
			Debug.Log ("UMengTool LevelPropBonus ===> " + itemId);
			// Reported as an item bonus with price 0 and a fixed bonus source.
			GA.Bonus(itemId,amount,0,GA.BonusSource.Source4);
		}
		
		public override void LevelCoinBonus(double coin){
			Debug.Log ("UMengTool LevelCoinBonus ===> " + coin);
			
			GA.Bonus(coin,GA.BonusSource.玩家赠送);
		}
		
		public override void EventObserve(EventName name){
			Debug.Log ("UMengTool EventObserve ===> " + name);
			Analytics.Event(name.ToString());
		}

		public override void SetUserLevel(int level){
			Debug.Log ("UMengTool SetUserLevel ===> " + level);
			GA.SetUserLevel(level);
		}

		public override void Pay (double money, GA.PaySource source, double coin)
		{
			Debug.Log ("UMengTool Pay ===>money: " + money + ",source:" + source + ",coin:" + coin);
			GA.Pay(money,source,coin);
		}
		
		public override void Buy (int itemid, int amount, double price)
		{
			price = System.Math.Round(price,2);
			Debug.Log ("UMengTool Buy ===>itemid: shop" + itemid + ",amount:" + amount + ",price:" + price);
			// The "shop" prefix matches what Use sends for a priced item, so buys and uses of one
			// item share an id.
			GA.Buy("shop"+itemid,amount,price);
		}

		public override void BuyGif (int itemid, int amount, double price){
			price = System.Math.Round(price,2);
			Debug.Log ("UMengTool Buy ===>itemid: prop" + itemid + ",amount:" + amount + ",price:" + price);
			// Gift purchases use the "prop" prefix, the same id Use sends when the price is 0.
			GA.Buy("prop"+itemid,amount,price);

			
		}

		public override void Use (int itemid, int amount, double price){
			string buyInfo=string.Empty;
			// Price 0 means "prop" plus id, otherwise "shop" plus id; Use(12, 2, 0) sends
			// "prop12".
			if(price==0){
				buyInfo="prop"+itemid;
			}else{
				buyInfo="shop"+itemid;
			}

			Debug.Log ("UMengTool Use ===>itemid: " + buyInfo + ",amount:" + amount + ",price:" + price);
			GA.Use(buyInfo,amount,price);
		}
	}
}
