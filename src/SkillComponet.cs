/*
 * Keeps an actor's list of skills and picks which one to use. Init stores the actor data whose
 * ActorLevel gates skill choice, AddSkillItem fills the list, and CaculateSkillParameters then
 * derives each skill's level-scaled values and level limit, writing the structs back into the
 * list. Lookups search by TigerType or ItemID and return a default struct when nothing matches;
 * GetRandomSkill draws among TigerType 2 skills and falls back to the TigerType 5 skill.
 * Destroying the component nulls the list, after which AddSkillItem ignores new items.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using BattleSystem;
using JalbeRex;
using XTool;

/// <summary>
/// 技能组件
/// </summary>
public class SkillComponet: MonoBehaviour
{
    private SkillComponentStruct _struct;
    [SerializeField]
    private List<ActorSkillStruct> _skillList = new List<ActorSkillStruct>();

    void Start()
    {

    }

    public void Init(SkillComponentStruct skillStruct)
    {
        _struct = skillStruct;
    }

    void OnDestroy()
    {
        ClearAll();
    }

    void ClearAll()
    {
        _skillList.Clear();
        _skillList = null;
    }

    /// <summary>
    /// 初始化设置
    /// </summary>
    public void Init()
    {
    }

   
    //计算技能相关参数
    public void CaculateSkillParameters()
    {
        if (_skillList != null)
        {
            for (int i = 0; i < _skillList.Count; i++)
            {
                ActorSkillStruct tempStruct = _skillList[i];
                // Each value grows linearly from level 1: at Level 3 with UpEffVal 10 and EffVal
                // 50, k3 is 2*10+50 = 70.
                tempStruct.k3 = (tempStruct.Level - 1) * tempStruct.skillItem.UpEffVal + tempStruct.skillItem.EffVal;
                tempStruct.k6 = (tempStruct.Level - 1) * tempStruct.skillItem.UpEffMaxHp + tempStruct.skillItem.EffMaxHp;
                tempStruct.k7 = (tempStruct.Level - 1) * tempStruct.skillItem.UpEffHp + tempStruct.skillItem.EffHp;
                tempStruct.k8 = (tempStruct.Level - 1) * tempStruct.skillItem.UpLoseHp + tempStruct.skillItem.EffLoseHp;

                //上面用tempStruct是因为structure的类型值在调用本次函数时发生了变化
              
                tempStruct.LimitLevel = getLimitLevel(tempStruct.ItemID%10);
                // The list indexer returns a copy of the struct, so the changes only take effect
                // once assigned back here; LimitLevel above comes from the last digit of ItemID,
                // so ItemID 1234 gives 4 and a limit of 30.
                _skillList[i] = tempStruct;
            }
        }
    }

    /// <summary>
    /// 临时解决方法  用于判断  等级追加部分  因为4阶技能开放等级怪物无法取到之故  2014.7.15
    /// </summary>
    /// <param name="numb"></param>
    /// <returns></returns>
    int getLimitLevel(int numb)
    {
        // Digits 1 and 2, and any digit other than 3 or 4, give 0, so those skills have no level
        // requirement; 3 gives 3 and 4 gives 30.
        int limitLevel = 0;
        switch (numb)
        {
            case 1:
                limitLevel = 0;
                break;
            case 2:
                limitLevel = 0;
                break;
            case 3:
                limitLevel = 3;
                break;
            case 4:
                limitLevel = 30;
                break;
            default:
                break;
        }
        return limitLevel;
    }
    #region //拥有者组件移除

    public void Remove()
    {
        // Destroys only this component, not its GameObject; OnDestroy then clears and nulls the
        // list.
        Destroy(this);
    }
    #endregion

    #region //获取buff信息
    public void AddSkillItem(ActorSkillStruct item)
    {
        if (_skillList != null)
        {
            _skillList.Add(item);
        }
    }
    public List<ActorSkillStruct> SkillList
    {
        get { return _skillList; }
        set { _skillList = value; }
    }

    /// <summary>
    /// 获取类型为type的技能
    /// </summary>
    /// <param name="type">1 代表用普通技能    2 代表高级技能      5   代表普通攻击</param>
    /// <returns></returns>
    public ActorSkillStruct GetSkillItemWithTigerType(int type)
    {
        if (_skillList != null)
        {
            // Find returns the first match, or a default struct when no skill has that TigerType.
            return _skillList.Find(a => a.skillItem.TigerType == type);
        }
        Debug.LogError("ActorSkillStruct is null");
        return default(ActorSkillStruct);
    }

    /// <summary>
    /// 获取普通攻击技能，TigerType为5的技能
    /// </summary>
    /// <returns></returns>
    public ActorSkillStruct GetNormalSkill()
    {
        return GetSkillItemWithTigerType(5);
    }

    /// <summary>
    /// 为了玩家手动输入技能的医疗方便，追加此接口   2014.7.24
    /// </summary>
    /// <returns></returns>
    public ActorSkillStruct GetPlayerSkill()
    {
        return GetSkillItemWithTigerType(1);
    }

    /// <summary>
    /// 获得随机技能，用于获取怪物释放技能
    /// </summary>
    /// <returns></returns>
    public ActorSkillStruct GetRandomSkill()
    {
        var tempSkill = _skillList.FindAll(a => a.skillItem.TigerType == 2);
        
        if (tempSkill != null && tempSkill.Count > 0)
        {
            // With 3 candidates the limit is 33, so a roll of 34 to 99 passes, 66 of 100; a single
            // candidate uses 50, giving 49 of 100, since Range with ints never returns 100.
            int limitNumber = 50;
            if (tempSkill.Count > 1)
            {
                limitNumber = (int) (100/tempSkill.Count);
            }
            for (int i = 0; i < tempSkill.Count; i++)
            {
                int tempNumber =  UnityEngine.Random.Range(0, 100);
                if (tempNumber > limitNumber)
                {
                    // Candidates are tried in list order and the first one that passes both the
                    // roll and the level limit wins; if none does, the normal attack is returned.
                    if (_struct.ActorLevel >= tempSkill[i].LimitLevel)
                    {
                        return tempSkill[i];
                    }
                }
            }
        }
        else
        {
            return GetNormalSkill();
        }
        
        return GetNormalSkill();
    }

    /// <summary>
    /// 根据技能ID获取技能
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public ActorSkillStruct GetSkillWithSkillItem(int itemID)
    {

        for (int i = 0; i < _skillList.Count; i++)
        {
            ActorSkillStruct tempStruct = _skillList[i];
            XDebug.Log(tempStruct.ItemID);
        }
        if (_skillList != null)
        {
            return _skillList.Find(a => a.ItemID == itemID);
        }
        Debug.LogError("ActorSkillStruct is null");
        return default(ActorSkillStruct);
    }
    #endregion
}
