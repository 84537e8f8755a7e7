/*
 * Builds the four goods slots of one shop page, for ids rankGoodsId[index*4] to
 * rankGoodsId[index*4+3], taking the id list from ShopPageControl on the object named
 * "ShopPanel(Clone)". A slot with an id gets the ShopGoods prefab, named after the id and filled
 * from it; a slot past the end of the list gets the ShopGoods1 prefab. Slot x is -294 + slot*196,
 * giving -294, -98, 98 and 294. On the first build of the start page, slots appear one at a time
 * 0.05 seconds apart with a scale tween; otherwise all four are placed at once without one.
 */
using UnityEngine;

public class ShopGroupControl : GameBehaviour {

	public int index;

	/// <summary>
	/// Slot cursor for the staggered build, holding the absolute position in rankGoodsId.
	/// </summary>
	private int num;

	private int[] rankGoodsId;
	
	void Start () {
	
	}

	void OnDestroy(){
		rankGoodsId = null;
		Resources.UnloadUnusedAssets ();
	}

	public void EachShopGoodsGroupMessageControl(){
		// Clears goods from an earlier page, since the scroll view reuses the same group for
		// different indices.
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			Destroy (transform.GetChild(i).gameObject);
		}
		ShopPageControl shopPageControl = GameObject.Find ("ShopPanel(Clone)").GetComponent<ShopPageControl>();
		rankGoodsId = shopPageControl.RankGoodsId;
		if (index == shopPageControl.startPageNum && shopPageControl.isFrist) {
			num = index * 4;
			// Clearing the flag here means only the first build of the start page is staggered;
			// later rebuilds take the else branch.
			shopPageControl.isFrist = false;
			if (num < rankGoodsId.Length) {
				GameObject goods = this.LoadPrefab ("Prefabs/ShopSystem/ShopGoods", transform);
				// num - index*4 is 0 here, so the first slot sits at x = -294.
				goods.transform.localPosition = new Vector3 (-294 + (num - (index * 4)) * 196, -24, 0);
				CommonFunctionControl.AddTweenScale (goods,CommonFunctionControl.SurfaceType.Vertical_page);
				goods.name = "Goods"+rankGoodsId[num].ToString();
				goods.GetComponent<ShopGoodsMessageControl> ().ControlTheGoodsMessage (rankGoodsId[num]);
			} else {
				GameObject goods = this.LoadPrefab ("Prefabs/ShopSystem/ShopGoods1", transform);
				goods.transform.localPosition = new Vector3 (-294 + (num - (index * 4)) * 196, -24, 0);
				CommonFunctionControl.AddTweenScale (goods,CommonFunctionControl.SurfaceType.Vertical_page);
			}
			Invoke ("CreatDelayGoods", 0.05f);
		} else {
			// Example for index 2: i runs 8 to 11, giving slots 0 to 3 and x = -294, -98, 98, 294.
			for (int i = index * 4; i < (index + 1) * 4; i++) {
				if (i < rankGoodsId.Length) {
					GameObject goods = this.LoadPrefab ("Prefabs/ShopSystem/ShopGoods", transform);
					goods.transform.localPosition = new Vector3 (-294 + (i - (index * 4)) * 196, -24, 0);
					goods.name = "Goods"+rankGoodsId[i].ToString();
					goods.GetComponent<ShopGoodsMessageControl> ().ControlTheGoodsMessage (rankGoodsId[i]);
				} else {
					GameObject goods = this.LoadPrefab ("Prefabs/ShopSystem/ShopGoods1", transform);
					goods.transform.localPosition = new Vector3 (-294 + (i - (index * 4)) * 196, -24, 0);
				}
			}
		}

	}


	/// <summary>
	/// Each call advances num by one and places that slot; starting from index*4 it reschedules
	/// itself until num reaches index*4+3, so it runs three times, e.g. page 2 builds 9, 10 and 11
	/// after 8.
	/// </summary>
	private void CreatDelayGoods() {
		num++;
		if (num < rankGoodsId.Length) {
			GameObject goods = this.LoadPrefab ("Prefabs/ShopSystem/ShopGoods", transform);
			goods.transform.localPosition = new Vector3 (-294 + (num - (index * 4)) * 196, -24, 0);
			CommonFunctionControl.AddTweenScale (goods,CommonFunctionControl.SurfaceType.Vertical_page);
			goods.name = "Goods"+rankGoodsId[num].ToString();
			goods.GetComponent<ShopGoodsMessageControl> ().ControlTheGoodsMessage (rankGoodsId[num]);
		} else {
			GameObject goods = this.LoadPrefab ("Prefabs/ShopSystem/ShopGoods1", transform);
			goods.transform.localPosition = new Vector3 (-294 + (num - (index * 4)) * 196, -24, 0);
			CommonFunctionControl.AddTweenScale (goods,CommonFunctionControl.SurfaceType.Vertical_page);
		}
		if (num < index * 4 + 3) {
			Invoke ("CreatDelayGoods", 0.05f);
		}
	}


}
