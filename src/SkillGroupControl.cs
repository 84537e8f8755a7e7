/*
 * Builds one row of four skill slots on the skill page, reading which skill goes in each slot from
 * the SkillPageControl found in the scene. SkillGroupMessageControl clears the row and then takes
 * one of two paths. On the first showing of row 0 with skill type value 0, it fills slot 0 at once
 * and schedules DelayCreatSkill to add slots 1 to 3 one by one. Otherwise it fills all four slots
 * in one loop from the ID array that matches the page's current skill type. A slot gets the Skill
 * prefab set up from the owned skill entry, or the empty Prop 1 prefab when its ID is 0 or past
 * the array's end.
 */
using UnityEngine;
using GameData;
using XTool;

public class SkillGroupControl : MonoBehaviour
{
    /// <summary>
    /// 作用在创建技能图标，每个SkillGroup有四个 index为第几个
    /// </summary>
    public int index;
    private GameManager myGameManager;
    /// <summary>
    /// Number of the last slot built by the staggered path. DelayCreatSkill raises it before use,
    /// so starting from 0 its calls build slots 1, 2 and 3.
    /// </summary>
    private int num;
    /// <summary>
    /// Set in SkillGroupMessageControl; DelayCreatSkill reads SkillRankId from it, so it must be
    /// set before the first Invoke.
    /// </summary>
    private SkillPageControl myControl;
    // Use this for initialization
    void Start()
    {

    }
    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    void OnDestroy()
    {
        // References are dropped first so that UnloadUnusedAssets can free what only this object
        // held.
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    void ClearAll()
    {
        myGameManager = null;
        myControl = null;
    }
    void DelayCreatSkill()
    {
        num++;
        // The staggered path always reads SkillRankId, whatever the skill type; a slot past the
        // end of the array gets the empty prefab.
        if (myControl.SkillRankId.Length > num)
        {
            int skillId = myControl.SkillRankId[num];
            if (skillId != 0)
            {
                // Linear search of owned skills for this ID to get its Grade and Dress; if no
                // owned skill has this nonzero ID, the slot gets no object.
                for (int j = 0; j < myGameManager.SkillInfo.SkillList.Count; j++)
                {
                    if (myGameManager.SkillInfo.SkillList[j].ID == skillId)
                    {
                        GameObject obj = LoadPrefab("Prefabs/SkillSystem/Skill", this.transform);
                        // Slots are 196 units apart starting at -294, so slots 0 to 3 sit at x =
                        // -294, -98, 98 and 294, all at y = -25.
                        obj.transform.localPosition = new Vector3(-294 + num * 196, -25, 0);
                        CommonFunctionControl.AddTweenScale(obj, CommonFunctionControl.SurfaceType.Vertical_page);
                        obj.GetComponent<EachSkillMessageControl>().SetEachSkillBaseMessage(skillId, myGameManager.SkillInfo.SkillList[j].Grade, myGameManager.SkillInfo.SkillList[j].Dress);
                        break;
                    }
                }
            }
            else
            {
                GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                obj.transform.localPosition = new Vector3(-294 + num * 196, -25, 0);
                CommonFunctionControl.AddTweenScale(obj, CommonFunctionControl.SurfaceType.Vertical_page);
            }
        }
        else
        {
            GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
            obj.transform.localPosition = new Vector3(-294 + num * 196, -25, 0);
            CommonFunctionControl.AddTweenScale(obj, CommonFunctionControl.SurfaceType.Vertical_page);
        }
        // Reschedules itself every 0.05 seconds until num reaches 3, so the row fills in four
        // steps, each new slot with a scale tween.
        if (num < 3)
            Invoke("DelayCreatSkill", 0.05f);
    }

    /// <summary>
    /// 显示该技能组的技能图标
    /// </summary>
    public void SkillGroupMessageControl()
    {
        InitGameManager(GameManager.Instance);
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so the old children still exist while
            // the new ones are added in this call.
            Destroy(transform.GetChild(i).gameObject);
        }
        // The page is found by its instantiated name, so this method needs that panel in the
        // scene.
        myControl = GameObject.Find("SkillPanel(Clone)").GetComponent<SkillPageControl>();
        // isFrist is cleared below, so later calls and all other rows take the loop in the else
        // branch unless the page sets the flag again.
        if ((int)myControl.mySkillType == 0 && index == 0 && myControl.isFrist)
        {
            if (myControl.SkillRankId.Length > 0)
            {
                int skillId = myControl.SkillRankId[0];
                if (skillId != 0)
                {
                    for (int j = 0; j < myGameManager.SkillInfo.SkillList.Count; j++)
                    {
                        if (myGameManager.SkillInfo.SkillList[j].ID == skillId)
                        {
                            GameObject obj = LoadPrefab("Prefabs/SkillSystem/Skill", this.transform);
                            obj.transform.localPosition = new Vector3(-294, -25, 0);
                            CommonFunctionControl.AddTweenScale(obj, CommonFunctionControl.SurfaceType.Vertical_page);
                            obj.GetComponent<EachSkillMessageControl>().SetEachSkillBaseMessage(skillId, myGameManager.SkillInfo.SkillList[j].Grade, myGameManager.SkillInfo.SkillList[j].Dress);
                            break;
                        }
                    }
                }
                else
                {
                    GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                    obj.transform.localPosition = new Vector3(-294, -25, 0);
                    CommonFunctionControl.AddTweenScale(obj, CommonFunctionControl.SurfaceType.Vertical_page);
                }
            }
            else
            {
                GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                obj.transform.localPosition = new Vector3(-294, -25, 0);
                CommonFunctionControl.AddTweenScale(obj, CommonFunctionControl.SurfaceType.Vertical_page);
            }
            // The flag is cleared before the delayed calls start, so a refresh during the
            // staggered build does not start a second one.
            myControl.isFrist = false;
            Invoke("DelayCreatSkill", 0.05f);
        }
        else
        {
            // The row index picks a block of four IDs: index 2 covers j = 8 to 11, shown in slots
            // j minus 8. Unlike the staggered path, these slots get no scale tween.
            for (int j = index * 4; j < (index + 1) * 4; j++)
            {
                // The skill type picks the ID array: SkillRankId for All, baseSkillRankId for
                // Base, specialSkillRankId for Special. Any other type leaves the row empty, since
                // the old children were destroyed.
                switch (myControl.mySkillType)
                {
                    case SkillPageControl.SkillType.All:
                        if (j < myControl.SkillRankId.Length)
                        {
                            int skillId = myControl.SkillRankId[j];
                            if (skillId != 0)
                            {
                                for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
                                {
                                    if (myGameManager.SkillInfo.SkillList[i].ID == skillId)
                                    {
                                        GameObject obj = LoadPrefab("Prefabs/SkillSystem/Skill", this.transform);
                                        obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                                        obj.GetComponent<EachSkillMessageControl>().SetEachSkillBaseMessage(skillId, myGameManager.SkillInfo.SkillList[i].Grade, myGameManager.SkillInfo.SkillList[i].Dress);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                                obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                            }
                        }
                        else
                        {

                            GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                            obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                        }
                        break;
                    case SkillPageControl.SkillType.Base:
                        if (j < myControl.baseSkillRankId.Length)
                        {
                            int skillId = myControl.baseSkillRankId[j];
                            if (skillId != 0)
                            {
                                for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
                                {
                                    if (myGameManager.SkillInfo.SkillList[i].ID == skillId)
                                    {
                                        GameObject obj = LoadPrefab("Prefabs/SkillSystem/Skill", this.transform);
                                        obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                                        obj.GetComponent<EachSkillMessageControl>().SetEachSkillBaseMessage(skillId, myGameManager.SkillInfo.SkillList[i].Grade, myGameManager.SkillInfo.SkillList[i].Dress);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                                obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                            }
                        }
                        else
                        {

                            GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                            obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                        }
                        break;
                    case SkillPageControl.SkillType.Special:
                        if (j < myControl.specialSkillRankId.Length)
                        {
                            int skillId = myControl.specialSkillRankId[j];
                            if (skillId != 0)
                            {
                                for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
                                {
                                    if (myGameManager.SkillInfo.SkillList[i].ID == skillId)
                                    {
                                        GameObject obj = LoadPrefab("Prefabs/SkillSystem/Skill", this.transform);
                                        obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                                        obj.GetComponent<EachSkillMessageControl>().SetEachSkillBaseMessage(skillId, myGameManager.SkillInfo.SkillList[i].Grade, myGameManager.SkillInfo.SkillList[i].Dress);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                                obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                            }
                        }
                        else
                        {
                            GameObject obj = LoadPrefab("Prefabs/PropPage/Prop 1", this.transform);
                            obj.transform.localPosition = new Vector3(-294 + (j - index * 4) * 196, -25, 0);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Loads the prefab from Resources by path and instantiates it under parent with zero rotation
    /// and unit scale. The position copied from this object is only a starting value, which every
    /// caller overwrites.
    /// </summary>
    GameObject LoadPrefab(string name, Transform parent)
    {
        GameObject go = Resources.Load(name) as GameObject;
        GameObject obj = Instantiate(go) as GameObject;
        obj.transform.parent = parent;
        obj.transform.localPosition = this.gameObject.transform.localPosition;
        obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        obj.transform.localScale = Vector3.one;
        return obj;
    }
}
