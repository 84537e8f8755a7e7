/*
 * Fills one group of four hero soul slots, using the group's index to choose which slice of
 * HeroSoulPanel's HeroSoulRankId it shows. Each filled slot gets an item named by its soul id and
 * holding the count found in currentHeroSoulList; slots past the end of the ranking get a
 * placeholder prefab. On the first fill of the opening page, the slots appear one every 0.05
 * seconds with a scale tween through CreatDelayHeroSoul. Every other fill places all four at once.
 */
using UnityEngine;
using Common.CachePool;
using Common.Audio;
using XTool;
public class EachHeroSoulGroupControl : GameBehaviour
{
	/// <summary>
	/// Group number; the slots cover rank positions 4*index to 4*index+3, so index 2 covers 8 to
	/// 11.
	/// </summary>
	public int index;
	/// <summary>
	/// Rank position of the slot last built by the staggered fill, shared between
	/// HeroSoulGroupMessageControl and CreatDelayHeroSoul.
	/// </summary>
	private int num;
	private HeroSoulPageControl myControl;
	
	public EachHeroSoulGroupControl()
	{
		
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void OnDestroy()
	{
		myControl=null;
		Resources.UnloadUnusedAssets();
	}
	
	public void HeroSoulGroupMessageControl()
	{
		// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
		// runs.
		for(int i=0;i<gameObject.transform.childCount;i++)//清除所有子物体
		{
			Destroy(transform.GetChild(i).gameObject);
		}
		myControl=GameObject.Find("HeroSoulPanel(Clone)").GetComponent<HeroSoulPageControl>();
		// startPageNum is the 0-based page the view opens on.
		int showPage=myControl.startPageNum;
		if(index==showPage&&myControl.isFrist)//首次载入
		{	
			num=4*index;
			if(num<myControl.HeroSoulRankId.Length)
			{
			    GameObject myHeroSoul=LoadPrefab("Prefabs/AltarSystem/heroSoulItem",transform);
				// Real items sit at x = -294 + slot*196 (slots 0 to 3 give -294, -98, 98, 294);
				// placeholders use -292 + slot*194.
				myHeroSoul.transform.localPosition=new Vector3(-294+(num-4*index)*196,-24f,0);
				CommonFunctionControl.AddTweenScale(myHeroSoul,CommonFunctionControl.SurfaceType.Vertical_page);
				myHeroSoul.GetComponent<EachHeroSoulItemControl>().HeroSoulID=myControl.HeroSoulRankId[num];
				// A soul missing from currentHeroSoulList shows a count of 0.
				int numOfSoul=0;
				for (int i=0; i<myControl.currentHeroSoulList.Count; i++) {
					if(myControl.currentHeroSoulList[i].ID==myControl.HeroSoulRankId[num])
					{
						numOfSoul=myControl.currentHeroSoulList[i].Number;
						break;
					}
				}
				myHeroSoul.GetComponent<EachHeroSoulItemControl>().HeroSoulNum=numOfSoul;
				myHeroSoul.name=myControl.HeroSoulRankId[num].ToString();
			}
			else
			{
				GameObject temp=LoadPrefab("Prefabs/AltarSystem/heroSoulItem 1",transform);
				temp.transform.localPosition=new Vector3(-292+(num-4*index)*194,-24f,0);
				CommonFunctionControl.AddTweenScale(temp,CommonFunctionControl.SurfaceType.Vertical_page);
			}
			// Clearing isFrist means only one group gets the staggered animation, and only once.
			myControl.isFrist=false;
			Invoke("CreatDelayHeroSoul",0.05f);

		}
		else
		{
			for(int i=4*index;i<(index+1)*4;i++)
			{
				if(i<myControl.HeroSoulRankId.Length)
				{
				    GameObject myHeroSoul=LoadPrefab("Prefabs/AltarSystem/heroSoulItem",transform);
					myHeroSoul.transform.localPosition=new Vector3(-294+(i-4*index)*196,-24f,0);
					myHeroSoul.GetComponent<EachHeroSoulItemControl>().HeroSoulID=myControl.HeroSoulRankId[i];
					int numOfSoul=0;
					for (int j=0; j<myControl.currentHeroSoulList.Count; j++) {
						if(myControl.currentHeroSoulList[j].ID==myControl.HeroSoulRankId[i])
						{
							numOfSoul=myControl.currentHeroSoulList[j].Number;
							break;
						}
					}
					myHeroSoul.GetComponent<EachHeroSoulItemControl>().HeroSoulNum=numOfSoul;
					myHeroSoul.name=myControl.HeroSoulRankId[i].ToString();
				}
				else
				{
					GameObject temp=LoadPrefab("Prefabs/AltarSystem/heroSoulItem 1",transform);
					temp.transform.localPosition=new Vector3(-292+(i-4*index)*194,-24f,0);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Builds the next slot and reschedules itself until num reaches index*4+3. For index 2, the
	/// first call builds slot 8, then these calls build 9, 10 and 11 and stop, giving four slots.
	/// </summary>
	void CreatDelayHeroSoul()
	{
		num++;
		if(num<myControl.HeroSoulRankId.Length)
		{
		    GameObject myHeroSoul=LoadPrefab("Prefabs/AltarSystem/heroSoulItem",transform);
			myHeroSoul.transform.localPosition=new Vector3(-294+(num-4*index)*196,-24f,0);
			CommonFunctionControl.AddTweenScale(myHeroSoul,CommonFunctionControl.SurfaceType.Vertical_page);
			myHeroSoul.GetComponent<EachHeroSoulItemControl>().HeroSoulID=myControl.HeroSoulRankId[num];
			int numOfSoul=0;
			for (int j=0; j<myControl.currentHeroSoulList.Count; j++) {
				if(myControl.currentHeroSoulList[j].ID==myControl.HeroSoulRankId[num])
				{
					numOfSoul=myControl.currentHeroSoulList[j].Number;
					break;
				}
			}
			myHeroSoul.GetComponent<EachHeroSoulItemControl>().HeroSoulNum=numOfSoul;
			myHeroSoul.name=myControl.HeroSoulRankId[num].ToString();
		}
		else
		{
			GameObject temp=LoadPrefab("Prefabs/AltarSystem/heroSoulItem 1",transform);
			temp.transform.localPosition=new Vector3(-292+(num-4*index)*194,-24f,0);
			CommonFunctionControl.AddTweenScale(temp,CommonFunctionControl.SurfaceType.Vertical_page);
		}
		if(num<(index*4)+3)
		{
		    Invoke("CreatDelayHeroSoul",0.05f);
		}
	}
}
