using UnityEngine;
using GameData;
using lolprotocol;
using Common.Audio;

/// <summary>
/// 强化界面的按钮：强化、一键强化、出售、切换到锻造、关闭。一键强化、出售发出后到回复前按钮不响应
/// </summary>
public class StrengtClickButEvent : GameBehaviour {
	private string strengtForgeButPath = "StrengtPanel/StrengtTypeButs/StrengtForgeBut";
	private string strengtCloseButPath = "StrengtPanel/StrengtTypeButs/StrengtCloseBut";
	private string oneKeyButPath = "StrengtPanel/StrengtBottomPanel/StrengtBottomButs/OneKeyStrengtBut";
	private string sellBtnPath = "StrengtPanel/StrengtBottomPanel/StrengtBottomButs/sellBtn";
	private StrengtPageSetting MyStrengtSetting;
	public bool issendMessage = false;
	public bool isequipsell = false;

	void OnDestroy()
	{
		MyStrengtSetting = null;
	}

	//强化界面的数据准备好后调用
	public void findButObject()
	{
		MyStrengtSetting = gameObject.GetComponent<StrengtPageSetting>();
		UIEventListener.Get(MyStrengtSetting.strentFunButPath).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(strengtForgeButPath)).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(strengtCloseButPath)).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(oneKeyButPath)).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(sellBtnPath)).onClick = LIstenerButEvent;
	}

	// 金币够且没到等级上限才能强化
	private bool CanStrengt()
	{
		return MyStrengtSetting.strengtPreCost <= GameManager.Instance.UserInfo.gold && MyStrengtSetting.strengtReGradeAfter < MyStrengtSetting.strengtCurrentMax;
	}

	public void LIstenerButEvent(GameObject but)
	{
		if (issendMessage)
		{
			return;
		}
		// 新手引导复制出的强化按钮与原按钮同名
		if (but.name == MyStrengtSetting.strentFunButPath.name)
		{
			if (CanStrengt())
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// 强化成功的回复不放开 issendMessage (StrengtPageSetting), 所以单次强化不上锁
				GameManager.Instance.NetworkManager.SendEquipOpReq(GameManager.Instance.UserInfo.equipOutStruct, MyStrengtSetting.equipstruct.itemid, CS_CMD.CS_REQ_CMD_EQUIP_STRONG);
			}
			else
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			return;
		}
		switch (but.name)
		{
		case "OneKeyStrengtBut":
			if (CanStrengt())
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// 确认框的取消会放开 issendMessage
				issendMessage = true;
				GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/KeyStrongtBox", "KeyStrongtBox");
			}
			else
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "sellBtn":
			if (MyStrengtSetting.equipstruct.isequiped == 0)
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// 品质3以上先弹确认框
				if (GetExcelLocalStruct.GetPBEquipItem(MyStrengtSetting.equipstruct.itemid).Quality < 3)
				{
					GameManager.Instance.NetworkManager.SendEquipOpReq(GameManager.Instance.UserInfo.equipOutStruct, MyStrengtSetting.equipstruct.itemid, CS_CMD.CS_REQ_CMD_EQUIP_SELL);
				}
				else
				{
					GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipSellTips", "EquipSellTips").GetComponent<EquipSellTipsSeting>().equipStruct = MyStrengtSetting.equipstruct;
				}
				issendMessage = true;
			}
			else
			{
				GameObject tempWindow = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
				tempWindow.GetComponent<UIPanel>().depth = 105;
				tempWindow.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "此装备已被英雄穿戴，不能出售！";
				Destroy(tempWindow, 0.7f);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "StrengtForgeBut":
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// 从其他页面打开时只能返回，不切换
			if (MyStrengtSetting.lastpage == null)
			{
				GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtForgePanel", "StrengtForgePanel");
				Destroy(gameObject);
			}
			break;
		case "StrengtCloseBut":
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			// 从英雄界面的装备进入的，回到英雄界面对应的分页
			string contents = GetExcelLocalStruct.isClosingEquip ? "Heroteam/TeamContents" : GetExcelLocalStruct.skillClothEquip ? "HeroSkill/SkillContents"
				: GetExcelLocalStruct.starClothEquip ? "HeroStar/StarContents" : GetExcelLocalStruct.signClothEquip ? "HeroSign/SignContents" : null;
			if (MyStrengtSetting.lastpage != null)
			{
				MyStrengtSetting.lastpage.SetActive(true);
			}
			else if (contents != null && !GetExcelLocalStruct.isWearHeroToEquip)
			{
				GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
				HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/" + contents, contents.Substring(contents.IndexOf('/') + 1), go);
				GetExcelLocalStruct.isClosingEquip = GetExcelLocalStruct.skillClothEquip = GetExcelLocalStruct.starClothEquip = GetExcelLocalStruct.signClothEquip = false;
				GetExcelLocalStruct.isGetEquipInfo = false;
			}
			else
			{
				GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
			}
			Destroy(gameObject);
			break;
		}
	}
}
