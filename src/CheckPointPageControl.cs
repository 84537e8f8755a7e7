/*
 * Drives the chapter-select page. Awake binds the return and mini-game buttons and finds the hero
 * figure. Start works out how many chapters are unlocked from the battle records and the local map
 * table, paints unlocked chapter icons normally and locked ones grey, and places the hero and a
 * selection effect on the current chapter. Clicking an unlocked chapter opens the drop page at
 * once if the hero already stands on it; otherwise a blink effect moves the hero there first. The
 * novice-guide state in the game manager changes render queues, which button the guide points at,
 * and the saved guide step.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;
using XTool;
using GameTool;

public class CheckPointPageControl : GameBehaviour
{
    /// <summary>
    /// Page to go back to. If it is null, or it is the arena battle page, the return button builds
    /// a new hero panel instead of reactivating it.
    /// </summary>
    public GameObject HeroPage;
    private GameObject Hero;
    /// <summary>
    /// Count of unlocked chapters, kept in 1..24. SetChapterNum computes it, and the icon and
    /// marker setup reads it.
    /// </summary>
    private int chapterNum;
    /// <summary>
    /// Selected chapter; 0 stands for the newest unlocked chapter. The blink coroutine stores 0
    /// when the chapter clicked equals chapterNum, and the number otherwise.
    /// </summary>
    public int chapterCurrent;
    /// <summary>
    /// Chapter last clicked. ClickIsOpenEffect writes it, and PageSkip and AddShanXianEffect pass
    /// it on as the battle chapter.
    /// </summary>
    private int openNum;
    /// <summary>
    /// IsOpen button the hero stands on. A second click on it opens the chapter without the blink.
    /// </summary>
    private GameObject LastBtn;
    /// <summary>
    /// Grey copy of the chapter icon atlas. GetGrayIconSprite builds it once and ClearAll destroys
    /// it.
    /// </summary>
    private UIAtlas myUIAtlas;
    private Material myMaterial;

    /// <summary>
    /// Prefix for chapter items. A 1-based number is appended, so index 0 gives .../Item1, and each
    /// button sits at .../ItemN/IsOpenN.
    /// </summary>
    private string chapter_path = "CheckPointPanel(Clone)/FramePanel/Scroll View/Item";
    private string return_btn_path = "CheckPointPanel(Clone)/ButtonPanel/ReturnBtn";
    private string scrollBar_path = "CheckPointPanel(Clone)/ButtonPanel/Scroll Bar";
    private string scrollView_path = "CheckPointPanel(Clone)/FramePanel/Scroll View";
    private string game_btn_path = "CheckPointPanel(Clone)/FramePanel/GamePanel/SmallGame";

    private GameObject Effect;
    /// <summary>
    /// Cleared while the blink coroutine runs, so clicks during its 1.2 s of effects are ignored.
    /// Set again when it ends and in PageSkip.
    /// </summary>
    private bool isCanClick = true;
    private float walkSpeed = 1.3f;
    private float runSpeed = 1.0f;
    private Vector3 Direction = Vector3.zero;
    private GameData.PBMap LocalMap;
    private GameManager myGameManager;
    private GameObject leadPanel;
    private GameObject isopen1Parent;
    private GameObject gameButton;//打怪得宝藏按钮

    void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Battle);
        // The manager has to be stored before LocalMap is read on the next line.
        InitGameManager(GameManager.Instance);
        LocalMap = myGameManager.LocalMap;
        gameObject.AddComponent(typeof(Adapter));
        AddAllButton();
        // The mini-game button shares ClickButtonEffect with the chapter buttons; the handler
        // tells them apart by object name.
        gameButton = GameObject.Find(game_btn_path);
        UIEventListener.Get(gameButton).onClick = ClickButtonEffect;
        Hero = GameObject.Find("CheckPointPanel(Clone)/FramePanel/Scroll View/p1001");
    }
    void Start() //一开始的时候Start在awake之后执行  
    {
        // Guide steps 13 and 33 point at the first chapter, so the hero is drawn at queue 10000
        // and refreshed each frame. In every other case it uses 4000.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            if (myGameManager.NewlbeLeadStruct.currentID == 13 || myGameManager.NewlbeLeadStruct.currentID == 33)
            {
                Hero.GetComponent<SZUIRenderQueue>().renderQueue = 10000;
                Hero.GetComponent<SZUIRenderQueue>().isUpdata = true;
            }
            else
            {
                Hero.GetComponent<SZUIRenderQueue>().renderQueue = 4000;
            }
        }
        else
        {
            Hero.GetComponent<SZUIRenderQueue>().renderQueue = 4000;
        }
        // Resets the hero's transform and turns off its collider so it does not receive clicks.
        Hero.transform.localPosition = Vector3.zero;
        Hero.transform.localScale = new Vector3(10, 10, 10);
        Hero.layer = 8;
        Hero.GetComponent<BoxCollider>().enabled = false;
        Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
        // The entry effect follows the same rule as the hero: queue 9000 with per-frame refresh on
        // guide steps 13 and 33, otherwise 4000.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            if (myGameManager.NewlbeLeadStruct.currentID == 13 || myGameManager.NewlbeLeadStruct.currentID == 33)
            {
                Effect = CommonFunctionControl.LoadNGUIEffect("Common/t_entry_01/t_entry_01", Hero.transform, 9000);
                Effect.GetComponent<SZUIRenderQueue>().isUpdata = true;
            }
            else
            {
                Effect = CommonFunctionControl.LoadNGUIEffect("Common/t_entry_01/t_entry_01", Hero.transform, 4000);
            }
        }
        else
        {
            Effect = CommonFunctionControl.LoadNGUIEffect("Common/t_entry_01/t_entry_01", Hero.transform, 4000);
        }
        
        // The effect is a child of the hero, which is scaled 10. A scale of 0.1 brings it back to
        // unit size, and local y 8 places it 80 units up in the hero's parent space.
        Effect.transform.localPosition = new Vector3(0, 8, 0);
        Effect.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // Order matters here: chapterNum must be set before icons are painted and before
        // setChapterMessage places the hero and effects.
        SetChapterNum();
        SetChapterContent();
        setChapterMessage();
        // During the guide every collider on the page is switched off, and only the guided button
        // is enabled again.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            SetBoxColliderActive("CheckPointPanel(Clone)", false);
            if (myGameManager.NewlbeLeadStruct.currentID == 13 || myGameManager.NewlbeLeadStruct.currentID == 33)
            {
                // The first chapter's parent is saved so the click handler can put the button back
                // under it.
                GameObject leadItem = GameObject.Find(scrollView_path + "/Item1/IsOpen1").gameObject;
                isopen1Parent = leadItem.transform.parent.gameObject;
                leadItem.GetComponent<BoxCollider>().enabled = true;
                HeroCommonFunctions.CreatNewLeadPanel(leadItem, LayerMask.NameToLayer("NGUI"), GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
            }
            else
            {
                // Any other guide step points at the return button, on the Player layer.
                GameObject leadItem = GameObject.Find(return_btn_path).gameObject;
                leadItem.GetComponent<BoxCollider>().enabled = true;
                leadPanel = HeroCommonFunctions.CreatNewLeadPanel(leadItem, LayerMask.NameToLayer("Player"), GetExcelLocalStruct.GetNoviceItem(myGameManager.NewlbeLeadStruct.currentID));
            }
        }
    }


    private void OnEnable()
    {

        // OnEnable runs on every activation, after Awake has set gameButton and the manager. The
        // mini-game button therefore follows the remaining gameNum each time the page is shown.
        if (myGameManager.UserInfo.gameNum > 0)
        {
            gameButton.SetActive(true);

        }
        else
        {
            gameButton.SetActive(false);
        }
    }

    void Update()
    {
        // Each frame the background moves left by the scroll bar value times 1000; for example,
        // value 0.5 puts BG at x -500.
        GameObject.Find("BG").transform.localPosition = new Vector3(-GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value * 1000, 0, 0);
    }
    //注入函数
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;

    }
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        // Fields are released before unused assets are unloaded, so the grey atlas material no
        // longer holds a reference.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    //清理所有非static变量 防止泄露 方便释放
    void ClearAll()
    {
        HeroPage = null;
        Hero = null;
        Effect = null;
        LastBtn = null;
        LocalMap = null;
        myGameManager = null;
        leadPanel = null;
        isopen1Parent = null;
        // The grey atlas exists only if at least one chapter was locked when the icons were
        // painted.
        if (myUIAtlas != null)
        {
            DestroyImmediate(myUIAtlas.gameObject, true);//同时删除assets目录与资源目录下的文件
            myUIAtlas.spriteMaterial.mainTexture = null;
            myUIAtlas = null;
            myMaterial = null;

        }
    }
    //由英雄页面返回后让英雄执行站立动作
    public void ReturnThePageEffect()
    {
        if (Hero != null)
        {
            Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
        }
    }

    void ClickButtonEffect(GameObject Button)
    {
        // Shared handler for the chapter and mini-game buttons, dispatched by object name: IsOpenN
        // opens chapter N. Nothing happens while isCanClick is false.
        if (isCanClick)
        {
            string palyeName = Button.name;
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            switch (palyeName)
            {

                case "IsOpen1":
                    // On the guide, the guide button and text go back under their holder and this
                    // button returns to its saved parent. The step is then saved for the current
                    // user and advanced by one.
                    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        Button.GetComponent<BoxCollider>().enabled = false;
                        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                        Button.transform.parent = isopen1Parent.transform;
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        myGameManager.NewlbeLeadStruct.currentID++;
                    }
                    ClickIsOpenEffect(1, Button);
                    break;
                case "IsOpen2":
                    ClickIsOpenEffect(2, Button);
                    break;
                case "IsOpen3":
                    ClickIsOpenEffect(3, Button);
                    break;
                case "IsOpen4":
                    ClickIsOpenEffect(4, Button);
                    break;
                case "IsOpen5":
                    ClickIsOpenEffect(5, Button);
                    break;
                case "IsOpen6":
                    ClickIsOpenEffect(6, Button);
                    break;
                case "IsOpen7":
                    ClickIsOpenEffect(7, Button);
                    break;
                case "IsOpen8":
                    ClickIsOpenEffect(8, Button);
                    break;
                case "IsOpen9":
                    ClickIsOpenEffect(9, Button);
                    break;
                case "IsOpen10":
                    ClickIsOpenEffect(10, Button);
                    break;
                case "IsOpen11":
                    ClickIsOpenEffect(11, Button);
                    break;
                case "IsOpen12":
                    ClickIsOpenEffect(12, Button);
                    break;
                case "IsOpen13":
                    ClickIsOpenEffect(13, Button);
                    break;
                case "IsOpen14":
                    ClickIsOpenEffect(14, Button);
                    break;
                case "IsOpen15":
                    ClickIsOpenEffect(15, Button);
                    break;
                case "IsOpen16":
                    ClickIsOpenEffect(16, Button);
                    break;
                case "IsOpen17":
                    ClickIsOpenEffect(17, Button);
                    break;
                case "IsOpen18":
                    ClickIsOpenEffect(18, Button);
                    break;
                case "IsOpen19":
                    ClickIsOpenEffect(19, Button);
                    break;
                case "IsOpen20":
                    ClickIsOpenEffect(20, Button);
                    break;
                case "IsOpen21":
                    ClickIsOpenEffect(21, Button);
                    break;
                case "IsOpen22":
                    ClickIsOpenEffect(22, Button);
                    break;
                case "IsOpen23":
                    ClickIsOpenEffect(23, Button);
                    break;
                case "IsOpen24":
                    ClickIsOpenEffect(24, Button);
                    break;
                case "SmallGame":
                    // Opens the mini-game page, spends one play and hides this page. OnEnable
                    // later hides the button once gameNum reaches 0.
                    GameObject SmallGamePage = LoadPrefab("Prefabs/GetCoinsAndGems/FindCoinsAndGemsPagePanel", GameObject.Find("Camera").transform);
                    myGameManager.UserInfo.gameNum--;
                    SmallGamePage.transform.localPosition = Vector3.zero;
                    SmallGamePage.transform.localScale = Vector3.one;
                    SmallGamePage.GetComponent<GetGemAndCoinsControl>().lastPage = gameObject;
                    gameObject.SetActive(false);
                    break;
                default:
                    break;
            }

        }

    }
    //设置章节章数
    void SetChapterNum()
    {
        // Starts from the number of chapter records. With no records, only chapter 1 is open.
        chapterNum = myGameManager.BattleInfo.battle.Count;
        if (chapterNum == 0)
        {
            chapterNum = 1;
        }
        else if (chapterNum > 0)
        {
            // The loop starts at Count-1, so it runs once, for the newest chapter record. If that
            // record's type-1 entry has as many attacks as the chapter has non-boss stages, its
            // last attack has at least one star, and a boss of that chapter is beaten, the next
            // chapter unlocks too. For example, 3 records with chapter 3 cleared gives 4.
            for (int i = myGameManager.BattleInfo.battle.Count - 1; i < myGameManager.BattleInfo.battle.Count; i++)
            {
                //条件1
                //章节的关卡数是否开启 是否打完每一关
                for (int j = 0; j < myGameManager.BattleInfo.battle[i].battleType.Count; j++)
                {
                    if (myGameManager.BattleInfo.battle[i].battleType[j].type == 1 && myGameManager.BattleInfo.battle[i].battleType[j].attack.Count == GetBountNumTotalByChapterIdAndDifficulty(myGameManager.BattleInfo.battle[chapterNum - 1].bid, 1))
                    {
                        if (myGameManager.BattleInfo.battle[i].battleType[j].attack[myGameManager.BattleInfo.battle[i].battleType[j].attack.Count - 1].starlv > 0 && BossBattle(myGameManager.BattleInfo.battle[chapterNum - 1].bid, 1))
                        {
                            chapterNum++;
                        }
                    }
                }


            }
        }
        // Capped at 24, the number of chapter items on the page.
        if (chapterNum > 24)
        {
            chapterNum = 24;
        }
    }
    //判断这章节打败了该章节的所有的boss
    bool BossBattle(int id, int difficlty)
    {
        // Returns true as soon as the user's beaten-boss list holds the ID of any boss stage
        // (LvBoss 1) with this seat and difficulty. Returns false if there is none.
        int count = 0;
        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == id && LocalMap.MapList[i].Difficulty == difficlty && LocalMap.MapList[i].LvBoss == 1)
            {
                for (int j = 0; j < myGameManager.UserInfo.myGradeBoss.oneboss.Count; j++)
                {
                    if (myGameManager.UserInfo.myGradeBoss.oneboss[j].id == LocalMap.MapList[i].ID)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    //根据章节Id和难度  拿到每一章怪物的总数   不包含boss
    int GetBountNumTotalByChapterIdAndDifficulty(int id, int difficlty)
    {
        // Counts map entries with this seat and difficulty that are not boss stages. SetChapterNum
        // compares this count with the number of attack records.
        int count = 0;
        for (int i = 0; i < LocalMap.MapList.Count; i++)
        {
            if (LocalMap.MapList[i].Seat == id && LocalMap.MapList[i].Difficulty == difficlty && LocalMap.MapList[i].LvBoss != 1)
            {
                count++;
            }
        }
        return count;
    }

    void onTrackFinish()
    {
        // Ends a walk: shows the entry effect, sets the hero standing, turns scrolling back on and
        // opens the chosen chapter.
        Effect.SetActive(true);
        //英雄站住不动
        Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
        GameObject.Find(scrollView_path).GetComponent<UIScrollView>().enabled = true;
        PageSkip(openNum);
    }
    //英雄寻路结束  隐藏页面
    IEnumerator SkipPageDelay(GameObject _obj)
    {
        // Waits 0.2 s, hides this page, then moves the given object to the local origin.
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
        _obj.transform.localPosition = Vector3.zero;
    }
    void ClickIsOpenEffect(int num, GameObject Button)
    {
        // Records the chapter. A click on the button the hero already stands on opens it directly;
        // otherwise the blink runs first.
        openNum = num;
        if (LastBtn == Button)
        {
            PageSkip(openNum);
        }
        else
        {
            StartCoroutine(AddShanXianEffect(Button, num));
        }
    }

    //获得闪现特效
    IEnumerator AddShanXianEffect(GameObject currentBtn, int num)
    {
        // The drop page is created at once but parked at y 2000 until the effects finish. Its
        // battle chapter comes from openNum, which the caller sets beforehand.
        isCanClick = false;
        Hero.SetActive(false);
        GameObject dropPage = LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera").transform);
        dropPage.transform.localPosition = new Vector3(0, 2000, 0);
        dropPage.GetComponent<DropPageControl>().CheckPointPage = gameObject;
        myGameManager.battleChapterNum = openNum;
        myGameManager.battleBoutId = 0;
        myGameManager.isBattleEnd = 0;
        // LastBtn was set by setChapterMessage during Start, so the blink-out plays on the hero's
        // old chapter for 0.5 s.
        GameObject shanxianEffect1 = CommonFunctionControl.LoadNGUIEffect("Common/t_chuchang_01/t_shanxian_01", LastBtn.transform, 4050);
        shanxianEffect1.transform.localPosition = Vector3.zero;
        yield return new WaitForSeconds(0.5f);
        DestroyImmediate(shanxianEffect1);

        GameObject shanxianEffect2 = CommonFunctionControl.LoadNGUIEffect("Common/t_chuchang_01/t_shanxian_02", currentBtn.transform, 4050);
        shanxianEffect2.transform.localPosition = Vector3.zero;
        // The hero is moved under the new button and shown while the blink-in plays for 0.7 s.
        LastBtn = currentBtn;
        Hero.transform.parent = LastBtn.transform;
        Hero.transform.localPosition = new Vector3(0, -10, 0);
        Hero.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        Destroy(shanxianEffect2);
        // For example, with chapterNum 5, clicking 5 stores 0 and clicking 3 stores 3.
        if (num == chapterNum)
        {
            chapterCurrent = 0;
        }
        else
        {
            chapterCurrent = num;
        }
        isCanClick = true;
        ChangeEffect(currentBtn);
        // The page hides and the drop page moves to the origin only after the selection effect has
        // moved.
        gameObject.SetActive(false);
        dropPage.transform.localPosition = Vector3.zero;
    }

    //改变选中的章节数
    void ChangeEffect(GameObject Button)
    {
        // Swaps the markers. The selected effect, found by its clone name, is destroyed, and the
        // unselected effect takes its place under the old parent. The new button then loses its
        // unselected effect and gets the selected one.
        Transform lastParent = GameObject.Find("t_transmit_01_01(Clone)").transform.parent;

        Destroy(GameObject.Find("t_transmit_01_01(Clone)"));
        GameObject shanxianEffect = CommonFunctionControl.LoadNGUIEffect("Common/t_transmit_01/t_transmit_01_02", lastParent, 3080);
        shanxianEffect.transform.localPosition = Vector3.zero;

        Destroy(GameObject.Find(Button.name + "/t_transmit_01_02(Clone)"));
        GameObject Effect = CommonFunctionControl.LoadNGUIEffect("Common/t_transmit_01/t_transmit_01_01", Button.transform, 3080);
        Effect.transform.localPosition = Vector3.zero;
    }
    //关卡页面跳转
    void PageSkip(int num)
    {
        // Sets the hero standing, hides this page and creates the drop page pointing back here.
        // Chapter openNum is set as the battle chapter, and the bout and end flag are reset.
        Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);
        isCanClick = true;
        gameObject.SetActive(false);
        GameObject dropPage = LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera").transform);
        dropPage.GetComponent<DropPageControl>().CheckPointPage = gameObject;
        myGameManager.battleChapterNum = openNum;
        myGameManager.battleBoutId = 0;
        myGameManager.isBattleEnd = 0;
    }

    void CountDirection(GameObject Button)
    {
        // Moves the hero and the button under the Scroll View so both positions are in one local
        // space, then stores the unit vector from hero to button.
        GameObject BG = GameObject.Find("Scroll View");
        Hero.transform.parent = BG.transform;
        Button.transform.parent = BG.transform;
        Direction = (Button.transform.localPosition - Hero.transform.localPosition).normalized;
    }
    //设置章节显示的内容
    void SetChapterContent()
    {
        // Items 1..chapterNum get their numbered sprite from the normal atlas; the rest up to 24
        // get the same name from the grey atlas. For example, chapterNum 3 leaves Item1-3 normal
        // and turns Item4-24 grey.
        int openNum = chapterNum;

        for (int i = 0; i < openNum; i++)
        {
            GameObject item = GameObject.Find(chapter_path + (i + 1).ToString());
            item.GetComponent<UISprite>().spriteName = (i + 1).ToString();
        }

        for (int i = openNum; i < 24; i++)
        {
            GameObject item = GameObject.Find(chapter_path + (i + 1).ToString());
            GetGrayIconSprite(item.GetComponent<UISprite>(), (i + 1).ToString());
        }
    }
    //Item拿灰色的Sprite
    public void GetGrayIconSprite(UISprite sprite, string spriteName)
    {
        // On the first call the source atlas is copied and given a new material that uses the grey
        // shader over the same texture. Later calls reuse it, so all locked icons share one atlas.
        if (myUIAtlas == null)
        {
            UIAtlas scorceIconAtlas = sprite.atlas;
            myUIAtlas = Instantiate(scorceIconAtlas) as UIAtlas;
            myMaterial = new Material(Shader.Find("Unlit/Transparent Colored Gray"));
            myMaterial.mainTexture = scorceIconAtlas.spriteMaterial.mainTexture;
            myUIAtlas.spriteMaterial = myMaterial;
        }
        sprite.atlas = myUIAtlas;
        sprite.spriteName = spriteName;
    }
    //根据章节显示的内容进行显示消息
    void setChapterMessage()
    {

        // Chapters are handled two at a time: step i covers chapters 2i+1 and 2i+2, with i from 0
        // to ceil(chapterNum/2)-1. For example, chapterNum 5 gives itemNum 3 and overNum 1, so the
        // last step sets only chapter 5.
        int itemNum = Mathf.CeilToInt((float)chapterNum / 2);
        int overNum = chapterNum % 2;

        for (int i = 0; i < itemNum; i++)
        {
            if (chapterCurrent == 0)//特殊处理
            {
                // With chapterCurrent 0, the last unlocked chapter is the current one and every
                // other chapter is unselected.
                if (i + 1 < itemNum)
                {
                    SetIsOpenMessage(i + 1, i * 2 + 1, false);
                    SetIsOpenMessage(i + 1, i * 2 + 2, false);
                }
                else if (i + 1 == itemNum)
                {
                    if (overNum == 0)
                    {
                        SetIsOpenMessage(i + 1, i * 2 + 1, false);
                        SetIsOpenMessage(i + 1, i * 2 + 2, true);
                    }
                    else
                    {
                        SetIsOpenMessage(i + 1, i * 2 + 1, true);
                    }
                }
            }
            else
            {
                // Otherwise the chapter equal to chapterCurrent is current. Its partner is set
                // only if that partner is unlocked.
                if (i * 2 + 1 == chapterCurrent)
                {
                    SetIsOpenMessage(i + 1, i * 2 + 1, true);
                    if (chapterNum >= i * 2 + 2)
                    {
                        SetIsOpenMessage(i + 1, i * 2 + 2, false);

                    }
                }
                else if (i * 2 + 2 == chapterCurrent)
                {
                    SetIsOpenMessage(i + 1, i * 2 + 1, false);
                    SetIsOpenMessage(i + 1, i * 2 + 2, true);

                }
                else
                {
                    if (i + 1 < itemNum)
                    {
                        SetIsOpenMessage(i + 1, i * 2 + 1, false);
                        SetIsOpenMessage(i + 1, i * 2 + 2, false);
                    }
                    else
                    {
                        if (overNum == 0)
                        {
                            SetIsOpenMessage(i + 1, i * 2 + 1, false);
                            SetIsOpenMessage(i + 1, i * 2 + 2, false);
                        }
                        else
                        {
                            SetIsOpenMessage(i + 1, i * 2 + 1, false);
                        }
                    }
                }
            }

        }
    }

    //给有选中状态的章节Item设置选中特效
    void SetEffectLayer(Transform _effect)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i));
        }
    }


    void SetIsOpenMessage(int currentChapterNum, int isOpenNum, bool isCurrent)
    {
        XDebug.Log ("isCurrent" + isCurrent + "isOpenNum" + isOpenNum + "currentChapterNum" + currentChapterNum);
        // Unlocks one chapter button: removes its Lock child, adds the selected or unselected
        // effect and binds the click handler. currentChapterNum receives the pair index from
        // setChapterMessage, not the chapter number.
        string path = chapter_path + isOpenNum.ToString() + "/IsOpen" + isOpenNum.ToString();
        Destroy(GameObject.Find(path + "/Lock"));
        if (isCurrent)
        {
            GameObject effect2 = null;
            // At guide step 12 the selected effect is drawn at 9000 and refreshed each frame.
            if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0 && myGameManager.NewlbeLeadStruct.currentID == 12)
            {
                effect2 = CommonFunctionControl.LoadNGUIEffect("Common/t_transmit_01/t_transmit_01_01", GameObject.Find(path).transform, 9000);
                effect2.GetComponent<SZUIRenderQueue>().isUpdata = true;
            }
            else
            {
                effect2 = CommonFunctionControl.LoadNGUIEffect("Common/t_transmit_01/t_transmit_01_01", GameObject.Find(path).transform, 3080);
            }
            effect2.transform.localPosition = Vector3.zero;
            // The current chapter becomes LastBtn, and the hero stands 10 units below it.
            LastBtn = GameObject.Find(path);
            Hero.transform.parent = GameObject.Find(path).transform;
            Hero.transform.localPosition = new Vector3(0, -10, 0);
            Hero.transform.localScale = new Vector3(10, 10, 0);
            if (chapterCurrent == 0)
            {
                // The scroll bar is set from the pair index: 1-2 give 0, 10 and above give 1, and
                // values between give (n-2)/9; pair 5, for example, gives 3/9 ≈ 0.33. ForceUpdate
                // applies the value at once.
                if (currentChapterNum < 3)
                {
                    GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0;
                }
                else if (currentChapterNum > 9)
                {
                    GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 1;
                }
                else
                {
                    GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = ((float)currentChapterNum - 2) / 9;
                }
                GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().ForceUpdate();
            }
            else
            {
                if (currentChapterNum < 3)
                {
                    GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 0;
                }
                else if (currentChapterNum > 9)
                {
                    GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = 1;
                }
                else
                {
                    GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().value = ((float)currentChapterNum - 2) / 9;
                }
                GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>().ForceUpdate();
            }
        }
        else
        {
            GameObject effect = CommonFunctionControl.LoadNGUIEffect("Common/t_transmit_01/t_transmit_01_02", GameObject.Find(path).transform, 3080);
            effect.transform.localPosition = Vector3.zero;
        }
        // Chapter handlers are attached only here, so only chapters that setChapterMessage
        // unlocked respond to clicks.
        AddButton(path);
    }
    //背景按钮
    void AddAllButton()
    {
        // Binds the return button. Its handler clears the battle chapter, destroys this page, and
        // then shows the previous page or builds a hero panel.
        GameObject returnBtn = GameObject.Find(return_btn_path);
        UIButton button = returnBtn.GetComponent<UIButton>();
        EventDelegate.Add(button.onClick, () =>
        {
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            Debug.Log(UIButton.current.name);
            myGameManager.battleChapterNum = 0;
            // Destroy takes effect at the end of the frame, so the rest of the handler still runs
            // with the fields set.
            Destroy(gameObject);

            if (HeroPage != null)
            {
                if (HeroPage.name == "ArenaBattlePagePanel(Clone)")
                {
                    GameObject heroPage = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                    heroPage.GetComponent<HeroPageControl>().updateUserInfoData();
                }
                else
                {
                    HeroPage.SetActive(true);
                }
            }
            else
            {
                GameObject heroPage = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera").transform);
                heroPage.GetComponent<HeroPageControl>().updateUserInfoData();
            }
            // On the guide, step 18 is saved, the return and guide buttons go back under their
            // holders, hero panel colliders are switched off and the tips page loads. The live
            // step then becomes 20.
            if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
            {
                myGameManager.NewlbeLeadStruct.currentID = 18;
                returnBtn.GetComponent<BoxCollider>().enabled = false;
                PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                returnBtn.transform.parent = GameObject.Find("CheckPointPanel(Clone)/ButtonPanel").transform;
                Tool.SetBoxColliderActive("HeroPanel(Clone)", false);
                GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewLeadTips", "NewLeadTips");
                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                myGameManager.NewlbeLeadStruct.currentID = 20;
            }
        });
    }

    void AddButton(string path)
    {
        // UIEventListener.onClick is assigned rather than added to, so any earlier handler on that
        // object is replaced.
        if (GameObject.Find(path) != null)
        {
            GameObject Button = GameObject.Find(path);
            UIEventListener.Get(Button).onClick = ClickButtonEffect;
        }
    }

    void SetEffectLayer(Transform _effect, int layer)
    {
        // Recursively sets every descendant on layer 14, like the one-argument overload.
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i), layer);
        }
    }
    GameObject LoadEffect(string name, Transform parent)
    {
        // Instantiates a Resources prefab, puts it and all of its descendants on layer 14, parents
        // it and places it at the local origin.
        GameObject TheEffect = Resources.Load(name) as GameObject;
        GameObject Effect = Instantiate(TheEffect) as GameObject;
        Effect.layer = 14;
        SetEffectLayer(Effect.transform);
        Effect.transform.parent = parent;
        Effect.transform.localPosition = new Vector3(0, 0, 0);
        SetEffectLayer(Effect.transform, 14);
        return Effect;
    }
}
