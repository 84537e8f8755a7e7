/*
 * Rebuilds one group of eight trading slots. EachSellItemMessageControl destroys the group's
 * children, then walks slot indices 8*index to 8*index+7. Each slot becomes a filled item bound to
 * a trade, a blank open slot, or a locked slot. The trade list and the open-slot count come from
 * the SellFrameMessageControl on SellFrame(Clone).
 */
using UnityEngine;

public class SellGroupControl : GameBehaviour
{
    //组的下标
    public int index = 0;

    //初始化
    void Start()
    {

    }

    //设置分组下的子物体信息
    public void EachSellItemMessageControl()
    {
        //清空组
        for (int i = 0; i < gameObject.transform.childCount; ++i)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount stays the same
            // during this loop and every old child is removed.
            Destroy(transform.GetChild(i).gameObject);
        }

        // SellFrame(Clone) must be in the scene when this runs; otherwise Find returns null and
        // GetComponent throws.
        SellFrameMessageControl sellFrameMessageControl = GameObject.Find("SellFrame(Clone)").GetComponent<SellFrameMessageControl>();

        //设置该组下的子节点信息
        for (int i = 8 * index; i < (index + 1) * 8; ++i)
        {

            //父物体：SellGroupPanel(Clone)
            if (i < sellFrameMessageControl.buyTradeItemList.Count)
            {
                GameObject sellGroup = LoadPrefab("Prefabs/SellSystem/SellItem", transform);

                // Slots alternate between rows: an even offset j = i - 8*index goes in the top row
                // (y 87) at column j/2, an odd one in the bottom row (y -87) at column (j-1)/2. x
                // is -288 + column*192. Example: index 1, i 13 gives j 5, column 2, x 96, y -87.
                if ((i - 8 * index) % 2 == 0)
                {
                    sellGroup.transform.localPosition = new Vector3(-288 + ((i - (index) * 8) / 2) * 192, 87, 0);
                }
                else
                {
                    sellGroup.transform.localPosition = new Vector3(-288 + ((i - (index) * 8 - 1) / 2) * 192, -87, 0);
                }

                // Slots below the list count show trades, so group 0 holds trades 0 to 7 and group
                // 1 holds trades 8 to 15.
                sellGroup.GetComponent<OneSellItemMessageControl>().myTrade = sellFrameMessageControl.buyTradeItemList[i];

            }
            else if (i >= sellFrameMessageControl.buyTradeItemList.Count && i < sellFrameMessageControl.totalNum)
            {
                GameObject clickTip = LoadPrefab("Prefabs/SellSystem/SellItem1", transform);
                clickTip.GetComponentInChildren<UILabel>().text = string.Empty;

                if ((i - 8 * index) % 2 == 0)
                {
                    clickTip.transform.localPosition = new Vector3(-288 + ((i - (index) * 8) / 2) * 192, 87, 0);
                }
                else
                {
                    clickTip.transform.localPosition = new Vector3(-288 + ((i - (index) * 8 - 1) / 2) * 192, -87, 0);
                }
            }
            else
            {
                GameObject clickTip = LoadPrefab("Prefabs/SellSystem/SellItem1", transform);

                // Locked slots get a text chosen by range 16 to 23, 24 to 31 or 32 to 39; outside
                // those ranges the label keeps whatever text the prefab carries.
                if (i >= 16 && i < 24)
                {
                    clickTip.GetComponentInChildren<UILabel>().text = "VIP2开启";
                }
                else if (i >= 24 && i < 32)
                {
                    clickTip.GetComponentInChildren<UILabel>().text = "VIP4开启";
                }
                else if (i >= 32 && i < 40)
                {
                    clickTip.GetComponentInChildren<UILabel>().text = "VIP6开启";
                }

                if ((i - 8 * index) % 2 == 0)
                {
                    clickTip.transform.localPosition = new Vector3(-288 + ((i - (index) * 8) / 2) * 192, 87, 0);
                }
                else
                {
                    clickTip.transform.localPosition = new Vector3(-288 + ((i - (index) * 8 - 1) / 2) * 192, -87, 0);
                }
            }
        }


    }

}
