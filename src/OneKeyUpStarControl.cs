/*
 * Drives a one-key star upgrade dialog for one hero. Start works out how many upgrade steps the
 * player can afford from the experience still needed, the chosen crystal type and the star chips
 * held; it then shows those numbers and wires OK and cancel. OK sends one upgrade request carrying
 * the step count and any crystals. The page stays open until the UPSTAR reply, which updates the
 * stored hero, deducts costs locally, refreshes the star page, shows a result window when a star
 * was predicted and destroys the page. The public fields must be set before Start runs.
 */
using UnityEngine;

public class OneKeyUpStarControl : GameBehaviour
{
	public GameData.PBHeroListStruct herostruct;
	public StarContents starPage;
	public int currentNeedExp ;
	/// <summary>
	/// 1 means no crystal, while 2 and 3 pick one of two crystal items; each step that uses a
	/// crystal adds propType * 10 experience instead of 10.
	/// </summary>
	public int propType = 1;
	public int ownPropTypeNum;
	public int oneCostChips;

	private int addStarNum;
	private int starTimes;
	private int addStarExp;
	private int CostStarChip ;
	private int CostPropNum;
	private int upbeforenum;
	private string commonPath="oneKeyUpStarPage/contentCase/back/centerBack/";
	
	private void Start ()
	{
		// Must run before setKeyPageMessage, which only displays the values computed here.
		GetOneKeyValues ();
		UIEventListener.Get (GameObject.Find ("oneKeyUpStarPage/contentCase/OK")).onClick = HandleBtnEvent;
		UIEventListener.Get (GameObject.Find ("oneKeyUpStarPage/contentCase/Canel")).onClick = HandleBtnEvent;
		setKeyPageMessage ();
	}
	private void OnDestroy(){
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}
	private void ClearAll(){
		herostruct = null;
		starPage = null;
	}
	//处理界面的所有点击事件
	private void HandleBtnEvent(GameObject btn)
	{
		switch (btn.name)
		{
		case "OK":
			// With propType 1 the prop list stays empty and only star chips are spent.
			GameData.PBUserProp propStruct=new GameData.PBUserProp();
			if(propType==2){
				GameData.PBUserPropList prop=new GameData.PBUserPropList();
				prop.ID=1400009;
				prop.Number=CostPropNum;
				propStruct.PropList.Add(prop);
			}else if(propType==3){
				GameData.PBUserPropList prop=new GameData.PBUserPropList();
				prop.ID=1400010;
				prop.Number=CostPropNum;
				propStruct.PropList.Add(prop);
			}
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
			GameManager.Instance.NetworkManager.SendCoreChangeReq (GameManager.Instance.UserInfo.HeroConOutHeroStruct,herostruct.itemid,propStruct,lolprotocol.CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR,starTimes);
			break;
			
		case "Canel":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
			GameObject.Destroy(this.gameObject);
			break;
		}
	}
		//设置界面
	private void setKeyPageMessage(){
		   // Star grade before the upgrade, kept for the result window after the hero data has
		   // been replaced.
		   upbeforenum=herostruct.heroStarGrade;
		   GameObject.Find(commonPath+"addStarNum/valueBefore").GetComponent<UILabel>().text=herostruct.heroStarGrade.ToString();
		   GameObject.Find(commonPath+"addStarNum/valueAfter").GetComponent<UILabel>().text=(herostruct.heroStarGrade+addStarNum).ToString();
		   GameObject.Find(commonPath+"addStarTimes").GetComponent<UILabel>().text=starTimes.ToString();
		   GameObject.Find(commonPath+"addStarExp").GetComponent<UILabel>().text=addStarExp.ToString();
		   GameObject.Find(commonPath+"CostChipNum").GetComponent<UILabel>().text=CostStarChip.ToString();
		   if(propType==1){
					GameObject.Find(commonPath+"CostPropNum").gameObject.SetActive(false);
		   }else{
				GameObject.Find(commonPath+"CostPropNum").GetComponent<UILabel>().text=CostPropNum.ToString();				
				if(propType==2){
					GameObject.Find(commonPath+"CostPropNum/Label").GetComponent<UILabel>().text="消耗小水晶枢纽";
				}else if(propType==3){
					GameObject.Find(commonPath+"CostPropNum/Label").GetComponent<UILabel>().text="消耗大水晶枢纽";					
				}
		   }
	}
    ///计算缺少的经验点数值
	private void GetOneKeyValues(){
			// Example: need 45, propType 2, one crystal owned, 100 chips at 10 per step. That
			// gives allNeednum 5, propNeed 3, useProp 1 and allUsePropNum 5 - 2 + 1 = 4. Then
			// starTimes = min(10, 4) = 4, addStarExp = 3*10 + 1*2*10 = 50, 40 chips and one
			// crystal are spent, and 50 >= 45 predicts one star. propType and oneCostChips are
			// divisors, so neither may be 0.
			int allNeednum=currentNeedExp%10==0?currentNeedExp/10:currentNeedExp/10+1;
			int propNeed=allNeednum%propType==0?allNeednum/propType:allNeednum/propType+1;
			int useProp=propNeed>=ownPropTypeNum?(ownPropTypeNum):propNeed;
			int allUsePropNum=useProp*propType>=allNeednum?(useProp):(allNeednum-useProp*propType+useProp);
			starTimes=GameManager.Instance.UserInfo.starChip/oneCostChips>allUsePropNum?allUsePropNum:GameManager.Instance.UserInfo.starChip/oneCostChips;
			addStarExp=(starTimes-Mathf.Min(starTimes,useProp))*10+Mathf.Min(starTimes,useProp)*propType*10;
			CostStarChip=oneCostChips*starTimes;
			CostPropNum=starTimes>=useProp?useProp:starTimes;
			if(addStarExp>=currentNeedExp){
				addStarNum=1;
			}else{
				addStarNum=0;
			}
	}	
	//升级成功
	private void UpStarResoult(){
		// Costs come from the local prediction in GetOneKeyValues, not from the reply; the chip
		// total is also copied into the prop entry with ID 3.
		GameManager.Instance.UserInfo.starChip-=CostStarChip;
		foreach(GameData.PBUserPropList prop in GameManager.Instance.PropInfo.PropList){
			if(prop.ID==1400009&&propType==2){
				prop.Number-=CostPropNum;
				starPage.SmallProp=prop.Number;
			}
			if(prop.ID==1400010&&propType==3){
				prop.Number-=CostPropNum;
				starPage.BigProp=prop.Number;
			}
			if(prop.ID==3){
				prop.Number=GameManager.Instance.UserInfo.starChip;
			}
		}
		starPage.herostruct=GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct);  
		starPage.heroItem=GetExcelLocalStruct.GetPBHeroItem (herostruct.itemid);
			// The result window appears only if the local calculation predicted a new star.
			if(addStarNum!=0){
			  UpStarMessSeting setting0=GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroStar/UpStarMessWindow","UpStarMessWindow").GetComponent<UpStarMessSeting>();
			  setting0.initData(starPage.heroItem,upbeforenum,starPage.herostruct,starPage.buts);
			}
		 starPage.ChageInfo ();
		Destroy (gameObject);
	}

	/// <summary>
	/// Reports crystal use at the shop price; with propType 1, itemid stays 0 and nothing is
	/// reported unless the shop lists item 0.
	/// </summary>
	private void PropProfilerTool()
	{
		int itemid = 0;
		if(propType==2)
		{
			itemid = 1400009;
		}
		if(propType==3)
		{
			itemid = 1400010;
		}
		GameData.PBShopProperty proTool1=GameManager.Instance.LocalShoop.ShopList.Find(a => a.ItemID == itemid);
		if(proTool1 !=null)
		{
			
			ChannelManager.Instance.profilerTool.Use(itemid,CostPropNum,proTool1.NowPce);
		}
	}
		//消息回调
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
	{
			switch(name)
			{
			case NET_MSG_NAME.UPSTAR:
					PropProfilerTool();
					// The loop variable shadows the herostruct field. Only the hero whose id
					// matches HeroConOutHeroStruct is updated, using the first entry of the
					// reply's hero list.
					foreach(GameData.PBHeroListStruct herostruct in GameManager.Instance.HeroInfoList.HeroListInfo){
							if(herostruct.id==GameManager.Instance.UserInfo.HeroConOutHeroStruct){
									herostruct.heroStarGrade=packet.body.actorList.heroInfo.heroList[0].starlv;
					                herostruct.starexp=packet.body.actorList.heroInfo.heroList[0].starexp;
					                HeroCommonFunctions.SaveLocalHeroData(herostruct);
					                UpStarResoult();
							        break;
							}
					}
				break;
			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
			}
	}

	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{
			switch(name)
			{
			case NET_MSG_NAME.UPSTAR:
					Debug.LogError ("OneKeyStarERROR");
					break;
			default:
						Debug.LogError("消息回调失败: 没有对应消息名");
				break;
			}
	}
}
