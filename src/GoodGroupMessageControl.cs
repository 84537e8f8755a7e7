/*
 * Fills one page of the honour shop with four goods slots. The page's index is set first, then
 * EachGoodsGroupMessageControl runs. It clears the old children and works out the slots index*4 to
 * index*4+3. Each slot gets a goods prefab bound to the local honour entry whose ID matches the
 * server good, or an empty placeholder once the server list runs out. The first page is built only
 * once, while the shop panel's isFrist flag is set. It is built one slot at a time: slot 0 at
 * once, then CreatDelayHonourShoop every 0.05 s, with num as the shared slot counter and a scale
 * tween on each slot.
 */
using UnityEngine;
using Common;
using XTool;
using GameData;

/// <summary>
/// 与服务器对接时添加的获取商品组信息控制
/// </summary>
public class GoodGroupMessageControl : GameBehaviour
{
    /// <summary>
    /// Each column is 4 commodities,The index = col - 1
    /// </summary>
    public int index;

    /// <summary>
    ///  Is GameManger gameObject in the instance
    /// </summary>
    private GameManager myGameManager;

    private ShopPageControl myControl;
    private int num = 0;

    #region UGUI
	void Start ()
	{
    }

    /// <summary>
    /// 绑定Gamemanager
    /// </summary>
    /// <param name="manager"></param>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// 处理 GC
    /// </summary>
    void OnDestroy()
    {
        // On destroy the cached references are dropped before unused assets are unloaded.
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        myGameManager = null;
        myControl = null;
    }
    /// <summary>
    /// Controls the goods in each group of goods
    /// </summary>
    public void EachGoodsGroupMessageControl ()
	{
        InitGameManager(GameManager.Instance);
		// Destroy takes effect at the end of the frame, so childCount and the child indices stay
		// stable while this loop runs.
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			Destroy (gameObject.transform.GetChild (i).gameObject);
		}
        // An object named "ShopPanel(Clone)" with a ShopPageControl must exist when this runs,
        // because the result of Find is used without a check.
        myControl = GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>();
        // Only the first build of page 0 takes the staggered path. isFrist is cleared below, so
        // any later rebuild of page 0 uses the loop in the else branch.
        if (index == 0&&myControl.isFrist)
        {
            if (num < myGameManager.HonourShoopInfo.oneHonourGoods.Count)
            {
                // Linear search of the local honour table for the server good's ID. If no entry
                // matches, nothing is spawned and the slot stays blank.
                for (int j = 0; j < myGameManager.LocalHonourShop.HonorList.Count; j++)
                {
                    if (myGameManager.LocalHonourShop.HonorList[j].ID == myGameManager.HonourShoopInfo.oneHonourGoods[num].id)
                    {
                        GameObject Goods = LoadPrefab ("Prefabs/ArenaSystem/Goods", this.transform);
                        // The slot x is -294 + (slot within page)*196. For page 0 the four slots
                        // land at -294, -98, 98 and 294.
                        Goods.transform.localPosition = new Vector3 (-294+(num-index*4)*196, -24f, 0);
                        CommonFunctionControl.AddTweenScale(Goods, CommonFunctionControl.SurfaceType.Vertical_page);
                        Goods.name = "Goods" + myGameManager.HonourShoopInfo.oneHonourGoods[num].id.ToString();
                        // Passes both the server list position and the local table position to the
                        // spawned goods item.
                        Goods.GetComponent<EachGoodMessageControl> ().ControlTheHonourGoodsMessage (num, j);
                        break;
                    }
                }
            }
            else
            {
                // A slot past the end of the server list shows a placeholder prefab instead of a
                // good.
                GameObject Goods = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                Goods.transform.localPosition = new Vector3(-294 + (num - 4 * index) * 196, -24f, 0);
                CommonFunctionControl.AddTweenScale(Goods, CommonFunctionControl.SurfaceType.Vertical_page);
            }
            myControl.isFrist = false;
            // Starts the timed chain that builds slots 1 to 3 of this page.
            Invoke("CreatDelayHonourShoop", 0.05f);
        }
        else
        {
            // Example: index 1 covers server goods 4 to 7. Subtracting index*4 maps them back to
            // slots 0 to 3 for positioning.
            for (int i = 4 * index; i < (index + 1) * 4; i++)
            {
                if (i < myGameManager.HonourShoopInfo.oneHonourGoods.Count)
                {
                    for (int j = 0; j < myGameManager.LocalHonourShop.HonorList.Count; j++)
                    {
                        if (myGameManager.LocalHonourShop.HonorList[j].ID == myGameManager.HonourShoopInfo.oneHonourGoods[i].id)
                        {
                            GameObject Goods = LoadPrefab("Prefabs/ArenaSystem/Goods", this.transform);
                            Goods.transform.localPosition = new Vector3(-294 + (i - index*4) * 196, -24f, 0);
                            Goods.name = "Goods" + myGameManager.HonourShoopInfo.oneHonourGoods[i].id.ToString();
                            Goods.GetComponent<EachGoodMessageControl>().ControlTheHonourGoodsMessage(i, j);
                            break;
                        }
                    }                               
                }
                else
                {
                    GameObject Goods = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                    Goods.transform.localPosition = new Vector3(-294 + (i - 4 * index) * 196, -24f, 0);
                }
            }
        }        
    }

    /// <summary>
    /// Each call advances num to the next slot, builds it the same way as slot 0 and reschedules
    /// itself. The chain stops after num reaches 3, so four slots are built about 0.05 s apart.
    /// </summary>
    private void CreatDelayHonourShoop()
    {
        num++;
        if (num < myGameManager.HonourShoopInfo.oneHonourGoods.Count)
        {
            for (int j = 0; j < myGameManager.LocalHonourShop.HonorList.Count; j++)
            {
                if (myGameManager.LocalHonourShop.HonorList[j].ID == myGameManager.HonourShoopInfo.oneHonourGoods[num].id)
                {
                    GameObject Goods = LoadPrefab("Prefabs/ArenaSystem/Goods", this.transform);
                    Goods.transform.localPosition = new Vector3(-294 + (num - index * 4) * 196, -24f, 0);
                    CommonFunctionControl.AddTweenScale(Goods, CommonFunctionControl.SurfaceType.Vertical_page);
                    Goods.name = "Goods" + myGameManager.HonourShoopInfo.oneHonourGoods[num].id.ToString();
                    Goods.GetComponent<EachGoodMessageControl>().ControlTheHonourGoodsMessage(num, j);
                    break;
                }
            }
        }
        else
        {
            GameObject Goods = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
            Goods.transform.localPosition = new Vector3(-294 + (num - 4 * index) * 196, -24f, 0);
            CommonFunctionControl.AddTweenScale(Goods, CommonFunctionControl.SurfaceType.Vertical_page);
        }
        // When num is 3 the last slot has just been built and no further call is scheduled.
        if (num < 3)
        {
            Invoke("CreatDelayHonourShoop", 0.05f);
        }
    }
    #endregion
}
