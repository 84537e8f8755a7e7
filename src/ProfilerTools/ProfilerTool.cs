/*
 * Base analytics reporter whose virtual methods only write to the Unity log. Subclasses override
 * them to forward events to a real analytics service. Callers reach it through
 * ChannelManager.Instance.profilerTool.
 */
using UnityEngine; 
using Umeng; 

namespace ProfilerTools
{
	public class ProfilerTool {
	
		public ProfilerTool (){
		}

		public virtual void Init(string channelId)
		{
			Debug.Log (" Init channelId ===> " + channelId);
		}

		/// <summary>
		/// channelID is optional; a null value is simply concatenated into the log text.
		/// </summary>
		public virtual void LoginObserve(string uid,string channelID=null){
			Debug.Log (" LoginObserve ===> " + uid+",channelID: "+channelID);
		}

		
		public virtual void LogOutObserve(){
			Debug.Log (" LogOutObserve ===> " );			
		}
		
		public virtual void ModelObserve (ModelName name)
		{
			Debug.Log (" ModelName ===> " + name);
		}


		public virtual void StartStoryLevel(NewHandStoryLevel level)
		{
			Debug.Log (" StartStoryLevel ===> " + level);
		}

		public virtual void FinishStoryLevel(NewHandStoryLevel level)
		{
			Debug.Log (" FinishStoryLevel ===> " + level);
		}	

		
		public virtual void StartLevel(string level)
		{
			Debug.Log (" StartLevel ===> " + level);
		}
		
		public virtual void FinishLevel(string level)
		{
			Debug.Log (" FinishLevel ===> " + level);
		}

		public virtual void FailLevel(string level){
			Debug.Log (" FailLevel ===> " + level);
		}

		public virtual void LevelPropBonus(string itemId,int amount){
			Debug.Log (" LevelPropBonus ===> " + itemId);		
		}
		
		public virtual void LevelCoinBonus(double coin){
			Debug.Log (" LevelCoinBonus ===> " + coin);
		
		}
		
		public virtual void EventObserve(EventName name){
			Debug.Log (" EventObserve ===> " + name);
		}
		public virtual void SetUserLevel(int level){
			Debug.Log (" SetUserLevel ===> " + level);
		}

		public virtual void Pay (double money, GA.PaySource source, double coin)
		{
			Debug.Log (" Pay ===>money: " + money + ",source:" + source + ",coin:" + coin);
		}

		public virtual void Buy (int itemid, int amount, double price)
		{


			// Rounds to two decimals before logging, for example 3.14159 becomes 3.14.
			price = System.Math.Round(price,2);
			Debug.Log (" Buy ===>itemid: " + itemid + ",amount:" + amount + ",price:" + price);
		}

		/// <summary>
		/// Same as Buy, but the log text tags the id with "prop".
		/// </summary>
		public virtual void BuyGif (int itemid, int amount, double price){
			price = System.Math.Round(price,2);
			Debug.Log (" Buy ===>itemid: prop" + itemid + ",amount:" + amount + ",price:" + price);

			
		}

		public virtual void Use (int itemid, int amount, double price){
			string buyInfo=string.Empty;
			// A zero price is taken as a gifted item ("prop" plus id), anything else as a shop
			// item, so Use(7, 1, 0) logs "prop7".
			if(price==0){
				buyInfo="prop"+itemid;
			}else{
				buyInfo="shop"+itemid;
			}
			Debug.Log ("Use ===>itemid: " + buyInfo + ",amount:" + amount + ",price:" + price);
		}
	
	}
}
