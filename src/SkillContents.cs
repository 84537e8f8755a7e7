/*
 * Fills the hero panel's skill tab with four core-skill labels, three talent slots that unlock by
 * hero level, an energy bar and four equippable skill slots, then sends clicks on them to the
 * pages that change or upgrade skills. Start takes the hero record from the player's own data or
 * from the enemy being viewed, and every later step reads that record from herostruct.
 * SetProgressUI writes the energy totals into shared GetExcelLocalStruct fields and
 * ShowOneSkillItem reads them back, so SetProgressUI must run first. Click handlers are attached
 * only when CommonFunctionControl.isPlayerOwn is true, and every click path except the
 * skill-change page destroys the whole hero page after opening the next one.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;

public class SkillContents : HeroCommonFunctions
{

	#region  fields
	/// <summary>
	/// Root hero page component; its copyHero is released and its GameObject destroyed whenever a
	/// click leaves for another page.
	/// </summary>
	HeroCommonPannelSet heroPageSet;
	/// <summary>
	/// Hero whose skills are shown; every UI step reads slots, level and stats from it, so it must
	/// be set before SetSkillContentsUI runs.
	/// </summary>
	public GameData.PBHeroListStruct herostruct;
	/// <summary>
	/// Passed unchanged to the skill upgrade page when a talent skill is opened for upgrade.
	/// </summary>
	public GameData.PBUserSkil AssistSkill;
	/// <summary>
	/// Scene paths that the FindObjectWithPath and GetObjectLable lookups build on; the child names
	/// appended to them must match the panel hierarchy.
	/// </summary>
	string GiftSkillPath = "HeroCommonPanel/HeroTeamContents/SkillContents/GiftSkill/giftContents/";
	string NormalSkillPath = "HeroCommonPanel/HeroTeamContents/SkillContents/AssistSkill/";
	string CoreSkillPath = "HeroCommonPanel/HeroTeamContents/SkillContents/CoreSkillProperty/";
	/// <summary>
	/// Every clickable object built by this tab (core check button, talent Add buttons and the four
	/// skill frames), collected even when no click handler is attached.
	/// </summary>
	public List<GameObject> buts = new List<GameObject>();
	#endregion

	#region   unity function
	void Start()
	{
		// Emptied first so objects from an earlier Start are not kept alongside the new ones.
		buts.Clear();
		heroPageSet = GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
		AssistSkill = GetPBUserSkil();
		// Own heroes come from the local table by the stored hero ID; otherwise the enemy hero
		// record is shown as is.
		if (CommonFunctionControl.isPlayerOwn)
		{
			herostruct = GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		}
		else
		{
			herostruct = CommonFunctionControl.enemyList;
		}
		// Runs after herostruct is set, because every UI step reads it.
		SetSkillContentsUI();

		// Tutorial step 31 applies only when slot 1 already holds a skill; when slot 1 is empty,
		// ShowOneSkillItem starts step 29 instead, so the two never both run.
		if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && herostruct.skill1 != 0)
		{ 
			//进入界面之后的新手引导
			GameManager.Instance.NewlbeLeadStruct.currentID = 31;
			// Points the guide at the page's close button, routes the guide's copy button to the
			// page's own handler, and hides the real button so only the copy can be clicked.
			GetExcelLocalStruct.newleaedObject = heroPageSet.transform.FindChild("HeroTeamRightButs/teamCloseBut").gameObject;
			//如果是当前节点需要引导 则加载引导和引导物体
			CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
			UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = heroPageSet.BtnEventControl;
			GetExcelLocalStruct.newleaedObject.SetActive(false);
		}
	}

	//销毁循环加载的物体
	void OnDestroy()
	{
		// ClearAll runs first so that the skill icon atlas and the held references are dropped
		// before Unity is asked to unload assets nothing references.
		ClearAll();
		//释放内存
		Resources.UnloadUnusedAssets();
	}

	void ClearAll()
	{
		// The skill icon atlas is shared through GetExcelLocalStruct, so it is destroyed here and
		// the shared field is cleared to null.
		if (GetExcelLocalStruct.myskillIconAtlas != null)
		{
			DestroyImmediate(GetExcelLocalStruct.myskillIconAtlas.gameObject, true);
			GetExcelLocalStruct.myskillIconAtlas.spriteMaterial.mainTexture = null;
			GetExcelLocalStruct.myskillIconAtlas = null;
		}
		heroPageSet = null;
		herostruct = null;
		// Each entry is set to null and then the list itself is dropped; the GameObjects are not
		// destroyed here.
		for (int i = 0; i < buts.Count; i++)
		{
			buts[i] = null;
		}
		buts = null;
		AssistSkill = null;
	}
	#endregion

	#region  private function
	/// <summary>
	/// Sets the core skill U.
	/// </summary>
	public void SetCoreSkillUI()
	{
		// Each core slot reads one of the hero's belong1 to belong4 item IDs and writes the
		// matching skill name and color into CoreSkill1 to CoreSkill4.
		SetCoreSkillTxt(CoreSkillPath + "CoreSkill1", CoreSkillPath + "CoreSkill1/Value", herostruct.belong1);
		SetCoreSkillTxt(CoreSkillPath + "CoreSkill2", CoreSkillPath + "CoreSkill2/Value", herostruct.belong2);
		SetCoreSkillTxt(CoreSkillPath + "CoreSkill3", CoreSkillPath + "CoreSkill3/Value", herostruct.belong3);
		SetCoreSkillTxt(CoreSkillPath + "CoreSkill4", CoreSkillPath + "CoreSkill4/Value", herostruct.belong4);
	}
	/// <summary>
	/// 调用所有界面数据
	/// </summary>
	void SetSkillContentsUI()
	{
		SetCoreSkillUI();
		if (CommonFunctionControl.isPlayerOwn)
		{
			// Only the player's own hero can open the core skill page; for an enemy the button is
			// still recorded in buts but does nothing when clicked.
			UIEventListener.Get(FindObjectWithPath(CoreSkillPath + "CheckBut")).onClick = ButEventControl;
		}
		buts.Add(FindObjectWithPath(CoreSkillPath + "CheckBut"));
		//根据跟英雄星级解锁天赋技能个数
		setGiftSkill(herostruct.giftskill[0], FindObjectWithPath(GiftSkillPath + "gift1"), true, string.Empty);

		if (herostruct.lv >= 3)//达到3级开启
		{
			setGiftSkill(herostruct.giftskill[1], FindObjectWithPath(GiftSkillPath + "gift2"), true, string.Empty);
		}
		else
		{
			setGiftSkill(herostruct.giftskill[1], FindObjectWithPath(GiftSkillPath + "gift2"), false, "英雄达到3级开启");
		}
		if (herostruct.lv >= 30)//达到30级开启
		{
			setGiftSkill(herostruct.giftskill[2], FindObjectWithPath(GiftSkillPath + "gift3"), true, string.Empty);
		}
		else
		{
			setGiftSkill(herostruct.giftskill[2], FindObjectWithPath(GiftSkillPath + "gift3"), false, "英雄达到30级开启");
		}
		// SetProgressUI must come before ShowSkillIcon, since the red-dot check there uses the
		// energy totals it stores.
		SetProgressUI();//技能攻击力分子分母
		ShowSkillIcon();//小技能
	}
	public void SetProgressUI()
	{
		// Adds the ability cost of the skills in all four slots; a slot counts only when its skill
		// is equipped on this hero. For example, costs 10, 0, 15 and 0 give 25, and with
		// heroCaptain 60 the bar is set to 25/60, about 0.42, and the label reads "25/60".
		GetExcelLocalStruct.currentEnergy = GetCurentEnergy(herostruct.skill1) + GetCurentEnergy(herostruct.skill2) + GetCurentEnergy(herostruct.skill3) + GetCurentEnergy(herostruct.skill4);
		GetExcelLocalStruct.HeroEnergy = herostruct.heroCaptain;
		FindObjectWithPath(NormalSkillPath + "Progress Bar").GetComponent<UISlider>().value = GetExcelLocalStruct.currentEnergy / GetExcelLocalStruct.HeroEnergy;
		// Both values are cut to whole numbers for the label, while the slider uses the unrounded
		// ratio.
		GetObjectLable(NormalSkillPath + "Progress Bar/value").text = ((int)GetExcelLocalStruct.currentEnergy).ToString() + "/" + ((int)GetExcelLocalStruct.HeroEnergy).ToString();
	}
	/// <summary>
	/// 获取技能当前占用的能量
	/// </summary>
	/// <param name="id">技能ID</param>
	/// <returns></returns>
	private float GetCurentEnergy(int id)
	{
		float curEnergy = 0;
		GameData.PBSkillItem skillItem = new GameData.PBSkillItem();
		GameData.PBUserSkillList skillList = new GameData.PBUserSkillList();
		// Own skills come from the local user tables. For an enemy, the skill record is found by
		// ID in the enemy's skill list and then its static item by ItemId in the local skill
		// table; if either search fails, the empty objects created above are kept.
		if (CommonFunctionControl.isPlayerOwn)
		{  //得到本地卡片    自己的阵型            
			skillList = GetExcelLocalStruct.GetPBUserSkillListByid(id);
			skillItem = GetExcelLocalStruct.GetSkillItem(skillList.ItemId);
		}
		else
		{
			for (int i = 0; i < CommonFunctionControl.skillEnemyList.SkillList.Count; i++)
			{
				if (CommonFunctionControl.skillEnemyList.SkillList[i].ID == id)
				{
					skillList = CommonFunctionControl.skillEnemyList.SkillList[i];
					for (int k = 0; k < GameManager.Instance.LocalSkill.skillList.Count; k++)
					{
						if (GameManager.Instance.LocalSkill.skillList[k].ID == skillList.ItemId)
						{
							skillItem = GameManager.Instance.LocalSkill.skillList[k];
							break;
						}
					}
					break;
				}
			}
		}

		// Ability is counted only when the skill's Dress field equals this hero's ID, so a skill
		// worn by another hero adds no energy.
		if (skillList.Dress == herostruct.id)
		{
			curEnergy = skillItem.Ability;
		}

		return curEnergy;
	}
	/// <summary>
	/// 显示所有技能
	/// </summary>
	public void ShowSkillIcon()
	{
		ShowOneSkillItem(herostruct.skill1, "iconColorFrame1");
		ShowOneSkillItem(herostruct.skill2, "iconColorFrame2");
		ShowOneSkillItem(herostruct.skill3, "iconColorFrame3");
		ShowOneSkillItem(herostruct.skill4, "iconColorFrame4");
	}
	/// <summary>
	/// 显示单个技能
	/// </summary>
	/// <param name="id">Skill id.</param>
	/// <param name="parent">Parent frame name.</param>
	private void ShowOneSkillItem(int id, string parent)
	{
		GameObject newIcon;
		GameData.PBSkillItem skillItem = new GameData.PBSkillItem();
		GameData.PBUserSkillList skillList = new GameData.PBUserSkillList();
		// Looks up the slot's static skill item and user record in the same way as
		// GetCurentEnergy.
		if (CommonFunctionControl.isPlayerOwn)
		{
			skillItem = GetExcelLocalStruct.GetSkillItem(GetExcelLocalStruct.GetItemIdByID(id, IDType.skillID));
			skillList = GetExcelLocalStruct.GetPBUserSkillListByid(id);
		}
		else
		{
			for (int i = 0; i < CommonFunctionControl.skillEnemyList.SkillList.Count; i++)
			{
				if (CommonFunctionControl.skillEnemyList.SkillList[i].ID == id)
				{
					skillList = CommonFunctionControl.skillEnemyList.SkillList[i];
					for (int k = 0; k < GameManager.Instance.LocalSkill.skillList.Count; k++)
					{
						if (GameManager.Instance.LocalSkill.skillList[k].ID == skillList.ItemId)
						{
							skillItem = GameManager.Instance.LocalSkill.skillList[k];
							break;
						}
					}
					break;
				}
			}
		}


		GameObject icoColorFrame = FindObjectWithPath(NormalSkillPath + "AssistIcons").transform.FindChild(parent).gameObject;
		// Removes icons made by an earlier call for this frame so that calling again does not
		// stack clones.
		GameObject redPiont = GetChildOfParent(icoColorFrame, "Icon(Clone)");
		GameObject skilledIcon = GetChildOfParent(icoColorFrame, "IsSkilled(Clone)");
		if (redPiont != null)
		{
			Destroy(redPiont);
		}
		if (skilledIcon != null)
		{
			Destroy(skilledIcon);
		}
		// A nonzero Dress means the slot holds a skill: the frame is tinted from IconFrameColor
		// using the skill's Type minus one, so Type is treated as starting at 1, and the icon
		// shows the sprite and grade.
		if (skillList.Dress != 0)
		{
			icoColorFrame.GetComponent<UISprite>().color = IconFrameColor[skillItem.Type - 1];
			newIcon = Instantiate(Resources.Load("Prefabs/HeroContersPage/HeroSkill/Icon", typeof(GameObject)) as GameObject) as GameObject;
			newIcon.GetComponent<UISprite>().spriteName = skillItem.Icon.ToString();
			newIcon.transform.FindChild("gradeBround/grade").GetComponent<UILabel>().text = skillList.Grade.ToString();
		}
		else
		{
			// An empty slot gets the placeholder prefab instead. For the player's own hero, one
			// red dot is added when any unequipped skill with SkillType 2 costs no more than the
			// energy left (HeroEnergy minus currentEnergy); the GetChildOfParent check stops a
			// second dot being added.
			newIcon = Instantiate(Resources.Load("Prefabs/HeroContersPage/HeroSkill/IsSkilled", typeof(GameObject)) as GameObject) as GameObject;
			foreach (PBUserSkillList item in GameManager.Instance.SkillInfo.SkillList)
			{
				GameData.PBSkillItem tempSkillItem = GetExcelLocalStruct.GetSkillItem(item.ItemId);
				if (item.Dress == 0 && tempSkillItem.Ability <= GetExcelLocalStruct.HeroEnergy - GetExcelLocalStruct.currentEnergy && tempSkillItem.SkillType == 2 && GetChildOfParent(newIcon, "redPoint(Clone)") == null && CommonFunctionControl.isPlayerOwn)
				{//只有卸下状态 才有技能图标
					CreatRedCircle(newIcon, new Vector3(25, 25, 0), 15);
				}
			}

		}
		// The icon is parented under the frame and then given its local offset and unit scale.
		newIcon.transform.parent = icoColorFrame.transform;
		newIcon.transform.localPosition = Vector3.up * -2.5f;
		newIcon.transform.localScale = Vector3.one;
		if (CommonFunctionControl.isPlayerOwn)
		{
			UIEventListener.Get(icoColorFrame).onClick = ButEventControl;
		}
		// The frame is recorded whether or not a click handler was attached.
		buts.Add(icoColorFrame);
		// Tutorial step 29 runs only for slot 1, while the tutorial is active and slot 1 is empty;
		// it points the guide at this frame and hides the frame so only the guide's copy button
		// can be clicked.
		if (parent == "iconColorFrame1" && GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && herostruct.skill1 == 0)//如果第一次检查到槽位上没有技能 则直接跳转到技能插入界面（方法在替换手环上）
		{ //进入界面之后的新手引导
			GameManager.Instance.NewlbeLeadStruct.currentID = 29;
			GetExcelLocalStruct.newleaedObject = icoColorFrame;
			//如果是当前节点需要引导 则加载引导和引导物体
			CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
			UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ButEventControl;
			GetExcelLocalStruct.newleaedObject.SetActive(false);
		}
	}
	/// <summary>
	/// 获取核心技能
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="value">Value.</param>
	/// <param name="belongitemID">Belongitem I.</param>
	private void SetCoreSkillTxt(string name, string value, int belongitemID)
	{
		// Finds the belong record for the core item, labels the slot with the name of the skill it
		// refers to, and colors the label by how this hero's core equipment matches.
		GameData.PBBelongSkillProperty belongstruct = GetExcelLocalStruct.GetBelongStructByItemId(belongitemID);
		Color tempc = GetColorByV4(GetCoreEquipColorV4(belongitemID, herostruct, CoreType.CoreType_Skill));
		GetObjectLable(name).text = GetExcelLocalStruct.GetSkillItem(belongstruct.SkillId).Name;
		GetObjectLable(name).color = tempc;
	}
	/// <summary>
	/// 设置天赋技能
	/// </summary>
	/// <param name="skillstruct">Skillstruct.</param>
	/// <param name="parent">Parent.</param>
	void setGiftSkill(GameData.PBUserSkillList skillstruct, GameObject parent, bool isOpen, string openContention)
	{
		GameData.PBSkillItem skillItem = new GameData.PBSkillItem();
		// The loop does not stop at the first match, so if several table items share the ID the
		// last one wins; with no match the empty item created above is used.
		foreach (GameData.PBSkillItem item in GameManager.Instance.LocalSkill.skillList)
		{
			if (item.ID == skillstruct.ItemId)
			{
				skillItem = item;
			}
		}
		//在父物体上找 iconColorFrame2
		GameObject iconColorFrame = Instantiate(Resources.Load("Prefabs/HeroContersPage/HeroSkill/iconColorFrame", typeof(GameObject)) as GameObject) as GameObject;
		iconColorFrame.transform.parent = parent.transform;
		iconColorFrame.transform.localPosition = new Vector3(-177, 0, 0);
		iconColorFrame.transform.localScale = Vector3.one;
		// An open talent shows its name, generated description, colored frame, icon and grade, and
		// gets an Add button that ButEventControl maps back to this slot through the parent's
		// name.
		if (isOpen)
		{
			parent.transform.FindChild("name").GetComponent<UILabel>().text = skillItem.Name;
			UILabel tempText = parent.transform.FindChild("InstroLabel").GetComponent<UILabel>();
			tempText.color = Color.white;
			tempText.text = GetGiftSkillSpeak(skillItem, skillstruct.Grade);
			iconColorFrame.GetComponent<UISprite>().color = IconFrameColor[skillItem.Type - 1];
			iconColorFrame.transform.FindChild("zhezhao").gameObject.SetActive(false);
			iconColorFrame.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = skillItem.Icon.ToString();
			iconColorFrame.transform.FindChild("Icon").FindChild("gradeBround").FindChild("grade").GetComponent<UILabel>().text = skillstruct.Grade.ToString();
			if (CommonFunctionControl.isPlayerOwn)
			{
				UIEventListener.Get(iconColorFrame.transform.FindChild("Add").gameObject).onClick = ButEventControl;
			}
			buts.Add(iconColorFrame.transform.FindChild("Add").gameObject);
		}
		else
		{
			// A locked talent clears its name, shows the unlock message instead of a description,
			// covers the icon with the mask and a gray sprite, and hides both the grade and the
			// Add button.
			parent.transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
			parent.transform.FindChild("InstroLabel").GetComponent<UILabel>().text = openContention;
			iconColorFrame.transform.FindChild("zhezhao").gameObject.SetActive(true);
			GetExcelLocalStruct.GetGrayIconSprite(iconColorFrame.transform.FindChild("Icon").GetComponent<UISprite>(), skillItem.Icon.ToString(), "giftskill");
			iconColorFrame.transform.FindChild("Icon").FindChild("gradeBround").gameObject.SetActive(false);
			iconColorFrame.transform.FindChild("Add").gameObject.SetActive(false);
		}

	}
	/// <summary>
	/// 获取天赋技能描述 GetGiftSkillSpeak
	/// </summary>
	/// <param name="giftSkillItem">Gift skill item.</param>
	/// <returns>The gift skill speak.</returns>
	/// <param name="giftskillLV">Giftskill L.</param>
	string GetGiftSkillSpeak(GameData.PBSkillItem giftSkillItem, int giftskillLV)
	{
		// Starts in one NGUI color tag; each later section is opened with "[-]" to end the
		// previous color and a new tag to start its own.
		string Speak = "[86FDE9]";
		string giftSkillSpeak_1 = string.Empty;
		string giftSkillSpeak_2 = string.Empty;
		string giftSkillSpeak_3 = string.Empty;
		string giftSkillSpeak_4 = string.Empty;
		// The first piece is always used; the second piece lists which of the markers str1 to str4
		// to fill in, and the third is the closing text. When fewer than three pieces come back,
		// only the first piece is returned.
		string[] tempstr = GetStringsByString(giftSkillItem.Speak, '#');
		Speak += tempstr[0];
		if (tempstr.Length >= 3)
		{
			if (tempstr[1] != string.Empty)
			{
				if (tempstr[1].Contains("str1"))
				{//负面效果
					// Uses the first nonzero of EffVal, EffMaxHp, EffHp and EffLoseHp, grown by
					// its per-level step for each level above 1. For example, base 5 with step 2
					// at level 3 gives 9. If none is nonzero, nothing is added.
					if (giftSkillItem.EffVal != 0)
					{
						giftSkillSpeak_1 = (giftSkillItem.EffVal + giftSkillItem.UpEffVal * (giftskillLV - 1)).ToString();
					}
					else if (giftSkillItem.EffMaxHp != 0)
					{
						giftSkillSpeak_1 = (giftSkillItem.EffMaxHp + giftSkillItem.UpEffMaxHp * (giftskillLV - 1)).ToString ();
					}
					else if (giftSkillItem.EffHp != 0)
					{
						giftSkillSpeak_1 = (giftSkillItem.EffHp + giftSkillItem.UpEffHp * (giftskillLV - 1)).ToString ();
					}
					else if (giftSkillItem.EffLoseHp != 0)
					{
						giftSkillSpeak_1 = (giftSkillItem.EffLoseHp + giftSkillItem.UpLoseHp * (giftskillLV - 1)).ToString ();
					}
				 
					// A value with a decimal point is treated as a fraction and shown as a
					// percentage; for example, 0.2 becomes "20%".
					if (giftSkillSpeak_1.Contains("."))
					{
						giftSkillSpeak_1 = (float.Parse(giftSkillSpeak_1) * 100).ToString() + "%";
					}
					Speak += giftSkillSpeak_1;
				}
				if (tempstr[1].Contains("str2"))
				{//物理力量
					// Scales the hero's physical attack by the skill's EffAck and cuts the result
					// to a whole number before formatting.
					giftSkillSpeak_2 = ((int)(giftSkillItem.EffAck * herostruct.heroPhyAck)).ToString();
					if (giftSkillSpeak_2.Contains("."))
					{
						giftSkillSpeak_2 = (float.Parse(giftSkillSpeak_2) * 100).ToString() + "%";
					}
					Speak += "[-][FF7633](+" + giftSkillSpeak_2 + ")";
				}
				if (tempstr[1].Contains("str3"))
				{//法术力量 
					giftSkillSpeak_3 = ((int)(giftSkillItem.EffMag * herostruct.heroMagAck)).ToString();
					if (giftSkillSpeak_3.Contains("."))
					{
						giftSkillSpeak_3 = (float.Parse(giftSkillSpeak_3) * 100).ToString() + "%";
					}
					Speak += "[-][71D2FF](+" + giftSkillSpeak_3 + ")";
				}
				if (tempstr[1].Contains("str4"))
				{//氪石燃烧加成

					// AddProRat takes precedence over AddProVal, and both grow by UpProVal per
					// level above 1.
					if (giftSkillItem.AddProRat != 0)
					{
						giftSkillSpeak_4 = (giftSkillItem.AddProRat + giftSkillItem.UpProVal * (giftskillLV - 1)).ToString();
					}
					else if (giftSkillItem.AddProVal != 0)
					{
						giftSkillSpeak_4 = (giftSkillItem.AddProVal + giftSkillItem.UpProVal * (giftskillLV - 1)).ToString();
					}


					if (giftSkillSpeak_4.Contains("."))
					{
						giftSkillSpeak_4 = (float.Parse(giftSkillSpeak_4) * 100).ToString() + "%";
					}
					Speak += "[-][00FF66](+" + giftSkillSpeak_4 + ")";
				}
			}
			// The closing text is wrapped in the base color tag and its end marker.
			Speak = Speak + "[-][86FDE9]" + tempstr[2] + "[-]";
		}
		return Speak;
	}
	/// <summary>
	/// 按钮事件
	/// </summary>
	void ButEventControl(GameObject btn)
	{
		// The handler is chosen by the clicked object's name, so the prefab and scene object names
		// must stay exactly as matched here.
		switch (btn.name)
		{
			case "CheckBut":
				{
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroCoreSkill/HeroCoreSkillPanel", "HeroCoreSkillPanel");
					ReleaseHeroMode(heroPageSet.copyHero);
					Destroy(heroPageSet.gameObject);
				}
				break;
			case "Add":
				{
					// Add sits inside the talent frame, which sits under gift1, gift2 or gift3, so
					// the grandparent's name gives the talent index; any other name falls back to
					// 0.
					Transform parent = btn.transform.parent.parent;
					int index = 0;
					if (parent.name == "gift1")
					{
						index = 0;
					}
					else if (parent.name == "gift2")
					{
						index = 1;
					}
					else if (parent.name == "gift3")
					{
						index = 2;
					}
					UpGiftSkill(index);
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
					// This case returns from the method instead of breaking out of the switch; the
					// sound plays after UpGiftSkill has already destroyed the hero page.
					return;		
				}
			case "iconColorFrame1":
				{
					SkillChangeFuc(1, herostruct.skill1);
				}
				break;
			case "iconColorFrame2":
				{
					SkillChangeFuc(2, herostruct.skill2);
				}
				break;
			case "iconColorFrame3":
				{
					SkillChangeFuc(3, herostruct.skill3);
				}
				break;
			case "iconColorFrame4":
				{
					SkillChangeFuc(4, herostruct.skill4);
				}
				break;
		}
	}

	/// <summary>
	/// 进入天赋技能升级 页面
	/// </summary>
	/// <param name="giftSkillindex"></param>
	void UpGiftSkill(int giftSkillindex)
	{
		// Flags talent upgrade mode and the talent's ID in shared state before the upgrade page
		// loads, then finds that page by its clone name and fills it in order before the hero page
		// is released and destroyed.
		GetExcelLocalStruct.isUpHeroGiftkill = true;
		GetExcelLocalStruct.currentSkillID = herostruct.giftskill[giftSkillindex].ID;
		GetExcelLocalStruct.LoadPage("Prefabs/SkillSystem/SkillUpgradePanel", "SkillUpgradePanel(Clone)");
		UpgradeSkillPageControl tempPageCrl = GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>();
		tempPageCrl.giftSkillIndex = giftSkillindex;
		tempPageCrl.AssistSkill = AssistSkill;
		tempPageCrl.GetAssistSkillList();
		tempPageCrl.SetExtraList();
		tempPageCrl.ShowTheSkillMessage(GetExcelLocalStruct.currentSkillID, herostruct.giftskill[giftSkillindex].Grade);
		tempPageCrl.skillRankByGradeAndAbility();
		tempPageCrl.NotEquipSkillInScrollView();
		ReleaseHeroMode(heroPageSet.copyHero);
		Destroy(heroPageSet.gameObject);
	}
	/// <summary>
	/// 技能更换相应的button 方法
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="skillid">Skillid.</param>
	private void SkillChangeFuc(int pos, int skillid)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		// Stores all four slots in shared state; a slot not worn by this hero is stored as an
		// empty record.
		GetExcelLocalStruct.skill1 = RemoveSkillClothId(herostruct.skill1);
		GetExcelLocalStruct.skill2 = RemoveSkillClothId(herostruct.skill2);
		GetExcelLocalStruct.skill3 = RemoveSkillClothId(herostruct.skill3);
		GetExcelLocalStruct.skill4 = RemoveSkillClothId(herostruct.skill4);
		//区分左边格仔for null 
		if (skillid == 0)
		{
			ClothSkill(pos);
		}
		else
		{
			EnterSkillChangePage(skillid, pos);
		}
	}
	/// <summary>
	/// 技能控制
	/// </summary>
	/// <param name="pos">区位</param>
	void ClothSkill(int pos)
	{
		// Slot number and equip mode are put in shared state before the skill panel loads, so the
		// panel can read them.
		GetExcelLocalStruct.isUpHeroSkill = true;
		GetExcelLocalStruct.heroSkillPos = pos;
		GetExcelLocalStruct.LoadPage("Prefabs/SkillSystem/SkillPanel", "SkillPanel(Clone)");
		if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
		{ 
			// Moves the guide's button and text back under their original parent, destroys the
			// copy button, shows the object that was hidden, saves the step reached to PlayerPrefs
			// under a key built from the user ID, and moves to the next step.
			PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
			PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
			Destroy(PlayerOpenFucHelp.newCopyBtn);
			GetExcelLocalStruct.newleaedObject.SetActive(true);
			//进入界面之后的新手引导
			PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
			GameManager.Instance.NewlbeLeadStruct.currentID++;
			//如果没有需要记录的 则置空 有需要记录的则继续置空 因为要群体隐藏一次
			if (GetExcelLocalStruct.newleaedObject != null)
			{
				GetExcelLocalStruct.newleaedObject = null;
			}
			#region Profiler
			{
				ChannelManager.Instance.profilerTool.FinishStoryLevel (ProfilerTools.NewHandStoryLevel.Story25);
				ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story26);
			}
			#endregion
		}
		// The hero page is released and destroyed after the skill panel has loaded.
		ReleaseHeroMode(heroPageSet.copyHero);
		Destroy(heroPageSet.gameObject);
	}
	//跳转到技能更换界面
	void EnterSkillChangePage(int skillID, int pos)
	{
		// Unlike the other click paths, this one leaves the hero page in place under the new page.
		GetExcelLocalStruct.heroSkillPos = pos;
		GetExcelLocalStruct.currentSkillID = skillID;
		GameObject skillPage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/SkillChange/SkillChangePanel", "SkillChangePanel");
		skillPage.GetComponent<SkillChangeSeting>().IsSkillChangePage = true;
	}
	//判断
	GameData.PBUserSkillList RemoveSkillClothId(int skillID)
	{
		//默认为空
		GameData.PBUserSkillList tempSkill = new GameData.PBUserSkillList();
		tempSkill.ID = 0;
		tempSkill.ItemId = 0;
		//只要等于才行 代表已经穿戴
		if (GetExcelLocalStruct.GetPBUserSkillListByid(skillID).Dress == herostruct.id)
		{
			tempSkill = GetExcelLocalStruct.GetPBUserSkillListByid(skillID);
			return tempSkill;
		}
		else
		{
			return tempSkill;
		}
	}
	#endregion
}
