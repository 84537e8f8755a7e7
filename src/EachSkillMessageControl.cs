/*
 * Fills one skill entry of the skill panel and handles its button. SetEachSkillBaseMessage needs
 * Awake to have found the panel's SkillPageControl first. It maps the user's skill id to a
 * template item id with getItemIdByID, finds that row in the local skill table, and writes level,
 * name, icon, bonus, fighting value, wearer and button text into children picked by name. A click
 * runs ClickButtonEffect. Depending on GetExcelLocalStruct.isUpHeroSkill and the panel's
 * isActivityEnter flag, it equips the skill to the opened hero over the network, hands it to the
 * activity panel, or opens the upgrade panel.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;

public class EachSkillMessageControl : GameBehaviour
{
	/// <summary>
	/// Maps bonus attribute type ids to display names. The Attack label reads it with the indexer,
	/// so an AddProType outside the keys set in SetExtraList (6 to 10, 15 to 23, 31 to 41) throws
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<int, string> ExtraById = new Dictionary<int, string>();

	/// <summary>
	/// Template skill table from GameManager.LocalSkill; its rows are keyed by item id, not by the
	/// user's skill id.
	/// </summary>
	private	PBSkill localSkillInfo;
	private PBHero  localHeroInfo;
	
	/// <summary>
	/// Frame sprite names indexed by skill Type minus one, so Type must be 1 to 4.
	/// </summary>
	string[] gradeframe;
	
	public bool isDelay = false;
	
	private int skillId;
	private int skillGrade;
	/// <summary>
	/// Its issendMessage and isActivityEnter flags steer how clicks are handled.
	/// </summary>
	private SkillPageControl skillPage;
	private GameManager myGameManager;

	void Awake()
	{
		// GameObject.Find sees only active objects, so the skill panel must be active when this
		// entry wakes, or GetComponent throws on null.
		skillPage = GameObject.Find("SkillPanel(Clone)").GetComponent<SkillPageControl>();
		
		skillId = 0;
		skillGrade =0;
		
		gradeframe = new string[]{"prop_icon_baikuang2","prop_icon_lvkuang2","prop_icon_lankuang2","prop_icon_zikuang2"};
		
	}

	void OnEnable()
	{

	}
	
	void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}
	
	void OnDestroy()
	{
		XTool.XDebug.Log ("Clear unused asset");
		// References are dropped before Resources.UnloadUnusedAssets so this entry no longer
		// points at the tables or the panel.
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		localSkillInfo = null;
		localHeroInfo = null;
		ExtraById = null;
		gradeframe = null;
		skillPage = null;
		myGameManager = null;
	}
	
	/// <summary>
	/// Click handler for the entry's button and for the novice guide's copy of it. It acts only on
	/// an object named Upgrade and only while no equip request is pending, though the click sound
	/// plays either way.
	/// </summary>
	void ClickButtonEffect(GameObject Button)
	{
		string buttonName = Button.name;

		myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
		if(!skillPage.issendMessage)
		{
			switch (buttonName)
			{
			case "Upgrade":
				// Equip mode: the target is the opened hero, whose id is
				// UserInfo.HeroConOutHeroStruct.
				if(GetExcelLocalStruct.isUpHeroSkill)
				{
					GetExcelLocalStruct.currentSkillID = skillId;
					var tempSkillStruct = GetExcelLocalStruct.GetSkillItem(getItemIdByID(skillId));
					// The skill's ability is added to the running total only when the request is sent.
					bool fitsEnergy = GetExcelLocalStruct.currentEnergy + tempSkillStruct.Ability <= GetExcelLocalStruct.HeroEnergy;

					// May clear this skill from another hero and save that hero before the equip
					// request, but only when the hero's energy cap holds.
					PBHeroListStruct currentHero = GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct);
					// With enough energy, false from ThisSkillIsEquiped means the opened hero
					// already wears the skill. Without it, isPutOn only says whether that hero
					// lacks it. Example: currentEnergy 40, Ability 15, HeroEnergy 50 gives 55 >
					// 50. A skill the hero lacks then does nothing, while one it wears returns to
					// the skill list.
					bool isPutOn = fitsEnergy ? ThisSkillIsEquiped(GetExcelLocalStruct.currentSkillID)
						: !(currentHero.skill1 == skillId || currentHero.skill2 == skillId || currentHero.skill3 == skillId || currentHero.skill4 == skillId);

					if (isPutOn && fitsEnergy)
					{
						GetExcelLocalStruct.currentEnergy += tempSkillStruct.Ability;
						// Set before sending so a second click cannot send another wear request.
						skillPage.issendMessage = true;

						// During the novice guide the current step is saved per user, under a key
						// of NewLead plus uidString.
						if(myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
						{
							PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString,GameManager.Instance.NewlbeLeadStruct.currentID);
						}


						LoadNetWork();
						// Sends the hero id, that hero's item id, the user skill id, the skill's
						// item id and the slot from heroSkillPos.
						myGameManager.NetworkManager.SendSkillWearReq((lolprotocol.CS_CMD.CS_REQ_CMD_SKILL_WEAR),
						                                              myGameManager.UserInfo.HeroConOutHeroStruct,
						                                              GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct).itemid, 
						                                              skillId, 
						                                              getItemIdByID(skillId), 
						                                              GetExcelLocalStruct.heroSkillPos);
					}
					else if (!isPutOn)
					{
						// Reached when the opened hero already wears the skill: leaves equip mode
						// and swaps this panel for the hero's skill contents panel.
						GameObject commonPanel = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel","HeroCommonPanel");
						HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents","SkillContents",commonPanel);

						GetExcelLocalStruct.isUpHeroSkill = false;

						Destroy (GameObject .Find ("SkillPanel(Clone)"));
					}
				}
				else if (skillPage.isActivityEnter)
				{
					skillPage.ActivityObject.SetActive(true);

					// Only a skill no hero wears (Dress 0) becomes the selection; a worn one just
					// closes the panel.
					if(GetExcelLocalStruct.GetPBUserSkillListByid(skillId).Dress==0)
					{
						skillPage.ActivityObject.transform.FindChild("FramePanel/SkyPanel").GetComponent<SkyPageSeting>().isDirectFinish = false;
						skillPage.ActivityObject.transform.FindChild("FramePanel/SkyPanel").GetComponent<SkyPageSeting>().SelectedID = skillId;
					}

					Destroy (GameObject .Find ("SkillPanel(Clone)"));
				}
				else
				{
					// Upgrade mode: level 15 or above shows a maximum-level warning instead of the
					// upgrade panel.
					if(skillGrade >= 15)
					{
						//error show
						GameObject tempgameobject = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find ("Camera").transform);
						ErrorPromptControl tempobject = tempgameobject.GetComponent<ErrorPromptControl>();
                        tempobject.initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_SKILL_MAX);
					}else
					{
						// The panel is fetched before it is hidden because GameObject.Find does
						// not return inactive objects; the upgrade panel keeps it in its skillPage
						// field.
						GameObject tempobject = GameObject.Find ("SkillPanel(Clone)");
						GameObject.Find ("SkillPanel(Clone)").SetActive(false);

						GameObject tempGameobject = LoadPrefab("Prefabs/SkillSystem/SkillUpgradePanel",GameObject.Find ("Camera").transform);
						UpgradeSkillPageControl tempPageSetting = tempGameobject.GetComponent<UpgradeSkillPageControl>();
						// LoadPrefab copies this entry's local position, so it is reset to zero
						// under the camera here.
						tempPageSetting.transform.localPosition =Vector3.zero;

						// The upgrade panel is prepared in this order: attribute names, the hidden
						// panel, the skill id, the assist list and its ranking, then the display
						// at the current level.
						tempPageSetting.SetExtraList();

						//setpage

						tempPageSetting.skillPage = tempobject;
						
						tempPageSetting.upgradeId = skillId;
						tempPageSetting.GetAssistSkillList();
						tempPageSetting.skillRankByGradeAndAbility();
						tempPageSetting.ShowTheSkillMessage(skillId,skillGrade);	
					}
				}
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Linear search by row ID; callers pass an item id and read -1 as not found.
	/// </summary>
	int getSkillListIndexWithId(int id)
	{
		for (int i =0;i < localSkillInfo.skillList.Count;i ++)
		{
			if(localSkillInfo.skillList[i].ID == id)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Dictionary.Add throws on a key already present, so this can fill a given map only once.
	/// </summary>
	void SetExtraList()
	{
		ExtraById.Add(6, "生命");
		ExtraById.Add(7, "攻击");
		ExtraById.Add(8, "法强");
		ExtraById.Add(9, "物防");
		ExtraById.Add(10, "法抗");
		ExtraById.Add(15, "生命恢复");
		ExtraById.Add(16, "物理穿透");
		ExtraById.Add(17, "法术穿透");
		ExtraById.Add(18, "生命偷取");
		ExtraById.Add(19, "法术吸血");
		ExtraById.Add(20, "暴击概率");
		ExtraById.Add(21, "抗暴概率");
		ExtraById.Add(22, "命中概率");
		ExtraById.Add(23, "闪避概率");
		ExtraById.Add(31, "附加法伤");
		ExtraById.Add(32, "附加真实");
		ExtraById.Add(33, "初始护盾");
		ExtraById.Add(34, "复生系数");
		ExtraById.Add(35, "物理免疫");
		ExtraById.Add(36, "魔法免疫");
		ExtraById.Add(37, "远程抵抗");
		ExtraById.Add(38, "物理抵抗");
		ExtraById.Add(39, "魔法抵抗");
		ExtraById.Add(40, "物理反伤");
		ExtraById.Add(41, "魔法反伤");
	}

	/// <summary>
	/// Turns a user skill id into its template item id, or 0 when the user owns no such skill.
	/// </summary>
	int getItemIdByID(int id)
	{
		for (int i =0;i < myGameManager.SkillInfo.SkillList.Count;i ++)
		{
			if(myGameManager.SkillInfo.SkillList[i].ID == id)
			{
				return myGameManager.SkillInfo.SkillList[i].ItemId;
			}
		}
		return 0;
	}

	/// <summary>
	/// Fills this entry for one skill. _isEquipSkill reaches SetSkillDressInHero as a hero id,
	/// where 0 means no wearer. If the item id has no template row, no child is changed.
	/// </summary>
	public void SetEachSkillBaseMessage(int _skillID ,int _skillGrade , int _isEquipSkill )
	{
		InitGameManager(GameManager.Instance);

		SetExtraList();

		skillId = _skillID;
		skillGrade = _skillGrade;
		localSkillInfo = myGameManager.LocalSkill;
		localHeroInfo = myGameManager.LocalHero;
		
		int index = getSkillListIndexWithId(getItemIdByID(skillId));
		
		if(index >= 0)
		{
			for(int j=0;j<transform.childCount;j++)
			{
				string itemName = transform.GetChild(j).name;
				
				switch (itemName)
				{
					case "PropName":
					SetLabelColorName(transform.GetChild(j).GetComponent<UILabel>(),localSkillInfo.skillList[index].Type);
					transform.GetChild(j).GetComponent<UILabel>().text = localSkillInfo.skillList[index].Name;
					break;

					case "SkillGrade":
					transform.GetChild(j).GetComponent<UILabel>().text = "LV."+skillGrade.ToString();
					break;

					case "Icon":
					SetSkillIconMessage(transform.GetChild(j),index);
					break;

					case "AbilityNum":
					transform.GetChild(j).GetComponent<UILabel>().text = "能力值 " + localSkillInfo.skillList[index].Ability.ToString();
					break;
				
					case "Attack":
						transform.GetChild(j).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType];
						break;

					case "AttackNum":
						// A nonzero AddProVal is shown flat when its text has no decimal point,
						// else as a percent; both add UpProVal per level above 1. Example:
						// AddProVal 100, UpProVal 20, level 3 gives +140. AddProVal 0.05, UpProVal
						// 0.01, level 3 gives 0.07, multiplied by 100 into a percent.
						if(localSkillInfo.skillList[index].AddProVal !=0f)
						{
							if(!localSkillInfo.skillList[index].AddProVal.ToString().Contains("."))
							{
								transform.GetChild(j).GetComponent<UILabel>().text ="+" +(localSkillInfo.skillList[index].AddProVal +
								                                                                                            localSkillInfo.skillList[index].UpProVal * 
								                                                                                            (skillGrade - 1)).ToString();
							}else
							{
								transform.GetChild(j).GetComponent<UILabel>().text ="+" + ((localSkillInfo.skillList[index].AddProVal +
								                                                                                        localSkillInfo.skillList[index].UpProVal *
								                                                                                        (skillGrade - 1)) * 100).ToString()+ "%";
							}
						}else if(localSkillInfo.skillList[index].AddProVal == 0f)
						{
							// With AddProVal 0 the base is AddProRat, but the step is still
							// UpProVal and the result is always a percent.
							transform.GetChild(j).GetComponent<UILabel>().text ="+" + ((localSkillInfo.skillList[index].AddProRat + 
							                                                localSkillInfo.skillList[index].UpProVal *
							                                                (skillGrade - 1)) * 100) + "%";
						}
						break;

					case "BattleNum":
						// Grows linearly with level, e.g. Fighting 200 and UpFig 30 give 200 + 30
						// × 3 = 290 at level 4.
						transform.GetChild(j).GetComponent<UILabel>().text =(localSkillInfo.skillList[index].Fighting +
							(skillGrade-1)* localSkillInfo.skillList[index].UpFig).ToString();
						break;
				
				case "Adorn":
						SetSkillDressInHero(transform.GetChild(j),_isEquipSkill);
						break;

					case "Upgrade":
                        // The button greys out when wearing the skill would exceed HeroEnergy;
                        // ClickButtonEffect tests the same sum again.
                        if (GetExcelLocalStruct.isUpHeroSkill)
                        {
                            if (GetExcelLocalStruct.currentEnergy + localSkillInfo.skillList[index].Ability > GetExcelLocalStruct.HeroEnergy)
                            {
                                transform.GetChild(j).FindChild("Background").GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
                                transform.GetChild(j).FindChild("Label").GetComponent<UILabel>().text = "能力不足";

                            }
                            else
                            {
                                transform.GetChild(j).FindChild("Background").GetComponent<UISprite>().spriteName = "landing_btn_llan";
                                transform.GetChild(j).FindChild("Label").GetComponent<UILabel>().text = "佩戴";

                                if (myGameManager.SkillInfo.SkillList.Count > 0)
                                {
                                    // Guide step 30 starts only while newleaedObject is null and
                                    // only for a skill no hero wears.
                                    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && GetExcelLocalStruct.newleaedObject == null &&
                                            GetExcelLocalStruct.GetPBUserSkillListByid(skillId).Dress == 0)
                                    {
                                        GameManager.Instance.NewlbeLeadStruct.currentID = 30;
                                        GetExcelLocalStruct.newleaedObject = transform.GetChild(j).gameObject;
                                        HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"),
                                            GetExcelLocalStruct.GetNoviceItem(30));

                                        // The guide's copy button also runs ClickButtonEffect and
                                        // the original is hidden, so during the guide the copy
                                        // takes the click.
                                        UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
                                        GetExcelLocalStruct.newleaedObject.SetActive(false);
                                    }
                                }
                            }
						}
						else if (skillPage.isActivityEnter)
						{

							transform.GetChild(j).FindChild("Label").GetComponent<UILabel>().text ="选择";
							if(GetExcelLocalStruct.GetPBUserSkillListByid(skillId).Dress!=0)
							{
								transform.GetChild(j).FindChild("Background").GetComponent<UISprite>().spriteName = 
								"strengt_btn_anniuhui";
							}else
							{
								transform.GetChild(j).FindChild("Background").GetComponent<UISprite>().spriteName = 
								"landing_btn_llan";
							}
						}	
						else
						{
							transform.GetChild(j).FindChild("Label").GetComponent<UILabel>().text ="升级";
						}
					
					// Every mode, even a greyed button, gets this handler; the mode is checked
					// again at click time.
					UIEventListener.Get(transform.GetChild(j).gameObject).onClick = ClickButtonEffect;
						
					break;

					default:
					break;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Takes the hero struct for _heroId and names the hero template whose ID equals its itemid.
	/// With no match the label is unchanged, and a zero id clears it.
	/// </summary>
	void SetSkillDressInHero(Transform _item,int _heroId)
	{
		if(_heroId != 0)
		{
			for(int t=0;t<localHeroInfo.heroList.Count;t++)
			{
				if(localHeroInfo.heroList[t].ID == GetExcelLocalStruct.GetPBHeroListStructByID(_heroId).itemid)
				{
					_item.GetComponent<UILabel>().text = "佩戴于" + localHeroInfo.heroList[t].Name;
				}
			}
		}else
		{
			_item.GetComponent<UILabel>().text = string.Empty;
		}
		
	}
	
	/// <summary>
	/// The frame sprite and the Base color are both indexed by Type minus one.
	/// </summary>
	void SetSkillIconMessage(Transform _parent,int index)
	{
		for(int i=0;i<_parent.childCount;i++)
		{
			string itemname = _parent.GetChild(i).name;
			
			switch(itemname)
			{
			case "Picture":
				_parent.GetChild(i).GetComponent<UISprite>().spriteName = localSkillInfo.skillList[index].Icon.ToString();
				break;

			case "PropGrade":
				_parent.GetChild(i).GetComponent<UISprite>().spriteName =gradeframe[localSkillInfo.skillList[index].Type -1];
				break;

			case "Base":
				_parent.GetChild(i).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[localSkillInfo.skillList[index].Type - 1];
				break;

			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Sets only the bottom gradient color for grades 1 to 4; any other grade leaves it unchanged.
	/// </summary>
	void  SetLabelColorName(UILabel _item , int _grade){
			Color white = new Color(0.68f, 0.68f, 0.68f);
			Color green = new Color(0.66f, 1f, 0f);
			Color blue  = new Color(0f, 0.71f, 1f);
			Color orange = new Color(1f, 0.49f, 0f);
			
			switch (_grade)
			{
			case 1 :
				_item.gradientBottom = white ;
				break;

			case 2:
				_item.gradientBottom = green ;
				break;

			case 3:
				_item.gradientBottom = blue ;
				break;

			case 4 :
				_item.gradientBottom = orange  ;
				break;
			default:
				break;
			}
		}
	
	void  SetLabelColor(UILabel _item , int _grade){
		Color white = new Color(0.96f, 0.95f, 0.86f);
		Color green = new Color(0.56f, 1f, 0f);
		Color blue  = new Color(0f, 0.76f, 1f);
		Color orange = new Color(0.9f, 0.46f, 0f);
		
		switch (_grade)
		{
		case 1 :
			_item.color = white ;
			break;
			
		case 2:
			_item.color = green ;
			break;
			
		case 3:
			_item.color = blue ;
			break;
			
		case 4 :
			_item.color = orange  ;
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// The clone takes this entry's local position under the new parent, with no rotation and unit
	/// scale.
	/// </summary>
	GameObject LoadPrefab(string name,Transform parent)
	{
		GameObject loadOBJ=  Resources.Load(name) as GameObject;
		GameObject temp = Instantiate(loadOBJ) as GameObject;
		
		temp.transform.parent = parent;
		temp.transform.localPosition = gameObject.transform.localPosition;
		temp.transform.localRotation = Quaternion.Euler (Vector3.zero);
		temp.transform.localScale = Vector3.one;
		
		return temp;
	}

	/// <summary>
	/// Besides testing, this edits data. The first hero holding the skill, slots checked 1 to 4,
	/// decides. If it is not the opened hero, that slot is set to 0, the hero is saved and true is
	/// returned; if it is the opened hero, false. A skill no hero holds gives true.
	/// </summary>
	public bool ThisSkillIsEquiped(int skillid)
	{
		foreach(PBHeroListStruct aHeroStruct in myGameManager.HeroInfoList.HeroListInfo)
		{
			if(aHeroStruct.skill1 == skillid)
			{
				if(aHeroStruct != GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct))
				{
					aHeroStruct.skill1 = 0;

					HeroCommonFunctions.SaveLocalHeroData(aHeroStruct);
					return true;
				}else
					return false;
			}else if(aHeroStruct.skill2 == skillid)
			{
				if(aHeroStruct != GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct))
				{
					aHeroStruct.skill2 = 0;
					HeroCommonFunctions.SaveLocalHeroData(aHeroStruct);
					return true;
				}else
					return false;
			}else if(aHeroStruct.skill3 == skillid)
			{
				if(aHeroStruct != GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct))
				{
					aHeroStruct.skill3 = 0;
					HeroCommonFunctions.SaveLocalHeroData(aHeroStruct);
					return true;
				}else
					return false;
			}else if(aHeroStruct.skill4 == skillid)
			{
				if(aHeroStruct != GetExcelLocalStruct.GetPBHeroListStructByID(myGameManager.UserInfo.HeroConOutHeroStruct))
				{
					aHeroStruct.skill4 = 0;
					HeroCommonFunctions.SaveLocalHeroData(aHeroStruct);
					return true;
				}else
					return false;
			}
		}
		return true;
	}
}
