/*
 * Fills the broadcast label with one trade announcement: the player's name, the unit price,
 * whether they bought or sold, the count, and the item name looked up in the local cargo list.
 */
using UnityEngine;
using GameData;
using lolprotocol;
using Common.Audio;

public class ControlRadioMessage : MonoBehaviour
{
    /// <summary>
    /// 播放广播中显示的玩家名称和出售(购买)的物品
    /// </summary>

    public GameData.OneRadio myRadio;

    private string content_path = "RadioPanel(Clone)/Scroll View/Content"; //广播插曲文本框路径

    void Start()
    {
        // money is split into 亿 and 万 parts at 10000: 25003 gives 2亿5003万, and 5000 gives 5000万
        // with no 亿 part.
        int hundredMillions = myRadio.money / 10000;
        int tenThousands = myRadio.money % 10000;

        string number = string.Empty;
        if (hundredMillions == 0)
        {
            number = tenThousands.ToString() + "万";
        }
        else
        {
            number = hundredMillions.ToString() + "亿" + tenThousands.ToString() + "万";
        }


        int cargoIndex = CommonFunctionControl.GetSellIndexByItemId(myRadio.itemid);

        string itemname = GameManager.Instance.LocalCargo.CargoList[cargoIndex].Name;

        // tradetype 0 selects the bought wording; any other value selects the sold wording.
        if (myRadio.tradetype == 0)
        {
            GameObject.Find(content_path).GetComponent<UILabel>().text = myRadio.name + "刚刚以" + number + "美刀的单价购买了" + myRadio.itemnum.ToString() + "个" + itemname;
        }
        else
        {
            GameObject.Find(content_path).GetComponent<UILabel>().text = myRadio.name + "刚刚以" + number + "美刀的单价出售了" + myRadio.itemnum.ToString() + "个" + itemname;
        }

    }
    void OnDestroy()
    {
        myRadio = null;
        Resources.UnloadUnusedAssets();
    }

}
