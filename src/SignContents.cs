/*
 * Drives the sign tab of the hero panel. It finds six numbered wear slots and one gift slot under
 * fixed scene paths, draws each slot's icon, level and red point from the hero's sign IDs, and
 * fills a detail area with the selected sign's stat, the currency owned and the next level's cost.
 * Clicks go through BtnEventControl, which redraws the detail area, opens another page, or sends
 * an upgrade request and sets isSendMessage. onMessageSuccessCallback then edits the shared
 * GameManager lists, saves the hero and redraws. selectedID, SelectedPos, ownValue and needValue
 * carry the selection from redraw to reply.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using Common.Audio;
using lolprotocol;

/// <summary>
/// Derives from HeroCommonFunctions, which supplies FindObjectWithPath, the path-taking
/// GetObjectLable overload, GetSignAddValue, equipfontcolor and the two network reply hooks
/// overridden near the end.
/// </summary>
public class SignContents:HeroCommonFunctions
{
	public UIAtlas propAltas;
	public UIAtlas herosoulAltas;
	/// <summary>
	/// Hero record whose sign1 to sign6 IDs and signlv drive every slot; it is refetched after
	/// upgrades and take-offs so it reflects the edited hero list.
	/// </summary>
	private PBHeroListStruct heroStruct;
	/// <summary>
	/// Hero entry looked up from heroStruct.itemid; its SignID is the gift sign and its SoulID
	/// names the item the gift sign's upgrades cost.
	/// </summary>
	private PBHeroItem heroItem;
	private GameObject wearOne;
	private GameObject wearTwo;
	private GameObject wearThree;
	private GameObject wearFour;
	private GameObject wearFive;
	private GameObject wearSix;
	/// <summary>
	/// Gift slot, which is selection position 0, unlike the numbered slots 1 to 6.
	/// </summary>
	private GameObject wearGiftSign;
	private GameObject signName;
	private GameObject AddAttValue;
	private GameObject Own;
	private GameObject need;
	private GameObject needIcon;
	private UILabel sign1;
	private UILabel sign2;
	private UILabel sign3;
	private UILabel sign4;
	private UILabel sign5;
	private UILabel sign6;
	private UISprite RemoveBtnBround;
	private UISprite UpBtnBround;
	private UILabel UpLable;
	/// <summary>
	/// ID of the selected sign; it equals heroItem.SignID when the gift slot is selected, which is
	/// how the upgrade code tells the two kinds apart, and is 0 for an empty slot.
	/// </summary>
	private int selectedID;
	/// <summary>
	/// 0 for the gift slot, 1 to 6 for the wear slots; it starts at 0, matching the gift slot that
	/// GetWearBtnObjects marks as selected.
	/// </summary>
	private int SelectedPos;
	/// <summary>
	/// Read when a take-off reply arrives: 1 routes to HandleTackOffNormal, any other value to
	/// HandleTackOff followed by PropProfilerTool.
	/// </summary>
	public int removeType;
	/// <summary>
	/// ownValue and needValue are written by the last detail redraw and read back in the upgrade
	/// reply to compute the remaining currency, so they describe whichever slot was drawn last.
	/// </summary>
	private float ownValue;
	private float needValue;
	private string WearBtnPath="HeroCommonPanel/HeroTeamContents/SignContents/SignWear/wearFrames/";
	private string SignNeedPath="HeroCommonPanel/HeroTeamContents/SignContents/SignWear/signInstros/";
	private string SignPropertysPath="HeroCommonPanel/HeroTeamContents/SignContents/SignProperty/GrowLeft/";
	private HeroCommonPannelSet heroPageSet;
	/// <summary>
	/// The up and remove buttons keep their state only in their background sprite name;
	/// BtnEventControl compares it with btnActive to decide whether a click acts.
	/// </summary>
	private string btnNoActive="strengt_btn_anniuhui";
	private string btnActive="landing_btn_slv";
	private GameObject normalUpPre;
	private GameObject giftUpPre;
	/// <summary>
	/// All nine clickable objects of this tab; SetButBoxClidder switches their colliders off while
	/// the pick page is open.
	/// </summary>
	public List<GameObject> buts=new List<GameObject>();
	/// <summary>
	/// True while an upgrade request is in flight; BtnEventControl drops every click until a
	/// success or failure reply clears it.
	/// </summary>
	public bool isSendMessage=false;
	/// <summary>
	/// Level caps: normal signs stop at 15 and the gift sign at 30. Both are checked before sending
	/// a request and again when applying the reply.
	/// </summary>
	private int signMaxGrade=15;
	private int giftSignMaxGrade=30;
	/// <summary>
	/// The call order matters: UI references must exist before icons and gift info are drawn,
	/// AddAllEvent inspects the icons ShowAllSignIcons created for another hero's view, and the
	/// guide looks for red points the icons added.
	/// </summary>
	void Start()
	{
		normalUpPre=Resources.Load("Prefabs/HeroContersPage/HeroSign/t_diedi_05small") as GameObject;		
		giftUpPre=Resources.Load("Prefabs/HeroContersPage/HeroSign/t_diedi_05big") as GameObject;
		heroPageSet=GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>();
		buts.Clear();
		// The player's own hero is read from the local hero list by the id in UserInfo; any other
		// hero comes from CommonFunctionControl.enemyList.
		if(CommonFunctionControl.isPlayerOwn){
			heroStruct=GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		}else{
		  	heroStruct=CommonFunctionControl.enemyList;
		}
		heroItem=GetExcelLocalStruct.GetPBHeroItem(heroStruct.itemid);
		GetWearBtnObjects();
		ShowAllSignIcons();
		ShowGiftSignNews();
		GetSignPropertyLables();
		ShowSignProperty();
		AddAllEvent();
		CreatFunctionGuideByRuneType();
	}

    /// <summary>
    /// References are dropped before UnloadUnusedAssets, so nothing held here keeps the two effect
    /// prefabs loaded in Start alive.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {

        heroStruct = null;
        heroItem = null;
        wearOne = null;
        wearTwo = null;
        wearThree = null;
        wearFour = null;
        wearFive = null;
        wearSix = null;
        wearGiftSign = null;
        signName = null;
        AddAttValue = null;
        Own = null;
        need = null;
        needIcon = null;
        sign1 = null;
        sign2 = null;
        sign3 = null;
        sign4 = null;
        sign5 = null;
        sign6 = null;
        RemoveBtnBround = null;
        UpBtnBround = null;
        UpLable = null;
        heroPageSet = null;
        normalUpPre = null;
        giftUpPre = null;

        for (int i = 0; i < buts.Count; i++)
        {
            buts[i] = null;
        }
        buts = null;

    }
    /// <summary>
    /// Resolves the slots and detail widgets by absolute scene path, then hides every selection
    /// frame and shows only the gift slot's, so the page opens with the gift slot selected.
    /// </summary>
    private void GetWearBtnObjects()
    {
        wearOne=FindObjectWithPath(WearBtnPath+"runeWear1");
        wearTwo=FindObjectWithPath(WearBtnPath+"runeWear2");
        wearThree=FindObjectWithPath(WearBtnPath+"runeWear3");
        wearFour=FindObjectWithPath(WearBtnPath+"runeWear4");
        wearFive=FindObjectWithPath(WearBtnPath+"runeWear5");
        wearSix=FindObjectWithPath(WearBtnPath+"runeWear6");
        wearGiftSign=FindObjectWithPath(WearBtnPath+"runeWearGift");
        InitBtnStateSprite();
        GetObjectChildSprite(wearGiftSign,"selectState").enabled=true;
        signName=FindObjectWithPath(SignNeedPath+"signInstroContents/SignName/value");
        AddAttValue=FindObjectWithPath(SignNeedPath+"signInstroContents/AttName");
        Own=FindObjectWithPath(SignNeedPath+"upSignNeed/Own/value");
        need=FindObjectWithPath(SignNeedPath+"upSignNeed/Need/value");
        needIcon=FindObjectWithPath(SignNeedPath+"upSignNeed/needIcon/icon");
        RemoveBtnBround=FindObjectWithPath(SignNeedPath+"RemoveBtn/Background").GetComponent<UISprite>();
        UpBtnBround=FindObjectWithPath(SignNeedPath+"upBtn/Background").GetComponent<UISprite>();
        UpLable=FindObjectWithPath(SignNeedPath+"upBtn/Label").GetComponent<UILabel>();
       
    }

    /// <summary>
    /// Hides the selection frame on all seven slots; callers then enable it on the clicked slot.
    /// </summary>
    private void InitBtnStateSprite()
    {
		GetObjectChildSprite(wearOne,"selectState").enabled=false;
		GetObjectChildSprite(wearTwo,"selectState").enabled=false;
		GetObjectChildSprite(wearThree,"selectState").enabled=false;
		GetObjectChildSprite(wearFour,"selectState").enabled=false;
		GetObjectChildSprite(wearFive,"selectState").enabled=false;
		GetObjectChildSprite(wearSix,"selectState").enabled=false;
		GetObjectChildSprite(wearGiftSign,"selectState").enabled=false;
	}
	/// <summary>
	/// Draws slots 1 to 6 from the hero's six sign IDs in order.
	/// </summary>
	private void ShowAllSignIcons()
    {
        ShowSignIcon(heroStruct.sign1, wearOne);
        ShowSignIcon(heroStruct.sign2, wearTwo);
        ShowSignIcon(heroStruct.sign3, wearThree);
        ShowSignIcon(heroStruct.sign4, wearFour);
        ShowSignIcon(heroStruct.sign5, wearFive);
        ShowSignIcon(heroStruct.sign6, wearSix);
    }

    /// <summary>
    /// Draws one slot. A sign ID is looked up as a stack, a PBSignStruct grouping IDs that share
    /// itemid and lv. Own signs come from the local list; another hero's come from signEnemyList by
    /// scanning for the stack that contains the ID.
    /// </summary>
    private void ShowSignIcon(int signID,GameObject parent)
    {
        // Both start as fresh structs, so when the enemy scan finds no stack the IDs count stays 0
        // and the empty-slot branch below runs.
        PBSignStruct signStruct = new PBSignStruct();
        PBSignProperty prop = new PBSignProperty();
        if (CommonFunctionControl.isPlayerOwn)
        {
            signStruct = GetExcelLocalStruct.GetSignStruct(signID);
        }
        else
        {
            for (int i = 0; i < CommonFunctionControl.signEnemyList.signStruct.Count; i++)
            {
                for (int j = 0; j < CommonFunctionControl.signEnemyList.signStruct[i].IDs.Count; j++)
                {
                    if (CommonFunctionControl.signEnemyList.signStruct[i].IDs[j].id == signID)
                    {
                        signStruct = CommonFunctionControl.signEnemyList.signStruct[i];
                        break;
                    }

                }
            }
        }
        if (signStruct.IDs.Count != 0)
        {
            prop = GetExcelLocalStruct.GetSignItem(signStruct.itemid);
            for (int i = 0; i < signStruct.IDs.Count; i++)
            {
                if (signStruct.IDs[i].id == signID)
                {
                    // Only an ID marked worn (isCloth non-zero) gets an icon. The frame colour is
                    // indexed by Quality - 1, so Quality 1 uses entry 0.
                    if (signStruct.IDs[i].isCloth != 0)
                    {
                        GameObject icon = Instantiate(Resources.Load("Prefabs/HeroContersPage/HeroSign/iconCase") as GameObject) as GameObject;
                        icon.GetComponent<UISprite>().color = RuneCommonFunc.signIconColorFrame[prop.Quality - 1];
                        GetObjectChildSprite(icon, "icon").spriteName = prop.Icon.ToString();
                        GetObjectChildLable(icon, "grade").text = signStruct.lv.ToString();
                        icon.transform.parent = parent.transform;
                        icon.transform.localPosition = new Vector3(-1, 2, 0);
                        icon.transform.localScale = Vector3.one;
                        // A red point already on the slot, left by the empty-slot branch, is moved
                        // onto the new icon instead of creating a second one.
                        GameObject red = HeroCommonFunctions.GetChildOfParent(parent, "redPoint(Clone)");
                        // The next level costs BaseSign * CostRide^lv; with BaseSign 100, CostRide
                        // 1.5 and lv 2 that is 225. The point shows only if SmeltNum is at least
                        // the cost, the hero is the player's and lv is below 15.
                        if ((prop.BaseSign * Mathf.Pow(prop.CostRide, signStruct.lv) <= GameManager.Instance.UserInfo.SmeltNum)
                            && CommonFunctionControl.isPlayerOwn && signStruct.lv < signMaxGrade)
                        {
                            if (red != null)
                            {
                                red.transform.parent = icon.transform;
                                red.transform.localPosition = new Vector3(13, 8, 0);
                                red.transform.localScale = Vector3.one;
                                red.GetComponent<UISprite>().depth = 15;
                            }
                            else
                            {
                                HeroCommonFunctions.CreatRedCircle(icon, new Vector3(13, 8, 0), 15);
                            }
                        }
                        else
                        {
                            if (red != null)
                            {
                                Destroy(red);
                            }
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            // An empty slot gets a red point if the player owns any unworn sign of its pair's
            // type: slots 1 and 2 take Type 1, 3 and 4 take Type 3, 5 and 6 take Type 2. The
            // GetChildOfParent check keeps later stacks from adding a second point.
            if (parent == wearOne || parent == wearTwo)
            {
                foreach (var anyOne in GameManager.Instance.SignInfoList.signStruct)
                {
                    if (GetExcelLocalStruct.GetSignItem(anyOne.itemid).Type == 1)
                    {
                        foreach (var pickone in anyOne.IDs)
                        {

                            if (pickone.isCloth == 0)
                            {

                                if (HeroCommonFunctions.GetChildOfParent(parent, "redPoint(Clone)") == null && CommonFunctionControl.isPlayerOwn)
                                {
                                    HeroCommonFunctions.CreatRedCircle(parent, new Vector3(15, 10, 0), 15);
                                }
                                break;
                            }
                        }     
                    }            
                }
            }
            if (parent==wearThree||parent==wearFour)
            {
                foreach (var anyThree in GameManager.Instance.SignInfoList.signStruct)
                {
                    if (GetExcelLocalStruct.GetSignItem(anyThree.itemid).Type == 3)
                    {
                        foreach (var pickone in anyThree.IDs)
                        {

                            if (pickone.isCloth == 0)
                            {

                                if (HeroCommonFunctions.GetChildOfParent(parent, "redPoint(Clone)") == null && CommonFunctionControl.isPlayerOwn)
                                {
                                    HeroCommonFunctions.CreatRedCircle(parent, new Vector3(15, 10, 0), 15);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            if (parent==wearFive||parent==wearSix)
            {
                foreach (var anyFive in GameManager.Instance.SignInfoList.signStruct)
                {
                    if (GetExcelLocalStruct.GetSignItem(anyFive.itemid).Type == 2)
                    {
                        foreach (var pickone in anyFive.IDs)
                        {

                            if (pickone.isCloth == 0)
                            {

                                if (HeroCommonFunctions.GetChildOfParent(parent, "redPoint(Clone)") == null && CommonFunctionControl.isPlayerOwn)
                                {
                                    HeroCommonFunctions.CreatRedCircle(parent, new Vector3(15, 10, 0), 15);
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 创建新手引导相关页面
    /// </summary>
	private void CreatFunctionGuideByRuneType()
    {
		// In guide type 4, step 25 points at the first of slots 1, 3 or 5 that carries a red
		// point, meaning a sign can be worn or upgraded there. When none has one, the guide is
		// ended through heroPageSet.
		if(FunctionGuideControl.guideStep==25&&FunctionGuideControl.guideType==4)
        {
			if(HeroCommonFunctions.GetChildOfParent(wearOne,"redPoint(Clone)")!=null)
            {
				FunctionGuideControl.guideBtn=wearOne.gameObject;
				GameObject page=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,
					new Vector3(205,95,0),Vector3.zero,new Vector3(-405,72,0),true);
				// Clicks on the guide page go to this component's BtnEventControl, so they pass
				// the same isSendMessage gate as slot clicks.
				UIEventListener.Get(page).onClick=BtnEventControl;
			}else if(HeroCommonFunctions.GetChildOfParent(wearThree,"redPoint(Clone)")!=null)
            {
				FunctionGuideControl.guideBtn=wearThree.gameObject;
				GameObject page=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,
					new Vector3(125,135,0),Vector3.zero,new Vector3(-325,32,0),true);
				UIEventListener.Get(page).onClick=BtnEventControl;
			}else if(HeroCommonFunctions.GetChildOfParent(wearFive,"redPoint(Clone)")!=null)
            {
				FunctionGuideControl.guideBtn=wearFive.gameObject;
				GameObject page=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,
					new Vector3(-54,135,0),Vector3.zero,new Vector3(-146,32,0),true);
				UIEventListener.Get(page).onClick=BtnEventControl;
			}else
            {
				heroPageSet.SendEndFunctionGuide();
			}
		}
		// Step 27 points at the team close button and routes the guide page's clicks to the
		// panel's own handler instead.
		if(FunctionGuideControl.guideStep==27&&FunctionGuideControl.guideType==4)
        {
			FunctionGuideControl.guideBtn=GameObject.Find("HeroCommonPanel/HeroTeamRightButs/teamCloseBut");
			GameObject page=FunctionGuideControl.CreatFunctionGuidePage(9,FunctionGuideControl.guideType,FunctionGuideControl.guideStep,
					new Vector3(-176.6f,-50,0),Vector3.zero,new Vector3(476.6f,216,0));
			UIEventListener.Get(page).onClick=heroPageSet.BtnEventControl;
		}
	}

	/// <summary>
	/// Draws the gift slot's big icon from heroItem.SignID and the hero's signlv, and sets
	/// selectedID to the gift sign. A SignID of 0 hides the frame, icon and grade and leaves the
	/// detail area untouched.
	/// </summary>
	public void ShowGiftSignNews()
    {
		selectedID=heroItem.SignID;
		UISprite signType=GetObjectChildSprite(wearGiftSign,"BigIconCase");
		UISprite signPic=GetObjectChildSprite(wearGiftSign,"BigIconCase/iconBig");
		UILabel grade=GetObjectChildLable(wearGiftSign,"BigIconCase/grade");
		if(heroItem.SignID!=0)
        {
			signType.enabled=true;
			signPic.enabled=true;
			grade.enabled=true;
			PBSignProperty giftSign=GetExcelLocalStruct.GetSignItem(heroItem.SignID);
			signType.color=RuneCommonFunc.signIconColorFrame[giftSign.Quality-1];
			signPic.spriteName=giftSign.Icon.ToString();
			grade.text=heroStruct.signlv.ToString();
			SetGiftSignNews(giftSign);
		}else
        {
			signType.enabled=false;
			signPic.enabled=false;
			grade.enabled=false;
		}
	}
	
	/// <summary>
	/// Fills the detail area for the gift sign, which is paid for with the hero's soul item rather
	/// than smelt points.
	/// </summary>
	private void SetGiftSignNews(PBSignProperty giftSign)
    {
		UILabel signname=GetObjectLable(signName);
		UILabel attvalueLable=GetObjectLable(AddAttValue);
		UILabel attValue=attvalueLable.transform.FindChild("value").GetComponent<UILabel>();
		UISprite SuppliesIcon=needIcon.GetComponent<UISprite>();
		UILabel own=GetObjectLable(Own);
		UILabel need=GetObjectLable(this.need);
		// Quality 0 is handled as no gift sign: the labels are blanked and the upgrade button is
		// disabled.
		if(giftSign.Quality!=0)
        {
			SuppliesIcon.enabled=true;
			signname.text=giftSign.Name;
			signname.color=HeroCommonFunctions.GetColorByV4(equipfontcolor[giftSign.Quality-1]);
			if(giftSign.AddRatio!=0)
            {
				attvalueLable.text=GetExcelLocalStruct.GetProTypeStruct(giftSign.AddType).RatioName;
				// The ratio stat grows linearly: (AddRatio + UpAdd*(signlv-1))*100. AddRatio 0.05,
				// UpAdd 0.01 and signlv 3 give 7.00%.
				attValue.text=((giftSign.AddRatio+giftSign.UpAdd*(heroStruct.signlv-1))*100).ToString("f2")+"%";
			}else if(giftSign.AddValue!=0)
            {
				attvalueLable.text=GetExcelLocalStruct.GetProTypeStruct(giftSign.AddType).RatioName;
				float value=giftSign.AddValue+giftSign.UpAdd*(heroStruct.signlv-1);
				// A flat value whose text contains a decimal point is shown as a percentage (0.5
				// becomes 50.00%); a whole number is shown as is (12 stays 12).
				if(value.ToString().Contains("."))
                {
					attValue.text=(value*100).ToString("f2")+"%";
				}else
                {
					attValue.text=value.ToString();
				}
			}
			SuppliesIcon.atlas=herosoulAltas;
			SuppliesIcon.spriteName="changehead_icon_"+GetExcelLocalStruct.GetHeroSoulItem(heroItem.SoulID).Icon;
			ownValue=GetExcelLocalStruct.GetHeroSoulStruct(heroItem.SoulID).Number;
			// The gift cost is linear in level: BaseSoul*(signlv+1)*CostRide, e.g. 10*(3+1)*2 = 80
			// at level 3.
			needValue=giftSign.BaseSoul*(heroStruct.signlv+1)*giftSign.CostRide;
			own.text=ownValue.ToString("f0");
			need.text=needValue.ToString("f0");
			// The button reads 升级 when affordable, 魂魄不足 when short, and 已达上限 at the cap. Only the
			// two-character label gets the wider letter spacing.
			if(heroStruct.signlv<giftSignMaxGrade)
            {
				if(ownValue>=this.needValue)
                {
					UpBtnBround.spriteName=btnActive;
					UpLable.text="升级";
					UpLable.spacingX=10;
				}else
                {
					UpBtnBround.spriteName=btnNoActive;
					UpLable.text="魂魄不足";
					UpLable.spacingX=2;
				}
			}else
            {
					UpBtnBround.spriteName=btnNoActive;
					UpLable.text="已达上限";
					UpLable.spacingX=2;
			}
		}else
        {
			needIcon.GetComponent<UISprite>().enabled=false;
			UpBtnBround.spriteName=btnNoActive;
			signname.text=string.Empty;
			attvalueLable.text=string.Empty;
			own.text=string.Empty;
			need.text=string.Empty;
		}
		// Remove always stays disabled for the gift slot, so BtnEventControl never opens the pick
		// page for it.
		RemoveBtnBround.spriteName=btnNoActive;
	}
	
	/// <summary>
	/// Fills the six stat rows of the property list, one per slot.
	/// </summary>
	private void ShowSignProperty()
    {
		ShowOneProperty(heroStruct.sign1,sign1);
		ShowOneProperty(heroStruct.sign2,sign2);
		ShowOneProperty(heroStruct.sign3,sign3);
		ShowOneProperty(heroStruct.sign4,sign4);
		ShowOneProperty(heroStruct.sign5,sign5);
		ShowOneProperty(heroStruct.sign6,sign6);
	}
	
	/// <summary>
	/// Empty slots read 尚未佩戴 with a blank value; worn ones show the stat name and the text from
	/// GetSignAddValue.
	/// </summary>
	private void ShowOneProperty(int signID,UILabel lable)
    {
		if(signID!=0)
        {
			PBSignStruct signStruct=GetExcelLocalStruct.GetSignStruct(signID);
			PBSignProperty prop=GetExcelLocalStruct.GetSignItem(signStruct.itemid);
			lable.text=GetExcelLocalStruct.GetProTypeStruct(prop.AddType).RatioName;
			lable.transform.FindChild("value").GetComponent<UILabel>().text=GetSignAddValue(signStruct,prop);
		}else
        {
			lable.text="尚未佩戴";
			lable.transform.FindChild("value").GetComponent<UILabel>().text=string.Empty;
		}
	}
	
	private void GetSignPropertyLables()
    {
		sign1=GetObjectLable(SignPropertysPath+"sign1");
		sign2=GetObjectLable(SignPropertysPath+"sign2");
		sign3=GetObjectLable(SignPropertysPath+"sign3");
		sign4=GetObjectLable(SignPropertysPath+"sign4");
		sign5=GetObjectLable(SignPropertysPath+"sign5");
		sign6=GetObjectLable(SignPropertysPath+"sign6");
	}
	
	/// <summary>
	/// The player's own hero gets listeners on all six slots and on the remove and upgrade buttons.
	/// Another hero's view listens only on slots that already hold an iconCase(Clone) child. The
	/// gift slot always listens.
	/// </summary>
	private void AddAllEvent()
    {
		if(CommonFunctionControl.isPlayerOwn)
        {
			addOneListen(wearOne);
			addOneListen(wearTwo);
			addOneListen(wearThree);
			addOneListen(wearFour);
			addOneListen(wearFive);
			addOneListen(wearSix);
			addOneListen(RemoveBtnBround.transform.parent.gameObject);
			addOneListen(UpBtnBround.transform.parent.gameObject);
		}else
        {
			if(wearOne.transform.FindChild("iconCase(Clone)")!=null)addOneListen(wearOne);
			if(wearTwo.transform.FindChild("iconCase(Clone)")!=null)addOneListen(wearTwo);
			if(wearThree.transform.FindChild("iconCase(Clone)")!=null)addOneListen(wearThree);
			if(wearFour.transform.FindChild("iconCase(Clone)")!=null)addOneListen(wearFour);
			if(wearFive.transform.FindChild("iconCase(Clone)")!=null)addOneListen(wearFive);
			if(wearSix.transform.FindChild("iconCase(Clone)")!=null)addOneListen(wearSix);
		}
		addOneListen(wearGiftSign);
		// All nine objects go into buts whether or not they got a listener.
		buts.Add(wearOne);
		buts.Add(wearTwo);
		buts.Add(wearThree);
		buts.Add(wearFour);
		buts.Add(wearFive);
		buts.Add(wearSix);
		buts.Add(wearGiftSign);
		buts.Add(RemoveBtnBround.transform.parent.gameObject);
		buts.Add(UpBtnBround.transform.parent.gameObject);
	}
	
	/// <summary>
	/// Assigns onClick rather than adding to it, so a repeated call replaces the handler.
	/// </summary>
	private void addOneListen(GameObject btn)
    {
		UIEventListener.Get(btn).onClick=BtnEventControl;
	}
	
	/// <summary>
	/// Dispatches by object name. Clicking the slot that is already selected only plays dianji2;
	/// any other slot is selected and dianji1 plays. All clicks are dropped while isSendMessage is
	/// set.
	/// </summary>
	private void BtnEventControl(GameObject but)
    {
		if(!isSendMessage)
        {
			switch(but.name)
            {
			case "runeWear1":
			if(SelectedPos!=1)
            {
				WearBtnEventJudgeGuide(heroStruct.sign1,1,but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			case "runeWear2":
			if(SelectedPos!=2)
            {
				WearBtnEventJudgeGuide(heroStruct.sign2,2,but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			case "runeWear3":
			if(SelectedPos!=3)
            {
				WearBtnEventJudgeGuide(heroStruct.sign3,3,but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			case "runeWear4":
			if(SelectedPos!=4)
            {
				WearBtnEventJudgeGuide(heroStruct.sign4,4,but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			case "runeWear5":
			if(SelectedPos!=5)
            {
				WearBtnEventJudgeGuide(heroStruct.sign5,5,but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			case "runeWear6":
			if(SelectedPos!=6)
            {
				WearBtnEventJudgeGuide(heroStruct.sign6,6,but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			case "runeWearGift":
			if(SelectedPos!=0)
            {
				GiftWearBtnEvent(but);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			// RemoveBtn opens PickSignPage with the current selection and disables the colliders
			// of this tab's and the common panel's buttons while that page is open.
			case "RemoveBtn":
			if(GetObjectChildSprite(but,"Background").spriteName==btnActive)
            {
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				PickSignPageSeting pick
					=GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroSign/PickSignPage","PickSignPage").GetComponent<PickSignPageSeting>();
				GetExcelLocalStruct.SetButBoxClidder(heroPageSet.commonBtns,false);
				GetExcelLocalStruct.SetButBoxClidder(buts,false);
				pick.selectedID=selectedID;
				pick.SelectedPos=SelectedPos;
			}else GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			break;
			// An active upBtn sends CS_REQ_CMD_SIGN_UPGRADE: mode 1 with an empty struct for the
			// gift sign, mode 2 with the selected stack for a normal one. isSendMessage then stays
			// set until a reply arrives.
			case "upBtn":
			if(GetObjectChildSprite(but,"Background").spriteName==btnActive)
            {
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				if(selectedID==heroItem.SignID)
                {
					if(heroStruct.signlv<giftSignMaxGrade)
                    {
						PBSignStruct fail=new PBSignStruct();
						GameManager.Instance.NetworkManager.SendSignOpReq(CS_CMD.CS_REQ_CMD_SIGN_UPGRADE,
							GameManager.Instance.UserInfo.HeroConOutHeroStruct,1,fail,SelectedPos,0,selectedID);
						isSendMessage=true;
					}else
                    {
						GetExcelLocalStruct.CreatePlayOpenTips("等级已达上限！",1f);
					}
				}else
                {
                    PBSignStruct signs = GetExcelLocalStruct.GetSignStruct(selectedID);
					if(signs.lv<signMaxGrade)
                    {
						GameManager.Instance.NetworkManager.SendSignOpReq(CS_CMD.CS_REQ_CMD_SIGN_UPGRADE,
							GameManager.Instance.UserInfo.HeroConOutHeroStruct,2,signs,SelectedPos,0,selectedID);
						isSendMessage=true;
					}else
                    {
						GetExcelLocalStruct.CreatePlayOpenTips("等级已达上限！",1f);
					}
				}
			}
            else
            {
				// An inactive upBtn below the cap opens the matching shortage page, soulNoEnough
				// for the gift sign and smeltNoEnough otherwise, with this panel as the page to
				// return to. At the cap it only shows a tip.
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
				if(selectedID==heroItem.SignID)
                {
					if(heroStruct.signlv<giftSignMaxGrade)
                    {
						ResourceNotPageControl sou
							=(GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/GetResoucePath","soulNoEnough")).GetComponent<ResourceNotPageControl>();
						sou.LastPage=heroPageSet.gameObject;
					}else
                    {
						GetExcelLocalStruct.CreatePlayOpenTips("等级已达上限！",1f);
					}
				}else
                {
					PBSignStruct sign=GetExcelLocalStruct.GetSignStruct(selectedID);
					if(sign.lv<signMaxGrade)
                    {
						ResourceNotPageControl smelt
							=(GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/GetResoucePath","smeltNoEnough")).GetComponent<ResourceNotPageControl>();
						smelt.LastPage=heroPageSet.gameObject;
					}else
                    {
						GetExcelLocalStruct.CreatePlayOpenTips("等级已达上限！",1f);
					}
				}
			}
			break;
			}
		}
	}
	
	/// <summary>
	/// Selects the gift slot as position 0 and redraws the detail area; also used after a take-off
	/// to move the selection off the emptied slot.
	/// </summary>
	private void GiftWearBtnEvent(GameObject but)
    {
		selectedID=heroItem.SignID;
        this.SelectedPos = 0;
		InitBtnStateSprite();
		GetObjectChildSprite(but,"selectState").enabled=true;
		PBSignProperty giftSign=GetExcelLocalStruct.GetSignItem(heroItem.SignID);
        SetGiftSignNews(giftSign);
	}
	
	private void WearBtnEventJudgeGuide(int signID,int pos,GameObject but)
	{
		// During guide type 4 step 25 with a guide page open, a slot click only advances the
		// guide; WearBtnEventAfterFunctionGuide performs the slot action afterwards.
		if(FunctionGuideControl.guideStep==25
			&&FunctionGuideControl.guideType==4
            &&FunctionGuideControl.guidePage != null)
			heroPageSet.SendFunctionGuide();
		else 
		{
			 WearBtnEvent(signID,pos,but);
		}
	}
	
	public void WearBtnEventAfterFunctionGuide()
	{
		// The slot number comes from the guide button's name: "runeWear1".Substring(8) is "1",
		// which maps to heroStruct.sign1 and position 1. Any other suffix does nothing.
		string s=FunctionGuideControl.guideBtn.name.Substring(8);
		switch(s)
		{
		case "1":
			WearBtnEvent(heroStruct.sign1,int.Parse(s),FunctionGuideControl.guideBtn);
			break;
		case "2":
			WearBtnEvent(heroStruct.sign2,int.Parse(s),FunctionGuideControl.guideBtn);
			break;
		case "3":
			WearBtnEvent(heroStruct.sign3,int.Parse(s),FunctionGuideControl.guideBtn);
			break;
		case "4":
			WearBtnEvent(heroStruct.sign4,int.Parse(s),FunctionGuideControl.guideBtn);
			break;
		case "5":
			WearBtnEvent(heroStruct.sign5,int.Parse(s),FunctionGuideControl.guideBtn);
			break;
		case "6":
			WearBtnEvent(heroStruct.sign6,int.Parse(s),FunctionGuideControl.guideBtn);
			break;
		}
	}
	
	/// <summary>
	/// Selects a numbered slot. A worn sign fills the detail area. An empty slot clears that area,
	/// opens RunePanel in wear mode for the position, and then destroys the hero panel.
	/// </summary>
	private void WearBtnEvent(int signID,int pos,GameObject but)
    {
		selectedID=signID;
        this.SelectedPos = pos;
		InitBtnStateSprite();
		GetObjectChildSprite(but,"selectState").enabled=true;
		if(signID!=0)
        {
			ShowNormalSignNews(signID,but);
		}else
		{
			GetObjectLable(signName).text=string.Empty;
			GetObjectLable(AddAttValue).text=string.Empty;
			GetObjectLable(Own).text=string.Empty;
			GetObjectLable(need).text=string.Empty;
			needIcon.GetComponent<UISprite>().spriteName=string.Empty;
			RemoveBtnBround.spriteName=btnNoActive;
			UpBtnBround.spriteName=btnNoActive;
			RuneSortPageSeting page=GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RunePanel","RunePanel").GetComponent<RuneSortPageSeting>();
			page.transform.FindChild("FramePanel").localPosition=Vector3.right*40;
			// The rune page string follows the slot pair, so 1-2, 3-4 and 5-6 each open one page.
			if(pos==1||pos==2)RuneSystemHelp.currentPageString="FY";
			else if(pos==3||pos==4)RuneSystemHelp.currentPageString="YJ";
			else if(pos==5||pos==6)RuneSystemHelp.currentPageString="DW";
			page.isWear=true;
			page.wearPos=pos;
			// The hero model copy is released before the panel object is destroyed.
			HeroCommonFunctions.ReleaseHeroMode(heroPageSet.copyHero);
			Destroy(heroPageSet.gameObject);
		}
	}
	
	/// <summary>
	/// Refreshes a worn slot's grade label and the detail area, and sets ownValue to SmeltNum and
	/// needValue to the exponential cost. The slot must already hold an iconCase(Clone) child,
	/// because the short-of-currency and cap branches look inside it.
	/// </summary>
	private void ShowNormalSignNews(int signID,GameObject btn)
    {
		if(signID!=0)
        {
			PBSignStruct sign=GetExcelLocalStruct.GetSignStruct(signID);
			PBSignProperty prop=GetExcelLocalStruct.GetSignItem(sign.itemid);
			GetObjectChildLable(btn,"iconCase(Clone)/grade").text=sign.lv.ToString();
			GetObjectLable(signName).text=prop.Name;
			GetObjectLable(signName).color=HeroCommonFunctions.GetColorByV4(equipfontcolor[prop.Quality-1]);
			UILabel attName=GetObjectLable(AddAttValue);
			attName.text=GetExcelLocalStruct.GetProTypeStruct(prop.AddType).RatioName;
			attName.gameObject.transform.FindChild("value").GetComponent<UILabel>().text=GetSignAddValue(sign,prop);
			ownValue=GameManager.Instance.UserInfo.SmeltNum;
			needValue=prop.BaseSign*Mathf.Pow(prop.CostRide,sign.lv);
			GetObjectLable(Own).text=ownValue.ToString("f0");
			GetObjectLable(need).text=needValue.ToString("f0");
			needIcon.GetComponent<UISprite>().atlas=propAltas;
			needIcon.GetComponent<UISprite>().spriteName="4";
			RemoveBtnBround.spriteName=btnActive;
            // The upgrade button's red point is added when the cost is affordable. When it is not,
            // or at the cap, it is removed together with the slot icon's point, so the button
            // mirrors the selected slot.
            GameObject UpBtn = HeroCommonFunctions.GetChildOfParent(UpBtnBround.transform.parent.gameObject, "redPoint(Clone)");
            if (sign.lv < signMaxGrade)
            {
                if (ownValue >= needValue)
                {
                    UpBtnBround.spriteName = btnActive;
                    UpLable.text = "升级";
                    UpLable.spacingX = 10;
                    if (UpBtn == null && CommonFunctionControl.isPlayerOwn)
                    {
                        HeroCommonFunctions.CreatRedCircle(UpBtnBround.transform.parent.gameObject, new Vector3(45, 15, 0), 15);
                    }
                }
                else
                {
                    UpBtnBround.spriteName = btnNoActive;
                    UpLable.text = "熔炼点不足";
                    UpLable.spacingX = 2;
                    GameObject icon = HeroCommonFunctions.GetChildOfParent(btn.transform.FindChild("iconCase(Clone)").gameObject, "redPoint(Clone)");
                    if (icon != null)
                    {
                        Destroy(icon);
                    }
                    if (UpBtn != null)
                    {
                        Destroy(UpBtn);
                    }
                }
            }
            else
            {
                UpBtnBround.spriteName = btnNoActive;
                UpLable.text = "已达上限";
                UpLable.spacingX = 2;
                GameObject icon = HeroCommonFunctions.GetChildOfParent(btn.transform.FindChild("iconCase(Clone)").gameObject, "redPoint(Clone)");
                if (icon != null)
                {
                    Destroy(icon);
                }
                if (UpBtn != null)
                {
                    Destroy(UpBtn);
                }
            }

		}
        else
        {
			GetObjectLable(signName).text=string.Empty;
			GetObjectLable(AddAttValue).text=string.Empty;
			GetObjectLable(Own).text=string.Empty;
			GetObjectLable(need).text=string.Empty;
			needIcon.GetComponent<UISprite>().spriteName="1821005";
			RemoveBtnBround.spriteName=btnNoActive;
			UpBtnBround.spriteName=btnNoActive;
		}
	}
	
	private UILabel GetObjectLable(GameObject temp)
	{
		return temp.GetComponent<UILabel>();
	}
	
	private UILabel GetObjectChildLable(GameObject father,string path)
	{
		return father.transform.FindChild(path).GetComponent<UILabel>();
	}
	
	private UISprite GetObjectChildSprite(GameObject father,string path)
	{
		return father.transform.FindChild(path).GetComponent<UISprite>();
	}

	/// <summary>
	/// Spawns an effect centred on parent, scaled by size (1 for numbered slots, 1.5 for the gift
	/// slot), and destroys it after one second.
	/// </summary>
	private void CreatEffect(GameObject parent,GameObject pre,float size)
	{
		GameObject effect=Instantiate(pre)as GameObject;
		effect.transform.parent=parent.transform;
		effect.transform.localPosition=Vector3.zero;
		effect.transform.localScale=Vector3.one*size;
		Destroy(effect,1f);
	}

	/// <summary>
	/// 使用神识货币量统计工具
	/// </summary>
	private void PropProfilerTool()
	{
		// Reports one use of item 1400037 at its current shop price; if the shop list has no such
		// entry, nothing is reported.
		int id=1400037;
		PBShopProperty shop=GameManager.Instance.LocalShoop.ShopList.Find(a=>a.ItemID==id);
		if(shop!=null)
		{
			ChannelManager.Instance.profilerTool.Use(id,1,shop.NowPce);
		}
	}

	/// <summary>
	/// Applies server confirmations locally. The request itself is not read back, so selectedID,
	/// SelectedPos, ownValue and needValue must still describe the slot that sent it.
	/// </summary>
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		switch(name)
		{
		//升级
		case NET_MSG_NAME.SIGN_UP:
			// Gift upgrade: raises signlv on the matching hero (only while below 30), refetches
			// heroStruct and stores the leftover soul count, e.g. 100 owned - 80 needed = 20.
			if(selectedID==heroItem.SignID)
            {
				foreach(var v in GameManager.Instance.HeroInfoList.HeroListInfo)
                {
					if(v.id==GameManager.Instance.UserInfo.HeroConOutHeroStruct&&v.signlv<giftSignMaxGrade)
                    {
						v.signlv+=1;
						heroStruct=GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
						GetExcelLocalStruct.GetHeroSoulStruct(heroItem.SoulID).Number=(int)(ownValue-needValue);
						ShowGiftSignNews();
						CreatEffect(wearGiftSign,giftUpPre,1.5f);
						break;
					}
				}
			}else if(GetExcelLocalStruct.GetSignStruct(selectedID).lv<signMaxGrade)
            {
				// l holds the level before the move so the achievement check below can tell
				// whether this upgrade crossed level 7.
				int l=GetExcelLocalStruct.GetSignStruct(selectedID).lv;
				// The upgraded ID moves out of its stack into one a level higher, then SmeltNum
				// drops by the cost shown before the request.
				GetLocalSignList(HandelUpNormalSign());
				GameManager.Instance.UserInfo.SmeltNum=(int)(ownValue-needValue);
				// JudgeOtherRed redraws every worn slot against the new SmeltNum, which leaves the
				// detail area and ownValue/needValue on the last worn slot. ShowAfterNormalNews
				// then redraws the selected one, so these two calls must stay in this order.
				JudgeOtherRed();
				ShowAfterNormalNews(1);
				ShowSignProperty();
				// The achievement counter rises only when the panel was opened from AchievePage
				// and the sign went from below 7 to 7 or more, e.g. 6 to 7 but not 7 to 8.
				if(heroPageSet.lastPage!=null&&heroPageSet.lastPage.name=="AchievePage"
					&&GetExcelLocalStruct.GetSignStruct(selectedID).lv>=7&&l<7)//成就任务，符文
					GetExcelLocalStruct.taskAddNum++;
			}
			// Both upgrade kinds save the hero, refresh the battle value and clear isSendMessage
			// so clicks work again.
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.fuwen3);
			HeroCommonFunctions.SaveLocalHeroData(
				GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct));
			GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>().ResetBattleValue();
			isSendMessage=false;
			break;
		//脱下
		case NET_MSG_NAME.SIGN_TACKOFF:
				// SelectedPos is captured first because GiftWearBtnEvent below resets it to 0.
				int pos=SelectedPos;
			if(removeType==1)
            {
				HandleTackOffNormal();
			}else {
				HandleTackOff();
				PropProfilerTool();
			}
			// The selection moves to the gift slot. The emptied slot, and its pair partner if that
			// is empty too, then get red points when an unworn sign of their type exists.
			GiftWearBtnEvent(wearGiftSign);
			if(pos==1)
            {
				CreatRedAfterPick(wearOne,1);
				if(HeroCommonFunctions.GetChildOfParent(wearTwo,"iconCase(Clone)")==null)
					CreatRedAfterPick(wearTwo,1);
			}else if(pos==2)
            {
				CreatRedAfterPick(wearTwo,1);
				if(HeroCommonFunctions.GetChildOfParent(wearOne,"iconCase(Clone)")==null)
					CreatRedAfterPick(wearOne,1);
			}else if(pos==3)
            {
				CreatRedAfterPick(wearThree,3);
				if(HeroCommonFunctions.GetChildOfParent(wearFour,"iconCase(Clone)")==null)
					CreatRedAfterPick(wearFour,3);
			}else if(pos==4)
            {
				CreatRedAfterPick(wearFour,3);
				if(HeroCommonFunctions.GetChildOfParent(wearThree,"iconCase(Clone)")==null)
					CreatRedAfterPick(wearThree,3);
			}else if(pos==5)
            {
				CreatRedAfterPick(wearFive,2);
				if(HeroCommonFunctions.GetChildOfParent(wearSix,"iconCase(Clone)")==null)
					CreatRedAfterPick(wearSix,2);
			}else if(pos==6)
            {
				CreatRedAfterPick(wearSix,2);
				if(HeroCommonFunctions.GetChildOfParent(wearFive,"iconCase(Clone)")==null)
					CreatRedAfterPick(wearFive,2);
			}
			// The upgrade button's red point belonged to the removed sign, so it is destroyed.
			GameObject red=HeroCommonFunctions
                .GetChildOfParent(UpBtnBround.transform.parent.gameObject, "redPoint(Clone)");
			if(red!=null)
            {
				Destroy(red);
			}
			HeroCommonFunctions.SaveLocalHeroData(
				GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct));
			GameObject.Find("HeroCommonPanel").GetComponent<HeroCommonPannelSet>().ResetBattleValue();
			heroPageSet.judgeSignRedPoint();
			break;
		}
	}
	
	/// <summary>
	/// Same rule as ShowSignIcon's empty-slot branch with the type passed in: one red point when
	/// any stack of that Type holds an unworn ID.
	/// </summary>
	private void CreatRedAfterPick(GameObject parent,int type)
    {
		foreach(var v in GameManager.Instance.SignInfoList.signStruct)
        {
			if(GetExcelLocalStruct.GetSignItem(v.itemid).Type==type)
            {
				foreach(var pickone in v.IDs)
                {
					if(pickone.isCloth==0)
                    {
						if(HeroCommonFunctions.GetChildOfParent(parent,"redPoint(Clone)")==null && CommonFunctionControl.isPlayerOwn)
                        {
							HeroCommonFunctions.CreatRedCircle(parent,new Vector3(15,10,0),15);
						}
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Redraws each slot that shows an icon so its red points match the current SmeltNum.
	/// </summary>
	private void JudgeOtherRed()
    {
		if(HeroCommonFunctions.GetChildOfParent(wearOne,"iconCase(Clone)")!=null)
			ShowNormalSignNews(heroStruct.sign1,wearOne);
		if(HeroCommonFunctions.GetChildOfParent(wearTwo,"iconCase(Clone)")!=null)
			ShowNormalSignNews(heroStruct.sign2,wearTwo);
		if(HeroCommonFunctions.GetChildOfParent(wearThree,"iconCase(Clone)")!=null)
			ShowNormalSignNews(heroStruct.sign3,wearThree);
		if(HeroCommonFunctions.GetChildOfParent(wearFour,"iconCase(Clone)")!=null)
			ShowNormalSignNews(heroStruct.sign4,wearFour);
		if(HeroCommonFunctions.GetChildOfParent(wearFive,"iconCase(Clone)")!=null)
			ShowNormalSignNews(heroStruct.sign5,wearFive);
		if(HeroCommonFunctions.GetChildOfParent(wearSix,"iconCase(Clone)")!=null)
			ShowNormalSignNews(heroStruct.sign6,wearSix);
	}
	
	/// <summary>
	/// A failed upgrade or take-off only clears isSendMessage; no local data changes.
	/// </summary>
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
		switch(name)
		{
		case NET_MSG_NAME.SIGN_UP:
			isSendMessage=false;
			break;
		case NET_MSG_NAME.SIGN_TACKOFF:
			isSendMessage=false;
			break;
		}
	}
	
	/// <summary>
	///脱下共性符印 
	/// </summary>
	private void HandleTackOff()
    {
		// Clears the hero's slot ID and icon and refetches heroStruct. The sign is then marked
		// unworn in the shared list, so it stays in the inventory.
		SetHeroSignTozero();
		heroStruct=GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		for(int i=0;i<GameManager.Instance.SignInfoList.signStruct.Count;i++)
        {
			for(int j=0;j<GameManager.Instance.SignInfoList.signStruct[i].IDs.Count;j++)
            {
				if(GameManager.Instance.SignInfoList.signStruct[i].IDs[j].id==selectedID)
                {
					GameManager.Instance.SignInfoList.signStruct[i].IDs[j].isCloth=0;
					ShowAfterNormalNews(0);
					ShowSignProperty();
					// Every PropList entry with ID 1400037, the item PropProfilerTool reports,
					// loses one Number.
					for(int l=0;l<GameManager.Instance.PropInfo.PropList.Count;l++)
					{
						if(GameManager.Instance.PropInfo.PropList[l].ID==1400037)
						{
							GameManager.Instance.PropInfo.PropList[l].Number--;
						}
					}						
					// Returns at the first match, so only one ID is marked unworn and the redraw
					// runs once.
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Redraws the selected numbered slot; isUP 1 also plays the upgrade effect. Position 0, the
	/// gift slot, matches no case and does nothing. After a take-off the slot ID is already 0, so
	/// the detail area is cleared.
	/// </summary>
	public void ShowAfterNormalNews(int isUP)
    {
		switch(SelectedPos)
        {
		case 1:
			ShowNormalSignNews(heroStruct.sign1,wearOne);
			if(isUP==1)
				CreatEffect(wearOne,normalUpPre,1f);
			break;
		case 2:
			ShowNormalSignNews(heroStruct.sign2,wearTwo);
			if(isUP==1)
				CreatEffect(wearTwo,normalUpPre,1f);
			break;
		case 3:
			ShowNormalSignNews(heroStruct.sign3,wearThree);
			if(isUP==1)
				CreatEffect(wearThree,normalUpPre,1f);
			break;
		case 4:
			ShowNormalSignNews(heroStruct.sign4,wearFour);
			if(isUP==1)
				CreatEffect(wearFour,normalUpPre,1f);
			break;
		case 5:
			ShowNormalSignNews(heroStruct.sign5,wearFive);
			if(isUP==1)
				CreatEffect(wearFive,normalUpPre,1f);
			break;
		case 6:
			ShowNormalSignNews(heroStruct.sign6,wearSix);
			if(isUP==1)
				CreatEffect(wearSix,normalUpPre,1f);
			break;
		}
	}
	
	/// <summary>
	/// Zeroes the selected slot's ID on the matching hero and destroys that slot's icon. The loop
	/// has no break, so every hero entry with that id is changed.
	/// </summary>
	private void SetHeroSignTozero()
    {
		foreach(var v in GameManager.Instance.HeroInfoList.HeroListInfo)
        {
			if(v.id==GameManager.Instance.UserInfo.HeroConOutHeroStruct)
            {
				switch(SelectedPos)
                {
				case 1:
					v.sign1=0;
					Destroy(wearOne.transform.FindChild("iconCase(Clone)").gameObject);
					break;
				case 2:
					v.sign2=0;
					Destroy(wearTwo.transform.FindChild("iconCase(Clone)").gameObject);
					break;
				case 3:
					v.sign3=0;
					Destroy(wearThree.transform.FindChild("iconCase(Clone)").gameObject);
					break;
				case 4:
					v.sign4=0;
					Destroy(wearFour.transform.FindChild("iconCase(Clone)").gameObject);
					break;
				case 5:
					v.sign5=0;
					Destroy(wearFive.transform.FindChild("iconCase(Clone)").gameObject);
					break;
				case 6:
					v.sign6=0;
					Destroy(wearSix.transform.FindChild("iconCase(Clone)").gameObject);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 脱下普通符印
	/// </summary>
	private void HandleTackOffNormal()
    {
		// Unlike HandleTackOff, the removed sign leaves the inventory: its ID is taken out of its
		// stack and Num drops by one.
		SetHeroSignTozero();
		heroStruct=GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);
		for(int i=0;i<GameManager.Instance.SignInfoList.signStruct.Count;i++)
        {
			for(int j=0;j<GameManager.Instance.SignInfoList.signStruct[i].IDs.Count;j++)
            {
				if(GameManager.Instance.SignInfoList.signStruct[i].IDs[j].id==selectedID)
                {
					GameManager.Instance.SignInfoList.signStruct[i].IDs.Remove(GameManager.Instance.SignInfoList.signStruct[i].IDs[j]);
                    // j-- keeps the index on the element that slid into the removed one's place.
                    j--;
					GameManager.Instance.SignInfoList.signStruct[i].Num-=1;
				}	
				// A stack left with Num 0 or no IDs is removed from the list, and the method
				// redraws and returns at once.
				if(GameManager.Instance.SignInfoList.signStruct[i].Num<=0||GameManager.Instance.SignInfoList.signStruct[i].IDs.Count<=0)
                {
					GameManager.Instance.SignInfoList.signStruct.Remove(GameManager.Instance.SignInfoList.signStruct[i]);
                    i--;
					ShowAfterNormalNews(0);
					ShowSignProperty();
                    return;
				}
			}
		}
		// Reached when no stack emptied during the scan, including when no stack held the ID.
		ShowAfterNormalNews(0);
		ShowSignProperty();
	}
	
	/// <summary>
	/// Builds a one-ID stack at lv + 1 with the same itemid and worn flag, and removes the ID from
	/// its old stack, dropping that stack if it empties. E.g. the only ID of an itemid 5, level 3
	/// stack yields a level 4 stack, and the level 3 stack disappears.
	/// </summary>
	private PBSignStruct HandelUpNormalSign()
    {
		PBSignStruct item=new PBSignStruct();
		for(int i=0;i<GameManager.Instance.SignInfoList.signStruct.Count;i++)
        {
			for(int j=0;j<GameManager.Instance.SignInfoList.signStruct[i].IDs.Count;j++)
            {
				if(GameManager.Instance.SignInfoList.signStruct[i].IDs[j].id==selectedID)
                {
					PBSignStructID newID=new PBSignStructID();
					newID.id=selectedID;
					newID.isCloth=GameManager.Instance.SignInfoList.signStruct[i].IDs[j].isCloth;
					item.IDs.Add(newID);
					item.itemid=GameManager.Instance.SignInfoList.signStruct[i].itemid;
					item.lv=GameManager.Instance.SignInfoList.signStruct[i].lv+1;
					item.Num=1;
					item.SelectedOneNum=0;
					GameManager.Instance.SignInfoList.signStruct[i].IDs.Remove(GameManager.Instance.SignInfoList.signStruct[i].IDs[j]);
                    j--;
					GameManager.Instance.SignInfoList.signStruct[i].Num-=1;
				}	
				if(GameManager.Instance.SignInfoList.signStruct[i].Num<=0||GameManager.Instance.SignInfoList.signStruct[i].IDs.Count<=0)
                {
					GameManager.Instance.SignInfoList.signStruct.Remove(GameManager.Instance.SignInfoList.signStruct[i]);
                    i--;
					return item;
				}
			}
		}
		return item;
	}
	
	/// <summary>
	/// Merges the upgraded stack into an existing stack with the same itemid and lv by adding its
	/// single ID and raising Num. If no such stack exists, the new stack is appended.
	/// </summary>
	private void GetLocalSignList(PBSignStruct newsign)
    {
		for(int i=0;i<GameManager.Instance.SignInfoList.signStruct.Count;i++)
        {
			if(GameManager.Instance.SignInfoList.signStruct[i].itemid==newsign.itemid
			    &&GameManager.Instance.SignInfoList.signStruct[i].lv==newsign.lv)
            {
				GameManager.Instance.SignInfoList.signStruct[i].IDs.Add(newsign.IDs[0]);
				GameManager.Instance.SignInfoList.signStruct[i].Num++;
				return;
			}
		}
		GameManager.Instance.SignInfoList.signStruct.Add(newsign);
	}
}
