/*
 * Shows the player's hero souls in a paged scroll view, four souls to a page. On Awake it picks
 * which souls to show: only the activity item's entry when entered from an activity, otherwise the
 * whole owned soul list. On Start it wires the frame buttons, ranks the souls, and hands the
 * ranked IDs to the HeroSoulScrollViewSortPage on the scroll view, which builds the pages. A
 * repeating call keeps the page label in step with the scroll position. An EXCHANGE_HERO reply
 * stores the new hero, lowers or removes the matching soul and rebuilds the pages, then opens an
 * altar window on that hero.
 */
using XTool;
using System.Collections.Generic;
using UnityEngine;
using GameData;
using Common;
using lolprotocol;
using Common.Audio;

public class HeroSoulPageControl : GameBehaviour {

    /// <summary>
    /// Scene paths are looked up with GameObject.Find, so they only resolve while the panel is
    /// instantiated under this exact hierarchy.
    /// </summary>
    private string seeHero_btn_path = "HeroSoulPanel(Clone)/FramePanel/Frame/Check";
    private string seeAdvance_btn_path = "HeroSoulPanel(Clone)/FramePanel/Frame/advanceBtn";
    private string soul_btn_path = "HeroSoulPanel(Clone)/FramePanel/Frame/soulBtn";
    private string return_btn_path = "HeroSoulPanel(Clone)/FramePanel/Frame/Return";
    private string scrollView_path = "HeroSoulPanel(Clone)/FramePanel/Frame/Scroll View";
    private string top_path = "HeroSoulPanel(Clone)/FramePanel/Frame/TopLimit";
    private string bottom_path = "HeroSoulPanel(Clone)/FramePanel/Frame/BottomLimit";
    private string scrollbar_path = "HeroSoulPanel(Clone)/FramePanel/Frame/Scroll Bar";
    private string pageNum_path = "HeroSoulPanel(Clone)/FramePanel/Frame/PageLabel";

    /// <summary>
    /// Zero-based page the scroll view opens on; CreatHeroSoulGroup sets it from seeSoulId and
    /// SetPageNum reads it as the origin offset.
    /// </summary>
    public int startPageNum;
    public GameObject Heropage;

    public int costSoulNum;
    /// <summary>
    /// A value of -1 or below means no particular soul is requested and the view opens on the first
    /// page.
    /// </summary>
    public int seeSoulId = -1;
    public bool isFrist = true;

    /// <summary>
    /// Soul IDs in display order, filled by HeroSoulRankByQualityAndNum; the same array is handed
    /// to the scroll pager as its currentIdList.
    /// </summary>
    public int[] HeroSoulRankId;
    
    private GameObject soulGroup;
    private GameObject PlayerCamera;
    private GameObject scrollView;
    /// <summary>
    /// Set once a soul runs out during an exchange, so the next rebuild also resets the scroll bar
    /// to the start.
    /// </summary>
    private bool isCut = false;
    /// <summary>
    /// Page count shown after the slash in the page label, for example 9 souls give 3 pages.
    /// </summary>
    private int groupNum = 1;
    private GameManager myGameManager;
    private UILabel pageLabel;

    /// <summary>
    /// In the non-activity path this becomes the same List object as PropInfo.HeroSoulList, so
    /// placeholder souls added during ranking also appear in that list.
    /// </summary>
    public List<GameData.PBUserHeroSoulList> currentHeroSoulList = new List<PBUserHeroSoulList>();

    public List<GameObject> _spineList = new List<GameObject>();

    /// <summary>
    /// Lazily created grey copy of a sprite atlas, shared by every sprite passed to
    /// GetGrayIconSprite and destroyed in ClearAll.
    /// </summary>
    public UIAtlas myUIAtlas_an;
    private Material myMaterial;

    /// <summary>
    /// When isActivityEnter is set, ActivityObject is the panel re-shown on Return and
    /// ActivityItemid picks the single soul shown.
    /// </summary>
    public GameObject ActivityObject;
    public bool isActivityEnter;
    public int ActivityItemid;

    // Use this for initialization
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        soulGroup = Resources.Load("Prefabs/AltarSystem/Group", typeof(GameObject)) as GameObject;
        scrollView = GameObject.Find(scrollView_path);
        pageLabel = GameObject.Find(pageNum_path).GetComponent<UILabel>();
        // Activity entry keeps only owned souls whose ID equals ActivityItemid; if none match, the
        // list starts empty and only unowned placeholders are added later.
        if(isActivityEnter)
        {
            foreach(var item in myGameManager.PropInfo.HeroSoulList)
            {
                if(item.ID == ActivityItemid)
                {
                    currentHeroSoulList.Add(item);
                }
            }
        }
        else
        {
            currentHeroSoulList = myGameManager.PropInfo.HeroSoulList;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Ranking must run before CreatHeroSoulGroup, which sizes the pages from HeroSoulRankId.
        AddAllButton();
        HeroSoulRankByQualityAndNum();
        CreatHeroSoulGroup();
        // Refreshes the page label every 0.2 s from the first frame, since the scroll view moves
        // without notifying this class.
        InvokeRepeating("SetPageNum", 0.0f, 0.2f);
    }

    /// <summary>
    /// 初始化一下游戏管理类
    /// </summary>
    /// <param name="manager">游戏管理类</param>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// 在物体本身被删除时调用
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        // References are dropped before Resources.UnloadUnusedAssets so the assets they held can
        // be released.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 销毁是将组件和对象设置为null
    /// </summary>
    void ClearAll()
    {
        Heropage = null;
        HeroSoulRankId = null;

        soulGroup = null;
        PlayerCamera = null;
        scrollView = null;
        myGameManager = null;
        pageLabel = null;
        currentHeroSoulList = null;
        ActivityObject = null;
        _spineList = null;

        // Only present if GetGrayIconSprite was called; its GameObject is destroyed immediately,
        // including the asset, before the reference is cleared.
        if(myUIAtlas_an != null)
        {
            DestroyImmediate(myUIAtlas_an.gameObject, true);
            myUIAtlas_an.spriteMaterial.mainTexture = null;
            myUIAtlas_an = null;
            myMaterial = null;
        }
    }

    /// <summary>
    /// On the first call it clones the given sprite's atlas and gives the clone a material using
    /// the Unlit/Geometry Grayed shader over the same texture, so later sprites reuse that one grey
    /// atlas and only switch atlas and sprite name.
    /// </summary>
    public void GetGrayIconSprite(UISprite sprite, string spriteName)
    {
        if(myUIAtlas_an == null)
        {
            UIAtlas grayTemplate = sprite.atlas;

            myUIAtlas_an = Instantiate(grayTemplate) as UIAtlas;
            myMaterial = new Material(Shader.Find("Unlit/Geometry Grayed"));
            myMaterial.mainTexture = grayTemplate.spriteMaterial.mainTexture;
            myUIAtlas_an.spriteMaterial = myMaterial;
        }

        sprite.atlas = myUIAtlas_an;
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// Builds a local hero record from the altarGetHero part of the reply, saves it through
    /// HeroCommonFunctions and appends it to the in-memory hero list, then returns the hero's
    /// server id.
    /// </summary>
    private int AddHeroToHeroListAndGetHeroId(SCPackage packet)
    {
        GameData.PBHeroListStruct hero = new PBHeroListStruct();
        hero.equip1 = packet.body.altarGetHero.hero.equip1;
        hero.equip2 = packet.body.altarGetHero.hero.equip2;
        hero.equip3 = packet.body.altarGetHero.hero.equip3;
        hero.equip4 = packet.body.altarGetHero.hero.equip4;
        hero.equip5 = packet.body.altarGetHero.hero.equip5;
        hero.equip6 = packet.body.altarGetHero.hero.equip6;
        hero.exp = packet.body.altarGetHero.hero.exp;
        hero.heroStarGrade = packet.body.altarGetHero.hero.starlv;
        hero.id = packet.body.altarGetHero.hero.id;
        hero.itemid = packet.body.altarGetHero.hero.itemid;
        hero.lv = packet.body.altarGetHero.hero.lv;
        hero.skill1 = packet.body.altarGetHero.hero.skill1;
        hero.skill2 = packet.body.altarGetHero.hero.skill2;
        hero.skill3 = packet.body.altarGetHero.hero.skill3;
        hero.skill4 = packet.body.altarGetHero.hero.skill4;
        hero.starexp = packet.body.altarGetHero.hero.starexp;
        // grade is filled from the same lv value as hero.lv.
        hero.grade = packet.body.altarGetHero.hero.lv;
        hero.core1 = packet.body.altarGetHero.hero.core1;
        hero.core2 = packet.body.altarGetHero.hero.core2;
        hero.core3 = packet.body.altarGetHero.hero.core3;
        hero.core4 = packet.body.altarGetHero.hero.core4;
        hero.belong1 = packet.body.altarGetHero.hero.belong1;
        hero.belong2 = packet.body.altarGetHero.hero.belong2;
        hero.belong3 = packet.body.altarGetHero.hero.belong3;
        hero.belong4 = packet.body.altarGetHero.hero.belong4;
        // Each skill entry in the reply becomes a PBUserSkillList in giftskill, mapping skilllv to
        // Grade and flag to Dress.
        for (int i = 0; i < packet.body.altarGetHero.hero.skill.Count; i++ )
        {
            GameData.PBUserSkillList skill = new PBUserSkillList();
            skill.ID = packet.body.altarGetHero.hero.skill[i].id;
            skill.ItemId = packet.body.altarGetHero.hero.skill[i].itemid;
            skill.Grade = packet.body.altarGetHero.hero.skill[i].skilllv;
            skill.Dress = packet.body.altarGetHero.hero.skill[i].flag;
            hero.giftskill.Add(skill);
        }
        hero.signlv = packet.body.altarGetHero.hero.signlv;
        hero.sign1 = packet.body.altarGetHero.hero.sign1;
        hero.sign2 = packet.body.altarGetHero.hero.sign2;
        hero.sign3 = packet.body.altarGetHero.hero.sign3;
        hero.sign4 = packet.body.altarGetHero.hero.sign4;
        hero.sign5 = packet.body.altarGetHero.hero.sign5;
        hero.sign6 = packet.body.altarGetHero.hero.sign6;

        HeroCommonFunctions.SaveLocalHeroData(hero);
        myGameManager.HeroInfoList.HeroListInfo.Add(hero);
        return packet.body.altarGetHero.hero.id;
    }

    /// <summary>
    /// Only EXCHANGE_HERO is handled; any other message name is logged as an error.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.EXCHANGE_HERO: // 兑换英雄
                {
                    int heroId = AddHeroToHeroListAndGetHeroId(packet);

                    // Finds the hero template whose ID equals the new hero's itemid, then the
                    // owned soul tied to that template's SoulID.
                    for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i ++ )
                    {
                        if (myGameManager.LocalHero.heroList[i].ID == packet.body.altarGetHero.hero.itemid)
                        {
                            for (int temp = 0; temp < myGameManager.PropInfo.HeroSoulList.Count; temp++)
                            {
                                if (myGameManager.PropInfo.HeroSoulList[temp].ID == myGameManager.LocalHero.heroList[i].SoulID)
                                {
                                    // A count above the cost is reduced in place, for example 30
                                    // souls with cost 20 leave 10 and the item named by the soul
                                    // ID shows 10; a count equal to or below the cost removes the
                                    // soul, and the pages are re-ranked and rebuilt.
                                    if (myGameManager.PropInfo.HeroSoulList[temp].Number > costSoulNum)
                                    {
                                        myGameManager.PropInfo.HeroSoulList[temp].Number -= costSoulNum;
                                        //查找对应背包对象，修改现有数量
                                        GameObject.Find(myGameManager.LocalHero.heroList[i].SoulID.ToString()).GetComponent<EachHeroSoulItemControl>().UpdateHeroSoulNumWhenExchangeHero(myGameManager.PropInfo.HeroSoulList[temp].Number);
                                    }
                                    else
                                    {
                                        isCut = true;
                                        GameData.PBUserHeroSoulList spentSoul = myGameManager.PropInfo.HeroSoulList[temp];
                                        myGameManager.PropInfo.HeroSoulList.RemoveAt(temp);
                                        currentHeroSoulList.Remove(spentSoul);
                                        HeroSoulRankByQualityAndNum();
                                        CreatHeroSoulGroup();
                                    }
                                }
                            }
                        }
                    }

                    //兑换英雄后查看英雄
                    GameObject AltarWindowPage_temp = LoadPrefab("Prefabs/AltarSystem/AltarWindowPanel", GameObject.Find("Camera").transform);

                    // The altar window opens on the newly added hero with HeroSoulId 0, and gets
                    // Heropage so it can restore the hero page.
                    AltarWindowPage_temp.GetComponent<AltarWindowPageControl>().isHero = true;
                    AltarWindowPage_temp.GetComponent<AltarWindowPageControl>().HeroId = heroId;
                    AltarWindowPage_temp.GetComponent<AltarWindowPageControl>().HeroSoulId = 0;
                    AltarWindowPage_temp.GetComponent<AltarWindowPageControl>().HeroPage = Heropage;

                    break;
                }
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// A failed EXCHANGE_HERO needs no action here; other names are logged.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.EXCHANGE_HERO:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Dispatches on the clicked GameObject's name after playing the click sound; unknown names do
    /// nothing.
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
        switch (name)
        {
            case "soulBtn":
                //现在就在将魂界面
                break;
            case "advanceBtn":
                // Destroy is deferred to the end of the frame, so the calls after it in each case
                // still run.
                Destroy(this.gameObject);
                GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/AdvanceFramePanel", "AdvanceFramePanel"); 
                break;
            case "Return":
                // Resets GetExcelLocalStruct's hero filter state to heroTotal true, the other
                // three flags false and heroTotalValue 0 before leaving.
                GetExcelLocalStruct.heroTotal = true;
                GetExcelLocalStruct.heroFor = false;
                GetExcelLocalStruct.heroMid = false;
                GetExcelLocalStruct.heroBack = false;
                GetExcelLocalStruct.heroTotalValue = 0;

                // From an activity, Return goes back to the activity panel; otherwise it re-shows
                // Heropage or, without it, loads a new HeroPanel and makes sure its
                // HeroPageControl exists and is enabled.
                if (isActivityEnter)
                {
                    ActivityObject.SetActive(true);
                    Destroy(this.gameObject);
                }
                else
                {
                    Destroy(this.gameObject);
                    if (Heropage != null)
                    {
                        Heropage.SetActive(true);
                    }
                    else
                    {
                        GameObject page1 = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                        HeroPageControl HeroPageControl_temp = page1.GetComponent<HeroPageControl>();
                        if (HeroPageControl_temp == null)
                        {
                            page1.AddComponent("HeroPageControl");
                        }
                        else if (HeroPageControl_temp.enabled == false)
                        {
                            HeroPageControl_temp.enabled = true;
                        }
                    }
                }
                
                break;
            case "Check":
                Destroy(this.gameObject);
                GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel"); 
                break;

        }
    }

    private void AddAllButton()
    {
        AddButton(seeHero_btn_path);
        AddButton(return_btn_path);
        AddButton(seeAdvance_btn_path);
        AddButton(soul_btn_path);
    }

    /// <summary>
    /// Paths that are not found are skipped, so a missing button leaves no click handler and no
    /// error.
    /// </summary>
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject tempButton = GameObject.Find(path);
            UIEventListener.Get(tempButton).onClick = ClickButtonEffect;
        }
    }

    /// <summary>
    /// With startPageNum 0 the offset is minus the scroll view's x; an offset of 784 gives pageNum
    /// 1 and pageNum1 0, so the label reads 2/groupNum. 784 is the page step used throughout.
    /// </summary>
    private void SetPageNum()
    {
        if (scrollView != null) {
            int pageNum = (int)(-(scrollView.transform.localPosition.x - 784 * startPageNum) / 784);
            int pageNum1 = (int)(-(scrollView.transform.localPosition.x - 784 * startPageNum - 392) / 784);
            if(Mathf.Abs(-(scrollView.transform.localPosition.x - 784 * startPageNum) % 392 - pageNum) > 0.5f)
            {
                if (pageNum1 > pageNum)
                {
                    pageLabel.text = (pageNum1 + 1).ToString() + "/" + groupNum.ToString();
                }
                else
                {
                    pageLabel.text = (pageNum + 1).ToString() + "/" + groupNum.ToString();
                }
            }
            else
            {
                pageLabel.text = (pageNum + 1).ToString() + "/" + groupNum.ToString();
            }
        }
    }

    /// <summary>
    /// Adds a zero-count placeholder for each local soul not owned and not already listed whose
    /// hero the player owns, then ranks the shown list by quality, then count, then ID, all
    /// descending. Remaining slots are filled with souls not yet ranked, in local-table order.
    /// </summary>
    private void HeroSoulRankByQualityAndNum()
    {
        // One slot per entry in the local soul table; slots not written keep the default 0.
        HeroSoulRankId = new int[myGameManager.LocalHeroSoul.HeroSoulList.Count];
        //将所有没有的魂根据英雄排序放到currentHeroSoulList中
        for (int i = 0; i < myGameManager.LocalHeroSoul.HeroSoulList.Count; i ++)
        {
            if ((isContainTheHeroSoulInDate(myGameManager.LocalHeroSoul.HeroSoulList[i].ID) == false) && (currentHeroSoulList.Exists(s => s.ID == myGameManager.LocalHeroSoul.HeroSoulList[i].ID) == false) && (isContainTheHero(i) == true))
            {
                GameData.PBUserHeroSoulList soul = new PBUserHeroSoulList();
                soul.ID = myGameManager.LocalHeroSoul.HeroSoulList[i].ID;
                soul.Number = 0;
                currentHeroSoulList.Add(soul);
            }
        }
        //当前魂的数量
        int[] num_temp = new int[currentHeroSoulList.Count];
        //当前魂的品质
        int[] Quality_temp = new int[currentHeroSoulList.Count];
        //填入当前拥有id的品质和数量
        for (var i = 0; i < currentHeroSoulList.Count; i ++)
        {
            num_temp[i] = currentHeroSoulList[i].Number;
            Quality_temp[i] = getHeroSoulQualityByHeroSoulId(currentHeroSoulList[i].ID);
        }

        // Each pass scans for the best remaining index: higher quality wins, then higher count,
        // then higher ID. The chosen entry's quality and count are then set to 0 so it falls
        // behind the rest. For example, qualities [2,3] with counts [5,1] give index 1 first, then
        // index 0.
        for (var i = 0; i < currentHeroSoulList.Count; i ++)
        {
            int j = i;
            for (var temp = 0; temp < currentHeroSoulList.Count; temp ++)
            {
                if (temp != i)
                {
                    if (Quality_temp[j] < Quality_temp[temp])
                    {
                        j = temp;
                    }
                    else if (Quality_temp[j] == Quality_temp[temp])
                    {
                        if (num_temp[j] < num_temp[temp])
                        {
                            j = temp;
                        }
                        else if(num_temp[j] == num_temp[temp])
                        {
                            if (currentHeroSoulList[j].ID < currentHeroSoulList[temp].ID)
                            {
                                j = temp;
                            }
                        }
                    }
                }
            }
            HeroSoulRankId[i] = currentHeroSoulList[j].ID;
            num_temp[j] = 0;
            Quality_temp[j] = 0;
        }

        // Starts at the first slot after the ranked souls and puts in each the first local soul ID
        // not yet in HeroSoulRankId.
        for (var i = currentHeroSoulList.Count; i < myGameManager.LocalHeroSoul.HeroSoulList.Count; i++)
        {
            for (var j = 0; j < myGameManager.LocalHeroSoul.HeroSoulList.Count; j++)
            {
                if (isContainTheHeroSoul(myGameManager.LocalHeroSoul.HeroSoulList[j].ID) == false)
                {
                    HeroSoulRankId[i] = myGameManager.LocalHeroSoul.HeroSoulList[j].ID;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Checks the owned soul list in PropInfo, not currentHeroSoulList.
    /// </summary>
    private bool isContainTheHeroSoulInDate(int id)
    {
        for (var i = 0; i < myGameManager.PropInfo.HeroSoulList.Count; i++)
        {
            if (myGameManager.PropInfo.HeroSoulList[i].ID == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Takes an index into the local soul table, not an ID, and checks whether any owned hero has
    /// that soul's HeroID as its itemid.
    /// </summary>
    private bool isContainTheHero(int index)
    {
        for (var i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i ++)
        {
            if (myGameManager.HeroInfoList.HeroListInfo[i].itemid == myGameManager.LocalHeroSoul.HeroSoulList[index].HeroID)
            {
                return true;
            }
        }

        return false;
    }

    private bool isContainTheHeroSoul(int id)
    {
        for (var i = 0; i < HeroSoulRankId.Length; i ++)
        {
            if (HeroSoulRankId[i] == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// create and decide the number of the group(every group has four item)
    /// </summary>
    private void CreatHeroSoulGroup()
    {
        // Four souls per page, rounded up; for example 10 souls give 3 pages.
        groupNum = Mathf.CeilToInt(HeroSoulRankId.Length / 4.0f);
        // Existing page objects are removed before the pager rebuilds them; Destroy takes effect
        // at the end of the frame.
        for (int i = 0; i < scrollView.transform.childCount; i++) {
            Destroy(scrollView.transform.GetChild(i).gameObject);
        }
        if (isCut == true) {
            GameObject.Find(scrollbar_path).GetComponent<UIScrollBar>().value = 0;
        }

        startPageNum = 0;
        // Opens on the page holding seeSoulId; if the ID is not ranked, the view stays on page 0.
        if (seeSoulId >= 0) {
            for (int i = 0; i < HeroSoulRankId.Length; i++ ) {
                if (HeroSoulRankId[i] == seeSoulId) {
                    // Zero-based page index, so a soul at index 0 to 3 gives page 0.
                    startPageNum = i / 4;
                    break;
                }
            }
        }

        // The scroll view must carry a HeroSoulScrollViewSortPage; clearing itemsList makes its
        // next Validate create a fresh first page at startPageNum.
        HeroSoulScrollViewSortPage HeroSoulScrollViewSortPage_temp = scrollView.GetComponent<HeroSoulScrollViewSortPage>();
        HeroSoulScrollViewSortPage_temp.itemsList.Clear();
        HeroSoulScrollViewSortPage_temp.currentIdList = new int[HeroSoulRankId.Length];
        // This replaces the array allocated on the line above with HeroSoulRankId itself, so both
        // objects share it.
        HeroSoulScrollViewSortPage_temp.currentIdList = HeroSoulRankId;
        HeroSoulScrollViewSortPage_temp.scrollView = scrollView.GetComponent<UIScrollView>();
        HeroSoulScrollViewSortPage_temp.itemParent = scrollView;
        HeroSoulScrollViewSortPage_temp.itemPrefab = soulGroup;
        HeroSoulScrollViewSortPage_temp.startPageNum = startPageNum;
        HeroSoulScrollViewSortPage_temp.pageCout = groupNum;
        HeroSoulScrollViewSortPage_temp.StartSet();
    }

    /// <summary>
    /// Returns 0 for an ID not in the local soul table, which ranks below every listed quality
    /// above 0.
    /// </summary>
    private int getHeroSoulQualityByHeroSoulId(int itemId)
    {
        for (var i = 0; i < myGameManager.LocalHeroSoul.HeroSoulList.Count; i ++)
        {
            if (myGameManager.LocalHeroSoul.HeroSoulList[i].ID == itemId)
            {
                return myGameManager.LocalHeroSoul.HeroSoulList[i].Quality;
            }
        }
        return 0;
    }

}
