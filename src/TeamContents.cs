/*
 * Fills the hero team-contents panel with the selected hero's base stats, star growth values and
 * four core-equipment names, and wires its check button. Start picks the hero data from either the
 * player's own list or the enemy struct and resolves the table row. It then renders the labels.
 * When a guided lead is active, it also places a lead panel over one of three targets. OnDestroy
 * drops references and unloads unused assets.
 */
using UnityEngine;
using Common.Audio;
using System.Collections.Generic;

//英雄属性脚本

public class TeamContents : HeroCommonFunctions
{
	//英雄静态基础属性值路径
	string BaseCommonPath = "HeroCommonPanel/HeroTeamContents/TeamContents/BaseProperty/";
	//英雄属性成长值路径
	string GrowCommonPath = "HeroCommonPanel/HeroTeamContents/TeamContents/GrowProperty/";
	//英雄核心装备属性路径
	string CoreEquipCommonPath = "HeroCommonPanel/HeroTeamContents/TeamContents/CoreEquipProperty/";
	/// <summary>
	/// Table row for the hero, looked up in Start from herostruct.itemid; it supplies the per-stat
	/// grow rates used for the growth labels.
	/// </summary>
	private GameData.PBHeroItem heroitem;
	/// <summary>
	/// Per-hero instance data holding live stats and core equipment ids; taken from the player's
	/// list when isPlayerOwn is set, otherwise from CommonFunctionControl.enemyList.
	/// </summary>
	private GameData.PBHeroListStruct herostruct;
	GameObject parentPage;
	/// <summary>
	/// Receives the check button in SetTeamContentsUI; ClearAll nulls each entry and then the list
	/// itself.
	/// </summary>
	public List<GameObject> buts = new List<GameObject>();
	
	static Dictionary<string,int> tc;
	
	void Start()
	{
		// Emptied first so the list holds only the button added during this Start.
		buts.Clear();
		if (CommonFunctionControl.isPlayerOwn)
		{
			herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		}
		else
		{
			herostruct = CommonFunctionControl.enemyList;
		}
		// Must follow the herostruct choice because the table row is keyed by its itemid, and
		// SetTeamContentsUI reads both.
		heroitem = GetExcelLocalStruct.GetPBHeroItem(herostruct.itemid);
		SetTeamContentsUI();
		if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
		{
			// Grandparent of this object; every lead target path below is resolved from it.
			parentPage = this.transform.parent.parent.gameObject;
			if (GameManager.Instance.NewlbeLeadStruct.currentID == 26)
			{
				// Id 26 targets the first equipment slot; the lead panel's copy button is routed
				// to the panel's BtnEventControl, and the real target is then deactivated.
				GetExcelLocalStruct.newleaedObject = parentPage.transform.FindChild("HeroTeamContents/HeroProperty/HeroEquip/equip1").gameObject;
				CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
				UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick =parentPage.GetComponent<HeroCommonPannelSet>().BtnEventControl;
				GetExcelLocalStruct.newleaedObject.SetActive(false);
			}else if (GameManager.Instance.NewlbeLeadStruct.currentID == 28)
			{
				// Id 28 targets the team skill button with the same three steps.
				GetExcelLocalStruct.newleaedObject = parentPage.transform.FindChild("HeroTeamRightButs/teamSkillBut").gameObject;
				CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
				UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick =parentPage.GetComponent<HeroCommonPannelSet>().BtnEventControl;
				GetExcelLocalStruct.newleaedObject.SetActive(false);
			}
			else
			{
				// Any other id is overwritten to 47 before the lookup, so GetNoviceItem and
				// everything afterwards see 47, and the one-key button becomes the target.
				GameManager.Instance.NewlbeLeadStruct.currentID = 47;
				GetExcelLocalStruct.newleaedObject = parentPage.transform.FindChild("HeroTeamContents/HeroProperty/oneKeyBtn").gameObject;
				CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
				UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick =parentPage.GetComponent<HeroCommonPannelSet>().BtnEventControl;
				GetExcelLocalStruct.newleaedObject.SetActive(false);
			}
		}
	}
	
	void OnDestroy()
	{
		ClearAll();
		// ClearAll runs first so the references held in these fields no longer keep their assets
		// loaded during the unload.
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		heroitem = null;
		herostruct = null;
		for (int i = 0; i < buts.Count; i++)
		{
			buts[i] = null;
		}
		buts = null;
		parentPage = null;
	}
	
	
	/// <summary>
	/// 设置英雄静态属性 成长属性，核心装备属性
	/// </summary>
	public void SetTeamContentsUI()
	{
		//设置静态属性
		GetObjectLable(BaseCommonPath + "BaseLeft/Life/Value").text = herostruct.herolifeValue.ToString();
		GetObjectLable(BaseCommonPath + "BaseLeft/PhyAtt/Value").text = herostruct.heroPhyAck.ToString();
		GetObjectLable(BaseCommonPath + "BaseLeft/MagicAtt/Value").text = herostruct.heroMagAck.ToString();
		GetObjectLable(BaseCommonPath + "BaseLeft/PhyDenfence/Value").text = herostruct.heroPhyDee.ToString();
		GetObjectLable(BaseCommonPath + "BaseLeft/MagicDenfence/Value").text = herostruct.heroMagDee.ToString();
		// Attack speed keeps three decimals, while the stats above print as plain numbers.
		GetObjectLable(BaseCommonPath + "BaseLeft/AttackSpeed/Value").text = herostruct.heroAckSpeed.ToString("f3");

		// The cast to int truncates, so 12.9 shows as "12".
		GetObjectLable(BaseCommonPath + "BaseRight/LifeReturn/Value").text = ((int)herostruct.herolifeRecover).ToString();
		// Ratios are scaled to percent with two decimals; for example, 0.125 shows as "12.50%".
		GetObjectLable(BaseCommonPath + "BaseRight/MagicBite/Value").text = (herostruct.heroMagpie * 100).ToString("f2") + "%";
		GetObjectLable(BaseCommonPath + "BaseRight/PhyBite/Value").text = (herostruct.heroPhypie * 100).ToString("f2") + "%";
		
		GetObjectLable(BaseCommonPath + "BaseRight/LifeSteal/Value").text = (herostruct.heroHpSteal * 100).ToString("f2") + "%";
		GetObjectLable(BaseCommonPath + "BaseRight/SuckBlood/Value").text = (herostruct.heroHpAbsorb * 100).ToString("f2") + "%";
		GetObjectLable(BaseCommonPath + "BaseRight/Baoji/Value").text = (herostruct.heroCrit * 100).ToString("f2") + "%";
		//设置成长属性
		GetObjectLable(GrowCommonPath + "GrowLeft/Lifegrow/Value").text = GetTeamGrowValue(heroitem.GrowHp, herostruct).ToString("f1");
		GetObjectLable(GrowCommonPath + "GrowLeft/PhyAttgrow/Value").text = GetTeamGrowValue(heroitem.GrowPhyack, herostruct).ToString("f1");
		GetObjectLable(GrowCommonPath + "GrowLeft/MagicAttgrow/Value").text = GetTeamGrowValue(heroitem.GrowMagack, herostruct).ToString("f1");
		GetObjectLable(GrowCommonPath + "GrowRight/Phygrow/Value").text = GetTeamGrowValue(heroitem.GrowPhydee, herostruct).ToString("f1");
		GetObjectLable(GrowCommonPath + "GrowRight/MagicDengrow/Value").text =GetTeamGrowValue(heroitem.GrowMagdee, herostruct).ToString("f1");
		GetObjectLable(GrowCommonPath + "GrowRight/attSpeedgrow/Value").text =GetTeamGrowValue(heroitem.GrowAckspeed, herostruct).ToString("f3");
		//设置核心装备属性，1-4
		SetCoreEquipTxt(CoreEquipCommonPath + "CoreEquip1", CoreEquipCommonPath + "CoreEquip1/Value", herostruct.core1);
		SetCoreEquipTxt(CoreEquipCommonPath + "CoreEquip2", CoreEquipCommonPath + "CoreEquip2/Value", herostruct.core2);
		SetCoreEquipTxt(CoreEquipCommonPath + "CoreEquip3", CoreEquipCommonPath + "CoreEquip3/Value", herostruct.core3);
		SetCoreEquipTxt(CoreEquipCommonPath + "CoreEquip4", CoreEquipCommonPath + "CoreEquip4/Value", herostruct.core4);
		
		//英雄查看按钮
		if (CommonFunctionControl.isPlayerOwn)
			UIEventListener.Get(FindObjectWithPath(CoreEquipCommonPath + "CheckBut")).onClick = ButEventControl;
		// Added whether or not the click handler was attached, so for an enemy hero the button is
		// listed but not wired.
		buts.Add(FindObjectWithPath(CoreEquipCommonPath + "CheckBut"));
	}
	
	void SetCoreEquipTxt(string name, string value, int coreitemid)
	{
		// The core row is found by item id, and its EquipId then selects the equipment item whose
		// Name becomes the label text.
		GameData.PBCoreEquipProperty corestruct = GetExcelLocalStruct.GetCoreEquipStructByitemID(coreitemid);
		Color col = GetColorByV4(GetCoreEquipColorV4(coreitemid, herostruct, CoreType.CoreType_Equip));
		GetObjectLable(name).text = GetExcelLocalStruct.GetPBEquipItem(corestruct.EquipId).Name;
		GetObjectLable(name).color = col;
	}
	
	/// <summary>
	/// Click handler for the check button, dispatched on the clicked GameObject's name.
	/// </summary>
	void ButEventControl(GameObject but)
	{
		switch (but.name)
		{
		case "CheckBut":
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// The core-equipment page is loaded before the hero panel is torn down; the preview
			// hero copy is then released through ReleaseHeroMode, and the HeroCommonPanel object
			// is destroyed.
			GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreEquipRes/HeroCoreEquipPanel", "HeroCoreEquipPanel");
			HeroCommonPannelSet heroCommon = GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
			ReleaseHeroMode(heroCommon.copyHero);
			Destroy(heroCommon.gameObject);
			break;
		}
	}
}
