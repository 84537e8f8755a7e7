/*
 * One handler, LIstenerButEvent, serves every button on the strengthen panel and branches on the
 * clicked object's name. findButObject must run first, because it caches StrengtPageSetting and
 * registers the handler. While issendMessage is true every click is ignored; one-key strengthen
 * and sell set it, and other components clear it. Besides sending equipment requests, the
 * strengthen and close branches drive the newbie guide, moving its pointer from strengthen to
 * close and then back to the hero main page.
 */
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
	/// <summary>
	/// The click gate. This class only sets it; other components clear it.
	/// </summary>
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
		// strentFunButPath holds the button object itself and is registered directly, unlike the
		// path strings below.
		UIEventListener.Get(MyStrengtSetting.strentFunButPath).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(strengtForgeButPath)).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(strengtCloseButPath)).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(oneKeyButPath)).onClick = LIstenerButEvent;
		UIEventListener.Get(GameObject.Find(sellBtnPath)).onClick = LIstenerButEvent;
	}

	// 金币够且没到等级上限才能强化
	private bool CanStrengt()
	{
		// Both conditions must hold: the cost must not exceed gold, and the level after
		// strengthening must be below the current maximum. For example, cost 100 with gold 100,
		// after 9 and max 10 gives true; after 10 gives false.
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
				// 新手引导: 强化之后指向关闭按钮 (下一步)
				if (but == PlayerOpenFucHelp.newCopyBtn && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
				{
					// This branch runs only when the click came from the guide copy while the
					// guide is active. It returns newLeadBtn to newLeadFather before the copy is
					// destroyed and shows the real button again.
					PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
					Destroy(but);
					MyStrengtSetting.strentFunButPath.SetActive(true);
					// The current guide ID is saved under the uid-keyed PlayerPrefs entry before
					// the decrement; the next tip is fetched with the decremented ID.
					PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
					GameManager.Instance.NewlbeLeadStruct.currentID--;
					GetExcelLocalStruct.newleaedObject = GameObject.Find(strengtCloseButPath);
					HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
					UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = LIstenerButEvent;
					GetExcelLocalStruct.newleaedObject.SetActive(false);
				}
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
				// The lock is set before the confirm box loads, so repeated clicks cannot open a
				// second one.
				GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/KeyStrongtBox", "KeyStrongtBox");
			}
			else
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
			break;
		case "sellBtn":
			// Only an unworn item (isequiped 0) can be sold; a worn one shows a tip window
			// instead.
			if (MyStrengtSetting.equipstruct.isequiped == 0)
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// 品质3以上先弹确认框
				if (GetExcelLocalStruct.GetPBEquipItem(MyStrengtSetting.equipstruct.itemid).Quality < 3)
				{
					// Items below quality 3 are sold at once, without confirmation.
					GameManager.Instance.NetworkManager.SendEquipOpReq(GameManager.Instance.UserInfo.equipOutStruct, MyStrengtSetting.equipstruct.itemid, CS_CMD.CS_REQ_CMD_EQUIP_SELL);
				}
				else
				{
					GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipSellTips", "EquipSellTips").GetComponent<EquipSellTipsSeting>().equipStruct = MyStrengtSetting.equipstruct;
				}
				// The lock is set for both the direct sale and the confirm-box path.
				issendMessage = true;
			}
			else
			{
				GameObject tempWindow = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
				// Depth 105 puts the tip above the panel, and it removes itself after 0.7 seconds.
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
			// 新手引导: 回到主城, 指向征战 (第32步, 同重新登录时)
			if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && but == PlayerOpenFucHelp.newCopyBtn)
			{
				PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
				Destroy(but);
				GetExcelLocalStruct.newleaedObject.SetActive(true);
				PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
				// The step reached is saved before the guide jumps to step 32.
				GameManager.Instance.NewlbeLeadStruct.currentID = 32;
				GetExcelLocalStruct.currrentMainObject.SetActive(true);
				HeroPageControl hero = GetExcelLocalStruct.currrentMainObject.GetComponent<HeroPageControl>();
				GetExcelLocalStruct.newleaedObject = GameObject.Find(hero.playbtn_btn_path);
				hero.SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem(32));
				PlayerOpenFucHelp.newCopyBtn.transform.localPosition = new Vector3(359f, -160f, 0);
				Destroy(gameObject);
				break;
			}
			// 从英雄界面的装备进入的，回到英雄界面对应的分页
			string contents = GetExcelLocalStruct.isClosingEquip ? "Heroteam/TeamContents" : GetExcelLocalStruct.skillClothEquip ? "HeroSkill/SkillContents"
				: GetExcelLocalStruct.starClothEquip ? "HeroStar/StarContents" : GetExcelLocalStruct.signClothEquip ? "HeroSign/SignContents" : null;
			// contents takes the first flag that is set, in the order isClosingEquip,
			// skillClothEquip, starClothEquip, signClothEquip, and is null when none is set. The
			// return target is lastpage first, then that hero sub-page unless isWearHeroToEquip is
			// set, and otherwise the equipment panel.
			if (MyStrengtSetting.lastpage != null)
			{
				MyStrengtSetting.lastpage.SetActive(true);
			}
			else if (contents != null && !GetExcelLocalStruct.isWearHeroToEquip)
			{
				GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
				// The child panel name is the text after the first slash, e.g.
				// "HeroSkill/SkillContents" gives "SkillContents".
				HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/" + contents, contents.Substring(contents.IndexOf('/') + 1), go);
				// The flags are reset so a later close does not return to the hero page again.
				GetExcelLocalStruct.isClosingEquip = GetExcelLocalStruct.skillClothEquip = GetExcelLocalStruct.starClothEquip = GetExcelLocalStruct.signClothEquip = false;
				GetExcelLocalStruct.isGetEquipInfo = false;
			}
			else
			{
				GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
			}
			// This panel is destroyed on every close path.
			Destroy(gameObject);
			break;
		}
	}
}
