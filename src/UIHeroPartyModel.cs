/*
 * Keeps the hero roster and battle lineup for a party screen and tells registered UI observers
 * when they change. Init builds AllHeroList from GameManager's server and config data, marks the
 * heroes already in the lineup, gets the active luck bonuses, then recomputes battle values; each
 * step reads what the one before it filled in. InitOneKeyHero, IncreaseAddHeroList and
 * ExitAddHeroList edit AddHeroList and the shared UIHeroPartyData objects, then rerun
 * InitAddHeroLuck and InitBattleCount before notifying. Entries that Init and the one-key layout
 * put in AddHeroList are the same objects held in AllHeroList, so a Position or isAdd change on
 * one shows in both.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameData;
using XTool;

/// <summary>
/// Singleton MonoBehaviour: the lists are created in Awake, so registering observers or loading
/// data before Awake has run fails on a null list.
/// </summary>
public class UIHeroPartyModel : MonoBehaviour, IHeroPartyModel
{
	#region Field Variable Definiton
    /// <summary>
    /// Sum of the lineup heroes' battle values, rebuilt from zero by InitBattleCount on every
    /// lineup change.
    /// </summary>
    public int TotalBattleCount
    {
        get { return totalBattleCount; }
        set { totalBattleCount = value; }
    }
	#endregion

	#region Monobehaviour
	/// <summary>
	/// Sets the static Instance, so whichever instance wakes last wins. The capacities 6 and 20
	/// only size the first allocation; the lists still grow past them.
	/// </summary>
	void Awake()
	{
        Instance = this;
        AllHeroList = new List<UIHeroPartyData>();
        HeroGroupList = new List<UIHeroPartyData>();
        AddHeroList = new List<UIHeroPartyData>(6);
        AddHeroLuckList = new List<PBLuckProperty>(20);
        partyObserver = new List<IHeroPartyObserve>();
        storageObserver = new List<IHeroStorageObserver>();
        luckObserver = new List<IHeroLuckObserver>();
        heroListObserver = new List<IHeroListObserver>();
	}

	/// <summary>
	/// Nulls every list and the static Instance, then disposes the shared HeroLuckFilter singleton.
	/// </summary>
	void OnDestroy()
    {
        ClearAll();
        HeroLuckFilter.Instance.Dispose();
        Resources.UnloadUnusedAssets();
    }
	#endregion

	#region Private Function
    /// <summary>
    /// Drops the references instead of clearing the lists; the Unregister methods check for null,
    /// so observers can still unregister after this runs.
    /// </summary>
    private void ClearAll()
    {
        Instance = null;
        AllHeroList = null;
        AddHeroList = null;
        AddHeroLuckList = null;
        partyObserver = null;
        storageObserver = null;
        luckObserver = null;
        heroListObserver = null;
        HeroGroupList = null;

    }

	#endregion

	#region Public Function

	
	/// <summary>
	/// The order matters: lineup matching looks heroes up in AllHeroList, luck filtering reads
	/// AddHeroList, and battle values use AddHeroLuckList. SetHeroGroupList(1) shows group 1 heroes
	/// and notifies list observers before party observers are told.
	/// </summary>
	public void Init()
    {
        InitAllHeroList();
        InitAddHeroList();
        InitAddHeroLuck();
        InitBattleCount();
        SetHeroGroupList(1);
        NoticeAllObserver();
    }

    #region 初始化数据

    /// <summary>
    /// Joins each server hero entry to its local config entry by item id. Level and battle come
    /// from the server, while name, seat (used as Group), icon, quality, type, camp and weapon come
    /// from config. If a config entry is missing it logs and returns, so heroes listed before it
    /// stay and the rest are skipped.
    /// </summary>
    private void InitAllHeroList()
    {
        if (GameManager.Instance == null)
        {
            return;
        }
        PBHeroInfoList heroInfo = GameManager.Instance.HeroInfoList;
        for (int i = 0, count = heroInfo.HeroListInfo.Count; i < count; i++)
        {
            // itemid is the config id; id is the per-instance server id stored as ServerID, which
            // every later lookup in this class matches on.
            int heroID = heroInfo.HeroListInfo[i].itemid;
            PBHeroItem heroItem = GameManager.Instance.LocalHero.heroList.Find((PBHeroItem a) => { return a.ID == heroID; });
            if (heroItem == null)
            {
                XDebug.LogError("阵型错误英雄数据错误，没有此英雄ID:" + heroID);
                return;
            }

            UIHeroPartyData data = new UIHeroPartyData();

            data.ID = heroID;
            data.ServerID = heroInfo.HeroListInfo[i].id;
            data.Lv = heroInfo.HeroListInfo[i].lv;
            data.Battle = heroInfo.HeroListInfo[i].currentBattleValue;

            data.Name = heroItem.Name;
            data.Group = heroItem.Seat;
            data.Icon = heroItem.Icon;
            data.Qulity = heroItem.Quality;
            data.Type = heroItem.Type;
            data.Camp = heroItem.Camp;
            data.Weapon = heroItem.Weapon;

            // Every hero starts out of the lineup at Position 0; InitAddHeroList then marks the
            // ones on the server lineup.
            data.isAdd = false;
            data.LuckID = new List<PBHeroLuck>(20);
            data.Position = 0;
            AllHeroList.Add(data);
            heroItem = null;
        }
        heroInfo = null;
    }


    /// <summary>
    /// Matches each server lineup entry to AllHeroList by ServerID, copies its slot, and adds that
    /// same object to AddHeroList. A null BattleHeroInfo leaves the lineup empty. An unmatched
    /// entry logs and stops, so only the heroes matched before it are in the lineup.
    /// </summary>
    private void InitAddHeroList()
    {
        if (GameManager.Instance == null)
        {
            return;
        }
        // Cleared first so repeated calls rebuild the lineup instead of appending to it.
        AddHeroList.Clear();
        PBBattleHero myBatteHero = GameManager.Instance.BattleHeroInfo;
        int index = 0;
        if (myBatteHero != null)
        {
            int battle = 0;
            for (int i = 0; i < myBatteHero.BattleHeroList.Count; i++)
            {
                index = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == myBatteHero.BattleHeroList[i].ID; });
                if (index >= 0)
                {
                    
                    AllHeroList[index].isAdd = true;
                    AllHeroList[index].Position = myBatteHero.BattleHeroList[i].Position;
                    
                    // Only heroes that carry luck entries get a new battle value from the whole
                    // server lineup; the others keep the value read in InitAllHeroList.
                    if (myBatteHero.BattleHeroList[i].luck.Count > 0)
                    {
                        battle = (int)HeroCommonFunctions.GetBattleValue( myBatteHero.BattleHeroList[i].ID,myBatteHero);
                        AllHeroList[index].LuckID.AddRange(myBatteHero.BattleHeroList[i].luck);
                        AllHeroList[index].Battle = battle;
                    }
                    AddHeroList.Add(AllHeroList[index]);
                }
                else
                {
                    XDebug.LogError("Error!! There Have not Add Hero in List:" + myBatteHero.BattleHeroList[i].ID);
                    return;
                }
            }

        }
    }

    /// <summary>
    /// With an empty lineup it returns early and AddHeroLuckList keeps whatever it held before.
    /// Otherwise HeroLuckFilter fills the list, by ref, with the luck properties active for the
    /// current lineup.
    /// </summary>
    private void InitAddHeroLuck()
    {
        if (AddHeroList.Count == 0)
        {
            return;
        }
        HeroLuckFilter.Instance.FilterLocalLuckForBattle(AddHeroList, ref AddHeroLuckList);

        // If no luck is active, every lineup hero's LuckID is emptied so no stale bonuses reach
        // the battle calculation.
        if (AddHeroLuckList.Count == 0)
        {
            for (int i = 0; i < AddHeroList.Count; i++)
            {
                AddHeroList[i].LuckID.Clear();
            }
        }
        foreach (PBLuckProperty temp in AddHeroLuckList)
        {
            XDebug.Log("Luck ID:" + temp.ID + ", name:" + temp.Name + ",icon" + temp.Icon);
        }
    }

    /// <summary>
    /// Rebuilds a PBBattleHero from the lineup's ServerIDs and slots and gives every hero the same
    /// full set of active luck IDs. Each hero's value from GetBattleValue is written back and added
    /// to TotalBattleCount. BattleHeroList grows inside the loop, so the call for hero i sees a
    /// lineup that holds only heroes 0 to i.
    /// </summary>
    private void InitBattleCount()
    {
        TotalBattleCount = 0;
        PBBattleHero currentHeroData = new PBBattleHero();
        for (int i = 0; i < AddHeroList.Count; i++)
        {
            PBBattleHeroList oneData = new PBBattleHeroList();
            oneData.ID = AddHeroList[i].ServerID;
            oneData.Position = AddHeroList[i].Position;
            currentHeroData.BattleHeroList.Add(oneData);
            currentHeroData.BattleHeroList[i].luck.Clear();
            // LuckID is rebuilt from AddHeroLuckList, replacing the server luck that
            // InitAddHeroList appended. Each PBHeroLuck object is shared by the hero's LuckID and
            // the battle data.
            AddHeroList[i].LuckID.Clear();
            for (int j = 0; j < AddHeroLuckList.Count; j++)
            {
                PBHeroLuck oneLuck = new PBHeroLuck();
                oneLuck.ID = AddHeroLuckList[j].ID;
                AddHeroList[i].LuckID.Add(oneLuck);
                currentHeroData.BattleHeroList[i].luck.Add(oneLuck);
            }
            int battle = (int)HeroCommonFunctions.GetBattleValue(currentHeroData.BattleHeroList[i].ID, currentHeroData);
            TotalBattleCount += battle;
            AddHeroList[i].Battle = battle;

            //同时修改HeroList的中的值
            int index = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == AddHeroList[i].ServerID; });
            if (index >= 0)
            {
                AllHeroList[index].Battle = AddHeroList[i].Battle;
            }

            XDebug.Log("-->1 ID:" + AddHeroList[i].Name + ",Battle:" + AddHeroList[i].Battle);
        }
    }
    #endregion

    #region 0 Key
    /// <summary>
    /// Auto-formation. It first takes every current hero out of the lineup and recomputes their
    /// battle values with no luck. It then splits all heroes into rows by Group and sorts each row
    /// by quality, then battle. Heroes are placed by a camp template, or by a default row fill.
    /// Luck, battle values and observers are refreshed afterward.
    /// </summary>
    public void InitOneKeyHero()
    {
        if (AllHeroList.Count == 0)
        {
            return;
        }
        PBBattleHero currentHeroData = new PBBattleHero();
        for (int i = 0; i < AddHeroList.Count; i++)
        {
            PBBattleHeroList oneData = new PBBattleHeroList();
            oneData.ID = AddHeroList[i].ServerID;
            oneData.Position = AddHeroList[i].Position;
            currentHeroData.BattleHeroList.Add(oneData);
            currentHeroData.BattleHeroList[i].luck.Clear();
            // The luck lists stay empty here, so the values written back leave out luck bonuses.
            int battle = (int)HeroCommonFunctions.GetBattleValue(currentHeroData.BattleHeroList[i].ID, currentHeroData);

            int index = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == AddHeroList[i].ServerID; });
            if (index >= 0)
            {
                AllHeroList[index].isAdd = false;
                AllHeroList[index].Battle = battle;
            }
        }
        AddHeroList.Clear();

		List<UIHeroPartyData> frontHeroList = new List<UIHeroPartyData>();
		List<UIHeroPartyData> mediumHeroList = new List<UIHeroPartyData>();
		List<UIHeroPartyData> backHeroList = new List<UIHeroPartyData>();

       

        #region 插入排序
		// Only Group values 1, 2 and 3 (front, medium, back) are collected; heroes with any other
		// Group are never auto-placed.
		foreach (UIHeroPartyData data in AllHeroList)
        {
            switch (data.Group)
            {
                case 1:
                    frontHeroList.Add(data);
                    break;
                case 2:
                    mediumHeroList.Add(data);
                    break;
                case 3:
                    backHeroList.Add(data);
                    break;
            }
        }

		// After sorting, each row runs from highest quality down and then from highest battle
		// down, with any hero still flagged isAdd moved to the front.
		SortGroupHeroList(frontHeroList);
		SortGroupHeroList(mediumHeroList);
		SortGroupHeroList(backHeroList);
        // Default fill, used when there are fewer than 5 heroes or a row is empty: up to 3 per row
        // and at most 5 in all, filled front, medium, back. Slots are 1-3 front, 4-6 medium, 7-9
        // back, and a row with one hero takes its middle slot. Example: 2 front, 1 medium, 4 back
        // gives slots 1, 2, then 5, then 7 and 8, where the count reaches 5.
        if (AllHeroList.Count < 5 || frontHeroList.Count == 0 || mediumHeroList.Count==0 || backHeroList.Count==0)
        {
            int count = 0;
            for (int i = 0; i < frontHeroList.Count && i < 3 && count < 5; i++)
            {
                count++;
                if (frontHeroList.Count == 1) { frontHeroList[i].Position = 2; }
                else {
                    frontHeroList[i].Position = 1 + i;
                }
                frontHeroList[i].isAdd = true;
                AddHeroList.Add(frontHeroList[i]);
            }
            for (int i = 0; i < mediumHeroList.Count && i < 3 && count < 5; i++)
            {
                count++;
                if (mediumHeroList.Count == 1) { mediumHeroList[i].Position = 5; }
                else {
                    mediumHeroList[i].Position = 4 + i;
                }
                mediumHeroList[i].isAdd = true;
                AddHeroList.Add(mediumHeroList[i]);
            }

            for (int i = 0; i < backHeroList.Count && i < 3 && count < 5; i++)
            {
                count++;
                if (backHeroList.Count == 1) { backHeroList[i].Position = 8; }
                else {
                    backHeroList[i].Position = 7 + i;
                }

                backHeroList[i].isAdd = true;
                AddHeroList.Add(backHeroList[i]);
            }
        }
        else {
            // Templates are checked in CampList order and the first whose Row1-Row3 minimums the
            // row sizes meet is used. CampArr is split on '|', and field m stands for slot m+1. A
            // "1" takes the next best hero of that row: fields 0-2 front, 3-5 medium, 6 and up
            // back.
            for (int i = 0; i < GameManager.Instance.LocalCamp.CampList.Count; i++)
            {
                string[] arr = GameManager.Instance.LocalCamp.CampList[i].CampArr.Split(new char[] { '|' });
                // This check is all that keeps frontHeroList[j] and the others in range, so a
                // template's Row counts must be at least the number of "1" marks in its fields for
                // each row.
                if (frontHeroList.Count >= GameManager.Instance.LocalCamp.CampList[i].Row1 && mediumHeroList.Count >= GameManager.Instance.LocalCamp.CampList[i].Row2 && backHeroList.Count >= GameManager.Instance.LocalCamp.CampList[i].Row3)
                {
                    int j = 0, k = 0, h = 0;
                    for (int m = 0; m < arr.Length; m++)
                    {
                        if (arr[m] == "1")
                        {
                            if (m <= 2)
                            {
                                frontHeroList[j].isAdd = true;
                                frontHeroList[j].Position = 1 + m;
                                AddHeroList.Add(frontHeroList[j]);
                                j++;
                            }
                            else if (m > 2 && m < 6)
                            {
                                mediumHeroList[k].isAdd = true;
                                mediumHeroList[k].Position = 1 + m;
                                AddHeroList.Add(mediumHeroList[k]);
                                k++;
                            }
                            else
                            {
                                backHeroList[h].isAdd = true;
                                backHeroList[h].Position = 1 + m;
                                AddHeroList.Add(backHeroList[h]);
                                h++;
                            }
                        }
                    }
                    break;
                }
            }
            //如果没有符合的阵型，那么就进行默认的顺序排列
            if (AddHeroList.Count == 0)
            {
                int count = 0;
                for (int i = 0; i < frontHeroList.Count && i < 3 && count < 5; i++)
                {
                    count++;
                    if (frontHeroList.Count == 1) { frontHeroList[i].Position = 2; }
                    else
                    {
                        frontHeroList[i].Position = 1 + i;
                    }
                  
                    frontHeroList[i].isAdd = true;
                    AddHeroList.Add(frontHeroList[i]);
                }
                for (int i = 0; i < mediumHeroList.Count && i < 3 && count < 5; i++)
                {
                    count++;
                    if (mediumHeroList.Count == 1) { mediumHeroList[i].Position = 5; }
                    else
                    {
                        mediumHeroList[i].Position = 4 + i;
                    }

                    mediumHeroList[i].isAdd = true;
                    AddHeroList.Add(mediumHeroList[i]);
                }

                for (int i = 0; i < backHeroList.Count && i < 3 && count < 5; i++)
				{
					count++;
					if(backHeroList.Count == 1){ backHeroList[i].Position = 8;}
                    else
                    {
                        backHeroList[i].Position = 7 + i;
                    }

                    backHeroList[i].isAdd = true;
                    AddHeroList.Add(backHeroList[i]);
                }
            }
        }
       
        #endregion



       
        // Copies each placed hero's slot and isAdd onto its AllHeroList entry, matched by
        // ServerID.
        for (int i = 0, count = AddHeroList.Count; i < count; i++)
        {
            int index = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == AddHeroList[i].ServerID; });
            if (index >= 0)
            {
                AllHeroList[index].isAdd = true;
                AllHeroList[index].Position = AddHeroList[i].Position;
            }
        }

        // Luck and battle values are refreshed for the new lineup before party observers are
        // notified.
        InitAddHeroLuck();
        InitBattleCount();
        NoticeAllObserver();
    }

    #endregion

    #region Observer

    /// <summary>
    /// Duplicates are ignored, so each observer is called once per notice.
    /// </summary>
    public void RegisterObserver(IHeroPartyObserve o)
    {
        if (partyObserver.Contains(o))
        {
            return;
        }
        partyObserver.Add(o);
    }
    /// <summary>
    /// The null check lets observers unregister safely after OnDestroy has nulled the list.
    /// </summary>
    public void UnRegisterObserver(IHeroPartyObserve o)
    {
        if (partyObserver == null) return;
        if (partyObserver.Contains(o))
        {
            partyObserver.Remove(o);
        }
    }
    public void RegisterObserver(IHeroLuckObserver o)
    {
        if (luckObserver.Contains(o))
        {
            return;
        }
        luckObserver.Add(o);
    }
    public void UnRegisterObserver(IHeroLuckObserver o)
    {
        if (luckObserver == null) return;
        if (luckObserver.Contains(o))
        {
            luckObserver.Remove(o);
        }
    }
    public void RegisterObserver(IHeroStorageObserver o)
    {
        if (storageObserver.Contains(o))
        {
            return;
        }
        storageObserver.Add(o);
    }
    public void UnRegisterObserver(IHeroStorageObserver o)
    {
        if (storageObserver == null) return;
        if (storageObserver.Contains(o))
        {
            storageObserver.Remove(o);
        }
    }
    public void RegisterObserver(IHeroListObserver o)
    {
        if (heroListObserver.Contains(o))
        {
            return;
        }
        heroListObserver.Add(o);
    }
    public void UnRegisterObserver(IHeroListObserver o)
    {
        if (heroListObserver == null) return;
        if (heroListObserver.Contains(o))
        {
            heroListObserver.Remove(o);
        }
    }
    /// <summary>
    /// Calls only the party observers; storage, luck and hero-list observers each have their own
    /// Notice method. An observer must not register or unregister inside its callback, because
    /// changing a List during foreach throws InvalidOperationException.
    /// </summary>
    public void NoticeAllObserver()
    {
        foreach (IHeroPartyObserve o in partyObserver)
        {
            o.UpdataHeroUI();
        }
    }
    public void NoticeStorageObserver()
    {
        foreach (IHeroStorageObserver o in storageObserver)
        {
            o.UpdataStorageUI();
        }
    }
    public void NoticeLuckObserver()
    {
        foreach (IHeroLuckObserver o in luckObserver)
        {
            o.UpdataLuckUI();
        }
    }
    public void NoticeHeroListObserver()
    {
        foreach (IHeroListObserver o in heroListObserver)
        {
            o.UpdataHeroListUI();
        }
    }
    #endregion

    #region ModelInit
    #region 通用函数
	/// <summary>
	/// Groups heroes into buckets by Qulity, sorts each bucket by Battle from high to low, and
	/// writes the buckets back in place from highest quality down. It then moves heroes with isAdd
	/// set to the front. Example: A(q3, 100, added), B(q4, 50), C(q3, 200) becomes B, C, A, then A,
	/// B, C. List.Sort is not stable, so heroes with equal Battle may come out in either order.
	/// </summary>
	private void SortGroupHeroList(List<UIHeroPartyData> groupList)
	{        
        Dictionary<int, List<UIHeroPartyData>> QuliytySortDic = new Dictionary<int, List<UIHeroPartyData>>();
        for (int i = 0, count = groupList.Count; i < count; i++)
        {
            if (QuliytySortDic.ContainsKey(groupList[i].Qulity))
            {
                QuliytySortDic[groupList[i].Qulity].Add(groupList[i]);
            }
            else
            {
                List<UIHeroPartyData> list = new List<UIHeroPartyData>();
                list.Add(groupList[i]);
                QuliytySortDic.Add(groupList[i].Qulity, list);
            }
        }
        foreach (KeyValuePair<int, List<UIHeroPartyData>> list in QuliytySortDic)
        {
            list.Value.Sort((UIHeroPartyData a, UIHeroPartyData b) =>
            {
                return (b.Battle.CompareTo(a.Battle));
            });
        }

        List<KeyValuePair<int, List<UIHeroPartyData>>> aimList = new List<KeyValuePair<int, List<UIHeroPartyData>>>(QuliytySortDic);
        aimList.Sort((KeyValuePair<int, List<UIHeroPartyData>> a, KeyValuePair<int, List<UIHeroPartyData>> b) =>
        {
            return (b.Key.CompareTo(a.Key));
        });



        QuliytySortDic.Clear();
        QuliytySortDic = null;
        groupList.Clear();

        foreach (KeyValuePair<int, List<UIHeroPartyData>> list in aimList)
        {
            groupList.AddRange(list.Value);
        }

        // FindAll and RemoveAll keep the relative order, so the added heroes stay sorted among
        // themselves at the front.
        List<UIHeroPartyData> isAddList = groupList.FindAll((UIHeroPartyData a) => { return (a.isAdd == true); });
        groupList.RemoveAll((UIHeroPartyData a) => { return (a.isAdd == true); });
        groupList.InsertRange(0, isAddList);
    }
    #endregion
  
   #region HeroList
    /// <summary>
    /// 0 selects every hero and 1-3 select one row; any other value leaves HeroGroupList empty.
    /// List observers are notified in every case.
    /// </summary>
    public void SetHeroGroupList(int group)
    {
        HeroGroupList.Clear();
        switch (group)
        {
            case 0:
                HeroGroupList.AddRange(AllHeroList);
                break;
			case 1:
				List<UIHeroPartyData> frontHeroList = AllHeroList.FindAll((UIHeroPartyData a) => { return (a.Group == 1); });
                HeroGroupList.AddRange(frontHeroList);
                break;
			case 2:
				List<UIHeroPartyData> mediumHeroList = AllHeroList.FindAll((UIHeroPartyData a) => { return (a.Group == 2); });
                HeroGroupList.AddRange(mediumHeroList);
                break;
			case 3:
				List<UIHeroPartyData> backHeroList = AllHeroList.FindAll((UIHeroPartyData a) => { return (a.Group == 3); });
                HeroGroupList.AddRange(backHeroList);
                break;
        }
        NoticeHeroListObserver();
    }

    /// <summary>
    /// Sorts HeroGroupList in place on each call, then copies it into the caller's list, which is
    /// cleared first and must not be null.
    /// </summary>
    public void LoadHeroGroupList(ref List<UIHeroPartyData> list)
    {
        list.Clear();
        SortGroupHeroList(HeroGroupList);
        list.AddRange(HeroGroupList);
    }
	
	/// <summary>
	/// True when at least one hero has Group 1.
	/// </summary>
	public bool isHasFrontHero()
	{
		List<UIHeroPartyData> frontHeroList = AllHeroList.FindAll((UIHeroPartyData a) => { return (a.Group == 1); });
		if(frontHeroList.Count > 0){
			return true;
		}
		return false;
	}
    /// <summary>
    /// The copy is shallow: the caller gets the same UIHeroPartyData objects, so edits to them
    /// change the model.
    /// </summary>
    public void LoadAllHeroList(ref List<UIHeroPartyData> list)
    {
        list.Clear();
        list.AddRange(AllHeroList);
    }
    #endregion

    #region AddHeroList
    /// <summary>
    /// Same shallow copy as LoadAllHeroList; the order is the order heroes were added, not their
    /// slot order.
    /// </summary>
    public void LoadAddHeroList(ref List<UIHeroPartyData> list)
    {
        list.Clear();
        list.AddRange(AddHeroList);
    }
    #endregion

    #region AddHeroLuckList
    /// <summary>
    /// Copies the active luck properties found by the last InitAddHeroLuck into the caller's list,
    /// which is cleared first.
    /// </summary>
    public void LoadAddHeroLuck(ref List<PBLuckProperty> list)
    {
        list.Clear();
        list.AddRange(AddHeroLuckList);
    }
    #endregion

    #region Battle
    /// <summary>
    /// Returns the total from the last InitBattleCount; it is not recomputed here.
    /// </summary>
    public void LoadAddHeroBattleCount(ref int value)
    {
        value = TotalBattleCount;
    }
    #endregion
    #endregion

    #region StorageUI_Controller
    #region Storage
    /// <summary>
    /// index is the target slot. If data is already in the lineup, it swaps slots with whatever
    /// lineup hero holds index, or else just moves there; then only storage and luck observers are
    /// notified. If data is new, any hero in that slot is removed and reset to Position 0, and data
    /// takes the slot. Example: data at slot 2, another hero at 5, index 5 leaves data at 5 and the
    /// other at 2.
    /// </summary>
    public void IncreaseAddHeroList(UIHeroPartyData data,int index)
    {
        if (AddHeroList.Contains(data))
        {
            int chage = AddHeroList.FindIndex((UIHeroPartyData a) => { return a.Position == index; });
            if (chage >= 0)
            {
                //如果点击的有英雄，且英雄存在于上阵英雄中，则交换位置
                //换表
                int originIndex = data.Position;
                // aim is found by data's old slot, so it is data's own entry; its slot is read
                // before either write.
                int aim = AddHeroList.FindIndex((UIHeroPartyData a) => { return a.Position == data.Position; });
                AddHeroList[aim].Position = index;
                AddHeroList[aim].isAdd = true;
                AddHeroList[chage].Position = originIndex;
                AddHeroList[chage].isAdd = true;
            }
            else
            {
                int aim = AddHeroList.FindIndex((UIHeroPartyData a) => { return a.Position == data.Position; });
                AddHeroList[aim].Position = index;
                AddHeroList[aim].isAdd = true;
            }
            InitAddHeroLuck();
            InitBattleCount();
            NoticeStorageObserver();
            NoticeLuckObserver();
        }
        else
        {
            int chage = AddHeroList.FindIndex((UIHeroPartyData a) => { return a.Position == index; });
            //点击的位置已经有了英雄
            if (chage >= 0)
            {
                //同时修改HeroList的中的值item
                int i = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == AddHeroList[chage].ServerID; });
                if (i >= 0)
                {
                    AllHeroList[i].Position = 0;
                    AllHeroList[i].isAdd = false;
                }

                AddHeroList.RemoveAt(chage);
                data.isAdd = true;
                data.Position = index;
                AddHeroList.Add(data);

            }
            //点击的位置没有英雄
            else
            {
                data.isAdd = true;
                data.Position = index;
                AddHeroList.Add(data);

                 //同时修改HeroList的中的值item
                int i = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == data.ServerID; });
                if (i >= 0)
                {
                    AllHeroList[i].Position = data.Position;
                    AllHeroList[i].isAdd = true;
                }
            }
            // The lineup size is not capped here; it grows by one whenever an empty slot is
            // picked.
            InitAddHeroLuck();
            InitBattleCount();
            NoticeAllObserver();
        }
    }

    /// <summary>
    /// Does nothing, not even a notice, when data is not in the lineup. Otherwise it resets the
    /// hero's AllHeroList entry and clears its parent. It then gives the hero a battle value from a
    /// one-hero lineup with no luck, so its listed value leaves out bonuses.
    /// </summary>
    public void ExitAddHeroList(UIHeroPartyData data) 
    {
        if (AddHeroList.Contains(data))
        {
            AddHeroList.Remove(data);

             //同时修改HeroList的中的值
                int i = AllHeroList.FindIndex((UIHeroPartyData a) => { return a.ServerID == data.ServerID; });
                if (i >= 0)
                {
                    AllHeroList[i].Position = 0;
                    AllHeroList[i].isAdd = false;
                    AllHeroList[i].parent=null;
                    PBBattleHero currentHeroData = new PBBattleHero();
                    PBBattleHeroList oneData = new PBBattleHeroList();
                    oneData.ID = data.ServerID;
                    oneData.Position = data.Position;
                    currentHeroData.BattleHeroList.Add(oneData);
                    currentHeroData.BattleHeroList[0].luck.Clear();
                    int battle = (int)HeroCommonFunctions.GetBattleValue(currentHeroData.BattleHeroList[0].ID, currentHeroData);
                    
                    AllHeroList[i].Battle = battle;
                }

            // The remaining lineup's luck and total are rebuilt, since removing a hero can turn
            // off luck bonuses.
            InitAddHeroLuck();
            InitBattleCount();
            NoticeAllObserver();

        }
    }
    #endregion
    #endregion
	#endregion

	#region Property
    /// <summary>
    /// The setter is private: only Awake and ClearAll set it, and destroying any instance clears
    /// it.
    /// </summary>
    private static UIHeroPartyModel _instance = null;
    public static UIHeroPartyModel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// One list per observer kind, each filled through its own Register overload and called by its
    /// own Notice method.
    /// </summary>
    private List<IHeroPartyObserve> partyObserver;
    private List<IHeroStorageObserver> storageObserver;
    private List<IHeroLuckObserver> luckObserver;
    private List<IHeroListObserver> heroListObserver;

    /// <summary>
    /// Every owned hero; the other two hero lists hold the same objects.
    /// </summary>
    private List<UIHeroPartyData> AllHeroList;
    /// <summary>
    /// The subset picked by the last SetHeroGroupList call; LoadHeroGroupList re-sorts it.
    /// </summary>
    private List<UIHeroPartyData> HeroGroupList;
    /// <summary>
    /// The current lineup; the placement code gives heroes slots 1 to 9 and uses 0 for heroes that
    /// are not placed.
    /// </summary>
    private List<UIHeroPartyData> AddHeroList;
    /// <summary>
    /// Luck properties active for the current lineup; its IDs are copied into every lineup hero's
    /// LuckID.
    /// </summary>
    private List<PBLuckProperty> AddHeroLuckList;
    private int totalBattleCount;

	#endregion

   
    
}
