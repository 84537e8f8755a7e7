/*
 * Fills one page with up to six trades from List, starting at 6*index, laid out as three columns
 * of two rows after destroying the previous children.
 */
using UnityEngine;
using System.Collections.Generic;
public class BuyGroupControl : GameBehaviour {
	
	
	public int index;
	
	public List<GameData.OneTrade> List = new List<GameData.OneTrade>();

	// Use this for initialization
	void Start () {
		
	}
	
	void OnDestroy () {
		List = null;
		Resources.UnloadUnusedAssets ();
	}
	
	public void EachSellItemMessageControl()
	{
		for(int k1=0;k1<gameObject.transform.childCount;k1++)
			Destroy(gameObject.transform.GetChild(k1).gameObject);
		for(int i=6*index;i<(index+1)*6;i++)
		{
			if(i<List.Count)
			{
				// The slot within the page picks the row and column: for index 1, i = 9 is slot 3,
				// which is odd, so it takes column (3-1)/2 = 1 at (0, -87).
				if(((i-6*index)%2==0))
				{
					GameObject topItem = LoadPrefab("Prefabs/SellSystem/BuyItem",transform);
					topItem.transform.localPosition = new Vector3(-195+(i-index*6)/2*195,87,0.0f);
					topItem.GetComponent<OneBuyItemmessageControl>().myTrade = List[i];
				}else
				{
					GameObject bottomItem = LoadPrefab("Prefabs/SellSystem/BuyItem",transform);
					bottomItem.transform.localPosition = new Vector3(-195+(i-index*6-1)/2*195,-87,0.0f);
					bottomItem.GetComponent<OneBuyItemmessageControl>().myTrade = List[i];
				}
			}
		}
	}
}
