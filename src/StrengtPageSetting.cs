/*
 * Runs the equipment strengthening page for the equipment selected in
 * GameManager.Instance.UserInfo.equipOutStruct. On Start it reads that equipment's struct and item
 * template and computes the before, after and next-step preview values in GetStrengtPageValue. It
 * then fills the labels that do not depend on level in setStrengtUI. ChangeStrengtInfo sets the
 * button state and calls ChangeStrengtPageUI to write the numbers. After a strengthen reply, the
 * new level is written back into the shared equipment struct, StrengtResult shifts the old "after"
 * values into "before", recomputes them and charges gold, and ChangeStrengtInfo redraws;
 * keyStrongEffectControl calls the same two public methods after a one-tap upgrade. A sell reply
 * credits gold, removes the item from the equipment lists and reopens the equipment panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.Audio;

/// <summary>
/// Label and sprite lookups by scene path and the overridden onMessage callbacks come from
/// EquipCommonFunctions; the string fields below are those scene paths.
/// </summary>
public class StrengtPageSetting : EquipCommonFunctions {
	//装备类型
	private string strengtTitle = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtTitleCase/StrengtTitleLabel";
	//图片边框路径
	private string iconFramePath = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIcon/StrengtUnderframe/StrengtColorFrame";
	//图标路径
	private string iconPath = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIcon/StrengtUnderframe/StrengtColorFrame/StrengtBlackFrame/StrengtPic";
	//等级边框路径
	private string gradeFrame = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIcon/StrengtGrade";
	//左侧面板上方的武器信息
	private string leftWeapon = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtBaseProperty/WeaponBround";
	//左侧面板中间的等级
	private string leftGradeValue = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtBaseProperty/GradeLabel";
	//左侧面板下的额外属性
	private string leftExtra = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtBaseProperty/ExtraProperty";
	//左侧面板底下的特有属性
	private string leftOnlyEffect = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtBaseProperty/OnlyEffectLable";
	//左侧面板的简介路径
	private string strengtIntro = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIntroduceBround/SrengtIndroduceContents";
	//左侧面板底下的品质路径
	private string strengtQuaPath = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIntroduceBround/StrengtGrade";
	//左侧面板底下的战力进度
	private string strengtBattlePath = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIntroduceBround/SwordSprite";
	//左侧面板底下的消耗金额
	private string strengtPricePath = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterLeft/StrengtIntroduceBround/CoinSprite";
	//右侧强化前
	private string resultForce = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterRight/StrengtResult/ForceLable";
	/// <summary>
	/// Grade label of the result area; ChangeStrengtPageUI writes its GradeBeforeValue and
	/// GradeAfterValue children.
	/// </summary>
	private string resultGrade = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterRight/StrengtResult/GradeLable";
	//右侧强化后
	private string priviewForce = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterRight/StrengtAgainPreview/ForceLable";
	/// <summary>
	/// The preview paths are only written when all three objects can be found by path.
	/// </summary>
	private string previewGrade = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterRight/StrengtAgainPreview/GradeLable";
	private string previewCost = "StrengtPanel/StrengtCenterPanel/StrengtCenterContents/StrengtCenterRight/StrengtAgainPreview/StrengtCostLabel";
	//下侧明细
	private string strengtLimit = "StrengtPanel/StrengtBottomPanel/StrengtBottomLables/CurrentStrengtMaxLable";
	/// <summary>
	/// Shows the player's current gold, refreshed on every ChangeStrengtPageUI call.
	/// </summary>
	private string strengtMoney = "StrengtPanel/StrengtBottomPanel/StrengtBottomLables/CurrentMoneyLabel";
	//底部强化按钮
	private string oneKeyBut = "StrengtPanel/StrengtBottomPanel/StrengtBottomButs/OneKeyStrengtBut";

	//右侧强化前下等级的路径
	public GameObject strengtPreForPath;
	//右侧强化前下的品阶
	public GameObject strengtPreGradePath;
	//右侧强化前下的消耗金额
	public GameObject strengtPreCostPath;
	//右侧强化等级超限
	public GameObject strengtPreOutGraPath;

	//底部强化按钮
	public GameObject strentFunButPath;
	//强化页面强化前的攻防
	public float strengtForceBefore;
	//强化页面强化之前的等级
	public int strengtGradeBefore;
	//强化页面强化后的攻防
	public float strengtReForceAfter;
	//强化页面强化后的等级
	public int strengtReGradeAfter;
	//强化前右侧预览
	public float strengtPreForceBefore;
	/// <summary>
	/// Preview of the next single step: before is the current level, after is one level higher with
	/// the growth value added.
	/// </summary>
	public int strengtPreGradeBefore;
	public float strengtPreForceAfter;
	public int strengtPreGradeAfter;
	/// <summary>
	/// Cost of the next step; StrengtResult subtracts this from gold, so it must hold the cost of
	/// the step just performed when StrengtResult runs.
	/// </summary>
	public int strengtPreCost;
	//强化页面强化的最大值
	public int strengtCurrentMax;

	/// <summary>
	/// Stays false until the first successful strengthen reply on this page; while false, the
	/// result area's "after" labels are blank.
	/// </summary>
	public bool IsStrengtBefor;
	/// <summary>
	/// Re-fetched in StrengtResult, so it reflects the level written back by the reply handler.
	/// </summary>
	public GameData.PBEquipListStruct equipstruct;
    /// <summary>
    /// Item template looked up from equipstruct.itemid; it supplies the name, icon, quality,
    /// explanation and growth value.
    /// </summary>
    private GameData.PBEquipItem equipItem;
	private GameObject LeadPage;
	public GameObject leadPanel;
	/// <summary>
	/// When lastpage is non-null, a strengthen reply adds the level gain above CurrentTaskValue to
	/// GetExcelLocalStruct.taskAddNum.
	/// </summary>
	public GameObject lastpage;
	//最开始强化的等级
	public int CurrentTaskValue;
	
	void Start()
	{
		// The equipment shown is always the one whose id is in UserInfo.equipOutStruct.
		equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);
        equipItem = GetExcelLocalStruct.GetPBEquipItem(equipstruct.itemid);

		// Must run before setStrengtUI, because setStrengtUI checks strengtPreForPath.activeSelf,
		// which GetStrengtPageValue sets.
		GetStrengtPageValue(equipstruct.equiplv);
		setStrengtUI();
		// Reads strengtPreCost and strengtReGradeAfter, which GetStrengtPageValue has just
		// initialised.
		ChangeStrengtInfo();
		gameObject.GetComponent<StrengtClickButEvent>().findButObject();

		// While the novice guide is active, a guide panel is built around the strengthen button,
		// clicks on PlayerOpenFucHelp.newCopyBtn are routed to the button handler, and the real
		// button is hidden.
		if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) {
			GetExcelLocalStruct.newleaedObject = null; 
			leadPanel = HeroCommonFunctions.CreatNewLeadPanel(strentFunButPath,LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
			UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = gameObject.GetComponent<StrengtClickButEvent>().LIstenerButEvent;
			strentFunButPath.SetActive(false);
		}
	}

	void OnDestroy()
	{
		// References are dropped before unused assets are unloaded, so the dropped objects can be
		// freed.
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	void ClearAll()
	{
		strengtPreForPath = null;
		strengtPreGradePath = null;
		strengtPreCostPath = null;
		strengtPreOutGraPath =null;
		strentFunButPath =null;
		equipstruct = null;
		equipItem = null;
		LeadPage = null;
		leadPanel = null;
		lastpage = null;
	}

	void setStrengtUI()
	{
		string baseType = GetBaseType(equipItem);
		GetColorFrameByQuality(GameManager.Instance.UserInfo.equipOutStruct);
		//获取名称
		UILabel lable = GetObjectLable(strengtTitle);
		lable.text = equipItem.Name;
		lable.color = SetColor(equipNameColor); 
		lable.gradientTop = SetColor(equipNameRightColor);
		// Quality starts at 1, so quality 1 uses equipNameLeftColor[0]; partType below is offset
		// the same way.
		lable.gradientBottom = SetColor(equipNameLeftColor[equipItem.Quality-1]);
		//获取底图
		GetObjectSprite(iconFramePath).color = IconColorFrame;
		//获取图片
		GetObjectSprite(iconPath).spriteName = equipItem.Icon.ToString();
		//获取等级底图
		GetObjectSprite(gradeFrame).spriteName = GradeColorFrame;
		//左侧角落标识
		GetObjectLable(leftWeapon,"WeaponLabel").text = partType[equipItem.partType - 1];
		//攻防属性
		GetObjectLable(leftWeapon,"ForceLabel").text = baseType + "：";
		//额外属性处理
		GetObjectLable(leftExtra,"ExtraValueLable").text = GetExtraType(equipItem) + GetExtraValue(equipItem);
		//处理特有属性
		if (equipItem.AddEff == 0){
			// Only the zero case is written; for any other AddEff the label keeps its prefab text.
			GetObjectLable(leftOnlyEffect,"OnlyEffectValue").text = "无";
		}
		//获取简介
		UILabel label = GetObjectLable(strengtIntro);
		if (equipItem.Explanation.Length <= 18)//18是一行字数的临界值
		{
			label.alignment = NGUIText.Alignment.Center;
			label.text = equipItem.Explanation;
		}
		else
		{	//前面的两个空格必须有 用来处理简介多余一行的居中问题
			label.alignment = NGUIText.Alignment.Left;
			label.text =ToSBC("  " + equipItem.Explanation);
		}
		//获取品质
		GetObjectSprite(strengtQuaPath).spriteName = GetQualitySprite(GameManager.Instance.UserInfo.equipOutStruct);
		//获取 初始
		GetObjectLable(strengtQuaPath,"StartValue").text = "初始 " + ((int)EquipCommonFunctions.GetEquipBaseProperty(GameManager.Instance.UserInfo.equipOutStruct)).ToString();
		//获取 成长
		GetObjectLable(strengtQuaPath,"GrowthValue").text = "成长 " + EquipCommonFunctions.GetGrowValue(equipItem,equipstruct.equipQuality).ToString("f1");
		//获取 消耗
		GetObjectLable(strengtPricePath,"CoinValue").text = GetMoneyByEquip(equipstruct.equiplv).ToString();

		// The preview force prefix is set only when GetStrengtPageValue has left the preview
		// visible.
		GetObjectLable(resultForce).text = baseType + "：";
		
		if (strengtPreForPath.activeSelf)
		{
			GetObjectLable(priviewForce).text = baseType + "：";
		}
	}

	//开始改变进入强化的基值
	void ChangeStrengtPageUI()
	{
		//强化后基值
		GetObjectLable(leftWeapon,"ForceValue").text = "+" + ((int)strengtReForceAfter).ToString();
		//强化后等级
		GetObjectLable(leftGradeValue,"GradeValue").text = "LV" + strengtReGradeAfter.ToString();
		//保存下装备的战力
		int fightTemp = (int)(strengtReForceAfter * EquipCommonFunctions.GetBattleFator(equipstruct)/100f);
		// The battle value is the force scaled by GetBattleFator as a percentage and then
		// truncated. For example, force 250 with factor 120 gives 300. It is stored on the
		// equipment struct's BattleValue as well as shown.
		GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).BattleValue = fightTemp;
		//强化后战力
		GetObjectLable(strengtBattlePath,"SwordValue").text = fightTemp.ToString();
		//强化后所需金额
		GetObjectLable(strengtPricePath,"CoinValue").text = GetMoneyByEquip(equipstruct.equiplv).ToString();
		
		// Before any strengthen on this page, only the "before" columns are shown.
		if (!IsStrengtBefor)
		{
			GetObjectLable(resultForce,"StrengtAfterValue").text = string.Empty;
			GetObjectLable(resultGrade,"GradeAfterValue").text = string.Empty;
		}
		else
		{
			//强化后的攻防
			GetObjectLable(resultForce,"StrengtAfterValue").text = ((int)strengtReForceAfter).ToString();
			//强化后的等级
			GetObjectLable(resultGrade,"GradeAfterValue").text = strengtReGradeAfter.ToString();
		}
		//强化前的攻防
		GetObjectLable(resultForce,"StrengtBeforeValue").text = ((int)strengtForceBefore).ToString();
		//强化前的等级
		GetObjectLable(resultGrade,"GradeBeforeValue").text = strengtGradeBefore.ToString();
		// Each of the three preview objects must be found, otherwise the whole preview block is
		// skipped.
		if (FindObjectByPath(priviewForce) !=null && FindObjectByPath(previewGrade)!=null && FindObjectByPath(previewCost)!=null)
		{
			//强化前的攻防
			GetObjectLable(priviewForce,"StrengtBeforeValue").text = ((int)strengtPreForceBefore).ToString();
			//强化后的攻防
			GetObjectLable(priviewForce,"StrengtAfterValue").text = ((int)strengtPreForceAfter).ToString();
			//强化前的等级
			GetObjectLable(previewGrade,"GradeBeforeValue").text = strengtPreGradeBefore.ToString();
			//强化后的等级
			GetObjectLable(previewGrade,"GradeAfterValue").text = strengtPreGradeAfter.ToString();
            //消耗的金额
            GetObjectLable(previewCost, "StrengtCoinValue").text = strengtPreCost.ToString();
		}
		//明细的等级上限
		GetObjectLable(strengtLimit,"CurrentStrengtMaxValue").text = strengtCurrentMax.ToString();
		//当前金额
		GetObjectLable(strengtMoney,"CurrentMoneyValue").text = GameManager.Instance.UserInfo.gold.ToString();
	}

	//开始获取强化页值
	void GetStrengtPageValue(int grade)
	{
		// The strengthening cap is three times the player level, e.g. player level 20 gives a cap
		// of 60; the reply handler clamps to the same cap.
		strengtCurrentMax = GameManager.Instance.UserInfo.lv*3;

		//强化前的基本值
		strengtForceBefore = EquipCommonFunctions.GetBaseEquipValue(grade,equipstruct); 
		//强化之前的基础等级
		strengtGradeBefore = grade;
		
		//初值
		strengtReForceAfter = strengtForceBefore;
		//初值
		strengtReGradeAfter= strengtGradeBefore;
		
		//强化前信息
		strengtPreForceBefore = strengtForceBefore;
		// At entry, before, after and preview-before all start from the same current level and
		// force.
		strengtPreGradeBefore = strengtGradeBefore;
		//注意在配表的过程中不论什么星级的武器
		//max，min的值按最高星级的一阶处理
		//取消耗金额时，按后台服务器处理的消耗
		strengtPreForceAfter = (float)strengtForceBefore + EquipCommonFunctions.GetGrowValue(equipItem,equipstruct.equipQuality);
		strengtPreGradeAfter = strengtGradeBefore + 1;
		// Cost of strengthening from the current level to the next.
		strengtPreCost = GetStrengtCostById(strengtGradeBefore);
		
		//判断是否达到等级限制
		if (grade < strengtCurrentMax)
		{
			// Below the cap the three preview objects show; at or above it only the over-limit
			// object shows. With a cap of 60, level 59 shows the preview and level 60 shows the
			// over-limit object.
			strengtPreForPath.SetActive(true);
			strengtPreGradePath.SetActive(true);
			strengtPreCostPath.SetActive(true);
			strengtPreOutGraPath.SetActive(false);
		}
		else
		{
			strengtPreForPath.SetActive(false);
			strengtPreGradePath.SetActive(false);
			strengtPreCostPath.SetActive(false);
			strengtPreOutGraPath.SetActive(true);
		}
	}

	//刷新计算的所有数据
	public void StrengtResult()
	{
		// Re-read so equiplv is the level the reply handler just stored.
		equipstruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);

		// The previously shown "after" becomes "before", so the result area shows the step from
		// the last displayed level to the new one.
		strengtForceBefore = strengtReForceAfter;
		strengtGradeBefore = strengtReGradeAfter;
		//强化前的基本值
		strengtReForceAfter = EquipCommonFunctions.GetBaseEquipValue(equipstruct.equiplv,equipstruct);
		//强化之前的基础等级
		strengtReGradeAfter = equipstruct.equiplv;
		//强化前信息
		strengtPreForceBefore = strengtReForceAfter;
		strengtPreGradeBefore = strengtReGradeAfter;
		// The preview is recomputed from the new level: one more level and one more growth step.
		strengtPreForceAfter = (float)strengtPreForceBefore + EquipCommonFunctions.GetGrowValue(equipItem, equipstruct.equipQuality);
		strengtPreGradeAfter = strengtPreGradeBefore+1;
		// Displayed levels are capped at 180 independently of the player-level cap.
		if (strengtReGradeAfter >= 180) {
			strengtReGradeAfter = 180;
		}

		if (strengtPreGradeAfter >= 180) {
			strengtPreGradeAfter = 180;
		}

		// Charges the cost prepared before this call and floors gold at zero. After a one-tap
		// upgrade this is the sum of all step coins.
		GameManager.Instance.UserInfo.gold -= strengtPreCost;
		//临时处理的钱小于0，金额必须为0
		if (GameManager.Instance.UserInfo.gold < 0)
		{
			GameManager.Instance.UserInfo.gold = 0;
		}

		// The next step's cost is taken from the new, clamped level.
		strengtPreCost = GetStrengtCostById(strengtReGradeAfter);
	}
	
	//改变强化页面的所有数据和功能
	public void ChangeStrengtInfo()
	{

		string func = string.Empty;
		// Looks for an existing red-point child so one is neither duplicated nor left on a
		// disabled button.
		GameObject go = HeroCommonFunctions.GetChildOfParent(strentFunButPath,"redPoint(Clone)");
		// The button is disabled when the next step costs more than the player has or the level
		// has reached the cap. If both hold, the gold message wins; for example, cost 500 with 300
		// gold shows "金币不足".
		if ( strengtPreCost > GameManager.Instance.UserInfo.gold || strengtReGradeAfter >= strengtCurrentMax ) {
			func = "strengt_btn_anniuhui";
			if (strengtPreCost > GameManager.Instance.UserInfo.gold ) {
				strentFunButPath.transform.FindChild("Lable").GetComponent<UILabel>().text = "金币不足";
			} else {
				strentFunButPath.transform.FindChild("Lable").GetComponent<UILabel>().text = "已达上限";
				// Reaching the cap here also swaps the preview for the over-limit object,
				// mirroring GetStrengtPageValue.
				strengtPreForPath.SetActive(false);
				strengtPreGradePath.SetActive(false);
				strengtPreCostPath.SetActive(false);
				strengtPreOutGraPath.SetActive(true);
			}
			if( go != null){
				Destroy(strentFunButPath.transform.FindChild("redPoint(Clone)").gameObject);
			}
			// The one-key button is greyed together with the single strengthen button.
			GameObject.Find(oneKeyBut).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
		} else {
			func = "landing_btn_shuang";
			strentFunButPath.transform.FindChild("Lable").GetComponent<UILabel>().text = "强化";
			if(go == null){
				// A red circle is added only if none exists and at least one of the four equipment
				// flags is set.
				if (GetExcelLocalStruct.isClosingEquip || GetExcelLocalStruct.skillClothEquip || GetExcelLocalStruct.starClothEquip || GetExcelLocalStruct.signClothEquip) {
					HeroCommonFunctions.CreatRedCircle(strentFunButPath, new Vector3(58f, 18f, 0f), 15);
				}
			}
			GameObject.Find(oneKeyBut).transform.FindChild("Background").GetComponent<UISprite>().spriteName = "landing_btn_slv";
		}
		strentFunButPath.transform.FindChild("Background").GetComponent<UISprite>().spriteName = func;
		// Button state is set first, then every value label is refreshed.
		ChangeStrengtPageUI();
	}
	
	//重写3个方法，实现点击按钮后的具体功能
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet) {

		// The level is captured before the reply is applied, so the level gain can be computed.
		int beforequiplv = equipstruct.equiplv;
		int aftequiplv = 0;

		switch (name) {
		case  NET_MSG_NAME.EQUIP_STRENGT :
			// Only the entry for the selected equipment is applied, and its level is clamped to
			// the cap. For example, cap 60 and reply level 63 store 60.
			foreach(var equip in packet.body.actorList.equipInfo.equipList){
				if(equip.id == GameManager.Instance.UserInfo.equipOutStruct){
					if(equip.stronglv > strengtCurrentMax){
						//强化的等级最大为玩家等级的3倍
						GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equiplv = strengtCurrentMax;
						aftequiplv = strengtCurrentMax;
					}else{
						GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equiplv = equip.stronglv;
						aftequiplv = equip.stronglv;
					}
				}
			}
			//加载强化完成的时候的强化等级特效
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtEffect","StrengtEffect");
			// The effect object is found by name after loading and is told how many levels were
			// gained.
			StrengtEffct effect = GameObject.Find("StrengtEffect").GetComponent<StrengtEffct>();
			if (effect!=null)
			{
				effect.AddLv = aftequiplv - beforequiplv;						
			}
			// Set before StrengtResult and ChangeStrengtInfo so the redraw shows the "after"
			// columns.
			IsStrengtBefor = true;
			StrengtResult();
			ChangeStrengtInfo();
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.qianghua);

			GetExcelLocalStruct.isChangeEquipBattle = true;
			// Saves the first hero that wears the equipment in any of its six slots.
			foreach (GameData.PBHeroListStruct herostruct in GameManager.Instance.HeroInfoList.HeroListInfo) {
				if (herostruct.equip1 == GameManager.Instance.UserInfo.equipOutStruct || 
				    herostruct.equip2 == GameManager.Instance.UserInfo.equipOutStruct || 
				    herostruct.equip3 == GameManager.Instance.UserInfo.equipOutStruct || 
				    herostruct.equip4 == GameManager.Instance.UserInfo.equipOutStruct || 
				    herostruct.equip5 == GameManager.Instance.UserInfo.equipOutStruct ||
				    herostruct.equip6 == GameManager.Instance.UserInfo.equipOutStruct
				){
					HeroCommonFunctions.SaveLocalHeroData(herostruct);
					break;
				}
			}

			if (lastpage != null) {
				//保存下最终的项目
				if (aftequiplv > CurrentTaskValue) {
					GetExcelLocalStruct.taskAddNum += aftequiplv-CurrentTaskValue;
				}
			}

			break;
		case NET_MSG_NAME.EQUIP_SELL:
			int getMoney = 0;
			//这里需要根据id取出值、
			foreach(var equip in GameManager.Instance.EquipInfoList.EquipInfoList)
			{
				if(equip.id == GameManager.Instance.UserInfo.equipOutStruct)
				{
					//这个equip就是需要的
					//equip.id，equip.itemid 服务器需要的，回调用，自己还需要更改金额
					getMoney = GetMoneyByEquip(equip.equiplv);
					GameManager.Instance.UserInfo.gold += getMoney;
					GameManager.Instance.EquipInfoList.EquipInfoList.Remove(equip);
					
					int pagenumsellafter = 0;
					// Only the first set flag, checked in the order total, attack, defence, life,
					// has its sorted list updated.
					if (GetExcelLocalStruct.equipTotal)
					{
						GetExcelLocalStruct.SortedEquipList.Remove(equip);
						// The page count is the item count divided by 4, rounded up: 8 items give
						// 2 pages and 9 give 3.
						if (GetExcelLocalStruct.SortedEquipList.Count%4 ==0)
						{
							pagenumsellafter = GetExcelLocalStruct.SortedEquipList.Count/4;
						}else{
							pagenumsellafter = GetExcelLocalStruct.SortedEquipList.Count/4 + 1;
						}

						// A stored page value that differs from the new count is lowered by one;
						// otherwise it stays equal to the count.
						if (GetExcelLocalStruct.equipTotalValue != pagenumsellafter)
						{
							GetExcelLocalStruct.equipTotalValue -=1;
						}else{
							GetExcelLocalStruct.equipTotalValue = pagenumsellafter;
						}
						
					}
					else if (GetExcelLocalStruct.equipAtt)
					{
						GetExcelLocalStruct.SortedAttackInfoList.Remove(equip);
						if (GetExcelLocalStruct.SortedAttackInfoList.Count%4 ==0)
						{
							pagenumsellafter = GetExcelLocalStruct.SortedAttackInfoList.Count/4;
						}else{
							pagenumsellafter = GetExcelLocalStruct.SortedAttackInfoList.Count/4 + 1;
						}
						
						if (GetExcelLocalStruct.equipAttValue != pagenumsellafter)
						{
							GetExcelLocalStruct.equipAttValue -=1;
						}else{
							GetExcelLocalStruct.equipAttValue = pagenumsellafter;
						}
					}
					else if (GetExcelLocalStruct.equipDee)
					{
						GetExcelLocalStruct.SortedDefenceInfoList.Remove(equip);
						if (GetExcelLocalStruct.SortedDefenceInfoList.Count%4 ==0)
						{
							pagenumsellafter = GetExcelLocalStruct.SortedDefenceInfoList.Count/4;
						}else{
							pagenumsellafter = GetExcelLocalStruct.SortedDefenceInfoList.Count/4 + 1;
						}
						
						if (GetExcelLocalStruct.equipDeeValue != pagenumsellafter)
						{
							GetExcelLocalStruct.equipDeeValue -=1;
						}else{
							GetExcelLocalStruct.equipDeeValue = pagenumsellafter;
						}
					}
					else if (GetExcelLocalStruct.equipLife)
					{
						GetExcelLocalStruct.SortedLifeInfoList.Remove(equip);
						if (GetExcelLocalStruct.SortedLifeInfoList.Count%4 ==0)
						{
							pagenumsellafter = GetExcelLocalStruct.SortedLifeInfoList.Count/4;
						}else{
							pagenumsellafter = GetExcelLocalStruct.SortedLifeInfoList.Count/4 + 1;
						}
						
						if (GetExcelLocalStruct.equipLifeValue != pagenumsellafter)
						{
							GetExcelLocalStruct.equipLifeValue -=1;
						}else{
							GetExcelLocalStruct.equipLifeValue = pagenumsellafter;
						}
					}
					// Leaving the loop right after the removal keeps the foreach from continuing
					// over a list it has just modified, which would throw.
					break;
				}
			}
			// After a sale, the flags are updated, a "+gold" prompt shows for 0.7 seconds, sending
			// is re-enabled, the equipment panel is reloaded and this page is destroyed.
			gameObject.GetComponent<StrengtClickButEvent>().isequipsell = true;
			GetExcelLocalStruct.isChangeEquipBattle = false;
			GameObject prompt = GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/SellCoinPrompt","SellCoinPrompt");
			prompt.transform.FindChild("PromptLabel").GetComponent<UILabel>().text = "+" + getMoney.ToString();
			Destroy(prompt,0.7f);
			gameObject.GetComponent<StrengtClickButEvent>().issendMessage = false;
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel","EquipPanel");
			Destroy(gameObject);
			break;
		default:
			// Re-enables the button's sending flag so an unknown reply cannot lock the page.
			gameObject.GetComponent<StrengtClickButEvent>().issendMessage = false;
			Debug.Log("消息回调失败: 没有对应消息名");
			break;
		}
	}

	protected override void onMessageFailCallback(NET_MSG_NAME name) {
		// Any failure re-enables sending, so the player can retry.
		gameObject.GetComponent<StrengtClickButEvent>().issendMessage = false;
		switch (name) {
		case NET_MSG_NAME.EQUIP_STRENGT:			
			break;
		default:
			Debug.Log("消息回调失败: 没有对应消息名");
			break;
		}
	}
}
