/*
 * Copies chip data from a server user-info packet into shared GameManager state. updateChipRobInfo
 * replaces the rob point, the rob count and the combinable-item list, then forwards the packet to
 * the open ChipCombinePanel. updateChipInfo sorts the packet's items by flag into the equip, skill
 * and sign lists of the caller's property info.
 */
using UnityEngine;

public class ChipCombineHelper : MonoBehaviour
{
	/// <summary>
	///获取符文合成信息
	/// </summary>
	/// <param name="packet"></param>
	public static void updateChipRobInfo(lolprotocol.SCPackage packet)
	{
		lolprotocol.SCLogicUserBase baseinfo = packet.body.actorList.baseInfo;
		// Without chip rob info nothing changes and the panel is not notified.
		if (baseinfo.chiprobinfo != null)
		{
			// The list is rebuilt from scratch each time, so items missing from the packet
			// disappear.
			GameManager.Instance.ChipPageInfo.combItemInfo.Clear();
			GameManager.Instance.ChipPageInfo.robPoint = baseinfo.chiprobinfo.robpoint;
			GameManager.Instance.ChipPageInfo.curRobCount = baseinfo.chiprobinfo.nowrobcount;
			for (int i = 0, len = baseinfo.chiprobinfo.robiteminfo.Count; i < len; i++)
			{
				GameData.PBChipCombStruct item = new GameData.PBChipCombStruct();
				item.id = baseinfo.chiprobinfo.robiteminfo[i].id;
				item.flag = baseinfo.chiprobinfo.robiteminfo[i].flag;
				item.num = baseinfo.chiprobinfo.robiteminfo[i].comnum;
				item.lastCleanTime = baseinfo.chiprobinfo.robiteminfo[i].lastcleantime;

				// Entries with a non-positive id or count are dropped; for example, an item with
				// comnum 0 is not listed.
				if (item.id > 0 && item.num > 0)
				{
					GameManager.Instance.ChipPageInfo.combItemInfo.Add(item);
				}
			}
			// Expects ChipCombinePanel(Clone) to be present and active, since its component is
			// used straight after the lookup.
			GameObject chipPanel = GameObject.Find("ChipCombinePanel(Clone)");
			ChipCombinePageManager chipPanelControl = chipPanel.GetComponent<ChipCombinePageManager>();
			chipPanelControl.ReceiveMessageSuccess(NET_MSG_NAME.USER_INFO, packet);
		}
	}
	
	/// <summary>
	/// 更新 符文装备，符文技能，符文标志的信息
	/// </summary>
	public static void updateChipInfo(lolprotocol.SCPackage packet,  ref GameData.PBUserProp propInfo)
	{
		// Each flag clears its list only on its first matching item. A packet carrying only flag 3
		// items replaces SkillChipList and leaves EquipChipList and SignChipList untouched.
		bool  needClrearEquip = false;
		bool  needClrearSkill = false;
		bool  needClrearSign  = false;

		lolprotocol.SCLogicItemInfo itemData = packet.body.actorList.itemInfo;
		for (int i = 0; i < itemData.itemList.Count; i++)
		{
			if (itemData.itemList[i].flag == 2)
			{
				if (needClrearEquip == false)
				{
					needClrearEquip = true;
					propInfo.EquipChipList.Clear();
				}
				GameData.PBUserEquipChipList tmpChipList = new GameData.PBUserEquipChipList();
				tmpChipList.ID = itemData.itemList[i].id;
				tmpChipList.Number = itemData.itemList[i].num;
				tmpChipList.flag = itemData.itemList[i].flag;
				// An item with ID 0 still triggers the clear above but is not added, so it can
				// leave the list empty.
				if (tmpChipList.ID != 0)
				{
					propInfo.EquipChipList.Add(tmpChipList);
				}
			}
			else if (itemData.itemList[i].flag == 3)
			{
				if (needClrearSkill == false)
				{
					needClrearSkill = true;
					propInfo.SkillChipList.Clear();
				}
				GameData.PBUserSkillChipList tmpChipList = new GameData.PBUserSkillChipList();
				tmpChipList.ID = itemData.itemList[i].id;
				tmpChipList.Number = itemData.itemList[i].num;
				tmpChipList.flag = itemData.itemList[i].flag;
				if (tmpChipList.ID != 0)
				{
					propInfo.SkillChipList.Add(tmpChipList);
				}
			}
			else if (itemData.itemList[i].flag == 5)
			{
				if (needClrearSign == false)
				{
					needClrearSign = true;
					propInfo.SignChipList.Clear();
				}
				GameData.PBUserSignChipList tmpChipList = new GameData.PBUserSignChipList();
				tmpChipList.ID = itemData.itemList[i].id;
				tmpChipList.Number = itemData.itemList[i].num;
				tmpChipList.flag = itemData.itemList[i].flag;
				// Sign chips start with selectedOneNem at 0.
				tmpChipList.selectedOneNem = 0;
				if (tmpChipList.ID != 0)
				{
					propInfo.SignChipList.Add(tmpChipList);
				}
			}
		}
	}
}
