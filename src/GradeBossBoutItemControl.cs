/*
 * Drives one boss-stage item in the grade boss list. ControlEachGradeBossBoutItemMessage receives
 * the item's index into LocalMap.MapList and its flags. It then either removes or fills in the
 * item's named children, and only the selected item gets a working Battle button. When the clicked
 * object is the item itself, GradeBossPageControl.setBoutOtherMessage on the open GradeBossPanel
 * shows that stage's details. A Battle click checks the button sprite, the battle heroes and
 * stamina before it sends the start request. myGameManager is set in Awake, so it is already in
 * place when the configure call and the clicks read MapList.
 */
using UnityEngine;

public class GradeBossBoutItemControl : GameBehaviour {

    /// <summary>
    /// Index into LocalMap.MapList stored by ControlEachGradeBossBoutItemMessage and read by both
    /// click paths. Until that call it is 0, the int default, so early clicks would use the first
    /// stage.
    /// </summary>
    int Index_local;

    //引用代码：
    private GameManager myGameManager;


    void Awake()
    {
        InitGameManager(GameManager.Instance);
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        // Drops the manager reference and then asks Unity to free assets nothing references any
        // more.
        XTool.XDebug.Log("Clear unused asset");

        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        myGameManager = null;
    }

    //处理点击按钮后功能****************************************************************
    void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;

        // GameObject.Find only returns active objects, so this path needs the GradeBossPanel clone
        // to be active in the scene. Otherwise tempObj is null and GetComponent throws.
        if (Button == this.gameObject)
        {
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

            GameObject tempObj = GameObject.Find("GradeBossPanel(Clone)");
            tempObj.GetComponent<GradeBossPageControl>().setBoutOtherMessage(Index_local);
        }
        else
        {
            switch (ButtonName)
            {
                case "Battle":
                    // The Battle button's enabled state is read back from its child sprite name,
                    // which ControlEachGradeBossBoutItemMessage sets from _isCanBattle. Any other
                    // sprite takes the warning branch below.
                    if (Button.GetComponentInChildren<UISprite>().spriteName == "landing_btn_slv")
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        if(myGameManager.BattleHeroInfo.BattleHeroList.Count > 0)
                        {
                            // Uses >=, so stamina equal to the cost is enough. For example, phyRe
                            // 6 with ChaCost 6 sends the request, while phyRe 5 opens the
                            // buy-stamina prompt. The stamina itself is only deducted in the
                            // page's success callback, through its costLift.
                            if (myGameManager.UserInfo.phyRe >= myGameManager.LocalMap.MapList[Index_local].ChaCost   )    //当前玩家体力是否大于消耗体力,防止作弊器
                            {
                                // The index and stage ID are stored before the request is sent.
                                // The page's success handler reads GameManager.battleBoutId as the
                                // battle levelID.
                                CommonFunctionControl.mapIndex = Index_local;
                                myGameManager.battleBoutId = myGameManager.LocalMap.MapList[Index_local].ID;

                                LoadNetWork();
                                myGameManager.NetworkManager.SendStartOrEndOrWipeOutBattleReq(lolprotocol.CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT, myGameManager.battleBoutId, 0, 0);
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
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                        // The Find check keeps repeated clicks from stacking several ErrorPrompt
                        // clones.
                        if(GameObject.Find("ErrorPrompt(Clone)")==null)
                        {
                            GameObject _e = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                            _e.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.EMRI_PLAYER_LV_NO_ENOUGH);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
    //跳转到武将列表页面确定框
    void SkipDoubtfulWhenNotBattleHero()
    {
        // The prompt box is shown under the camera while the panel's colliders are turned off, so
        // clicks cannot reach the list behind it. The two prompts share one prefab and differ only
        // in object name and text.
        GameObject _GO = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        //关闭父节点碰撞器的点击事件
        SetBoxColliderActive("GradeBossPanel(Clone)", false);
        _GO.transform.localPosition = Vector3.zero;
        _GO.name = "SetBattleHero";
        _GO.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("GradeBossPanel(Clone)");
        _GO.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您还没有设置出战英雄，是否马上去设置？");
    }

    //跳转到购买体力页面确定框
    void BuyLifeWhenNotLife()
    {
        // Same steps as the battle-hero prompt, but with the name "NotLife" and stamina text.
        GameObject _GO = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
        //关闭父节点碰撞器的点击事件
        SetBoxColliderActive("GradeBossPanel(Clone)", false);
        _GO.transform.localPosition = Vector3.zero;
        _GO.name = "NotLife";
        _GO.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("GradeBossPanel(Clone)");
        _GO.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的体力不足，是否购买？");
    }


	//是否可挑战，是否打过，是否点击，获得几星，生成博的第几名
    public void ControlEachGradeBossBoutItemMessage(bool _isCanBattle,bool _isBattledWin,bool _isClick,int _starLv,int index_local)
    {
        // The index is stored first because the Battle click handler installed in the loop reads
        // it later.
        Index_local = index_local;
        
        //是否可挑战
        if (_isCanBattle)
            gameObject.GetComponent<UISprite>().spriteName = "boss_icon_kaikung";
        else
            gameObject.GetComponent<UISprite>().spriteName = "boss_icon_bikung";

        // An unselected item is moved to y 70 and keeps its x. The selected item instead gets an
        // effect prefab child on layer 14 at local origin and unit scale. The loop below also
        // visits that child, which falls through to default.
        if (!_isClick)
            gameObject.transform.localPosition=new Vector3(gameObject.transform.localPosition.x,70,0);
        else
        {
            GameObject tempObj=LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GradeBossEffect",this.transform);
            tempObj.layer = 14;
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.transform.localScale = Vector3.one;
        }
        // Destroy is deferred by Unity to the end of the frame, so childCount and GetChild(i) stay
        // stable while children are removed inside this loop.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            switch (transform.GetChild(i).name)
            {
                //底图
                case "Base":
                    // Only a stage that can be fought keeps its base, showing that MapList entry's
                    // Icon sprite.
                    if (_isCanBattle)
                        transform.GetChild(i).GetComponent<UISprite>().spriteName = myGameManager.LocalMap.MapList[index_local].Icon;
                    else
                        Destroy(transform.GetChild(i).gameObject);
                    break;
                //第1颗星
                case "Star1":
                    // Stars need the win flag; Star2 and Star3 also need _starLv to reach their
                    // number.
                    if (!_isBattledWin)
                        Destroy(transform.GetChild(i).gameObject);
                    break;
                //第2颗星
                case "Star2":
                    // For example, a win with _starLv 2 keeps Star1 and Star2 and removes Star3.
                    // Without a win, all three are removed whatever _starLv is.
                    if (!_isBattledWin || _starLv < 2)
                        Destroy(transform.GetChild(i).gameObject);
                    break;
                //第3颗星
                case "Star3":
                    if (!_isBattledWin || _starLv < 3)
                        Destroy(transform.GetChild(i).gameObject);
                    break;
                //名称
                case "BoutName":
                    transform.GetChild(i).GetComponent<UILabel>().text = myGameManager.LocalMap.MapList[index_local].Name;
                    // The label sits at y -140 under the selected item and at -100 under the
                    // others.
                    if(_isClick)
                        transform.GetChild(i).localPosition=new Vector3(0,-140,0);
                    else
                        transform.GetChild(i).localPosition = new Vector3(0, -100, 0);
                    break;
                //战斗按钮
                case "Battle":
                    // Only the selected item keeps its Battle button. It gets ClickButtonEffect,
                    // and its sprite records the can-battle state that the handler checks later.
                    if (_isClick)
                    {
                        UIEventListener.Get(transform.GetChild(i).gameObject).onClick = ClickButtonEffect;
                        if (_isCanBattle)
                            transform.GetChild(i).GetComponentInChildren<UISprite>().spriteName = "landing_btn_slv";
                        else
                            transform.GetChild(i).GetComponentInChildren<UISprite>().spriteName = "strengt_btn_anniuhui";
                    }
                    else
                        Destroy(transform.GetChild(i).gameObject);
                    break;
                //已战胜
                case "BattledWin":
                    // The won marker is kept only when _isBattledWin is true.
                    if (!_isBattledWin)
                        Destroy(transform.GetChild(i).gameObject);
                    break;
                default:
                    break;
            }
        }
    }
}
