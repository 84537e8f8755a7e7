/*
 * Shows a popup comparing a hero's six growth stats before and after a star upgrade, with the
 * after values counting up from zero. The opener must call initData before Start runs, because
 * Start reads the hero data and star buttons. Start blocks the star and panel buttons, fills the
 * before labels, caches the after labels and begins a repeating animation. Closing destroys the
 * window, and OnDestroy unblocks the buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.Audio;

public class UpStarMessSeting : HeroCommonFunctions
{
	//英雄表中数据
	private GameData.PBHeroItem heroitem;
	//升星之前的星
	private int herostarBefore;
	
	private GameData.PBHeroListStruct herostruct;
	/// <summary>
	/// Star buttons handed in by initData; their colliders are off while the window exists and are
	/// turned back on in OnDestroy.
	/// </summary>
	List<GameObject> starBtns;
	/// <summary>
	/// HeroCommonPannelSet found in Start; its commonBtns are blocked and restored the same way.
	/// </summary>
	HeroCommonPannelSet heroCommon;
	//要改变的数组
	private float lifeAfterValue;
	private UILabel lifeAfterLable;
	
	private float attackAfterValue;
	private UILabel attackAfterLable;
	
	private float macAttackValue;
	private UILabel macAttLable;
	
	private float phyDenValue;
	private UILabel phyDenLable;
	private float MacDenValue;
	private UILabel macDenLable;
	
	private float attspeedValue;
	private UILabel attSpeedLable;
	/// <summary>
	/// Lerp factor for the animation; it starts at 0 and only grows.
	/// </summary>
	float t;
	/// <summary>
	/// Paths of the six stat rows; each row has BeforeValue and AfterValue child labels.
	/// </summary>
	string life = "UpStarMessWindow/contents/lifeGrow";
	string attack = "UpStarMessWindow/contents/attackGrow";
	string macAttack = "UpStarMessWindow/contents/macAttackGrow";
	string phyDen = "UpStarMessWindow/contents/phyDenGrow";
	string macDen = "UpStarMessWindow/contents/macDenGrow";
	string attackSpeed = "UpStarMessWindow/contents/AttackSpeedGrow";
	
	void Start()
	{
		CommonFunctionControl.AddTweenScale(transform.FindChild("contents").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		// Must be found before the collider calls here and in OnDestroy, which read
		// heroCommon.commonBtns.
		heroCommon = FindObjectWithPath("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
		//设置英雄星级碰撞体
		GetExcelLocalStruct.SetButBoxClidder(starBtns, false);
		//英雄界面按钮碰撞体
		GetExcelLocalStruct.SetButBoxClidder(heroCommon.commonBtns, false);
		
		SetMessUpStarBefore();
		
		UIEventListener.Get(FindObjectWithPath("UpStarMessWindow/contents/close")).onClick = HandleBtnEvent;
	}
	
	
	void OnDestroy()
	{
		// Restores the colliders switched off in Start, so the page underneath accepts clicks
		// again.
		GetExcelLocalStruct.SetButBoxClidder(starBtns, true);
		GetExcelLocalStruct.SetButBoxClidder(heroCommon.commonBtns, true);
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		heroitem = null;
		herostruct = null;
		for (int i = 0; i < starBtns.Count; i++)
		{
			starBtns[i] = null;
		}
		starBtns = null;
		
		heroCommon = null;
		
		lifeAfterLable = null;
		attackAfterLable = null;
		macAttLable = null;
		phyDenLable = null;
		macDenLable = null;
		attSpeedLable = null;
	}
	/// <summary>
	/// Called by the opener before Start; starBefore is the grade used for the before column, and
	/// structhero supplies the after values.
	/// </summary>
	public void initData(GameData.PBHeroItem item, int starBefore, GameData.PBHeroListStruct structhero, List<GameObject> but)
	{
		heroitem = item;
		herostarBefore = starBefore;
		herostruct = structhero;
		starBtns = but;
	}
	
	/// <summary>
	/// Mathf.Lerp clamps t to 0..1, so each label climbs from 0 and holds its final value once t
	/// reaches 1. Each call adds the frame's deltaTime, not the 0.08 s repeat interval; at 60 fps a
	/// call adds about 0.017, so roughly 60 calls, near 4.8 s, reach the end.
	/// </summary>
	void ChangeAfterValue()
	{
		t += Time.deltaTime;
		lifeAfterLable.text = Mathf.Lerp(0, lifeAfterValue, t).ToString("f1");
		attackAfterLable.text = Mathf.Lerp(0, attackAfterValue, t).ToString("f1");
		macAttLable.text = Mathf.Lerp(0, macAttackValue, t).ToString("f1");
		phyDenLable.text = Mathf.Lerp(0, phyDenValue, t).ToString("f1");
		macDenLable.text = Mathf.Lerp(0, MacDenValue, t).ToString("f1");
		attSpeedLable.text = Mathf.Lerp(0f, attspeedValue, t).ToString("f3");
	}
	private void SetMessUpStarBefore()
	{
		// Before values are rebuilt from the table grow rate and the old star grade through
		// GetBeforeValue rather than read from the hero data.
		GetChildLable(FindObjectWithPath(life), "BeforeValue").text = GetBeforeValue(herostarBefore, heroitem.GrowHp).ToString("f1");
		GetChildLable(FindObjectWithPath(attack), "BeforeValue").text = GetBeforeValue(herostarBefore, heroitem.GrowPhyack).ToString("f1");
		GetChildLable(FindObjectWithPath(macAttack), "BeforeValue").text = GetBeforeValue(herostarBefore, heroitem.GrowMagack).ToString("f1");
		GetChildLable(FindObjectWithPath(phyDen), "BeforeValue").text = GetBeforeValue(herostarBefore, heroitem.GrowPhydee).ToString("f1");
		GetChildLable(FindObjectWithPath(macDen), "BeforeValue").text = GetBeforeValue(herostarBefore, heroitem.GrowMagdee).ToString("f1");
		GetChildLable(FindObjectWithPath(attackSpeed), "BeforeValue").text = GetBeforeValue(herostarBefore, heroitem.GrowAckspeed).ToString("f3");
		
		// After values use GetTeamGrowValue with herostruct, the same calculation the team panel
		// displays.
		lifeAfterValue = GetTeamGrowValue(heroitem.GrowHp, herostruct);
		lifeAfterLable = GetChildLable(FindObjectWithPath(life), "AfterValue");
		
		attackAfterValue = GetTeamGrowValue(heroitem.GrowPhyack, herostruct);
		attackAfterLable = GetChildLable(FindObjectWithPath(attack), "AfterValue");
		
		macAttackValue = GetTeamGrowValue(heroitem.GrowMagack, herostruct);
		macAttLable = GetChildLable(FindObjectWithPath(macAttack), "AfterValue");
		
		phyDenValue = GetTeamGrowValue(heroitem.GrowPhydee, herostruct);
		phyDenLable = GetChildLable(FindObjectWithPath(phyDen), "AfterValue");
		
		MacDenValue = GetTeamGrowValue(heroitem.GrowMagdee, herostruct);
		macDenLable = GetChildLable(FindObjectWithPath(macDen), "AfterValue");
		
		attspeedValue = GetTeamGrowValue(heroitem.GrowAckspeed, herostruct);
		attSpeedLable = GetChildLable(FindObjectWithPath(attackSpeed), "AfterValue");
		// Called once directly so the labels are written before the repeating calls begin.
		ChangeAfterValue();
		// Repeats every 0.08 s and stops only when this object is destroyed.
		InvokeRepeating("ChangeAfterValue", 0, 0.08f);
	}
	
	/// <summary>
	/// 改变lable值
	/// </summary>
	/// <param name="parent">父节点</param>
	/// <param name="childName">子节点</param>
	/// <returns></returns>
	private UILabel GetChildLable(GameObject parent, string childName)
	{
		return parent.transform.FindChild(childName).GetComponent<UILabel>();
	}
	
	/// <summary>
	/// Scales a grow rate by 10% per star grade; for example, grade 3 with rate 2.0 gives 2.0 * 1.3
	/// = 2.6.
	/// </summary>
	float GetBeforeValue(int herostarGrde, float startValue)
	{
		return startValue * (1f + herostarGrde / 10f);
	}	
	
	
	private void HandleBtnEvent(GameObject btn)
	{
		// Destroy is deferred to the end of the frame, so the sound call below still runs, and
		// OnDestroy then restores the colliders.
		Destroy(gameObject);
		GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
	}
}
