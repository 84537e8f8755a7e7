/*
 * Runs one entry of the hero soul list. Start looks up this item's record in LocalHeroSoul by
 * HeroSoulID and fills the named child widgets. It then sets the Advance button for one of four
 * cases: picking for an activity, raising an owned hero's sign, trading souls for a hero through a
 * network request, or going to the altar to draw. The record index and the cached number label,
 * description label and button are shared state. SetHeroSoulBaseMessage fills them, and
 * UpdateHeroSoulNumWhenExchangeHero reuses them later.
 */
using XTool;
using UnityEngine;
using Common.Audio;
using ProtoBuf;
using lolprotocol;
using LitJson;
using Mono.Xml;

public class EachHeroSoulItemControl : GameBehaviour
{
	private string[] gradeframe;    //等级图片相对路径
	/// <summary>
	/// This is the position of this item's record in LocalHeroSoul.HeroSoulList, or -1 when no
	/// record has HeroSoulID.
	/// </summary>
	private int index;
	public int HeroSoulID;
	public int HeroSoulNum;
	private UILabel heroSoulNumLabel;
	private UILabel heroSoulDescribeLabel;
	private Transform button;
	private HeroSoulPageControl heroSoul;
	private GameManager myGameManager;
	private GameObject _spine;
private string spineName = string.Empty;


	void Awake()
	{
		index = 0;
		// The parent page is found by its absolute name, so items have to be created while
		// HeroSoulPanel(Clone) exists.
		heroSoul = GameObject.Find ("HeroSoulPanel(Clone)").GetComponent<HeroSoulPageControl>();
		gradeframe = new string[]{"prop_icon_baikuang2","prop_icon_lvkuang2","prop_icon_lankuang2","prop_icon_zikuang2"};
	}
	
	// Use this for initialization
	void Start()
	{
		// Start runs after Awake and before the first frame, so a HeroSoulID assigned right after
		// instantiation is the one used here.
		InitGameManager(GameManager.Instance);
		SetHeroSoulBaseMessage();
	}

	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	void OnDestroy()
	{
		XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	private void ClearAll()
	{
		gradeframe = null;
		spineName = string.Empty;
		heroSoulNumLabel = null;
		heroSoulDescribeLabel = null;
		button = null;
		heroSoul = null;
		myGameManager = null;
		_spine = null;
	}

	private void ClickButtonEffect(GameObject Button)
	{
		string buttonName = Button.name;
		
		// A click from an object whose name equals spineName is ignored before the switch.
		if ( buttonName == spineName )
		{
			return;
		}
		switch (buttonName)
		{
		case "Advance":
			myGameManager.AudioManager.PlaySoundEffect( AudioName.dianji1 );
			// The activity branch shows the activity object, passes this soul's ID to its
			// SkyPageSeting, and then closes the soul page.
			if(heroSoul.isActivityEnter){
				heroSoul.ActivityObject.SetActive(true);
				heroSoul.ActivityObject.transform.FindChild("FramePanel/SkyPanel").GetComponent<SkyPageSeting>().isDirectFinish = false;
				heroSoul.ActivityObject.transform.FindChild("FramePanel/SkyPanel").GetComponent<SkyPageSeting>().SelectedID = HeroSoulID;
				
				Destroy(GameObject.Find ("HeroSoulPanel(Clone)"));
			}else if( isContainHeroByHeroSoulId(myGameManager.LocalHeroSoul.HeroSoulList[index].HeroID) ){
				int limitNum = GetSoulLimitNumWhenUpSign ();
				if(HeroSoulNum >= limitNum){
					for(int i=0;i<myGameManager.HeroInfoList.HeroListInfo.Count;i++){
						if(myGameManager.HeroInfoList.HeroListInfo[i].itemid == myGameManager.LocalHeroSoul.HeroSoulList[index].HeroID){
							GetExcelLocalStruct.currrentMainObject = GameObject.Find ("HeroSoulPanel(Clone)").GetComponent<HeroSoulPageControl>().Heropage;
							
							// The server-side id of the owned hero is stored before the sign pages
							// load, and break leaves only the search loop.
							myGameManager.UserInfo.HeroConOutHeroStruct = myGameManager.HeroInfoList.HeroListInfo[i].id;
							
							GameObject uiRootNewPage = GetExcelLocalStruct.LoadPage ("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
							
							HeroCommonFunctions.CreateChildPanel ("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", uiRootNewPage);
							
							Destroy(GameObject.Find ("HeroSoulPanel(Clone)"));							
							break;
						}
					}
				}else{
					// With too few souls the altar panel opens under the UI camera, and the soul
					// page is removed at once.
					LoadPrefab("Prefabs/AltarSystem/AltarPanel",GameObject.Find("UI Root/Camera").transform);//直接加载字符串对应的路径名称;
					DestroyImmediate(heroSoul.gameObject);
				}
			}else if(HeroSoulNum >= myGameManager.LocalHeroSoul.HeroSoulList[index].UpNum){
				// The cost is recorded on the page before the chips-to-hero request is sent with
				// this soul's ID.
				GameObject.Find ("HeroSoulPanel(Clone)").GetComponent<HeroSoulPageControl>().costSoulNum = myGameManager.LocalHeroSoul.HeroSoulList[index].UpNum;
				
				LoadNetWork();
				myGameManager.NetworkManager.SendGetFreeHeroAndBuyHeroReq(CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO,0,HeroSoulID);
			}else{
				LoadPrefab("Prefabs/AltarSystem/AltarPanel",GameObject.Find("UI Root/Camera").transform);//直接加载字符串对应的路径名称;
				DestroyImmediate(heroSoul.gameObject);
			}
			break;
		default:
			break;
		}
	}

	//刷新当前故事对应的天赋符文个数的显示内容
	public void UpdateHeroSoulNumWhenExchangeHero(int num){
		// The cached labels and button are reused here. With isUpdate true, the number and
		// description labels assume the hero is now owned.
		HeroSoulNum = num;
		SetNumContent (heroSoulNumLabel, true);
		SetDescribeContent (heroSoulDescribeLabel, true);
		SetButtonContent (button);
	}

	//通过ID来获取数组的的index
	private int getHeroSoulListIndexWithId( int id ){
		for(int i = 0;i<myGameManager.LocalHeroSoul.HeroSoulList.Count;i++){
			if( myGameManager.LocalHeroSoul.HeroSoulList[i].ID == id ){
				return i;
			}
		}
		return -1;
	}
	
	private void stopPlayerAnimation(){
		// This sets track 1 of the spine skeleton to loop the "stand" animation.
		_spine.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
	}

	//初始化天赋符文的基本内容
	public void SetHeroSoulBaseMessage(){
		// The loop condition index >= 0 skips every child when the record is missing.
		index = getHeroSoulListIndexWithId (HeroSoulID);
		for(int i = 0; i < transform.childCount && index >= 0; i++)
		{
			string name = transform.GetChild(i).name;
			switch (name)
			{
			case "SoulSp":
				// A hero that is not owned gets a grey copy of the model sprite through the page's
				// GetGrayIconSprite.
				if(isContainTheHero(HeroSoulID)){
					transform.GetChild(i).GetComponent<UISprite>().spriteName = "daiji_" + myGameManager.LocalHeroSoul.HeroSoulList[index].Model;
				}else{
					heroSoul.GetGrayIconSprite(transform.GetChild(i).GetComponent<UISprite>(), "daiji_" + myGameManager.LocalHeroSoul.HeroSoulList[index].Model);
				}
				break;
			case "Lock":
				if(isContainTheHero(HeroSoulID)){
					// Owned heroes lose the lock overlay; DestroyImmediate shrinks childCount
					// while the loop runs, so the index steps back to reach the child after it.
					DestroyImmediate(transform.GetChild (i).gameObject);
					i--;
				}
				break;
			case "SoulName":
				SetLabelColor(transform.GetChild(i).GetComponent<UILabel>(), myGameManager.LocalHeroSoul.HeroSoulList[index].Quality);
				transform.GetChild(i).GetComponent<UILabel>().text = myGameManager.LocalHeroSoul.HeroSoulList[index].Name;
				break;
			case "HeroQualityColor":
				// gradeframe has four entries, so this expects Quality to be 1 to 4, where quality
				// 1 uses the first frame.
				transform.GetChild(i).GetComponent<UISprite>().spriteName = gradeframe[myGameManager.LocalHeroSoul.HeroSoulList[index].Quality - 1];
				break;
			case "Describe":
				SetDescribeContent(transform.GetChild(i).GetComponent<UILabel>(), false);
				break;
			case "Num":
				SetNumContent(transform.GetChild(i).GetComponent<UILabel>(), false);
				break;
			case "Advance":
				SetButtonContent(transform.GetChild(i));
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// The soul ID is first mapped to its HeroID, and that HeroID is then checked against the owned
	/// heroes' itemid. The method returns false when the soul ID is not listed.
	/// </summary>
	private bool isContainTheHero(int id){
		for(int i = 0; i < myGameManager.LocalHeroSoul.HeroSoulList.Count; i++){
			if( myGameManager.LocalHeroSoul.HeroSoulList[i].ID == id){
				for(int j = 0; j < myGameManager.HeroInfoList.HeroListInfo.Count; j++){
					if( myGameManager.HeroInfoList.HeroListInfo[j].itemid == myGameManager.LocalHeroSoul.HeroSoulList[i].HeroID ){
						return true;
					}
				}
				break;
			}
		}
		return false;
	}

	//获取英雄升星需要天赋符文的个数
	private int GetSoulLimitNumWhenUpSign()
	{
		//先寻找故事对应的英雄在local中的位置
		for(int i=0;i<myGameManager.LocalHero.heroList.Count;i++){
			//local中的英雄如果存在故事对应的英雄，则继续判断是否有符文对应的英雄
			if(myGameManager.LocalHero.heroList[i].ID == myGameManager.LocalHeroSoul.HeroSoulList[index].HeroID){
				// The chain runs from soul to HeroID, then the hero's SignID, then the sign
				// record, and finally the owned hero's current signlv.
				for(int j=0;j<myGameManager.LocalSign.SignList.Count;j++){
					//寻找英雄对应符文的位置
					if(myGameManager.LocalSign.SignList[j].ID == myGameManager.LocalHero.heroList[i].SignID){
						for(int k=0;k<myGameManager.HeroInfoList.HeroListInfo.Count;k++){
							if(myGameManager.HeroInfoList.HeroListInfo[k].itemid == myGameManager.LocalHero.heroList[i].ID){
								// BaseSoul 10, signlv 2 and CostRide 1.5 give 10 × 3 × 1.5 = 45,
								// and the int cast drops any fraction. A failed lookup returns 0,
								// which makes the HeroSoulNum >= limit checks pass.
								return (int)(myGameManager.LocalSign.SignList[j].BaseSoul * (myGameManager.HeroInfoList.HeroListInfo[k].signlv + 1) * myGameManager.LocalSign.SignList[j].CostRide);
							}
						}
					}
				}
			}
		}
		return 0;
	}

	private void ControlSoulNumWhenUpSign(UILabel _label){
		int limitNum = GetSoulLimitNumWhenUpSign ();
		// A limit of 0 leaves the label and slider unchanged. With 12 souls against a limit of 45,
		// the label shows "12/45" and the slider 0.27.
		if (limitNum != 0) {
			_label.text = HeroSoulNum.ToString () + "/" + limitNum.ToString ();
			if (HeroSoulNum >= limitNum) {
				_label.gameObject.GetComponentInChildren<UISlider> ().value = 1f;
			}else{
				_label.gameObject.GetComponentInChildren<UISlider> ().value = (float)HeroSoulNum / (float)limitNum;
			}
		}
	}
	
	//设置名称content里面包含的三个Label中的个数相关的数据
	private void SetNumContent(UILabel _label, bool isUpdate)
	{
		if(isUpdate){
			ControlSoulNumWhenUpSign(heroSoulNumLabel);
		}else{
			// The label is cached so that UpdateHeroSoulNumWhenExchangeHero can refresh it.
			heroSoulNumLabel = _label;
			if( isContainHeroByHeroSoulId(myGameManager.LocalHeroSoul.HeroSoulList[index].HeroID) ){
				ControlSoulNumWhenUpSign(heroSoulNumLabel);
			}else{
				_label.text = HeroSoulNum.ToString() + "/" + myGameManager.LocalHeroSoul.HeroSoulList[index].UpNum.ToString();
				// The slider is capped at 1 once the soul count reaches the exchange cost.
				if (HeroSoulNum >= myGameManager.LocalHeroSoul.HeroSoulList[index].UpNum) {
					_label.gameObject.GetComponentInChildren<UISlider>().value = 1f;
				} else {
					_label.gameObject.GetComponentInChildren<UISlider>().value = (float)HeroSoulNum / (float)myGameManager.LocalHeroSoul.HeroSoulList[index].UpNum;
				}
			}
		}
	}

	//判断是否已经有该英雄
	private bool isContainHeroByHeroSoulId(int id){
		// The argument is compared straight to itemid, and callers pass the soul record's HeroID.
		for(int i=0;i<myGameManager.HeroInfoList.HeroListInfo.Count;i++){
			if(myGameManager.HeroInfoList.HeroListInfo[i].itemid == id){
				return true;
			}
		}
		return false;
	}
	
	//设置描述Label的文本内容
	private void SetDescribeContent(UILabel _label,bool isUpdate)
	{
		if(isUpdate){
			_label.text = "可提升天赋符文";
		}else{
			heroSoulDescribeLabel = _label;
			if( isContainHeroByHeroSoulId(myGameManager.LocalHeroSoul.HeroSoulList[index].HeroID) ){
				_label.text = "可提升天赋符文";
			}else{
				_label.text = "可兑换英雄";
			}
		}
	}
	
	//设置父节点itemadvance的文本内容以及添加监听
	private void SetButtonContent(Transform _item)
	{
		// The listener is attached and the button cached only on the first call, so refreshes
		// don't add it again.
		if (button == null) {
			button = _item;
			UIEventListener.Get (_item.gameObject).onClick = ClickButtonEffect;
		}

		// The cases are checked in the same order as ClickButtonEffect, so the button text matches
		// the action that follows.
		if (heroSoul.isActivityEnter) {
			_item.GetComponentInChildren<UILabel> ().text = "选择";
		}else if (isContainHeroByHeroSoulId (myGameManager.LocalHeroSoul.HeroSoulList [index].HeroID)) {
			int limitNum = GetSoulLimitNumWhenUpSign ();
			if(HeroSoulNum >= limitNum){
				_item.GetComponentInChildren<UILabel>().text = "提升";
			}else{
				_item.GetComponentInChildren<UILabel>().text = "去抽取";
			}
			//使用符文来提升英雄(英雄已经拥有并且够符文若符文不足则前往抽取)
		} else if (HeroSoulNum >= myGameManager.LocalHeroSoul.HeroSoulList [index].UpNum) {
			//英雄大于兑换需要的最低数量，并且没有拥有，则前往兑换
			_item.GetComponentInChildren<UILabel> ().text = "召唤";
		} else {
			//英雄小于兑换需要的最低数量，则前往抽取
			_item.GetComponentInChildren<UILabel>().text = "去抽取";
		}
	}
	
	//设置当前特定故事的显示颜色
	private void SetLabelColor(UILabel _item,int _grade)
	{
		UnityEngine.Color white = new UnityEngine.Color(0.68f,0.68f,0.68f,1.0f);
		UnityEngine.Color green = new UnityEngine.Color(0.66f,1.0f,0f,1.0f);
		UnityEngine.Color blue = new UnityEngine.Color(0f,0.71f,1.0f,1.0f);
		UnityEngine.Color gold = new UnityEngine.Color(1.0f,0.49f,0f,1.0f);
		// Only the bottom gradient colour is set, and any grade outside 1 to 4 leaves it
		// unchanged.
		switch(_grade)
		{
		case 1:
			_item.gradientBottom = white;
			break;
		case 2:
			_item.gradientBottom = green;
			break;
		case 3:
			_item.gradientBottom = blue;
			break;
		case 4:
			_item.gradientBottom = gold;
			break;
		default:
			break;
		}
	}
}
