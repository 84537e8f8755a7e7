/*
 * Drives one bout entry on a map's drop page and its battle and wipe-out buttons.
 * ControlBountItemByMessage fills the entry from the LocalMap row at a given index, dispatching on
 * child names and caching the battle, name and wipe-out children. Clicking the entry expands it.
 * Clicks on those buttons go through ClickButtonEffect, which starts combat, opens a reset prompt
 * or sends a sweep request to NetworkManager. Update collapses the entry again when battleBoutId
 * moves to another bout or the page's gain button shows. ControlBountItemByMessage must run before
 * any click or Update, because LocalMap, index and the cached children are only set there.
 */
using UnityEngine;
using GameData;
using Common;
using Common.Audio;
using XTool;

public class EachBountItemControl:GameBehaviour
{
	/// <summary>
	/// Reference taken from myGameManager.LocalMap in ControlBountItemByMessage; it is null until
	/// then, so every row lookup before that call throws.
	/// </summary>
	private PBMap LocalMap;

	public GameObject DropPage;
	//检查该回合是否是最后一回合的menu
	private bool iswipeOut;

	/// <summary>
	/// Cached by setBountNameMessage and setWipeOutMessage while ControlBountItemByMessage walks
	/// the children; OnClickBoutItemButton and Update use them without null checks.
	/// </summary>
	private GameObject battleName,wipeOut;

	/// <summary>
	/// Public, but setBattleMessage overwrites it with the child named Battle, so whatever is
	/// assigned in the inspector is replaced.
	/// </summary>
	public GameObject battle;

	/// <summary>
	/// Position of this bout in LocalMap.MapList, not its ID; the bout ID is this game object's
	/// name parsed as an int.
	/// </summary>
	private int index;

    //在战斗页面存在标记
    private bool isBattleItem;

    /// <summary>
    /// Starting value only; OnClickWipeOut and setWipeOutMessage replace it with a VIP Sweep value,
    /// and it keeps its previous value when no VIP row matches.
    /// </summary>
    private int wipeNumTotal = 20;

    /// <summary>
    /// Replaced in Awake by the Sweep1 value of the first VIP row whose ID equals the user's vip
    /// level; stays 1 when none matches.
    /// </summary>
    private int resetNum_total = 1;

    private GameManager myGameManager;
	/// <summary>
	/// Runs before any other method here, so myGameManager is set before ControlBountItemByMessage
	/// or a click uses it.
	/// </summary>
	private void Awake(){
        InitGameManager(GameManager.Instance);
        this.gameObject.AddComponent("Adapter");
        for (int i = 0; i < myGameManager.LocalVip.VipList.Count; i++)
        {
            if (myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip)
            {
                resetNum_total = myGameManager.LocalVip.VipList[i].Sweep1;
                break;
            }
        }
	}

	// Update is called once per frame
	void Update () {
		//由其他界面跳转到该界面
		if (DropPage.GetComponent<DropPageControl> () != null) {
			// The object name must parse as an int or this throws every frame. Example: entry 1003
			// is expanded (isBattleItem true), another entry is clicked and sets battleBoutId to
			// 1004, so this entry collapses.
			if ((int.Parse (this.gameObject.name) != myGameManager.battleBoutId && isBattleItem) || DropPage.GetComponent<DropPageControl> ().gainBtn.activeSelf) {
				this.gameObject.GetComponent<UIButtonMessage> ().enabled = true;
				// Restores the collapsed positions (entry y 50, name y -110), which match the
				// non-clicked values in setBattleMessage and setBountNameMessage. While the gain
				// button stays active, this block runs on every frame.
				this.transform.localPosition = new Vector3(this.transform.localPosition.x,50, 0);
				battleName.gameObject.transform.localPosition = new Vector3(0, -110, 0);
				battle.SetActive (false);
				wipeOut.SetActive (false);
			    // Clearing the flag makes the first half of the condition fire only once per
			    // expansion.
			    isBattleItem = false;
			}
		}
	}
    //初始化管理器
    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        // References are dropped first so UnloadUnusedAssets can count the assets they held as
        // unused.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        LocalMap = null;
        DropPage = null;
        battleName = null;
        battle = null;
        wipeOut = null;
        myGameManager = null;
    }
	
	//按钮点击效果
	void ClickButtonEffect(GameObject Button){
		string objname = Button.name;
		XDebug.Log ("Click:"+objname);
		if (Button == this.gameObject) {
			OnClickBoutItemButton();
		} else {
			switch(objname){
			case "Battle":
				// setBattleNumMessage assigns this sprite once both attacks and resets are used
				// up, so a click only gives a warning prompt.
				if(Button.GetComponent<UISprite>().spriteName=="strengt_btn_anniuhui"){
					myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
					GameObject prompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("BGPanel").transform);
					prompt.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject,ErrorType.warning,ERRNO.CE_BATTLE_BATTLE_NOT);
				}else{
					myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
					// Checks run in this order: at least one hero in the battle list, then stamina
					// phyRe against the row's ChaCost. Each failure opens its own prompt instead
					// of sending the request.
					if(myGameManager.BattleHeroInfo.BattleHeroList.Count>0){
						if(myGameManager.UserInfo.phyRe>=LocalMap.MapList[index].ChaCost){
							// While isNewlbeLead is nonzero, the current lead ID is stored in
							// PlayerPrefs under a key that ends with the user's uid string.
							if(myGameManager.NewlbeLeadStruct.isNewlbeLead!=0){
								PlayerPrefs.SetInt("NewLead"+GetExcelLocalStruct.uidString,GameManager.Instance.NewlbeLeadStruct.currentID);
							}
							// battleBoutId and mapIndex are written before the request, which
							// carries the bout ID with zeros as its last two arguments.
							myGameManager.battleBoutId = int.Parse(this.gameObject.name);
							CommonFunctionControl.mapIndex = index;
							LoadNetWork();
							myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(lolprotocol.CS_CMD.CS_REQ_CMD_HERO_START_COMBAT,myGameManager.battleBoutId,0,0);
						}
						else{
							BuyLifeWhenNotLife();
						}
					}else{
						SkipDoubtfulWhenNotBattleHero();
					}
				}
				break;
			// Reached only after setBattleNumMessage renamed the button. The row is found by ID
			// here rather than by index. Its ResetCost is both stored as needGemNum and shown in
			// the prompt text.
			case "Reset":
				myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
				// Colliders on the DropPanel clone are turned off while the prompt is open, and
				// lastPage points back to that panel.
				GameObject restBattlePage = LoadPrefab("Prefabs/HeroPage/PromptBox",GameObject.Find("UI Root/Camera").transform);
				SetBoxColliderActive("DropPanel(Clone)",false);
				restBattlePage.transform.localPosition = Vector3.zero;
				restBattlePage.name = "RestBattle";
				restBattlePage.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("DropPanel(Clone)");
				int item_index = getIndexByID(int.Parse(this.gameObject.name));
				restBattlePage.GetComponent<PromptBoxPageControl>().needGemNum = LocalMap.MapList[item_index].ResetCost;
				restBattlePage.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("重置需要消耗"+LocalMap.MapList[item_index].ResetCost.ToString()+"个钻石，是否确认？");
				break;
			case "WipeOut":
                OnClickWipeOut();
				break;
			default:
				break;
			}
		}
	}

	// 当出战列表没有英雄，弹出提示是否去设置出战英雄
	void SkipDoubtfulWhenNotBattleHero(){
		GameObject prompt = LoadPrefab("Prefabs/HeroPage/PromptBox",GameObject.Find("UI Root/Camera").transform);
        prompt.layer = 9;
		SetBoxColliderActive("DropPanel(Clone)",false);
		prompt.transform.localPosition = Vector3.zero;
		prompt.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("DropPanel(Clone)");
		prompt.name = "SetBattleHero";
		prompt.GetComponent<PromptBoxPageControl>().SetPromptBoxContent ("您还没有设置出战英雄，是否马上去设置？");
	}
	// 当没有体力，弹出提示是否购买
	void BuyLifeWhenNotLife(){
		GameObject prompt = LoadPrefab("Prefabs/HeroPage/PromptBox",GameObject.Find("UI Root/Camera").transform);
        prompt.layer = 9;
		SetBoxColliderActive("DropPanel(Clone)",false);
		prompt.transform.localPosition = Vector3.zero;
		prompt.name = "NotLife";
		prompt.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("DropPanel(Clone)");
		prompt.GetComponent<PromptBoxPageControl>().SetPromptBoxContent ("您的体力不足，是否购买？");
	}

    //扫荡按钮点击
    void OnClickWipeOut()
    {
        if (wipeOut.GetComponent<UISprite>().spriteName != "strengt_btn_anniuhui")
        {
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
            int cleartimes = myGameManager.BattleInfo.cleartimes;
            int resettimes = myGameManager.BattleInfo.resettimes;
            //计算扫荡次数总和
            if (myGameManager.BattleInfo.resettimes == 0)
            {
                for (int j = 0; j < myGameManager.LocalVip.VipList.Count; j++)
                {
                    if (myGameManager.LocalVip.VipList[j].ID == myGameManager.UserInfo.vip)
                    {
                        wipeNumTotal = myGameManager.LocalVip.VipList[j].Sweep;
                        break;
                    }
                }
            }
            else
            {
                // Once any reset has happened, the total comes from the first VIP row regardless
                // of the user's vip level.
                wipeNumTotal = myGameManager.LocalVip.VipList[0].Sweep;
            }
            if (cleartimes < wipeNumTotal)
            {
                if (myGameManager.BattleHeroInfo.BattleHeroList.Count > 0)
                {
                    // Sweeping uses the same hero and stamina checks and prompts as the Battle
                    // case.
                    if (myGameManager.UserInfo.phyRe >= LocalMap.MapList[index].ChaCost)
                    {
                        myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.DropPage;
                        myGameManager.battleBoutId = int.Parse(this.gameObject.name);

                        CommonFunctionControl.mapIndex = index;
                        LoadNetWork();
                        // Same request method as starting combat, but with the clear-battle
                        // command and 3 as the last argument.
                        myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(lolprotocol.CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE, myGameManager.battleBoutId, 0, 3);
                    }
                    else
                    {
                        BuyLifeWhenNotLife();
                    }
                }
                else
                {
                    SkipDoubtfulWhenNotBattleHero();
                }
            }
            else if (cleartimes == wipeNumTotal)
            {
                if (resettimes != resetNum_total)
                {
                    // The name lookup stops a second refill prompt from stacking on an open one.
                    if (GameObject.Find("RestWipeOut") == null)
                    {
                        GameObject restWipeOutPage = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                        restWipeOutPage.layer = 14;
                        restWipeOutPage.transform.localPosition = Vector3.zero;
                        SetBoxColliderActive("DropPanel(Clone)", false);
                        restWipeOutPage.name = "RestWipeOut";
                        restWipeOutPage.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("DropPanel(Clone)");
                        restWipeOutPage.GetComponent<PromptBoxPageControl>().needGemNum = 20;
                        restWipeOutPage.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("消耗20个钻石补充20次扫荡机会？");
                    }
                }
                else
                {
                    GameObject tips = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                    tips.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.CE_BATTLE_WIPEOUT_NOT);
                }
            }
           
        }
        else
        {
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
        }
    }
	/// <summary>
	/// Expands this entry and makes it the current bout. The wipe-out layout moves the entry 45 up
	/// from its current y, while the battle-only layout sets y to 80 outright. UIButtonMessage is
	/// disabled at the end, and Update turns it back on when it collapses the entry.
	/// </summary>
	public void OnClickBoutItemButton(){
		myGameManager.battleBoutId = int.Parse(this.gameObject.name);
        isBattleItem = true;
		battle.SetActive (true);
		if (iswipeOut) {
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y+45, this.transform.localPosition.z);
			wipeOut.SetActive (true);
			battleName.transform.localPosition = new Vector3(0, -105, 0);
			setWipeOutMessage(index,wipeOut.transform,true,true);
		} else {
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, 80, this.transform.localPosition.z);
			battle.transform.localPosition = new Vector3(0, -110, 0);
			wipeOut.SetActive (false);
			battleName.transform.localPosition = new Vector3(0, -150, 0);
		}
        // Only one DropEffect clone is kept: any existing one is destroyed by name before a new
        // one is parented under this entry's Base child.
        Destroy(GameObject.Find("DropEffect(Clone)"));
        GameObject dropEffect = LoadPrefab("Prefabs/DropPage/DropEffect", this.transform.FindChild("Base"));
        dropEffect.transform.localPosition = new Vector3(0, -10, 0);
        dropEffect.transform.localScale = Vector3.one;
        dropEffect.layer =14;
		// Hides the page's gain button and puts bossItem back at y 60.
		if (DropPage.GetComponent<DropPageControl> ().gainBtn.activeSelf) {
			GameObject btnpanel = DropPage.GetComponent<DropPageControl> ().gainBtn;
			btnpanel.SetActive (false);
			DropPage.GetComponent<DropPageControl>().bossItem.transform.localPosition = new Vector3(DropPage.GetComponent<DropPageControl>().bossItem.transform.localPosition.x,60, 0);
		}
		// A bout ID that is not in LocalMap gives -1, so the page is not told about a selection.
		if (getIndexByID (int.Parse(this.gameObject.name)) >= 0) {//当点击解锁了的关卡,不是提示关卡时
			DropPage.GetComponent<DropPageControl>().SetClickBountMessage(false,getIndexByID(int.Parse(this.gameObject.name)));
		}
		this.gameObject.GetComponent<UIButtonMessage>().enabled = false;
	}

	/// <summary>
	/// Linear scan that returns the first row whose ID matches, or -1 when none does.
	/// </summary>
	int getIndexByID(int id){
		for (int i=0; i<LocalMap.MapList.Count; i++) {
			if(LocalMap.MapList[i].ID == id){
				return i;
			}
		}
		return -1;
	}

	//通过本地关卡下标 获取已打次数
	int getAttacktimesByLocalIndex(int Index){
		for (int i=0; i<myGameManager.BattleInfo.battle.Count; i++) {
			for (int j=0; j<myGameManager.BattleInfo.battle[i].battleType.Count; j++) {
				for (int k=0; k<myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++) {
					if(myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == LocalMap.MapList[Index].ID){
						return myGameManager.BattleInfo.battle[i].battleType[j].attack[k].attacktimes;
					}
				}
			}
		}
		return 0;
	}
	//通过本地关卡下表 获取已重置次数
	int getResettimesByLocalIndex(int Index){
		for (int i=0; i<myGameManager.BattleInfo.battle.Count; i++) {
			for (int j=0; j<myGameManager.BattleInfo.battle[i].battleType.Count; j++) {
				for (int k=0; k<myGameManager.BattleInfo.battle[i].battleType[j].attack.Count; k++) {
					if(myGameManager.BattleInfo.battle[i].battleType[j].attack[k].bid == LocalMap.MapList[Index].ID){
						return myGameManager.BattleInfo.battle[i].battleType[j].attack[k].resettimes;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Entry point that must run before anything else here. The button message is on only for an
	/// open bout that is not pre-selected; a pre-selected bout also gets a drop effect. Children
	/// whose names are not listed are skipped.
	/// </summary>
	public void ControlBountItemByMessage(int Index,bool isOpen,int starLv,bool isWipeOut,bool isClick){
        index = Index;
		LocalMap = myGameManager.LocalMap;
		iswipeOut = isWipeOut;
		if (!isClick && isOpen) {
			this.gameObject.GetComponent<UIButtonMessage>().enabled = true;
		}
		else {
			this.gameObject.GetComponent<UIButtonMessage>().enabled = false;
			if(isClick){
                isBattleItem = true;
			}
		}
        if (isClick)
        {
            GameObject dropEffect = LoadPrefab("Prefabs/DropPage/DropEffect", this.transform.FindChild("Base"));
            dropEffect.transform.localPosition = new Vector3(0, -10, 0);
            dropEffect.layer = 14;
            dropEffect.transform.localScale = Vector3.one;            
        }
		for (int i = 0; i < this.transform.childCount; i++) {
			switch(this.transform.GetChild(i).name){
			case "Lock":
				// Calls the one-argument overload, which destroys the Lock child once the bout is
				// open.
				setBaseMessage(this.transform.GetChild(i),isOpen);
				break;
			case "Photo":
				setPhotoMessage(Index,this.transform.GetChild(i),isOpen);
				break;
			case "Base":
				setBaseMessage(Index,this.transform.GetChild(i),isOpen);
				break;
			case "Scenery":
				setSceneryMessage(Index,this.transform.GetChild(i),isOpen);
				break;
			case "Star1":
				setStarMessage(Index,this.transform.GetChild(i),isOpen,1,starLv);
				break;
			case "Star2":
				setStarMessage(Index,this.transform.GetChild(i),isOpen,2,starLv);
				break;
			case "Star3":
				setStarMessage(Index,this.transform.GetChild(i),isOpen,3,starLv);
				break;
			case "BoutNum":
                // The label text wraps the row's Bout value.
                this.transform.GetChild(i).GetComponent<UILabel>().text = "第"+LocalMap.MapList[Index].Bout+"回";
                break;
			case "BoutName":
				setBountNameMessage(Index,this.transform.GetChild(i),isClick,iswipeOut);
				break;
			case "Battle":
				setBattleMessage(Index,this.transform.GetChild(i),isWipeOut,isClick);
				break;
			case "WipeOut":
				setWipeOutMessage(Index,this.transform.GetChild(i),isWipeOut,isClick);
				break;
			default:
				break;
			}
		}
	}

    /// <summary>
    /// The layout branch reads the iswipeOut field, which ControlBountItemByMessage has just set to
    /// the value passed as isWipOut.
    /// </summary>
    void setBountNameMessage(int index, Transform _transfrom, bool isClick, bool isWipOut)
    {
        battleName = _transfrom.gameObject;
        _transfrom.GetComponent<UILabel>().text = LocalMap.MapList[index].Name;
        if (isClick)
        {
            if (iswipeOut)
            {
                battleName.transform.localPosition = new Vector3(0, -105, 0);
            }
            else
            {
                battleName.transform.localPosition = new Vector3(0, -155, 0);
            }
        }
        else
        {
            battleName.transform.localPosition = new Vector3(0, -110, 0);
        }
	}

    /// <summary>
    /// Public refresh that needs wipeOut to be cached already; it always draws the button as shown.
    /// </summary>
    public void setWipeOutMessageWhenWipeOut()
    {
        setWipeOutMessage(index, wipeOut.transform, true, true);
    }

	/// <summary>
	/// The label shows remaining and total sweeps: Sweep 20 with cleartimes 5 gives 15 of 20. At
	/// the limit, the button turns gray if resets are used up, and otherwise its label changes.
	/// Below the limit, the sprite follows the row's attack limit, and a LimitNum of 0 leaves the
	/// sprite unchanged.
	/// </summary>
	void setWipeOutMessage(int index,Transform _transfrom,bool isWipeOut,bool isClick){

		wipeOut = _transfrom.gameObject;

        int resettimes = myGameManager.BattleInfo.resettimes;
        int cleartimes = myGameManager.BattleInfo.cleartimes;
        if (isWipeOut)
        {
            //计算扫荡次数总和
            if (myGameManager.BattleInfo.resettimes == 0)
            {
                for (int j = 0; j < myGameManager.LocalVip.VipList.Count; j++)
                {
                    if (myGameManager.LocalVip.VipList[j].ID == myGameManager.UserInfo.vip)
                    {
                        wipeNumTotal = myGameManager.LocalVip.VipList[j].Sweep;
                        break;
                    }
                }
            }
            else
            {
                wipeNumTotal = myGameManager.LocalVip.VipList[0].Sweep;
            }
            // Assigning onClick replaces any earlier handler, so repeated refreshes do not stack
            // handlers.
            UIEventListener.Get(wipeOut).onClick = ClickButtonEffect;
            _transfrom.GetComponentInChildren<UILabel>().text = "扫荡(" + (wipeNumTotal - cleartimes) + "/" + wipeNumTotal + ")";
            if (cleartimes == wipeNumTotal)
            {
                if (resettimes == resetNum_total)
                {
                    _transfrom.GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
                }
                else
                {
                    _transfrom.GetComponentInChildren<UILabel>().text = "重置扫荡";
                }
            }
            else
            {
                int map_num_total = LocalMap.MapList[index].LimitNum;
                int attack_times = getAttacktimesByLocalIndex(index);
                if (map_num_total != 0)
                {
                    if (attack_times == map_num_total)
                    {
                        _transfrom.GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
                    }
                    else
                    {
                        _transfrom.GetComponent<UISprite>().spriteName = "landing_btn_llan";
                    }
                }
            }
            if (!isClick)
            {
                wipeOut.SetActive(false);
            }
        }
        else
        {
            _transfrom.gameObject.SetActive(false);
        }
			
	}

	/// <summary>
	/// Applies a battle reset on the client by taking ResetCost from diamond and adding the same
	/// amount to wishPoint. The button is renamed Battle so the next click starts combat, and its
	/// count is redrawn as if no attacks had been made.
	/// </summary>
	public void setBattleButtonMessageWhenResetBattle(){
		myGameManager.UserInfo.diamond -= LocalMap.MapList [index].ResetCost;
		myGameManager.UserInfo.wishPoint += LocalMap.MapList [index].ResetCost;
		battle.name = "Battle";

		setBattleButtonMessage (battle.transform, 0, LocalMap.MapList [index].LimitNum);
		if (wipeOut.activeSelf) {
		    setWipeOutMessage(index,wipeOut.transform,true,true);
		}
	}
	//更新战斗按钮状态
	void setBattleButtonMessage(Transform _transfrom,int attacktime,int battleNumLimit){

		for (int j =0; j<_transfrom.childCount; j++) {
			switch(_transfrom.GetChild(j).name){
			case "Num":
				_transfrom.GetChild(j).GetComponent<UILabel>().text = "("+(battleNumLimit-attacktime).ToString()+"/"+battleNumLimit.ToString()+")";
				if(battleNumLimit<10){
					_transfrom.GetChild(j).localPosition = new Vector3(24,2,0);;
				}
				break;
			case "Battle":
				_transfrom.GetChild(j).GetComponent<UILabel>().text = "开战";
				_transfrom.GetChild(j).localPosition = new Vector3(-16,2,0);;
				break;
			}
		}

	}
	//更新战斗次数,已打次数-提示等操作
	void setBattleNumMessage(int index,Transform _transfrom){
		int battleNumLimit = LocalMap.MapList [index].LimitNum;
		// 本关已经打的次数
		int battleNumReal = getAttacktimesByLocalIndex (index);
		if (battleNumLimit != 0) {
			if(battleNumReal == battleNumLimit){
				// 本关已重置的次数
				int restTimes = getResettimesByLocalIndex(index);
				//本关可以重置的次数
				int resetTimesReal = LocalMap.MapList[index].ResetNum;
				if(myGameManager.UserInfo.vip>0){
					for(int i=0;i<myGameManager.LocalVip.VipList.Count;i++){
						if(myGameManager.LocalVip.VipList[i].ID == myGameManager.UserInfo.vip){
							resetTimesReal += myGameManager.LocalVip.VipList[i].Map;
							break;
						}
					}
				}
				if(restTimes<resetTimesReal){
					_transfrom.name="Reset";
					for (int j =0; j<_transfrom.childCount; j++) {
						switch(_transfrom.GetChild(j).name){
						case "Num":
							_transfrom.GetChild(j).GetComponent<UILabel>().text = "("+(resetTimesReal-restTimes)+"/"+resetTimesReal+")";
							_transfrom.GetChild(j).localPosition = new Vector3(24,2,0);;
							break;
						case "Battle":
							_transfrom.GetChild(j).GetComponent<UILabel>().text = "重置";
							_transfrom.GetChild(j).localPosition = new Vector3(-16,2,0);;
							break;
						}
					}
				}else if(restTimes == resetTimesReal){
					setBattleButtonMessage(_transfrom,battleNumReal,battleNumLimit);
					_transfrom.GetComponent<UISprite>().spriteName = "strengt_btn_anniuhui";
				}
			}else if(battleNumReal<battleNumLimit){
				setBattleButtonMessage(_transfrom,battleNumReal,battleNumLimit);
			}
		} else {
			for (int j =0; j<_transfrom.childCount; j++) {
				switch(_transfrom.GetChild(j).name){
				case "Num":	
					_transfrom.GetChild(j).gameObject.SetActive(false);
					break;
				case "Battle":
					_transfrom.GetChild(j).localPosition = new Vector3(4.2f,2,0);;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Redraws the battle button after a sweep with isClick true, so it stays active and its
	/// position is kept.
	/// </summary>
	public void setBattleMessageAfterWipeOut(){
		setBattleMessage (index,battle.transform, true,true);
	}

	/// <summary>
	/// Binds the click handler and caches the button. Only the layout without wipe-out sets
	/// positions: the button at y -110, and the entry at y 80 when pre-selected or y 50 otherwise.
	/// Both layouts then run setBattleNumMessage.
	/// </summary>
	void setBattleMessage(int index, Transform _transfrom,bool isWipeOut,bool isClick){
		battle = _transfrom.gameObject;
		UIEventListener.Get(_transfrom.gameObject).onClick=ClickButtonEffect;
		if (isWipeOut) {
			setBattleNumMessage(index, _transfrom);
		} else {
			_transfrom.localPosition = new Vector3(0,-110,0);
            if (isClick)
            {
                _transfrom.parent.localPosition = new Vector3(_transfrom.parent.localPosition.x, 80, 0);
            }
            else
            {
                _transfrom.parent.localPosition = new Vector3(_transfrom.parent.localPosition.x, 50, 0);
            }
			setBattleNumMessage(index,_transfrom);
		}
		if (!isClick) {
			battle.SetActive(false);
		}
	}

	/// <summary>
	/// Star num is filled when starLv is at least num and empty otherwise. For example, starLv 2
	/// fills Star1 and Star2 and leaves Star3 empty. starLv 0 hides the star, and a negative value
	/// leaves its sprite unchanged.
	/// </summary>
	void setStarMessage(int index,Transform _transfrom,bool isOpen,int num,int starLv){
			if(isOpen){
				if(starLv>=0){
					if(starLv == 0){
						_transfrom.gameObject.SetActive(false);
					}else if(starLv >=num){
						_transfrom.GetComponent<UISprite>().spriteName = "settlement_icon_star";
					}else{
						_transfrom.GetComponent<UISprite>().spriteName = "settlement_icon_stardi";
					}
				}
			}else{
				_transfrom.gameObject.SetActive(false);
			}
	}

	/// <summary>
	/// An icon containing cg is used directly; otherwise difficulty 1 to 3 picks a sprite and any
	/// other difficulty leaves the sprite unchanged. setPhotoMessage does the reverse, so an open
	/// bout shows its icon on exactly one of the two children.
	/// </summary>
	void setSceneryMessage(int index,Transform _transfrom,bool isOpen){
		string pic = LocalMap.MapList [index].Icon;
		if (isOpen) {
			if(pic.Contains("cg")){
				_transfrom.GetComponent<UISprite>().spriteName = pic;
			}else{
				int difficulty = LocalMap.MapList [index].Difficulty;
				switch (difficulty) {
				case 1:
					_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lv_01";
					break;
				case 2:
					_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lan_01";
					break;
				case 3:
					_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _chengse_01";
					break;
				default:
					break;
				}
			}
		}else{
			_transfrom.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Picks the Base sprite from three inputs: whether the bout is open, whether Boss equals 1,
    /// and difficulty 1 to 3. Locked bosses get one sprite whatever their difficulty, and any other
    /// difficulty keeps the current sprite.
    /// </summary>
    void setBaseMessage(int index, Transform _transfrom, bool isOpen)
    {
			int boss = LocalMap.MapList [index].Boss;
			int difficulty = LocalMap.MapList [index].Difficulty;
			if (!isOpen) {
				if (boss != 1) {
					switch (difficulty) {
					case 1:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _hui_03";
						break;
					case 2:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _hui_01";
						break;
					case 3:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _hui_04";
						break;
					default:
						break;
					}
				} else {
					_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _hui_02";
				}
			} else {
				if (boss != 1) {
					switch (difficulty) {
					case 1:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lv_03";
						break;
					case 2:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lan_03";
						break;
					case 3:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _chengse_03";
						break;
					default:
						break;
					}
				} else {
					switch (difficulty) {
					case 1:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lv_02";
						break;
					case 2:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lan_02";
						break;
					case 3:
						_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _chengse_02";
						break;
					default:
						break;
					}
				}
			}
	}

	/// <summary>
	/// Boss rows get a sprite by difficulty, and every other row's child is hidden; isOpen does not
	/// affect the result.
	/// </summary>
	void setSkeletonOpenMessage(int index,Transform _transfrom,bool isOpen){
		int boss = LocalMap.MapList[index].Boss;
		int difficulty = LocalMap.MapList [index].Difficulty;
		if (boss == 1) {
			switch (difficulty) {
			case 1:
				_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lvhe";
				break;
			case 2:
				_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _lanhe";
				break;
			case 3:
				_transfrom.GetComponent<UISprite>().spriteName = "hero_icon _zihe";
				break;
			default:
				break;
			}
		} else {
			_transfrom.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the icon as a sprite only for open bouts whose icon lacks cg; in every other case the
	/// child is hidden.
	/// </summary>
	void setPhotoMessage(int index,Transform _transfrom,bool isOpen){
		string pic = LocalMap.MapList [index].Icon;
		if (isOpen) {
			if(pic.Contains("cg")){
				_transfrom.gameObject.SetActive(false);
			}else{
				_transfrom.GetComponent<UISprite>().spriteName = pic;
			}
		}else{
			_transfrom.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Overload used for the Lock child: it is destroyed when the bout is open and left in place
	/// when it is locked.
	/// </summary>
	void setBaseMessage(Transform _transfrom,bool isOpen){
		if (isOpen) {
			Destroy(_transfrom.gameObject);
		}
	}
}
