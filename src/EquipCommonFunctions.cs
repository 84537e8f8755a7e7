using UnityEngine;
using System.Collections.Generic;
using System;
using GameData;
/// <summary>
/// 通用功能类
/// </summary>
public class EquipCommonFunctions :GameBehaviour
{
	#region 初始化
	
    /// <summary>
    /// Colour channels are written on a 0–255 scale and divided by this in SetColor to get Unity's
    /// 0–1 range.
    /// </summary>
    private const float colorStandard = 255;//颜色基准值
	/// <summary>
	/// 系统消息提示
	/// </summary>
    public UnityEngine.Vector4 fontColor;//消息提示颜色
	public string[] partType = {"武器", "头盔", "衣服", "帽子", "腰带", "饰品", "法典", "宝石", "盾牌","其他"};
    //装备名称
    /// <summary>
    /// 详情页装备名称颜色
    /// </summary>
    public UnityEngine.Vector4 equipNameColor = new Vector4(255, 255, 255, colorStandard);
    /// <summary>
    /// 详情页装备属性名称颜色
    /// </summary>
    public UnityEngine.Vector4[] equipNameLeftColor = {new Vector4(174, 174, 174, colorStandard),new Vector4(168, 255, 0, colorStandard),new Vector4(0, 180, 255, colorStandard), new Vector4(255, 124, 0, colorStandard)};
    public UnityEngine.Vector4 equipNameRightColor = new Vector4(255, 255, 255, colorStandard);
	/// <summary>
	/// Icon框颜色
	/// </summary>
    public Color IconColorFrame;
	/// <summary>
	/// 品质底色
	/// </summary>
    public string GradeColorFrame;
	/// <summary>
	/// 品质文字
	/// </summary>
    public string Gradetxt;
	
	#endregion
	
	#region 本地局部变量
	/// <summary>
	/// Shared scratch buckets for one quality tier each, filled by GetListBySortType and drained by
	/// GetGradeAndBattleEquipList; because they are static, only one sort can run at a time.
	/// </summary>
	private static List<PBEquipListStruct> FirstGrade = new List<PBEquipListStruct>();
	private static List<PBEquipListStruct> SecondGrade = new List<PBEquipListStruct>();
	private static List<PBEquipListStruct> ThirdGrade = new List<PBEquipListStruct>();
	private static List<PBEquipListStruct> FourthGrade= new List<PBEquipListStruct>();
	#endregion	
	
	#region 装备排序
	/// <summary>
	/// 按品质，战斗力排序
	/// </summary>
	/// <param name='localEquipList'>
	/// Local equip list.
	/// </param>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static void GetSoredEquipList(List<PBEquipListStruct> localEquipList, EquipListType type)
	{
		// Only the target list picked by type is cleared, so sorting one category leaves the other
		// sorted lists as they were.
		if ((GetExcelLocalStruct.SortedEquipList.Count) != 0 && type == EquipListType.Total)
			GetExcelLocalStruct.SortedEquipList.Clear();
		if ((GetExcelLocalStruct.SortedAttackInfoList.Count) != 0 && type == EquipListType.Attack)
			GetExcelLocalStruct.SortedAttackInfoList.Clear();
		if ((GetExcelLocalStruct.SortedDefenceInfoList.Count) != 0 && type == EquipListType.Denfence)
			GetExcelLocalStruct.SortedDefenceInfoList.Clear();
		if ((GetExcelLocalStruct.SortedLifeInfoList.Count) != 0 && type == EquipListType.Life)
			GetExcelLocalStruct.SortedLifeInfoList.Clear();
		//根据装备是否已被装备排序
		List<PBEquipListStruct> sortGradeOut =GetListBySortType(SortType.SortType_IsEquip, 1, localEquipList);
		// Equipped items go through first, so they come out ahead of unequipped ones in the target
		// list. Value 1 here selects any non-zero isequiped, and 0 selects only exact zero.
		List<PBEquipListStruct> sortGradeIn = GetListBySortType(SortType.SortType_IsEquip,0, localEquipList);
		//根据等级排序
		GetGradeAndBattleEquipList(sortGradeOut, type);
		GetGradeAndBattleEquipList(sortGradeIn, type);
	}
	/// <summary>
	/// 根据装備等級排序
	/// </summary>
	/// <param name='list'>
	/// List.
	/// </param>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static void GetGradeAndBattleEquipList(List<PBEquipListStruct> list, EquipListType type)
	{
		// The buckets still hold the previous group's items, so they must be emptied before
		// refilling; without this, the equipped items would be appended a second time after the
		// unequipped ones.
		if(FirstGrade.Count !=0 )
			FirstGrade.Clear();
		if(SecondGrade.Count !=0)
			SecondGrade.Clear();
		if(ThirdGrade.Count !=0)
			ThirdGrade.Clear();
		if(FourthGrade.Count!=0)
			FourthGrade.Clear();
		//根据化等级排序
		GetListBySortType(SortType.SortType_IsHigeGrade, 0, list);
		//根据攻击力排序
		GetDiffentTypeEquipList(FirstGrade, type);
		// Buckets are drained from quality 4 down to 1, so higher quality comes first within each
		// equipped group.
		GetDiffentTypeEquipList(SecondGrade, type);
		GetDiffentTypeEquipList(ThirdGrade, type);
		GetDiffentTypeEquipList(FourthGrade, type);
			
	}
	/// <summary>
	/// 根据装备类型排序
	/// </summary>
	/// <param name='list'>
	/// List.
	/// </param>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static void GetDiffentTypeEquipList(List<PBEquipListStruct> list,EquipListType type)
	{
		// The items come back ordered by BattleValue, highest first, and are appended to the
		// chosen list. A type outside the four cases appends nothing.
		List<PBEquipListStruct> sortList=GetListBySortType(SortType.SortType_IsHigeAttack,0,list);
		for (int i=0;i<sortList.Count;i++)
		{
			switch(type)
			{
			case EquipListType.Total:
				GetExcelLocalStruct.SortedEquipList.Add(sortList[i]);
				break;

			case EquipListType.Attack:
				GetExcelLocalStruct.SortedAttackInfoList.Add(sortList[i]);
				break;

			case EquipListType.Denfence:
				GetExcelLocalStruct.SortedDefenceInfoList.Add(sortList[i]);
				break;

			case EquipListType.Life:
				GetExcelLocalStruct.SortedLifeInfoList.Add(sortList[i]);
				break;
			}				
		}	
	}
	#endregion
	

	#region 寻找gameobject
	
	/// <summary>
	/// Finds the object by path.
	/// </summary>
	/// <returns>
	/// The object by path.
	/// </returns>
	/// <param name='path'>
	/// Path.
	/// </param>
	public GameObject FindObjectByPath(string path)
    {
        return GameObject.Find(path);
    }
	
	#endregion
	#region 根据装备id获取装备属性值
	/// <summary>
	/// 获取基础值
	/// </summary>
	/// <returns>
	/// The equip base property.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public static float GetEquipBaseProperty(int id)
	{
		float result =  0;
		PBEquipListStruct result1 = GetExcelLocalStruct.GetPBEquipListStructByID(id);
		PBEquipItem result2 = GetExcelLocalStruct.GetPBEquipItem(result1.itemid);
		switch(result2.Type)
		{
			case 1:
			// The stat is interpolated between the item's min and max by equipQuality; for
			// example, min 100, max 200 and quality 0.5 give 150. A Type outside 1–5 yields 0.
			result = result2.HpMin + result1.equipQuality * (result2.HpMax - result2.HpMin);
			break;
		
		case 2:
			result = result2.PhyAckMin + result1.equipQuality * (result2.PhyAckMax - result2.PhyAckMin);
			break;
		
		case 3:
			result = result2.MagAckMin + result1.equipQuality * (result2.MagAckMax - result2.MagAckMin);
			break;
		
		case 4:
			result = result2.PhyDeeMin  + result1.equipQuality * (result2.PhyDeeMax - result2.PhyDeeMin);
			break;
		
		case 5:
			result = result2.MagDeeMin + result1.equipQuality * (result2.MagDeeMax - result2.MagDeeMin);
			break;
		}
		return result;
	}
	/// <summary>
	/// Gets the equip base property.
	/// </summary>
	/// <returns>
	/// The equip base property.
	/// </returns>
	/// <param name='equipstruct'>
	/// Equipstruct.
	/// </param>
	public static float GetEquipBaseProperty(PBEquipListStruct equipstruct)
	{
		float result = 0;
		
		// This matches the id overload but takes the owned record directly and skips the lookup by
		// id.
		PBEquipItem result2 = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
		switch(result2.Type)
		{
			case 1:
			result = result2.HpMin + equipstruct.equipQuality * (result2.HpMax - result2.HpMin);
			break;
		
		case 2:
			result = result2.PhyAckMin + equipstruct.equipQuality * (result2.PhyAckMax - result2.PhyAckMin);
			break;
		
		case 3:
			result = result2.MagAckMin + equipstruct.equipQuality * (result2.MagAckMax - result2.MagAckMin);
			break;
		
		case 4:
			result = result2.PhyDeeMin  + equipstruct.equipQuality * (result2.PhyDeeMax - result2.PhyDeeMin);
			break;
		
		case 5:
			result = result2.MagDeeMin + equipstruct.equipQuality * (result2.MagDeeMax - result2.MagDeeMin);
			break;
		}
		return (result);
	}

	/// <summary>
	/// Gets the grow value.
	/// </summary>
	/// <returns>
	/// The grow value.
	/// </returns>
	/// <param name='equip'>
	/// Equip.
	/// </param>
	/// <param name='qualityX'>
	/// Quality x.
	/// </param>
	public static float GetGrowValue(PBEquipItem equip, float qualityX)
    {
        float result = 0;
        // This is the same linear interpolation as the base stat; for example, GrowMin 4, GrowMax
        // 12 and quality 0.25 give 6.
        result = equip.GrowMin + qualityX * (equip.GrowMax - equip.GrowMin);
        return result;
    }
	/// <summary>
	/// Gets the base equip value.
	/// </summary>
	/// <returns>
	/// The base equip value.
	/// </returns>
	/// <param name='grade'>
	/// Grade.
	/// </param>
	/// <param name='id'>
	/// Identifier.
	/// </param>
    public static float GetBaseEquipValue(int grade, int id)
    {
		PBEquipListStruct equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(id);
       	PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        float result = 0;
        float grow = GetGrowValue(equip, equipstruct.equipQuality);
        // This works out to base + (grade - 1) * grow, so grade 1 returns the bare base value; for
        // example, base 150, grow 10 and grade 5 give 190.
        result = GetEquipBaseProperty(id) + grade * grow - grow;
        return result;
    }
	/// <summary>
	/// Gets the base equip value.
	/// </summary>
	/// <returns>
	/// The base equip value.
	/// </returns>
	/// <param name='grade'>
	/// Grade.
	/// </param>
	/// <param name='equipstruct'>
	/// Equipstruct.
	/// </param>
	public static float GetBaseEquipValue(int grade, PBEquipListStruct equipstruct)
    {
		PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
		float result = 0;
        float grow = GetGrowValue(equip, equipstruct.equipQuality);
        // The grade arithmetic is the same as in the id overload: base + (grade - 1) * grow.
        result = GetEquipBaseProperty(equipstruct) + grade * grow-grow;
        return result;
    }
	
	/// <summary>
	/// Gets the type of the base.
	/// </summary>
	/// <returns>
	/// The base type.
	/// </returns>
	/// <param name='equip'>
	/// Equip.
	/// </param>
	public string GetBaseType(PBEquipItem equip)
    {
        // A Type outside 1–5 returns null.
        string result = null;
        switch (equip.Type)
        {
            case 1:
                result = "生命";
                break;
            case 2:
                result = "攻击";
                break;
            case 3:
                result = "法强";
                break;
            case 4:
                result = "物防";
                break;
            case 5:
                result = "法抗";
                break;
        }
        return result;
    }
	
	#region 排序
	public enum SortType
	{
		/// <summary>
		/// 是否已装备
		/// </summary>
		SortType_IsEquip,
		/// <summary>
		/// 按品质
		/// </summary>
		SortType_IsHigeGrade,
		/// <summary>
		/// 按攻击力
		/// </summary>
		SortType_IsHigeAttack
	}
	/// <summary>
	/// Gets the list by sort type.
	/// </summary>
	/// <returns>
	/// The list by sort type.
	/// </returns>
	/// <param name='type'>
	/// Type.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	/// <param name='list'>
	/// List.
	/// </param>
	public static List<PBEquipListStruct> GetListBySortType(SortType type, int value, List<PBEquipListStruct> list)
    {
        List<PBEquipListStruct> ListResult = new List<PBEquipListStruct>();
        switch (type)
        {
            case SortType.SortType_IsEquip:
            {
                // Value 0 keeps only items whose isequiped is exactly 0, and any other value keeps
                // every item with a non-zero isequiped.
                if (value == 0)
				{
					for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].isequiped == value)
                        {
                            ListResult.Add(list[i]);
                        }
                    }	
				}
                else
				{
					for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].isequiped != 0)
                        {
                            ListResult.Add(list[i]);
                        }
                    }
				}
                break;
            }
		 case SortType.SortType_IsHigeGrade:
            {
				
                // Items whose Quality is not 1–4 fall into no bucket and drop out of the sorted
                // lists entirely. The returned list stays empty for this case.
                for (int i = 0; i < list.Count; i++)
                {
                    PBEquipItem equip = GetExcelLocalStruct.GetPBEquipItem(list[i].itemid);
                    if (equip.Quality == 4)
                    {
                        FirstGrade.Add(list[i]);
                    }
                    else if (equip.Quality == 3)
                    {
                        SecondGrade.Add(list[i]);
                    }
                    else if (equip.Quality == 2)
                    {
                        ThirdGrade.Add(list[i]);
                    }
                    else if (equip.Quality == 1)
                    {
                        FourthGrade.Add(list[i]);
                    }
                }
                break;
            }
		 case SortType.SortType_IsHigeAttack:
            {
                // Each entry records the item's position in list, so GetListAfterSortList can map
                // the sorted values back to the items.
                List<FourceStruct> value1 = new List<FourceStruct>(list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    FourceStruct result;
                    result = new FourceStruct();
                    result.value = list[i].BattleValue;
                    result.id = i;
                    value1.Add(result);
                    ListResult.Add(list[i]);
                }
                ListResult = GetListAfterSortList(ListResult, value1);
                break;
            }
			default:
                break;
		}
            return ListResult;
        }
    /// <summary>
   	 /// Gets the list after sort list.
   	 /// </summary>
   	 /// <returns>
   	 /// The list after sort list.
   	 /// </returns>
   	 /// <param name='list'>
   	 /// List.
   	 /// </param>
   	 /// <param name='values'>
   	 /// Values.
   	 /// </param>
   	 public static List<PBEquipListStruct> GetListAfterSortList(List<PBEquipListStruct> list, List<FourceStruct> values)
    {
        List<PBEquipListStruct> result = new List<PBEquipListStruct>(values.Count);
        List<FourceStruct> sortResult = GetSortAfter(values);
        for (int i = 0; i < sortResult.Count; i++)
        {
            // The list is rebuilt in sorted order by the stored positions, so list and values must
            // be the same length and in the same order.
            result.Add(list[sortResult[i].id]);
        }
        return result;
    }
   	 /// <summary>
   	 /// Gets the sort after.
   	 /// </summary>
   	 /// <returns>
   	 /// The sort after.
   	 /// </returns>
   	 /// <param name='values'>
   	 /// Values.
   	 /// </param>
   	 private static List<FourceStruct> GetSortAfter(List<FourceStruct> values)
    {
        FourceStruct vtemp;
        vtemp = new FourceStruct();
        // This bubble pass moves the largest value to the front, giving a descending order. It
        // swaps on equal values too, so items with the same BattleValue do not keep their input
        // order. It sorts the given list in place and returns that same list.
        for (int i = 0; i < values.Count; i++)
            for (int j = values.Count - 2; j >= i; j--)
            {
                if (values[j + 1].value >= values[j].value)
                {
                    vtemp = values[j + 1];
                    values[j + 1] = values[j];
                    values[j] = vtemp;
                }
            }
        return values;
    }
	#endregion
	#endregion
	#region 根据装备id获取装备系数（战斗力）
	/// <summary>
	/// Gets the battle fator.
	/// </summary>
	/// <returns>
	/// The battle fator.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public static float GetBattleFator(int id)
    {
        float result = 0;
        // The owned-item id is first mapped to its equipment table id; the other overload reads
        // itemid directly.
        int IDequip = GetExcelLocalStruct.GetItemIdByID(id, IDType.equipID);
        PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(IDequip);
        switch (equipItem.Type)
        {
			case 1:
				result = GetFactor("生命系数");
				break;
			case 2:
				result = GetFactor("攻击力系数");
				break;
			case 3:
				result = GetFactor("法强系数");
				break;
			case 4:
				result = GetFactor("物防系数");
				break;
			case 5:
				result = GetFactor("法防系数");
				break;
			// A Type outside 1–5 returns a factor of 0.
			default:
				break;
        }
        return result;
    }
	/// <summary>
	/// Gets the battle fator.
	/// </summary>
	/// <returns>
	/// The battle fator.
	/// </returns>
	/// <param name='equipstruct'>
	/// Equipstruct.
	/// </param>
	public static float GetBattleFator(PBEquipListStruct equipstruct)
    {
        float result = 0;
        PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);
        switch (equipItem.Type)
        {
			case 1:
				result = GetFactor("生命系数");
				break;
			case 2:
				result = GetFactor("攻击力系数");
				break;
			case 3:
				result = GetFactor("法强系数");
				break;
			case 4:
				result = GetFactor("物防系数");
				break;
			case 5:
				result = GetFactor("法防系数");
				break;
			default:
                break;
        }
        return result;
    }
	
	/// <summary>
	/// Gets the quality fator.
	/// </summary>
	/// <returns>
	/// The quality fator.
	/// </returns>
	/// <param name='equip'>
	/// Equip.
	/// </param>
	public static float GetQualityFator(PBEquipItem equip)
    {
        float result = 0;
        switch (equip.Quality)
        {
        case 1:
            result = GetFactor("白色装备品级系数");
            break;
        case 2:
            result = GetFactor("绿色装备品级系数");
            break;
        case 3:
            result = GetFactor("蓝色装备品级系数");
            break;
        case 4:
            result = GetFactor("紫色装备品级系数");
            break;
		// A Quality outside 1–4 returns 0, which makes every cost and price scaled by it equal 0
		// (sell price falls back to Price alone).
		default:
			break;
        }
        return result;
    }
	/// <summary>
	/// Gets the strengt cost by identifier.
	/// </summary>
	/// <returns>
	/// The strengt cost by identifier.
	/// </returns>
	/// <param name='Grade'>
	/// Grade.
	/// </param>
	public int GetStrengtCostById(int Grade)
    {
		int result = 0;
		// The Grade argument is used, but the quality comes from the currently selected item in
		// UserInfo.equipOutStruct, not from a parameter.
		PBEquipItem equip=GetExcelLocalStruct.GetPBEquipItem(GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).itemid);
        // Cost = (Grade^(A/10) + Grade*B + C) * qualityFactor / 10, truncated toward zero by the
        // int cast; for example, A 20, B 1, C 0, factor 10 and Grade 3 give (9+3)*10/10 = 12.
        result = (int)((Mathf.Pow(Grade, GetFactor("强化系数A") /10)  + Grade * GetFactor("强化系数B") + GetFactor("强化系数C")) * GetQualityFator(equip) /10);		
        return result;
    }
	/// <summary>
	/// Gets the money by equip.
	/// </summary>
	/// <returns>
	/// The money by equip.
	/// </returns>
	/// <param name='grade'>
	/// Grade.
	/// </param>
	public int GetMoneyByEquip(int grade)
    {
        int result = 0;
		PBEquipItem equip=GetExcelLocalStruct.GetPBEquipItem(GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).itemid);		
		float protectGrade=GetFactor("保底等级系数");
        // Grades at or below the protected grade add nothing, so the result is just equip.Price.
        // Above it, only the excess grade is priced; for example, protect 5, grade 7, A 10 and B 1
        // give (2^2 + 2) * factor / 10 * sell factor + Price.
        result =(int)((Mathf.Pow((Mathf.Max(grade-protectGrade,0)), GetFactor("强化系数A")/protectGrade) + Mathf.Max(grade-protectGrade,0) * GetFactor("强化系数B")) * GetQualityFator(equip) /10 * GetFactor("卖出金钱系数")+equip.Price);
        
        return result;
    }
	/// <summary>
	/// Gets the quality index.
	/// </summary>
	/// <returns>
	/// The quality index.
	/// </returns>
	public string GetQualitySprite(int id)
	{
		float result=GetExcelLocalStruct.GetPBEquipListStructByID(id).equipQuality;
		string QualityIn=string.Empty;
        // Buckets are 0.2 wide. A quality of exactly 0, or anything outside 0–1, matches none and
        // returns an empty sprite name.
        if (result >0&&result<0.2f)
        {
            QualityIn = "strengt_icon_liepin";
        }
        else if (result >=0.2f&& result<0.4f)
        {
            QualityIn = "strengt_icon_liangpin";
        }
        else if (result >=0.4f&& result<0.6f)
        {
            QualityIn = "strengt_icon_shangpin";
        }
        else if (result >=0.6f&& result<0.8f)
        {
           	QualityIn = "strengt_icon_youpin";
        }
		else if (result >=0.8f&& result<=1)
        {
			QualityIn = "strengt_icon_jipin";
        }
		return QualityIn;
	}
	/// <summary>
	/// Gets the color frame by quality.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public void GetColorFrameByQuality(int id)
    {
        // This sets four public fields as its output instead of returning a value. For a Quality
        // outside 1–4, the values from the previous call are kept.
        int quality = GetExcelLocalStruct.GetPBEquipItem(GetExcelLocalStruct.GetItemIdByID(id,IDType.equipID)).Quality;
        switch (quality)
        {
        case 1:
            fontColor = new Vector4(244, 243, 220, colorStandard);
            IconColorFrame = HeroCommonFunctions.IconFrameColor[0];
            GradeColorFrame = "prop_icon_baikuang2";
            Gradetxt = "普通";
            break;
        case 2:
            fontColor = new Vector4(144, colorStandard, 0, colorStandard);
            IconColorFrame = HeroCommonFunctions.IconFrameColor[1];
            GradeColorFrame = "prop_icon_lvkuang2";
            Gradetxt = "高级";
            break;
        case 3:
            fontColor = new Vector4(0, 194, colorStandard, colorStandard);
            IconColorFrame = HeroCommonFunctions.IconFrameColor[2];
            GradeColorFrame = "prop_icon_lankuang2";
            Gradetxt = "稀有";
            break;
        case 4:
            fontColor = new Vector4(245, 127, 15, colorStandard);
            IconColorFrame = HeroCommonFunctions.IconFrameColor[3];
            GradeColorFrame = "prop_icon_chengkuang";
            Gradetxt = "传说";
            break;
        default:
            break;
        }
    }
	/// <summary>
	/// Gets the extra type.
	/// </summary>
	/// <returns>
	/// The extra type.
	/// </returns>
	/// <param name='equip'>
	/// Equip.
	/// </param>
	public string GetExtraType(PBEquipItem equip)
    {
        string result = string.Empty;
        if (equip.AddProType == 0)
        {
            result = "无";
        }
        else
        {
			// AddProType 0 means the item has no extra attribute.
			result = GetExcelLocalStruct.GetProTypeStruct(equip.AddProType).RatioName;
        }
        return result;
    }
	/// <summary>
	/// Gets the extra value.
	/// </summary>
	/// <returns>
	/// The extra value.
	/// </returns>
	/// <param name='equip'>
	/// Equip.
	/// </param>
	public string GetExtraValue(PBEquipItem equip)
    {
        string result=string.Empty;
        float val = 0;
        float ratio = 0;
        val = equip.AddProVal;
        ratio = equip.AddProRat;
        // When both ratio and value are non-zero, none of the branches match and an empty string
        // is returned.
        if (ratio == 0 && val == 0)
            result = " ";
        else if(ratio!=0 && val==0)
            result = "+" + (ratio * 100).ToString() + "%";
        else if (ratio == 0 && val != 0)
        {
            // A value whose text contains a decimal point is treated as a fraction and shown as a
            // percentage (0.05 becomes +5%), while whole numbers are shown as they are.
            if (val.ToString ().Contains ("."))
                result = "+" + (val * 100).ToString() + "%";
            else
                result = "+" + val.ToString();
        }
        return result;
    }
	
	
	/// <summary>
	/// Gets the object lable.
	/// </summary>
	/// <returns>
	/// The object lable.
	/// </returns>
	/// <param name='path'>
	/// Path.
	/// </param>
	public UILabel GetObjectLable(string path)
    {
         return FindObjectByPath(path).GetComponent<UILabel>();
    }
	/// <summary>
	/// Gets the object lable.
	/// </summary>
	/// <returns>
	/// The object lable.
	/// </returns>
	/// <param name='path'>
	/// Path.
	/// </param>
	/// <param name='childname'>
	/// Childname.
	/// </param>
	public UILabel GetObjectLable(string path, string childname)
    {
		return FindObjectByPath(path).transform.FindChild(childname).GetComponent<UILabel>();
    }
	/// <summary>
	/// Gets the object sprite.
	/// </summary>
	/// <returns>
	/// The object sprite.
	/// </returns>
	/// <param name='path'>
	/// Path.
	/// </param>
	public UISprite GetObjectSprite(string path)
    {
         return FindObjectByPath(path).GetComponent<UISprite>();
    }
	/// <summary>
	/// Gets the object sprite.
	/// </summary>
	/// <returns>
	/// The object sprite.
	/// </returns>
	/// <param name='path'>
	/// Path.
	/// </param>
	/// <param name='childname'>
	/// Childname.
	/// </param>
	public UISprite GetObjectSprite(string path, string childname)
    {
		return FindObjectByPath(path).transform.FindChild(childname).GetComponent<UISprite>();
    }
	
	/// <summary>
	/// Sets the strengt or forge but.
	/// </summary>
	/// <param name='path'>
	/// Path.
	/// </param>
	/// <param name='depth'>
	/// Depth.
	/// </param>
	/// <param name='color'>
	/// Color.
	/// </param>
	public void SetStrengtOrForgeBut(string path, int depth, string color)
    {
        // The color argument is a sprite name, not a colour value.
        GameObject.Find(path).transform.FindChild("Background").GetComponent<UISprite>().spriteName = color;
        GameObject.Find(path).transform.FindChild("Background").GetComponent<UISprite>().depth = depth;
    }
	

    public Color SetColor(Vector4 color)
    {	
        return new Color(color.x / colorStandard, color.y / colorStandard, color.z / colorStandard, color.w / colorStandard);
    }

    public static float GetFactor(string factorName)
    {
        float result = 0;
        // The loop does not stop at the first match, so the last entry with this name wins. An
        // unknown name returns 0.
        foreach (PBFatorItem fator in GameManager.Instance.LocalFator.fatoritem)
        {
            if (fator.RatioName == factorName)
            {
                result = fator.RatioVal;
            }
        }
        return result;
    }
	#endregion
}
