/*
 * Selects which entries of the game's local luck list apply to a given lineup of heroes.
 * FilterLocalLuckForBattle copies the lineup into the singleton, clears the result list and hands
 * that same list back through its ref parameter. It then splits each luck entry's Need string on
 * '|' and dispatches on the first field to one check per condition type. Each check reads the
 * lineup from the shared field and, when it passes, appends the luck entry at the same index to
 * the shared result list. Because results live in the singleton, the list handed out by one call
 * is cleared and refilled by the next.
 */
using System;
using XTool;
using System.Collections.Generic;
using GameData;

public class HeroLuckFilter
{ 
	/// <summary>
	/// Copy of the lineup from the latest call; the check methods read it here instead of taking it
	/// as a parameter.
	/// </summary>
	private  List<UIHeroPartyData>  addHeroList;
    /// <summary>
    /// Result list given to callers by reference and reused across calls.
    /// </summary>
    private List<PBLuckProperty> saveLuckList; 

    public static readonly HeroLuckFilter Instance = new HeroLuckFilter();

    private HeroLuckFilter()
    {
        addHeroList = new List<UIHeroPartyData>();
        saveLuckList = new List<PBLuckProperty>();
    }

    /// <summary>
    /// FilterLocalLuckForBattle recreates both lists when it finds them null, so the instance can
    /// still be used after this.
    /// </summary>
    public void Dispose()
    {
        addHeroList = null;
        saveLuckList = null;
    }

    /// <summary>
    /// The caller's list variable is replaced by the internal list, so it changes again when this
    /// method is next called.
    /// </summary>
    public void FilterLocalLuckForBattle(List<UIHeroPartyData> addHeroList,ref List<PBLuckProperty> saveLuckList )
    {
        if (this.addHeroList == null)
            this.addHeroList = new List<UIHeroPartyData>();  
        if (this.saveLuckList == null)
            this.saveLuckList = new List<PBLuckProperty>(); 

        this.addHeroList.Clear();
        this.saveLuckList.Clear();

        this.addHeroList.AddRange(addHeroList);
        // Assigned before filtering, so entries the checks add afterwards appear in the caller's
        // list.
        saveLuckList = this.saveLuckList;

        string str = string.Empty;
        var luckList = GameManager.Instance.LocalLuck;       
        
        // The loop index is passed down so each check can fetch the matching entry from the same
        // list. Example: Need "2|3:2" splits to type 2, and the weapon check reads "3:2".
        for (int i = 0; i < luckList.luckList.Count; i++)
        {
            str = luckList.luckList[i].Need;
            var Needs = str.Split('|');
            // int.Parse throws on a non-numeric type field, which ends the whole pass.
            int needType = int.Parse(Needs[0]);
            FilterNeedCondition(i, needType, Needs);
        }
    }


    void FilterNeedCondition(int index,int needType,string[] needs)
    {
        switch (needType)
        {
            case 1:
                FilterHeroHome(index, needs);
                break;
            case 2:
                FilterHeroWeapon(index, needs);
                break;
            case 3:
                FilterBatterParty(index,needs);
                break;
            case 4:
                FilterHeroQuality(index, needs);
                break;
            case 5:
                FilterHeroID(index, needs);
                break;
            // Types other than 1 to 5 add nothing.
            default: break;
        }
    }

    /// <summary>
    /// needs[1] is "camp:count". It passes only with exactly count heroes, all in that camp.
    /// Example: "1|2:3" needs three heroes, each with Camp 2; a fourth hero or another camp fails.
    /// </summary>
    void FilterHeroHome(int index, string[] needs)
    {
        var heroAttrib = needs[1].Split(':');
        int camp = int.Parse(heroAttrib[0]);
        int count = int.Parse(heroAttrib[1]);

        if (addHeroList.Count == count)
        {
            for (int i = 0; i < addHeroList.Count; i++)
            {
                if (addHeroList[i].Camp != camp)
                    return;
            }

            var luck = GameManager.Instance.LocalLuck.luckList[index];          
            saveLuckList.Add(luck);
        }
    }

    /// <summary>
    /// needs[1] is "weapon:count". It passes when at least count heroes carry that weapon, and
    /// extra heroes are allowed. Example: "2|4:2" with weapons 4, 4, 1 gives counter 2, so the
    /// entry is added.
    /// </summary>
    void FilterHeroWeapon(int index,string[] needs)
    {
        var heroAttrib = needs[1].Split(':');
        int weapon = int.Parse(heroAttrib[0]);
        int count = int.Parse(heroAttrib[1]);
        int counter = 0;

        if (addHeroList.Count >= count)
        {
            for (int i = 0; i < addHeroList.Count; i++)
            {
                if (addHeroList[i].Weapon == weapon)
                {
                    counter++;
                }
            }

            if (counter < count)
                return;

            var luck = GameManager.Instance.LocalLuck.luckList[index];
            saveLuckList.Add(luck);
        }
    }

    /// <summary>
    /// Fields after the first are per-position flags, and empty fields read as 0. Example: "3|1||1"
    /// gives needIndex {3,1,0,1} and a required count of 2. Heroes at positions 1 and 3 pass, but a
    /// hero at position 2 fails.
    /// </summary>
    void FilterBatterParty(int index, string[] needs)
    {
        int[] needIndex = new int[needs.Length];

        for (int i = 0; i < needIndex.Length; i++)
        {
            if (needs[i] == string.Empty)
                needIndex[i] = 0;
            else
            {
                needIndex[i] = int.Parse(needs[i]);
            }
        }

        int counter = 0;
        // Starts at 1 because field 0 holds the condition type.
        for (int i = 1; i < needIndex.Length; i++)
        {
            counter += needIndex[i] == 1 ? 1 : 0;
        }
        //布阵武将数量和 条件需要的总和相等
        if (addHeroList.Count == counter)
        {
            // Each hero's Position indexes needIndex directly, so any hero on an unflagged
            // position rejects the entry.
            for (int i = 0; i < addHeroList.Count; i++)
            {
                int pos = addHeroList[i].Position;
                if (needIndex[pos] == 0)
                    return;
            }

            var luck = GameManager.Instance.LocalLuck.luckList[index];
            saveLuckList.Add(luck);
        }
    }

    /// <summary>
    /// Passes only with exactly count heroes, all of that quality, using the same "quality:count"
    /// layout as the camp check.
    /// </summary>
    void FilterHeroQuality(int index, string[] needs)
    {
        var heroAttrib = needs[1].Split(':');
        //不同品质
        int quality = int.Parse(heroAttrib[0]);
        int count = int.Parse(heroAttrib[1]);

        if (addHeroList.Count == count)
        {
            for (int i = 0; i < addHeroList.Count; i++)
            {
                if (addHeroList[i].Qulity != quality)
                    return;
            }

            var luck = GameManager.Instance.LocalLuck.luckList[index];
            saveLuckList.Add(luck);
        }
    }


    /// <summary>
    /// needs[1] is a ':'-separated ID list. Every ID must be in the lineup, and other heroes are
    /// allowed. Example: "5|101:205" passes when both IDs are present.
    /// </summary>
    void FilterHeroID(int index, string[] needs)
    {
        var heroIDs = needs[1].Split(':');

        // A lineup shorter than the ID list cannot hold them all, so the entry is skipped.
        if (addHeroList.Count >= heroIDs.Length)
        {
            for (int i = 0; i < heroIDs.Length; i++)
            {
                int heroID = int.Parse(heroIDs[i]);
                int temp = addHeroList.FindIndex(a => a.ID == heroID);
                if (temp < 0)
                    return;
            }

            var luck = GameManager.Instance.LocalLuck.luckList[index];
            saveLuckList.Add(luck);
        }
    }
}
