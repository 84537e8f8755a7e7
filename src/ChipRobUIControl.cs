/*
 * Drives the chip plunder panel. On Awake it caches labels found by absolute scene paths, shows
 * the summed battle value of the deployed heroes, reads the VIP limit on plunder attempts and
 * handles a battle that has just returned to this page. initDefaultUI fills the header labels and
 * wires the four buttons. It then either reuses the list cached in ChipRobHelper for the same chip
 * or asks ChipRobPageManager for a new one, and InitPageUI rebuilds the four opponent items from
 * that list. State shared with the rest of the game lives in ChipRobHelper and
 * GameManager.Instance, and InitPageUI and UpdataBuyPlunderUI are public so the panel can be
 * redrawn after list or purchase data changes.
 */
using Common.Audio;
using GameData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChipRobUIControl : GameBehaviour
{
    /// <summary>
    /// Every path starts at the root named "ChipRobPanel(Clone)", so GameObject.Find resolves it
    /// only while that object is active in the scene under exactly that name.
    /// </summary>
    private string battle_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Top/pnl_battle";
    private string diamond_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Top/pnl_diamond";
    private string plunderPoint_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Bottom/pnl_Left/Value";
    private string plunderNum_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Bottom/pnl_Right/Value";
    private string chipGroup_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Center";
    private string return_btn_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Top/btn_Return";
    private string close_btn_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Top/btn_Close";
    private string refresh_btn_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Bottom/btn_Refresh";
    private string addPlunderNum_btn_path = "ChipRobPanel(Clone)/pnl_Frame/Frame/Bottom/pnl_Right/btn_Add";

    private ChipRobPageManager mChipRobPageMgr;
    private UILabel txtDiamon;
    private UILabel txtPlunderNum;
    private UILabel txtPlunderPoint;

    /// <summary>
    /// Chip whose opponents are shown; the refresh button resends the list request for this id.
    /// </summary>
    public int curPageChipId;
    public int curFlag;
    /// <summary>
    /// Upper bound shown after the slash in the attempts label, set from the VIP table in
    /// InitVipPlunderNum.
    /// </summary>
    public int maxPlunderNum;
    /// <summary>
    /// Page to reactivate when this panel is left; when it is null, a prefab is loaded in its
    /// place.
    /// </summary>
    public GameObject mainObject;

    void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.ChipBattle);
        gameObject.AddComponent("Adapter");
        // The page manager is fetched or added before anything else because CheckBattleEndEvent,
        // at the end of Awake, can call into it.
        mChipRobPageMgr = GetComponent<ChipRobPageManager>();
        if (mChipRobPageMgr == null)
        {
            mChipRobPageMgr = (ChipRobPageManager)gameObject.AddComponent<ChipRobPageManager>();
        }
        //初始化UI
        txtDiamon = GameObject.Find(diamond_path).GetComponent<UILabel>();
        txtPlunderNum = GameObject.Find(plunderNum_path).GetComponent<UILabel>();
        txtPlunderPoint = GameObject.Find(plunderPoint_path).GetComponent<UILabel>();
        UILabel battleLabel = GameObject.Find(battle_path).GetComponent<UILabel>();
        battleLabel.text = ControlPowerLabel().ToString();

        // Runs before CheckBattleEndEvent so the attempts label built during that call already
        // shows the VIP limit.
        InitVipPlunderNum();
        CheckBattleEndEvent();
    }

    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        // The cached references are cleared first so they no longer point at objects when
        // Resources.UnloadUnusedAssets runs.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        mainObject = null;
        txtDiamon = null;
        txtPlunderNum = null;
        txtPlunderPoint = null;

        diamond_path = null;
        plunderPoint_path = null;
        plunderNum_path = null;
        chipGroup_path = null;
        return_btn_path = null;
        close_btn_path = null;
        refresh_btn_path = null;
        addPlunderNum_btn_path = null;
    }

    /// <summary>
    /// 初始化UI界面
    /// </summary>
    public void initDefaultUI(int chipId,int flag)
    {
        XTool.XDebug.Log(chipId);
        this.curPageChipId = chipId;
        curFlag = flag;
        InitUI();

        // onClick is assigned rather than added, so calling initDefaultUI again replaces each
        // button's handler instead of stacking a second one.
        AddButton(return_btn_path);
        AddButton(close_btn_path);
        AddButton(refresh_btn_path);
        AddButton(addPlunderNum_btn_path);

        // The cached list is reused only when it belongs to this chip and has entries; for
        // example, a cache for chip 7 met by a call for chip 9 triggers a new request.
        if (ChipRobHelper.chipRobListInfo == null || ChipRobHelper.chipRobListInfo.chipID != chipId
            || ChipRobHelper.chipRobListInfo.chipRobList == null || ChipRobHelper.chipRobListInfo.chipRobList.Count == 0)
        {
            // Replaced before the reply arrives. Until its list is filled, a second call for this
            // chip sends the request again.
            ChipRobHelper.chipRobListInfo = new ChipRobHelper.ChipRobListInfo();
            ChipRobHelper.chipRobListInfo.chipID = chipId;
            //请求刷新掠夺列表
            mChipRobPageMgr.SendRobListMessage(chipId);
        }
        else
        {
            if (ChipRobHelper.chipRobListInfo.chipID == chipId)//防止后端意外返回一些其他碎片的数据
            {
                InitPageUI(ChipRobHelper.chipRobListInfo.chipRobList);
            }
        }
    }

    /// <summary>
    /// 更新UI
    /// </summary>
    void InitUI()
    {
        // Without a GameManager every label keeps its previous text.
        if (GameManager.Instance == null)
        {
            return;
        }
        //钻石数量
        txtDiamon.text = GameManager.Instance.UserInfo.diamond.ToString();
        //积分
        txtPlunderPoint.text = GameManager.Instance.ChipPageInfo.robPoint.ToString();
        //次数
        txtPlunderNum.text = string.Format("{0}/{1}", GameManager.Instance.ChipPageInfo.curRobCount, maxPlunderNum);

        // The red colour is never cleared here; only UpdataBuyPlunderUI sets the normal colour
        // again.
        if (GameManager.Instance.ChipPageInfo.curRobCount <= 0)
        {
            txtPlunderNum.color = Color.red;
        }
    }

    /// <summary>
    /// 更新UI界面
    /// </summary>
    /// <param name="chipRobList"></param>
    public void InitPageUI(List<PBChipRobList> chipRobList)
    {
        // Old items are removed first so the four new ones don't sit beside the previous set.
        ClearAllItem();
        InitUI();
        InitRobListGroup(chipRobList);
    }

    /// <summary>
    /// 初始化vip特权
    /// </summary>
    public void InitVipPlunderNum()
    {
        // Without VIP data maxPlunderNum keeps whatever value it already had.
        if (GameManager.Instance.LocalVip == null)
        {
            return;
        }

        // Finds the VIP row whose ID equals the player's VIP level; a level with no row falls back
        // to a limit of 20.
        PBVipProperty pbVipProp = GameManager.Instance.LocalVip.VipList.Find(p => p.ID == GameManager.Instance.UserInfo.vip);
        XTool.XDebug.Log(GameManager.Instance.UserInfo.vip);
        maxPlunderNum = pbVipProp != null ? pbVipProp.ChipRob : 20;
    }

    int ControlPowerLabel()
    {
        // Adds currentBattleValue for each deployed hero by matching its ID against the owned hero
        // list, stopping at the first match. Each value is truncated before adding, so 1200.7 and
        // 800.9 give 2000, and a deployed ID missing from the list adds nothing.
        int Power = 0;
        for (int i = 0; i < GameManager.Instance.BattleHeroInfo.BattleHeroList.Count; i++)
        {
            for (int j = 0; j < GameManager.Instance.HeroInfoList.HeroListInfo.Count; j++)
            {
                if (GameManager.Instance.HeroInfoList.HeroListInfo[j].id == GameManager.Instance.BattleHeroInfo.BattleHeroList[i].ID)
                {
                    Power += (int)(GameManager.Instance.HeroInfoList.HeroListInfo[j].currentBattleValue);
                    break;
                }
            }
        }
        return Power;
    }

    /// <summary>
    /// 检测战斗是否结束
    /// </summary>
    void CheckBattleEndEvent()
    {
        // Only a battle started from this page is handled; state 2 is a win and 1 a loss. Both
        // flags are reset first so the same result isn't handled again when the panel is created
        // later.
        if (GameManager.Instance.isBattleEnd == 2 && GameManager.Instance.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage)//战斗正常结束———>胜利
        {
            GameManager.Instance.isBattleEnd = 0;
            GameManager.Instance.myBattleSourcePage = GameManager.BattleSourcePage.Null;
            // The stored battle record supplies the chip id and flag, so the page reopens on the
            // chip that was fought over.
            initDefaultUI(ChipRobHelper.chipRobBatStruct.chipID, ChipRobHelper.chipRobBatStruct.chipFlag);
            mChipRobPageMgr.ChipRobBattleSuccess();
            //[新手引导]
            PlayerGuideSetup mPlayerGuideSetup0 = PlayerOpenModelGuideHelp.mInstance.GetModelGuideSetup();
            if (mPlayerGuideSetup0 != null)
            {
                int guideType = mPlayerGuideSetup0.module;
                // Only guide module 1 opens a panel here; every other module is ignored.
                switch (guideType)
                {
                    case 1:
                        PlayerOpenModelGuideHelp.mInstance.InitNormalPanel(mPlayerGuideSetup0);
                        break;
                    default:
                        break;
                }
            }
        }
        else if (GameManager.Instance.isBattleEnd == 1 && GameManager.Instance.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage)//战斗正常结束———>失败
        {
            GameManager.Instance.isBattleEnd = 0;
            GameManager.Instance.myBattleSourcePage = GameManager.BattleSourcePage.Null;
            initDefaultUI(ChipRobHelper.chipRobBatStruct.chipID, ChipRobHelper.chipRobBatStruct.chipFlag);
            mChipRobPageMgr.ChipRobBattleFail();
            //[新手引导]
            PlayerGuideSetup mPlayerGuideSetup1 = PlayerOpenModelGuideHelp.mInstance.GetModelGuideSetup();
            if (mPlayerGuideSetup1 != null)
            {
                int guideType = mPlayerGuideSetup1.module;
                switch (guideType)
                {
                    case 1:
                        PlayerOpenModelGuideHelp.mInstance.InitNormalPanel(mPlayerGuideSetup1);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 按钮点击处理事件
    /// </summary>
    /// <param name="Button">Button.</param>
    void ClickButtonEffect(GameObject Button)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
        // Dispatch is by the clicked object's name, so renaming a button in the prefab makes its
        // click do nothing beyond the sound.
        string buttonName = Button.name;
        //新手引导相关
        if (PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
        {
            PlayerOpenFucHelp.initData();
            // The three guide objects are destroyed only when both openGuidBtn and openTxt are
            // set.
            if (PlayerOpenFucHelp.openGuidBtn != null && PlayerOpenFucHelp.openTxt != null)
            {
                GameObject.Destroy(PlayerOpenFucHelp.openGuidBtn);
                GameObject.Destroy(PlayerOpenFucHelp.openTxt);
                GameObject.Destroy(PlayerOpenFucHelp.openCirtle);
            }
        }
        switch (buttonName)
        {
            case "btn_Return":
                // Return and Close both clear the stored battle record, hide this panel and show
                // mainObject. They differ only in the fallback page loaded when mainObject is
                // null: the chip combine panel for Return and the hero panel for Close.
                ChipRobHelper.chipRobBatStruct = new ChipRobHelper.ChipRobBattleStruct();
                NGUITools.SetActive(this.gameObject, false);
                if (mainObject != null)
                {
                    mainObject.SetActive(true);
                }
                else
                {
                    GameTool.Tool.LoadPrefab("Prefabs/ChipPage/ChipCombinePanel", transform.parent);
                }
                NGUITools.Destroy(this.gameObject);
                break;
            case "btn_Close":
                ChipRobHelper.chipRobBatStruct = new ChipRobHelper.ChipRobBattleStruct();
                NGUITools.SetActive(this.gameObject, false);
                if (mainObject != null)
                {
                    mainObject.SetActive(true);
                }
                else
                {
                    GameObject mHeroPanel = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/HeroPanel", transform.parent);
                    // The hero panel's HeroPageControl is added when absent and enabled when
                    // present but disabled.
                    if (mHeroPanel.GetComponent<HeroPageControl>() == null)
                    {
                        mHeroPanel.AddComponent("HeroPageControl");
                    }
                    else if (!mHeroPanel.GetComponent<HeroPageControl>().enabled)
                    {
                        mHeroPanel.GetComponent<HeroPageControl>().enabled = true;
                    }
                }
                NGUITools.Destroy(this.gameObject);
                break;
            case "btn_Refresh":
                //请求刷新掠夺列表
                mChipRobPageMgr.SendRobListMessage(this.curPageChipId);
                break;
            case "btn_Add":
                CreateDiamonMessageBox();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 给按钮添加点击事件
    /// </summary>
    /// <param name="path"></param>
    void AddButton(string path)
    {
        // A path that doesn't resolve, such as a missing or inactive button, is skipped without
        // error.
        if (GameObject.Find(path) != null)
        {
            GameObject Button = GameObject.Find(path);
            UIEventListener.Get(Button).onClick = ClickButtonEffect;
        }
    }

    /// <summary>
    /// 初始化碎片组
    /// </summary>
    public void InitRobListGroup(List<PBChipRobList> chipRobList)
    {
        GameObject chipGroup = GameObject.Find(chipGroup_path);
        // Each item is treated as 188 units wide (4 × 188 = 752), and the remaining width is split
        // into five equal gaps. With a width of 1000 the gap is 49.6, so item 0 sits at x = 94 +
        // 49.6 = 143.6 and item 1 at 282 + 99.2 = 381.2.
        float spacing = (chipGroup.GetComponent<UIWidget>().width - 752) * 1.0f / 5.0f;

        //点击领取奖励按钮
        Action<BattleSystem.BattleData<BattleSystem.BattledActorProperty<PBMonsterProperty>>> CallBack = delegate(BattleSystem.BattleData<BattleSystem.BattledActorProperty<PBMonsterProperty>> monsterList)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            // With no deployed heroes the player is offered the team setup instead of a fight.
            if (GameManager.Instance.BattleHeroInfo.BattleHeroList.Count > 0)
            {
                // With attempts left, the battle request runs as a coroutine; with none,
                // LoadNetWork is called and SendChipRobStartReq is sent instead.
                if (GameManager.Instance.ChipPageInfo.curRobCount > 0)
                {
                    //点击播放掠夺战斗
                    StartCoroutine(mChipRobPageMgr.SendRobStartMessage(monsterList));
                }
                else
                {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendChipRobStartReq();
                }
            }
            else//弹出 设置英雄阵型 界面
            {
                CreateHeroPosMessageBox();
            }
        };

        //创建领取奖励按钮
        for (int i = 0; i < 4; i++)
        {
            GameObject go = LoadPrefab("Prefabs/ChipPage/ChipRobItem", chipGroup.transform, new Vector3(94 * (2 * i + 1) + spacing * (i + 1), 0f, 0f));
            go.name = "ChipRobItem" + i;
            ChipRobBaseControl chipRobBase = go.GetComponent<ChipRobBaseControl>();

            // Entries 0 to 3 are read, so chipRobList must hold at least four entries.
            var monsterList = mChipRobPageMgr.InitBattleWithMonster(chipRobList[i].info);
            chipRobBase.Initialized(chipRobList[i], monsterList, CallBack);
        }
    }

    void ClearAllItem()//销毁所有子节点
    {
        List<GameObject> AllObjList = new List<GameObject>();
        GameObject chipGroup = GameObject.Find(chipGroup_path);
        // Children are gathered first because DestroyImmediate detaches each one at once, which
        // would shift the indices and shrink childCount if they were destroyed inside this loop.
        for (int i = 0, max = chipGroup.transform.childCount; i < max; i++)
        {
            AllObjList.Add(chipGroup.transform.GetChild(i).gameObject);
        }
        for (int i = 0, max = AllObjList.Count; i < max; i++)
        {
            DestroyImmediate(AllObjList[i]);
        }
    }

    void CreateDiamonMessageBox()
    {
        //是否消耗50钻石增加30次掠夺次数？
        string WarnTitle = "温馨提示";
        string WarnText = "是否消耗50钻石增加30次掠夺次数?";
        string TxtCancle = "取消";
        string TxtOk = "确定";
        Action cancleCallback;
        Action okCallback;
        // The dialog appears either way. Below 50 diamonds its text is replaced and OK only plays
        // a click, so 49 diamonds cannot buy while 50 can; at 50 or more, OK sends the purchase
        // through the page manager.
        if (GameManager.Instance.UserInfo.diamond < 50)
        {
            WarnText = "你的钻石不足,无法购买。";
            cancleCallback = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            };
            okCallback = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            };
        }
        else
        {
            cancleCallback = () =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                };
            okCallback = () =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    mChipRobPageMgr.SendRobBuyMessage();
                };
        }
        GameTool.Tool.CreateWarnTwoView(WarnTitle, TxtCancle, TxtOk, WarnText, cancleCallback, okCallback);
    }

    void CreateHeroPosMessageBox()
    {
        string WarnTitle = "温馨提示";
        string WarnText = "你还没有设置上阵英雄,是否现在去设置?";
        string TxtCancle = "取消";
        string TxtOk = "确定";
        Action cancleCallback = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            };
        // OK hides this panel and loads the team panel under "UI Root/Camera", passing this object
        // as the team panel's mainObject.
        Action okCallback = () =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            // 隐藏当前界面
            gameObject.SetActive(false);
            LoadPrefab("Prefabs/DoubtfulPage/TeamPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<UIHeroPartyView>().mainObject = this.gameObject;
        };
        GameTool.Tool.CreateWarnTwoView(WarnTitle, TxtCancle, TxtOk, WarnText, cancleCallback, okCallback);
    }

    /// <summary>
    /// Refreshes diamonds and attempts after a purchase and resets the attempts colour from red to
    /// the normal blue; the points label is left as it was.
    /// </summary>
    public void UpdataBuyPlunderUI()
    {
        //钻石数量
        txtDiamon.text = GameManager.Instance.UserInfo.diamond.ToString();
        //次数
        txtPlunderNum.text = string.Format("{0}/{1}", GameManager.Instance.ChipPageInfo.curRobCount, maxPlunderNum);
        txtPlunderNum.color = new Color(40f / 255f, 201f / 255f, 236f / 255f);
    }

    /// <summary>
    /// 从 Resources 中加载 obj 克隆体
    /// </summary>
    GameObject LoadPrefab(string name, Transform parent, Vector3 localPos)
    {
        GameObject prefab = Resources.Load(name) as GameObject;
        GameObject copy = Instantiate(prefab) as GameObject;
        // The parent is set before the local values because assigning transform.parent keeps the
        // world position; position, rotation and scale are then set relative to the new parent.
        copy.transform.parent = parent;
        copy.transform.localPosition = localPos;
        copy.transform.localRotation = Quaternion.Euler(Vector3.zero);
        copy.transform.localScale = Vector3.one;
        return copy;
    }
}
