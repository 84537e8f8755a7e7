/*
 * InitUI copies ChannelData's ID, name, icon, price and diamond count into the child labels and
 * sprite. It shows the First child only when isFirst is true.
 */
using UnityEngine;
using ChannelSystem;

/// <summary>
/// 充值界面的一个商品（Prefabs/Recharge/MoneyItem），由渠道的 BuildUI 填写
/// </summary>
public class RechargePayItem : MonoBehaviour
{
	//商品ID
	public int itemID;

	/// <summary>
	/// 显示商品的名称、图标、价格和钻石数；首充时显示首充标记
	/// </summary>
	public void InitUI(ChannelData data, bool isFirst)
	{
		itemID = data.ID;
		transform.FindChild("Name").GetComponent<UILabel>().text = data.Name;
		transform.FindChild("Icon").GetComponent<UISprite>().spriteName = data.Icon.ToString();
		transform.FindChild("Price").GetComponent<UILabel>().text = "￥" + data.Price;
		transform.FindChild("Gem").GetComponent<UILabel>().text = data.DiamondNum.ToString();
		transform.FindChild("First").gameObject.SetActive(isFirst);
	}
}
