/*
 * Drives the chip combine page: it sends combine, cooldown, rob-point and guide requests through
 * the NetworkManager, builds sorted equipment, skill and rune chip entries from GameManager's
 * ChipPageInfo and PropInfo, and writes server replies back into that shared state. curClickItem
 * pairs a request with its reply, so it must be set before a combine or cooldown request.
 * onMessageSuccessCallback then reads it to choose the equip, skill or rune update path, which
 * adjusts local counts and asks ChipCombineUIControl to refresh the page. TimeCdDict keeps
 * per-item cooldown data from cooldown replies, and activeItemId records the combined item touched
 * by the last rob battle result. Flag 2 selects the equipment tables, 3 the skill tables and 5 the
 * rune handling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lolprotocol;
using System;
using GameData;
using GameTool;
using Common.CachePool;
using Common.Audio;
using XTool;

/// <summary>
/// Overrides GameBehaviour's onMessageSuccessCallback and onMessageFailCallback, which receive each
/// message name and, on success, its packet.
/// </summary>
public class ChipCombinePageManager : GameBehaviour
{
    /// <summary>
    /// UI controller on the same GameObject; every tab toggle, page refresh and guide step after a
    /// reply goes through it, so it must be found before any reply arrives.
    /// </summary>
    private ChipCombineUIControl mChipCombineUICtrl;
    /// <summary>
    /// Item that the current combine or cooldown request is about. Reply handling reads its
    /// chipItemData; while it is null, combine replies are dropped and cooldown replies are not
    /// applied.
    /// </summary>
    public ChipPieceItem curClickItem;

    /// <summary>
    /// Cooldown entries keyed by combined item id, filled by UpdateCdTimer. An entry is dropped
    /// when its remaining count reaches zero or when a won rob battle grants a chip of that item.
    /// </summary>
    public Dictionary<int, ChipCombineData> TimeCdDict = new Dictionary<int, ChipCombineData>();
    /// <summary>
    /// Combined item id from the latest rob result; written only when that item still has a
    /// positive count in combItemInfo, otherwise left unchanged.
    /// </summary>
    public int activeItemId;

    #region Unity Method
    void Awake()
    {
        // Cached here so it is ready before Start and before any message callback uses it.
        mChipCombineUICtrl = GetComponent<ChipCombineUIControl>();
    }

    void Start()
    {
        // Retries the lookup if Awake left it null.
        if (mChipCombineUICtrl == null)
            mChipCombineUICtrl = GetComponent<ChipCombineUIControl>();
    }

    public void SendItemCdTimeMessage(int itemId)
    {
        // Asks for the cooldown of one combined item; the reply is handled in the
        // CHIP_CDTIME_REQUEST case, which needs curClickItem set. This is the only send helper
        // here that does not call LoadNetWork first.
        GameManager.Instance.NetworkManager.SendChipCdTimeReq(itemId);
    }

    /// <summary>
    /// Coroutine that waits half a second, then requests one combine of the item. It sends type 1
    /// when the chips are complete (isCombine) and 2 otherwise, the same mapping the update
    /// coroutines use for combine versus challenge.
    /// </summary>
    public IEnumerator SendItemCombineMessage(ChipCombineData chipItem)
    {
        yield return new WaitForSeconds(0.5f);
        int _type = chipItem.isCombine == true ? 1 : 2;
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendChipCombReq(chipItem.itemID, 1, _type);
    }

    public void SendRuneCombineMessage(ChipCombineData chipItem)
    {
        // Unlike the equip and skill path, runes send combNum as the count and always type 1, so
        // several rune items can be combined in one request; SendUpdataRuneMessage later subtracts
        // combNum times needNum pieces.
        XDebug.Log("Combine Rune Item ID: " + chipItem.itemID);
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendChipCombReq(chipItem.itemID, chipItem.combNum, 1);
    }

    public void SendChipAndRobMessage()
    {
        LoadNetWork();
        // Requests the ROB_POINT property for the current uid, with zero for both remaining
        // arguments.
        GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, (int)PlayerPropID.ROB_POINT, 0, 0);
    }

    /// <summary>
    /// Formats a second count as hh:mm:ss, padding each part to at least two digits; negative input
    /// is clamped to zero. Example: 3725 gives hour 1, minute (3725 - 3600) / 60 = 2 and second 5,
    /// so "01:02:05". Hours do not wrap, so 360000 seconds gives "100:00:00".
    /// </summary>
    public string CoverCdTime(int second)
    {
        second = Mathf.Max(0, second);
        int hour = second / ((60 * 60));
        int minute = (second - hour * 3600) / 60;
        int _second = second - hour * 3600 - minute * 60;
        string hourString = hour.ToString().Length == 1 ? "0" + hour.ToString() : hour.ToString();
        string miniteString = minute.ToString().Length == 1 ? "0" + minute.ToString() : minute.ToString();
        string secondString = _second.ToString().Length == 1 ? "0" + _second.ToString() : _second.ToString();
        return string.Format("{0}:{1}:{2}", hourString, miniteString, secondString);
    }

    /// <summary>
    /// Handles a lost rob battle. It finds the target chip from the rob state, in the equip chip
    /// table for flag 2 or the skill chip table for flag 3. It records the chip's combined item
    /// (CngEquip or CngSkill) as activeItemId only while combItemInfo still lists that item with a
    /// positive count. Unlike ReceiveMessageSuccess, it leaves the rob state and the chip counts
    /// unchanged.
    /// </summary>
    public void ReceiveMessageFail()
    {
        if (ChipRobHelper.chipRobBatStruct.chipFlag == 2)
        {
            PBEquipChipProperty chipProperty = GetExcelLocalStruct.GetEquipChipItem(ChipRobHelper.chipRobBatStruct.chipID);
            int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct a) => { return a.id == chipProperty.CngEquip; });
            if (index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
            {
                activeItemId = chipProperty.CngEquip;
            }
        }
        else if (ChipRobHelper.chipRobBatStruct.chipFlag == 3)
        {
            PBSkillChipProperty chipProperty = GetExcelLocalStruct.GetSkillChipItem(ChipRobHelper.chipRobBatStruct.chipID);
            int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct a) => { return a.id == chipProperty.CngSkill; });
            if (index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
            {
                activeItemId = chipProperty.CngSkill;
            }
        }
    }

    /// <summary>
    /// Handles a won rob battle: it grants the fought-over chip, clears the cooldown entry of the
    /// item it combines into, resets the rob state and shows the result box.
    /// </summary>
    public void ReceiveMessageSuccess()
    {
        //Show Win Result Box
        string title = "掠夺结果";
        string msg = string.Empty;
        string chipName = string.Empty;
        if (ChipRobHelper.chipRobBatStruct.chipFlag == 2)
        {
            PBEquipChipProperty chipProperty = GetExcelLocalStruct.GetEquipChipItem(ChipRobHelper.chipRobBatStruct.chipID);
            chipName = chipProperty.Name;
            int chipIndex = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct chip) => { return chip.id == chipProperty.CngEquip; });
            // Nothing is granted unless the combined item is still listed with a positive count.
            // chipName is set before this check, so the message names the chip either way.
            if (chipIndex >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[chipIndex].num > 0)
            {
                // The item's cooldown entry is discarded; the Count check only skips the key
                // lookup on an empty dictionary.
                if (TimeCdDict.Count > 0 && TimeCdDict.ContainsKey(chipProperty.CngEquip))
                {
                    TimeCdDict.Remove(chipProperty.CngEquip);
                }

                // A chip the user already holds has its count set to exactly 1, not incremented.
                var userChipIndex = GameManager.Instance.PropInfo.EquipChipList.FindIndex((PBUserEquipChipList itemChip) => { return itemChip.ID == chipProperty.ID; });
                if (userChipIndex >= 0)
                {
                    GameManager.Instance.PropInfo.EquipChipList[userChipIndex].Number = 1;
                    XDebug.Log(GameManager.Instance.PropInfo.EquipChipList[userChipIndex].ID + ", " + GameManager.Instance.PropInfo.EquipChipList[userChipIndex].Number);
                }
                else
                {
                    PBUserEquipChipList addList = new PBUserEquipChipList();
                    addList.ID = chipProperty.ID;
                    addList.Number = 1;
                    addList.flag = 2;
                    // A new entry is added only for a nonzero chip id, though it is logged either
                    // way.
                    if (addList.ID != 0)
                    {
                        GameManager.Instance.PropInfo.EquipChipList.Add(addList);
                    }
                    XDebug.Log(addList + ", " + addList.Number);
                }
                activeItemId = chipProperty.CngEquip;
            }
        }
        else if (ChipRobHelper.chipRobBatStruct.chipFlag == 3)
        {
            PBSkillChipProperty chipProperty = GetExcelLocalStruct.GetSkillChipItem(ChipRobHelper.chipRobBatStruct.chipID);
            chipName = chipProperty.Name;
            int chipIndex = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct chip) => { return chip.id == chipProperty.CngSkill; });
            if (chipIndex >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[chipIndex].num > 0)
            {
                if (TimeCdDict.Count > 0 && TimeCdDict.ContainsKey(chipProperty.CngSkill))
                {
                    TimeCdDict.Remove(chipProperty.CngSkill);
                }

                // Same steps as the equip branch, against SkillChipList and flag 3, without the
                // debug log.
                var userChipIndex = GameManager.Instance.PropInfo.SkillChipList.FindIndex((PBUserSkillChipList itemChip) => { return itemChip.ID == chipProperty.ID; });
                if (userChipIndex >= 0)
                {
                    GameManager.Instance.PropInfo.SkillChipList[userChipIndex].Number = 1;
                }
                else
                {
                    PBUserSkillChipList addList = new PBUserSkillChipList();
                    addList.ID = chipProperty.ID;
                    addList.Number = 1;
                    addList.flag = 3;
                    if (addList.ID != 0)
                    {
                        GameManager.Instance.PropInfo.SkillChipList.Add(addList);
                    }
                }
                activeItemId = chipProperty.CngSkill;
            }
        }
        // The rob state is replaced with a new instance after either branch, so later reads of
        // chipFlag, such as the tab choice in the USER_INFO reply, no longer get this battle's
        // chip.
        ChipRobHelper.chipRobBatStruct = new ChipRobHelper.ChipRobBattleStruct();
        msg = string.Format("战斗胜利,恭喜你获得了:{0}",chipName);
        // Pressing the box's right button only plays the click sound.
        Action rightCallback = () =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
        };
        CreateWarnView(title, msg, rightCallback);
    }

    /// <summary>
    /// Instantiates the ChipBattleBox prefab from Prefabs/ChipPage through Tool.CreateObject; the
    /// handler does nothing when the asset is null. Otherwise the box is parented under the
    /// GameObject named Camera with local position zero and scale one, marked as a win result, then
    /// shown with the given text and callback.
    /// </summary>
    private void CreateWarnView(string title, string msg, Action rightCallback)
    {
        Action<UnityEngine.Object> handler = (asset) =>
        {
            if (asset != null)
            {
                GameObject OGO = UnityEngine.Object.Instantiate(asset) as GameObject;
                OGO.transform.parent = GameObject.Find("Camera").transform;
                OGO.transform.localPosition = Vector3.zero;
                OGO.transform.localScale = Vector3.one;
                OGO.GetComponent<ChipBattleBox>().isWinResult = true;
                OGO.GetComponent<ChipBattleBox>().Show(title, msg, rightCallback);
            }
        };
        Tool.CreateObject("Prefabs/ChipPage", "ChipBattleBox", handler);

        //PlayerOpenModelGuideHelp
        PlayerGuideSetup guideSetup = PlayerOpenModelGuideHelp.mInstance.GetModelGuideSetup();
        if (guideSetup != null)
        {
            if (guideSetup.module == 1)
            {
                PlayerOpenModelGuideHelp.mInstance.InitNormalPanel(guideSetup);
            }
        }
    }

    /// <summary>
    /// Builds the equipment chip entries in three passes. First, one entry per combItemInfo row
    /// with flag 2 and a nonzero count. Second, the user's owned equip chips are attached to the
    /// entry of the item they combine into. Third, CheckChipIsFull fills in the missing pieces. Any
    /// exception is logged and null is returned, so callers must handle null.
    /// </summary>
    public static List<ChipCombineData> LoadEquipChipList()
    {
        try
        {
            List<PBChipCombStruct> chipCombList = GameManager.Instance.ChipPageInfo.combItemInfo;
            List<ChipCombineData> chipDataList = new List<ChipCombineData>();
            for (var i = 0; i < chipCombList.Count; i++)
            {
                if (chipCombList[i].flag == 2)
                {
                    ChipCombineData chipData = new ChipCombineData();
                    chipData.itemID = chipCombList[i].id;
                    chipData.combNum = chipCombList[i].num;
                    chipData.lastCleanTime = chipCombList[i].lastCleanTime;
                    chipData.Flag = chipCombList[i].flag;
                    // The equip table is read before the zero-count check, so every flag 2 row is
                    // looked up, even the rows that are skipped.
                    PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(chipData.itemID);
                    chipData.Quality = equip.Quality;
                    if (chipData.combNum == 0)
                    {
                        continue;
                    }
                    chipDataList.Add(chipData);
                }
            }

            PBUserProp prop = GameManager.Instance.PropInfo;
            XDebug.Log("Equip Chip total count:" + prop.EquipChipList.Count);
            for (var i = 0; i < prop.EquipChipList.Count; i++)
            {
                // Each owned chip's table row supplies CngEquip, the item it combines into; chips
                // whose item has no entry here (zero count or not listed) are ignored.
                PBEquipChipProperty equipProperty = GetExcelLocalStruct.GetEquipChipItem(prop.EquipChipList[i].ID);
                var index = chipDataList.FindIndex((ChipCombineData a) => { return a.itemID == equipProperty.CngEquip; });
                if (index >= 0)
                {
                    PBUserEquipChipList item = prop.EquipChipList[i];
                    ChipItemBaseData chipItem = new ChipItemBaseData();
                    chipItem.chipID = item.ID;
                    chipItem.Flag = item.flag;
                    chipItem.Number = item.Number;
                    chipItem.isHave = chipItem.Number > 0 ? true : false;
                    // The entry's Flag is overwritten by each attached chip's flag.
                    chipDataList[index].Flag = chipItem.Flag;
                    chipDataList[index].chipList.Add(chipItem);
                    // An item of quality Q needs Q + 1 attached chips, so quality 3 is combinable
                    // only when exactly 4 chips are attached. The check reruns after every chip,
                    // so only the final count matters, and CheckChipIsFull can still clear the
                    // result.
                    if (((chipDataList[index].Quality) + 1) == chipDataList[index].chipList.Count)
                    {
                        chipDataList[index].isCombine = true;
                    }
                    else
                    {
                        chipDataList[index].isCombine = false;
                    }
                }
            }

            for (var i = 0; i < chipDataList.Count; i++)
            {
                // An entry with no owned chip gets one placeholder: the first chip in the local
                // equip chip table whose CngEquip is this item. This gives CheckChipIsFull a
                // chipList[0] to read its flag and recipe from.
                if (chipDataList[i].chipList.Count == 0)
                {
                    PBEquipChipProperty prop2 = GameManager.Instance.LocalEquipChip.EquipChipList.Find((PBEquipChipProperty a) => { return a.CngEquip == chipDataList[i].itemID; });
                    ChipItemBaseData chipItem = new ChipItemBaseData();
                    chipItem.chipID = prop2.ID;
                    chipItem.Flag = chipDataList[i].Flag;
                    chipItem.Number = 0;
                    chipItem.isHave = false;
                    chipDataList[i].chipList.Add(chipItem);
                }
                CheckChipIsFull(chipDataList[i]);
            }

            // Sorts by Quality, highest first. The steps below move combinable entries to the
            // front, with each group still ordered highest quality first. List.Sort is not stable,
            // so entries of equal quality can come out in any order.
            chipDataList.Sort(delegate (ChipCombineData first, ChipCombineData next)
                {
                    return next.Quality.CompareTo(first.Quality);
                }); ;
            // lstActive takes the combinable entries; removing them from chipDataList and
            // appending the rest puts combinable entries first. Example: qualities 4 (not
            // combinable), 3 (combinable) and 2 (not) come out as 3, 4, 2.
            List<ChipCombineData> lstActive = chipDataList.FindAll(delegate(ChipCombineData a) { return a.isCombine == true; });
            lstActive.Sort(delegate(ChipCombineData first, ChipCombineData next)
            {
                return next.Quality.CompareTo(first.Quality);
            });
            for (var i = 0; i < lstActive.Count; i++)
            {
                chipDataList.Remove(lstActive[i]);
            }
            lstActive.AddRange(chipDataList);
            return lstActive;
        }
        catch (Exception e)
        {
            XDebug.LogError(e.Message);
        }

        return null;
    }

    /// <summary>
    /// Same three passes as LoadEquipChipList, but for flag 3 rows, using the user's SkillChipList
    /// and the local skill chip table matched on CngSkill. It also logs any exception and returns
    /// null.
    /// </summary>
    public static List<ChipCombineData> LoadSkillChipList()
    {
        try
        {
            List<PBChipCombStruct> chipCombList = GameManager.Instance.ChipPageInfo.combItemInfo;
            List<ChipCombineData> chipDataList = new List<ChipCombineData>();
            for (var i = 0; i < chipCombList.Count; i++)
            {
                if (chipCombList[i].flag == 3)
                {
                    ChipCombineData chipData = new ChipCombineData();
                    chipData.itemID = chipCombList[i].id;
                    chipData.combNum = chipCombList[i].num;
                    chipData.lastCleanTime = chipCombList[i].lastCleanTime;
                    chipData.Flag = chipCombList[i].flag;
                    PBSkillItem skill = GetExcelLocalStruct.GetSkillItem(chipData.itemID);
                    // The skill item's Type is used as Quality, so it drives both the Q + 1
                    // chip-count rule and the sort order.
                    chipData.Quality = skill.Type;
                    if (chipData.combNum == 0)
                    {
                        continue;
                    }
                    chipDataList.Add(chipData);
                }
            }
            PBUserProp prop = GameManager.Instance.PropInfo;
            XDebug.Log("Skill Chip total count:" + prop.SkillChipList.Count);
            for (var i = 0; i < prop.SkillChipList.Count; i++)
            {
                PBSkillChipProperty skillProperty = GetExcelLocalStruct.GetSkillChipItem(prop.SkillChipList[i].ID);
                var index = chipDataList.FindIndex((ChipCombineData a) => { return a.itemID == skillProperty.CngSkill; });
                if (index >= 0)
                {
                    PBUserSkillChipList item = prop.SkillChipList[i];
                    ChipItemBaseData chipItem = new ChipItemBaseData();
                    chipItem.chipID = item.ID;
                    chipItem.Flag = item.flag;
                    chipItem.Number = item.Number;
                    chipItem.isHave = chipItem.Number > 0 ? true : false;
                    chipDataList[index].Flag = chipItem.Flag;
                    chipDataList[index].chipList.Add(chipItem);
                    if (((chipDataList[index].Quality) + 1) == chipDataList[index].chipList.Count)
                    {
                        chipDataList[index].isCombine = true;
                    }
                    else
                    {
                        chipDataList[index].isCombine = false;
                    }
                }
            }

            for (var i = 0; i < chipDataList.Count; i++)
            {
                if (chipDataList[i].chipList.Count == 0)
                {
                    // Placeholder for an entry with no owned skill chip, picked the same way as in
                    // the equip path.
                    PBSkillChipProperty prop2 = GameManager.Instance.LocalSkillChip.SkillChipList.Find((PBSkillChipProperty a) => { return a.CngSkill == chipDataList[i].itemID; });
                    ChipItemBaseData chipItem = new ChipItemBaseData();
                    chipItem.chipID = prop2.ID;
                    chipItem.Flag = chipDataList[i].Flag;
                    chipItem.Number = 0;
                    chipItem.isHave = false;
                    chipDataList[i].chipList.Add(chipItem);
                }
                CheckChipIsFull(chipDataList[i]);
            }
            chipDataList.Sort(delegate (ChipCombineData first, ChipCombineData next)
            {
                return next.Quality.CompareTo(first.Quality);
            }); ;
            List<ChipCombineData> lstActive = chipDataList.FindAll(delegate(ChipCombineData a) { return a.isCombine == true; });
            lstActive.Sort(delegate(ChipCombineData first, ChipCombineData next)
            {
                return next.Quality.CompareTo(first.Quality);
            });
            for (var i = 0; i < lstActive.Count; i++)
            {
                chipDataList.Remove(lstActive[i]);
            }
            lstActive.AddRange(chipDataList);
            return lstActive;
        }
        catch (Exception e)
        {
            XDebug.LogError(e.Message);
        }
        return null;
    }

    /// <summary>
    /// Builds rune entries straight from the user's SignChipList: one entry for each owned rune
    /// chip found in the local sign chip table. Unlike the equip and skill lists, no combItemInfo
    /// row is needed and CheckChipIsFull is not applied.
    /// </summary>
    public static List<ChipCombineData> LoadSignChipList()
    {
        try
        {
            List<PBSignChipProperty> signChipList = new List<PBSignChipProperty>();
            PBUserProp prop = GameManager.Instance.PropInfo;
            XDebug.Log("Sign Clip total count:" + prop.SignChipList.Count);
            for (var i = 0; i < prop.SignChipList.Count; i++)
            {
                PBSignChipProperty item = GetExcelLocalStruct.GetSignChipItem(prop.SignChipList[i].ID);
                // Chips missing from the local table are dropped here and get no entry.
                if (item != null)
                {
                    signChipList.Add(item);
                }
            }

            // Sorting the table rows first makes the entries built below come out highest quality
            // first.
            signChipList.Sort(delegate(PBSignChipProperty first, PBSignChipProperty next)
            {
                return next.Quality.CompareTo(first.Quality);
            });
            List<ChipCombineData> chipDataList = new List<ChipCombineData>();

            for (var i = 0; i < signChipList.Count; i++)
            {
                ChipCombineData chipData = new ChipCombineData();

                // Finds the owned record again by id; if an id appears twice in SignChipList, Find
                // returns the first record, so both entries get that record's count.
                PBUserSignChipList item = prop.SignChipList.Find((PBUserSignChipList c) => { return c.ID == signChipList[i].ID; });
                ChipItemBaseData chipItem = new ChipItemBaseData();
                chipItem.chipID = item.ID;
                chipItem.Flag = item.flag;
                chipItem.Number = item.Number;
                chipItem.isHave = chipItem.Number > 0 ? true : false;
                chipData.chipList.Add(chipItem);

                // itemID takes the table's Sign value, while chipList[0] keeps the owned chip id
                // that SendUpdataRuneMessage later subtracts from.
                chipData.itemID = signChipList[i].Sign;
                chipData.Quality = signChipList[i].Quality;
                chipData.needNum = signChipList[i].NeedNum;
                chipData.runeType = signChipList[i].Type;
                chipData.Flag = chipItem.Flag;
                // Combinable once the owned count reaches NeedNum: 12 pieces with NeedNum 10
                // qualifies, 9 does not.
                if (chipItem.Number >= signChipList[i].NeedNum)
                {
                    chipData.isCombine = true;
                }
                chipDataList.Add(chipData);
            }

            // Same reordering as the other lists: combinable runes come first, highest quality
            // first, and the rest keep the order from the sort above.
            List<ChipCombineData> lstActive = chipDataList.FindAll(delegate (ChipCombineData a) { return a.isCombine == true; });
            lstActive.Sort(delegate (ChipCombineData first, ChipCombineData next)
            {
                return next.Quality.CompareTo(first.Quality);
            });
            for (var i = 0; i < lstActive.Count; i++)
            {
                chipDataList.Remove(lstActive[i]);
            }
            lstActive.AddRange(chipDataList);
            return lstActive;
        }
        catch (Exception e)
        {
            XDebug.LogError(e.Message);
        }
        return null;
    }

    /// <summary>
    /// Completes an entry's chip list with every piece its recipe needs. The recipe comes from the
    /// first chip's table row (equip for flag 2, skill for flag 3): its own ID plus Chip1 to Chip4,
    /// skipping ids of zero or below. Ids already in chipList are taken off; each remaining id is
    /// appended as a not-owned placeholder with Number 0, and any such id clears isCombine. Any
    /// other flag leaves the list unchanged.
    /// </summary>
    private static void CheckChipIsFull(ChipCombineData chipData)
    {
        List<int> ids = new List<int>(10);
        switch (chipData.chipList[0].Flag)
        {
            case 2:
                PBEquipChipProperty equipProperty = GetExcelLocalStruct.GetEquipChipItem(chipData.chipList[0].chipID);
                if (equipProperty.ID > 0)
                {
                    ids.Add(equipProperty.ID);
                }
                if (equipProperty.Chip1 > 0)
                {
                    ids.Add(equipProperty.Chip1);
                }
                if (equipProperty.Chip2 > 0)
                {
                    ids.Add(equipProperty.Chip2);
                }
                if (equipProperty.Chip3 > 0)
                {
                    ids.Add(equipProperty.Chip3);
                }
                if (equipProperty.Chip4 > 0)
                {
                    ids.Add(equipProperty.Chip4);
                }
                break;
            case 3:
                PBSkillChipProperty skillProperty = GetExcelLocalStruct.GetSkillChipItem(chipData.chipList[0].chipID);
                if (skillProperty.ID > 0)
                {
                    ids.Add(skillProperty.ID);
                }
                if (skillProperty.Chip1 > 0)
                {
                    ids.Add(skillProperty.Chip1);
                }
                if (skillProperty.Chip2 > 0)
                {
                    ids.Add(skillProperty.Chip2);
                }
                if (skillProperty.Chip3 > 0)
                {
                    ids.Add(skillProperty.Chip3);
                }
                if (skillProperty.Chip4 > 0)
                {
                    ids.Add(skillProperty.Chip4);
                }
                break;
        }

        for (var i = 0; i < chipData.chipList.Count; i++)
        {
            // Find returns the matching id itself, or 0 when nothing matches, so the result is
            // used as a value to remove, not as a position.
            int index = ids.Find((int id) => { return id == chipData.chipList[i].chipID; });
            if (index > 0)
            {
                ids.Remove(index);
            }

        }

        // Example: recipe ids A, B and C with only A in chipList leaves B and C, so two
        // placeholders are added and isCombine becomes false.
        for (var i = 0; i < ids.Count; i++)
        {
            ChipItemBaseData chipItem = new ChipItemBaseData();
            chipItem.chipID = ids[i];
            chipItem.Flag = chipData.chipList[0].Flag;
            chipItem.Number = 0;
            chipItem.isHave = false;
            chipData.chipList.Add(chipItem);
        }
        if (ids.Count > 0)
        {
            chipData.isCombine = false;
        }
    }

    /// <summary>
    /// Sends the guide type and step; replies named UPDATE_FUCTION_GUIDE are handled in
    /// onMessageSuccessCallback.
    /// </summary>
    public void SendFunctionGuideReq(int type,int setup)
    {
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendFunctionGuideReq(type,setup);
    }

    #endregion

    #region Network Respond Message

    /// <summary>
    /// Applies a successful equip combine or challenge to local data, then refreshes the equip
    /// page. It needs curClickItem still set, and it stops early when GameManager, UserInfo or
    /// ChipPageInfo is missing.
    /// </summary>
    private IEnumerator SendUpdataEquipMessage()
    {
        if (GameManager.Instance == null ||GameManager.Instance.UserInfo == null || GameManager.Instance.ChipPageInfo == null)
        {
            yield break;
        }
        int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct a) => { return a.id == curClickItem.chipItemData.itemID; });
        // One use of the combined item is consumed. Its row is removed when the count reaches
        // zero, which drops the item from the next LoadEquipChipList.
        if (index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
        {
            GameManager.Instance.ChipPageInfo.combItemInfo[index].num -= 1;
            if (GameManager.Instance.ChipPageInfo.combItemInfo[index].num == 0)
            {
                GameManager.Instance.ChipPageInfo.combItemInfo.RemoveAt(index);
            }
        }

        int _type = curClickItem.chipItemData.isCombine == true ? 1 : 2;
        switch (_type)
        {
            case 1://Combine
                break;
            case 2://Challange
                // Only a challenge (chips not complete) costs rob points, equal to the item's
                // payPoint.
                GameManager.Instance.ChipPageInfo.robPoint -= curClickItem.payPoint;
                break;
        }

        // Every chip in the entry, placeholders included, is looked up. Chips absent from
        // EquipChipList are skipped; the others lose one piece and are removed at zero or below.
        for (var i = 0; i < curClickItem.chipItemData.chipList.Count; i++)
        {
            int _index = GameManager.Instance.PropInfo.EquipChipList.FindIndex((PBUserEquipChipList a) => { return a.ID == curClickItem.chipItemData.chipList[i].chipID; });
            if (_index >= 0)
            {
                GameManager.Instance.PropInfo.EquipChipList[_index].Number--;
                if (GameManager.Instance.PropInfo.EquipChipList[_index].Number <= 0)
                {
                    GameManager.Instance.PropInfo.EquipChipList.RemoveAt(_index);
                }
            }
        }
        // After the DIAMOND_ID update request, yield return 0 waits one frame, then the UI control
        // starts its equip refresh coroutine.
        GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, (int)PlayerPropID.DIAMOND_ID, 0, 0);
        yield return 0;
        mChipCombineUICtrl.StartCoroutine(mChipCombineUICtrl.RefreshChipPageEquipData());
    }

    /// <summary>
    /// Skill counterpart of SendUpdataEquipMessage, working on SkillChipList and ending with a
    /// SKILL_ID update and the skill page refresh. Its early exit checks NetworkManager where the
    /// equip version checks ChipPageInfo.
    /// </summary>
    private IEnumerator SendUpdataSkillMessage()
    {
        if (GameManager.Instance == null ||GameManager.Instance.UserInfo == null || GameManager.Instance.NetworkManager == null)
        {
            yield break;
        }

        int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct a) => { return a.id == curClickItem.chipItemData.itemID; });
        if (index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
        {
            GameManager.Instance.ChipPageInfo.combItemInfo[index].num -= 1;
            if (GameManager.Instance.ChipPageInfo.combItemInfo[index].num == 0)
            {
                GameManager.Instance.ChipPageInfo.combItemInfo.RemoveAt(index);
            }
        }

        int _type = curClickItem.chipItemData.isCombine == true ? 1 : 2;
        switch (_type)
        {
            case 1://Combine
                break;
            case 2://Challange
                GameManager.Instance.ChipPageInfo.robPoint -= curClickItem.payPoint;
                break;
        }

        for (var i = 0; i < curClickItem.chipItemData.chipList.Count; i++)
        {
            int _index = GameManager.Instance.PropInfo.SkillChipList.FindIndex((PBUserSkillChipList a) => { return a.ID == curClickItem.chipItemData.chipList[i].chipID; });
            if (_index >= 0)
            {
                GameManager.Instance.PropInfo.SkillChipList[_index].Number--;
                if (GameManager.Instance.PropInfo.SkillChipList[_index].Number <= 0)
                {
                    GameManager.Instance.PropInfo.SkillChipList.RemoveAt(_index);
                }
            }
        }
        GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, (int)PlayerPropID.SKILL_ID, 0, 0);
        yield return 0;
        mChipCombineUICtrl.StartCoroutine(mChipCombineUICtrl.RefreshChipPageSkillData());
    }

    /// <summary>
    /// Rune combine: removes combNum times needNum pieces from the owned rune chip in chipList[0].
    /// Example: combNum 3 with needNum 10 removes 30, and an owned count of 30 falls to 0, so the
    /// record is removed. Here the page refresh starts before the RUNE_ID update request is sent.
    /// </summary>
    private IEnumerator SendUpdataRuneMessage()
    {
        if (GameManager.Instance == null ||GameManager.Instance.UserInfo == null || GameManager.Instance.NetworkManager == null)
        {
            yield break;
        }

        int _index = GameManager.Instance.PropInfo.SignChipList.FindIndex((PBUserSignChipList s) => { return s.ID == curClickItem.chipItemData.chipList[0].chipID; });
        if (_index >= 0)
        {
            GameManager.Instance.PropInfo.SignChipList[_index].Number -= (curClickItem.chipItemData.combNum * curClickItem.chipItemData.needNum);
            if (GameManager.Instance.PropInfo.SignChipList[_index].Number <= 0)
            {
                GameManager.Instance.PropInfo.SignChipList.RemoveAt(_index);
            }
        }

        mChipCombineUICtrl.StartCoroutine(mChipCombineUICtrl.RefreshChipPageRuneData());
        GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, (int)PlayerPropID.RUNE_ID, 0, 0);
        yield return 0;
    }

    /// <summary>
    /// Coroutine that brackets the hero Spine cache-pool load with StartLoad and EndLoad; EndLoad
    /// runs only after LoadSpineWithPool has finished.
    /// </summary>
    public IEnumerator initLoadHeroCachePool()
    {
        StartLoad();
        yield return StartCoroutine(CachePoolHelper.LoadSpineWithPool(GameManager.Instance.HeroInfoList, GameManager.Instance.MySpawnPool, GameManager.Instance.LocalHero, "Prefabs/BattleScene/Actor"));
        EndLoad();
    }

    /// <summary>
    /// Routes successful replies by message name; any name not listed here is logged as an error.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.USER_INFO:
                {
                    #region Awake添加
                    XDebug.Log("Awake刷新掠夺数据，所有碎片回调成功");
                    // Coming back from a won or lost battle that started on this page opens the
                    // tab of the rob target: skill for flag 3, equip for flag 2, and no tab for
                    // any other flag. Otherwise the rune tab opens when the main panel's
                    // GameObject name is one of the two rune panel names, and the equip tab opens
                    // in every other case.
                    if ((GameManager.Instance.isBattleEnd == (int)BattleSystem.BattleManager.BattleEnd.Win || GameManager.Instance.isBattleEnd == (int)BattleSystem.BattleManager.BattleEnd.Lose)
                        && GameManager.Instance.myBattleSourcePage == GameManager.BattleSourcePage.ChipCombPage)
                    {
                        if (ChipRobHelper.chipRobBatStruct.chipFlag == 3)
                        {
                            mChipCombineUICtrl.ActiveToggle("tg_Skill", true);
                        }
                        else if (ChipRobHelper.chipRobBatStruct.chipFlag == 2)
                        {
                            mChipCombineUICtrl.ActiveToggle("tg_Equip", true);
                        }
                    }
                    else
                    {
                        if (mChipCombineUICtrl.mainObject != null)
                        {
                            if (mChipCombineUICtrl.mainObject.name == "RuneLandPanel(Clone)" || mChipCombineUICtrl.mainObject.name == "RunePanel")
                            {
                                mChipCombineUICtrl.ActiveToggle("tg_Rune", true);
                            }
                            else
                            {
                                mChipCombineUICtrl.ActiveToggle("tg_Equip", true);
                            }
                        }
                        else
                        {
                            mChipCombineUICtrl.ActiveToggle("tg_Equip", true);
                        }
                    }
                    #endregion
                }
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                {
                    // Advances the first guide record whose type matches the current guide type,
                    // together with the shared step counter; if no record matches, the step stays
                    // the same.
                    for(int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                    {
                        if(GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                        {
                            GameManager.Instance.GuideInfo.oneguide[i].num++;
                            FunctionGuideControl.guideStep++;
                            print("FunctionGuide:"+ FunctionGuideControl.guideStep);
                            break;
                        }
                    }

                    // The finished guide overlay is destroyed at once and its button re-enabled
                    // before the next step is chosen.
                    if(FunctionGuideControl.guidePage != null)
                    {
                        DestroyImmediate(FunctionGuideControl.guidePage);
                    }
                    if(FunctionGuideControl.guideBtn != null)
                    {
                        FunctionGuideControl.guideBtn.SetActive(true);
                    }

                    // Guide type 4 chains steps 18 to 22 on this page: the add-max button, the
                    // rune combine button, sending the rune combine, the return button, then going
                    // back to the hero page. Example: a step of 17 becomes 18 above, so the
                    // add-max guide is created.
                    if (FunctionGuideControl.guideStep == 18&&FunctionGuideControl.guideType==4)
                    {
                        mChipCombineUICtrl.CreatFunctionGuideForAddMaxBtn();
                    }
                    if(FunctionGuideControl.guideStep == 19 && FunctionGuideControl.guideType == 4)
                    {
                        mChipCombineUICtrl.CreatFunctionGuideForRuneCombBtn();
                    }
                    if(FunctionGuideControl.guideStep==20 && FunctionGuideControl.guideType == 4)
                    {
                        mChipCombineUICtrl.sendRuneCombReq();
                    }
                    if(FunctionGuideControl.guideStep == 21 && FunctionGuideControl.guideType == 4)
                    {
                        mChipCombineUICtrl.CreatFunctionGuideForReturnBtn();
                    }
                    if(FunctionGuideControl.guideStep == 22 && FunctionGuideControl.guideType == 4)
                    {
                        mChipCombineUICtrl.ReturnHeroPage();
                    }
                }
                break;
            case NET_MSG_NAME.CHIP_COMBINE_REQUEST:
                {
                    XDebug.Log("碎片合并回调成功");
                    // Combine replies are dropped when no item is selected, so curClickItem has to
                    // stay set until this reply arrives.
                    if (curClickItem == null)
                        return;

                    // The result box coroutine starts first, then the local update for flag 2, 3
                    // or 5 runs; any other flag gets only the box.
                    mChipCombineUICtrl.StartCoroutine(mChipCombineUICtrl.ShowBox(curClickItem.chipItemData));
                    switch (curClickItem.chipItemData.Flag)
                    {
                        case 2:
                            StartCoroutine(SendUpdataEquipMessage());
                            break;
                        case 3:
                            StartCoroutine(SendUpdataSkillMessage());
                            break;
                        case 5:
                            StartCoroutine(SendUpdataRuneMessage());
                            break;
                    }
                }
                break;
            case NET_MSG_NAME.CHIP_CDTIME_REQUEST:
                {
                    XDebug.Log("碎片清除时间查询成功");
                    // Cooldown data is applied only when the packet carries chiprobinfo and an
                    // item is selected, since UpdateCdTimer reads curClickItem.
                    SCLogicUserBase luserBase = packet.body.actorList.baseInfo;
                    if (luserBase.chiprobinfo != null && curClickItem != null)
                    {
                        XDebug.Log("Cd Timer load chip  Item Id :> "
                            + luserBase.chiprobinfo.comitemid + ",num :"
                            + luserBase.chiprobinfo.leftcount + ",cd  time :"
                            + luserBase.chiprobinfo.lefttime);
                        UpdateCdTimer(luserBase);
                    }
                }
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Failures are only logged. A failed guide update is ignored, and the cooldown case logs the
    /// same warning text as the combine case.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.CHIP_COMBINE_REQUEST:
                {
                    XDebug.LogWarning("碎片合并命令发送失败");
                }
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                {

                }
                break;
            case NET_MSG_NAME.CHIP_CDTIME_REQUEST:
                {
                    XDebug.LogWarning("碎片合并命令发送失败");
                }
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Applies a cooldown reply. If the reply names an item with no uses left, the item is removed
    /// from combItemInfo and TimeCdDict and the equip or skill page is refreshed, chosen by
    /// curClickItem's item rather than the reply's id. Otherwise the reply is stored in TimeCdDict
    /// and copied into combItemInfo.
    /// </summary>
    private void UpdateCdTimer(SCLogicUserBase userBase)
    {
        int id = userBase.chiprobinfo.comitemid;
        int quality = 0;
        int flag = 0;
        if (id > 0 && userBase.chiprobinfo.leftcount == 0)
        {
            int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct a) => { return a.id == id; });
            if (index >= 0)
            {
                GameManager.Instance.ChipPageInfo.combItemInfo.RemoveAt(index);
            }
            if (TimeCdDict.ContainsKey(id))
            {
                TimeCdDict.Remove(id);
            }
            PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(curClickItem.chipItemData.itemID);
            // An equip lookup whose ID is above zero marks the item as equipment; if neither
            // lookup has a positive ID, no page is refreshed.
            if (equipItem.ID > 0)
            {
                mChipCombineUICtrl.RefreshChipPageDataForCdTimer("equip");
            }
            else
            {
                PBSkillItem skillItem = GetExcelLocalStruct.GetSkillItem(curClickItem.chipItemData.itemID);
                if (skillItem.ID > 0)
                {
                    mChipCombineUICtrl.RefreshChipPageDataForCdTimer("skill");
                }
            }
        }
        else
        {
            // Any id not found as equipment is treated as a skill, with the skill's Type as
            // quality, the same as in LoadSkillChipList.
            PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(id);
            if (equipItem.ID > 0)
            {
                quality = equipItem.Quality;
                flag = (int)ChipFlag.CHIP_FLAG_EQUIP;
            }
            else
            {
                PBSkillItem skillItem = GetExcelLocalStruct.GetSkillItem(id);
                quality = skillItem.Type;
                flag = (int)ChipFlag.CHIP_FLAG_SKILL;
            }
            //Add To the timer records
            if (TimeCdDict.ContainsKey(id))
            {
                // An existing entry is updated field by field; otherwise a new one is added under
                // the reply's item id.
                TimeCdDict[id].itemID = userBase.chiprobinfo.comitemid;
                TimeCdDict[id].Quality = quality;
                TimeCdDict[id].Flag = flag;
                TimeCdDict[id].combNum = userBase.chiprobinfo.leftcount;
                TimeCdDict[id].lastCleanTime = userBase.chiprobinfo.lefttime;
            }
            else
            {
                ChipCombineData chipData = new ChipCombineData();
                chipData.itemID = userBase.chiprobinfo.comitemid;
                chipData.Quality = quality;
                chipData.Flag = flag;
                chipData.combNum = userBase.chiprobinfo.leftcount;
                chipData.lastCleanTime = userBase.chiprobinfo.lefttime;
                TimeCdDict.Add(chipData.itemID, chipData);
            }
            //update last cleantime
            int index = GameManager.Instance.ChipPageInfo.combItemInfo.FindIndex((GameData.PBChipCombStruct a) => { return a.id == id; });
            // combItemInfo is updated only while its count is positive, so a row already at zero
            // is left as it is.
            if (index >= 0 && GameManager.Instance.ChipPageInfo.combItemInfo[index].num > 0)
            {
                GameManager.Instance.ChipPageInfo.combItemInfo[index].num = userBase.chiprobinfo.leftcount;
                GameManager.Instance.ChipPageInfo.combItemInfo[index].lastCleanTime = userBase.chiprobinfo.lefttime;
            }
            // This branch also runs when id is 0 or below; if leftcount is then 0, the entry just
            // written is removed again. Example: id 0 with leftcount 0 adds key 0 and removes it
            // at once.
            if (TimeCdDict[id].combNum == 0)
            {
                TimeCdDict.Remove(id);
            }
        }
    }
    #endregion

}
