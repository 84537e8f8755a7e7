/*
 * Drives the equipment list page's buttons. findButtons looks up the category, close, help and
 * paging buttons by hierarchy path, and every click from them goes to ListenerButEvent, which
 * dispatches on the clicked object's name. Category clicks rebuild the scroll view through
 * ChangeSortList and recolor the buttons through setBtnBroud, both keyed on static flags in
 * GetExcelLocalStruct. Those flags also carry remembered page numbers and hero-screen entry flags
 * between pages. Item clicks open the strengthen page or, when entered from a hero screen, send an
 * equip-wear request, and closing returns to the screen the flags name. findButtons must run
 * before any click or recolor, since it fills the references both depend on.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipClickButEvent : GameBehaviour
{
    /// <summary>
    /// Page component on this same GameObject, fetched in findButtons; it holds the current page,
    /// page count, scroll view objects and the map from item button to equipment id.
    /// </summary>
    private EquipPageSetting myequipPageSeting;
    /// <summary>
    /// Although public, these four are overwritten by findButtons with the result of
    /// GameObject.Find, so any Inspector value only lasts until that call.
    /// </summary>
    public GameObject equipTotalBtn;
    public GameObject equipLifeBtn;
    public GameObject equipDeeBtn;
    public GameObject equipAttBtn;
    public GameObject sellEquipObject;
    private GameObject closeBtn;
    private GameObject helpBtn;
    /// <summary>
    /// Once set after an equip-wear request is sent, every later click returns early from
    /// ListenerButEvent, so only one request goes out per page instance.
    /// </summary>
    public bool issendmessage;
    /// <summary>
    /// Grandparent of the item grid, i.e. the object the scroll view sits under; ChangeSortList
    /// stores it so the replacement scroll view can be parented there.
    /// </summary>
    private GameObject scollViewParent;
    private static Dictionary<string, int> rr;

    /// <summary>
    /// Hierarchy paths passed to GameObject.Find, which only finds active objects, so these buttons
    /// must be active when findButtons runs.
    /// </summary>
    private string equipTotalButsPath = "EquipPanel/EquipTypeButs/EquipTotalBut";
    private string equipLifeButsPath = "EquipPanel/EquipTypeButs/EquipLifeBut";
    private string equipAttackButPath = "EquipPanel/EquipTypeButs/EquipAttackBut";
    private string equipDefenceButPath = "EquipPanel/EquipTypeButs/EquipDefenceBut";
    /// <summary>
    /// Being public and serialized, an Inspector value replaces this default path.
    /// </summary>
    public string equipCloseButPath = "EquipPanel/EquipTypeButs/EquipCloseBut";
    private string helpButPath = "EquipPanel/Help";
    /// <summary>
    /// Sprite names for the button background: red marks the selected category, blue the others.
    /// </summary>
    private string ButBround_Red = "task_btn_cehong";
    private string ButBround_Blue = "task_btn_celan";

    /// <summary>
    /// Drops every scene reference and then asks Unity to unload assets nothing references any
    /// more, which the cleared fields help make possible.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    void ClearAll()
    {
        myequipPageSeting = null;
        equipTotalBtn = null;
        equipLifeBtn = null;
        equipDeeBtn = null;
        equipAttBtn = null;
        sellEquipObject = null;
        closeBtn = null;
        helpBtn = null;
        scollViewParent = null;
}
    /// <summary>
    /// Each category button draws its color on a child named "Background"; if that child is
    /// missing, FindChild yields null and GetComponent throws.
    /// </summary>
    private UISprite GetButSprite(GameObject btn)
    {
        return btn.transform.FindChild("Background").GetComponent<UISprite>();
    }
    /// <summary>
    /// Must be called once before setBtnBroud or any click, because both rely on the fields it
    /// fills and on the listeners it installs.
    /// </summary>
    public void findButtons()
    {
        myequipPageSeting = gameObject.GetComponent<EquipPageSetting>();

        equipTotalBtn = GameObject.Find(equipTotalButsPath);
        equipLifeBtn = GameObject.Find(equipLifeButsPath);
        equipDeeBtn = GameObject.Find(equipDefenceButPath);
        equipAttBtn = GameObject.Find(equipAttackButPath);
        closeBtn = GameObject.Find(equipCloseButPath);
        helpBtn = GameObject.Find(helpButPath);

        ListenerToClick();
    }

    //初始化四个按钮的背景色
    public void setBtnBroud()
    {
        UISprite totalBtn = GetButSprite(equipTotalBtn);
        UISprite lifeBtn = GetButSprite(equipLifeBtn);
        UISprite deefBtn = GetButSprite(equipDeeBtn);
        UISprite attBtn = GetButSprite(equipAttBtn);
        if (GetExcelLocalStruct.equipTotal)
        {
            totalBtn.spriteName = ButBround_Red;
            totalBtn.depth = 3;
        }
        else
        {
            totalBtn.spriteName = ButBround_Blue;
            totalBtn.depth = 1;
        }
        if (GetExcelLocalStruct.equipLife)
        {
            lifeBtn.spriteName = ButBround_Red;
            lifeBtn.depth = 3;
        }
        else
        {
            lifeBtn.spriteName = ButBround_Blue;
            lifeBtn.depth = 1;
        }
        if (GetExcelLocalStruct.equipDee)
        {
            deefBtn.spriteName = ButBround_Red;
            deefBtn.depth = 3;
        }
        else
        {
            deefBtn.spriteName = ButBround_Blue;
            deefBtn.depth = 1;
        }
        if (GetExcelLocalStruct.equipAtt)
        {
            attBtn.spriteName = ButBround_Red;
            attBtn.depth = 3;
        }
        else
        {
            attBtn.spriteName = ButBround_Blue;
            attBtn.depth = 1;
        }
    }

    /// <summary>
    /// 监听四个按钮的按下事件，放在了此脚本中
    /// </summary>
    void ListenerToClick()
    {
        //监听四个装备分类的按钮
        UIEventListener.Get(equipTotalBtn).onClick = ListenerButEvent;
        UIEventListener.Get(equipLifeBtn).onClick = ListenerButEvent;
        UIEventListener.Get(equipDeeBtn).onClick = ListenerButEvent;
        UIEventListener.Get(equipAttBtn).onClick = ListenerButEvent;

        //监听关闭按钮和帮助按钮
        UIEventListener.Get(closeBtn).onClick = ListenerButEvent;
        UIEventListener.Get(helpBtn).onClick = ListenerButEvent;

        //监听两个翻页按钮
        UIEventListener.Get(GameObject.Find("EquipPanel/EquipCenterPanel/downPageBtn")).onClick = ListenerButEvent;
        UIEventListener.Get(GameObject.Find("EquipPanel/EquipCenterPanel/upPageBtn")).onClick = ListenerButEvent;
    }

    public void ListenerButEvent(GameObject but)
    {
        // Camera reset after a failed battle runs on every click, even those rejected by the
        // issendmessage check below.
        if (CommonFunctionControl.isBattleFail == true)
        {
            GameObject mainCamera = GameObject.Find("PlayerCamera");
            mainCamera.GetComponent<Camera>().orthographicSize = 1;
            mainCamera.GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
        }
        if (issendmessage)
        {
            return;
        }
        // Any click other than the stored guide button turns off the failed-guide state.
        if (but != CommonFunctionControl.LeadBtn)
        {
            CommonFunctionControl.isFailLead = false;
        }
        // Item buttons are told apart by a lowercase "equip" in the name; Contains is
        // case-sensitive, so "EquipTotalBut" and the other fixed buttons do not match and fall to
        // the switch. The item must also be registered in EquipIDByButName, and pages entered from
        // an activity skip this path.
        if ((but.name).Contains("equip") && myequipPageSeting.EquipIDByButName.ContainsKey(but) && !myequipPageSeting.isActivityEnter)
        {
            GameManager.Instance.UserInfo.equipOutStruct = gameObject.GetComponent<EquipPageSetting>().EquipIDByButName[but];

            //加载强化界面
            GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
            // When entered from a hero screen the page is remembered per equipment slot; otherwise
            // it is remembered per category, so the page can be restored after the strengthen page
            // closes.
            if (GetExcelLocalStruct.isClosingEquip || GetExcelLocalStruct.skillClothEquip || GetExcelLocalStruct.starClothEquip || GetExcelLocalStruct.signClothEquip)
            {
                saveHeroToEquipPage();
            }
            else
            {
                SavePageWhenClose();
            }
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
            // Destroy takes effect at the end of the frame, so the remaining lines of this call
            // still run with the page alive.
            Destroy(gameObject);
        }
        else
        {
            //对各个按钮进行判断
            switch (but.name)
            {
                //下一页
                case "downPageBtn":
                    //判断是否要翻页
                    if (myequipPageSeting.currentPage < myequipPageSeting.groupCount)
                    {
                        // Clip offset and local position move by one page width in opposite
                        // directions, so the visible window stays put while the content slides.
                        // Example: offset.x 0 becomes 776 and position.x 0 becomes -776, showing
                        // the second page.
                        Vector2 vector = myequipPageSeting.equipGrounpparent.transform.parent.gameObject.GetComponent<UIPanel>().clipOffset;
                        vector.x = vector.x + 776;

                        myequipPageSeting.equipGrounpparent.transform.parent.localPosition = new Vector3(myequipPageSeting.equipGrounpparent.transform.parent.transform.localPosition.x - 776f, myequipPageSeting.equipGrounpparent.transform.parent.transform.localPosition.y, 0f);
                        myequipPageSeting.equipGrounpparent.transform.parent.GetComponent<UIPanel>().clipOffset = vector;
                        EquipView mode = myequipPageSeting.equipGrounpparent.GetComponent<EquipView>();
                        // Lets the view react to the new offset after both values are changed.
                        mode.Validate();
                    }

                    break;

                //上一页
                case "upPageBtn":
                    //判断是否要翻页
                    if (myequipPageSeting.currentPage > 1)
                    {
                        Vector2 vector = myequipPageSeting.equipGrounpparent.transform.parent.gameObject.GetComponent<UIPanel>().clipOffset;
                        vector.x = vector.x - 776;


                        myequipPageSeting.equipGrounpparent.transform.parent.localPosition = new Vector3(myequipPageSeting.equipGrounpparent.transform.parent.localPosition.x + 776, myequipPageSeting.equipGrounpparent.transform.parent.localPosition.y, 0);
                        myequipPageSeting.equipGrounpparent.transform.parent.GetComponent<UIPanel>().clipOffset = vector;
                        EquipView mode = myequipPageSeting.equipGrounpparent.GetComponent<EquipView>();
                        mode.Validate();
                    }

                    break;


                //帮助
                case "Help":

                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    {
                        // The help panel keeps this page as lastPage and this page is only hidden,
                        // not destroyed, so help can bring it back; id 4 picks the topic shown.
                        GameObject page = LoadPrefab("Prefabs/HelpSystem/HelpPanel", GameObject.Find("Camera").transform);
                        //新手引导保存上一级界面
                        HelpPageControl helpPageControl = page.GetComponent<HelpPageControl>();
                        helpPageControl.lastPage = gameObject;
                        helpPageControl.currentId = 4;
                        gameObject.SetActive(false);
                    }
                    break;

                //关闭按钮
                case "EquipCloseBut":
                    // Branches are tried in order and only the first true one runs: activity
                    // entry, then each hero-screen flag, then a stored main object, then the
                    // default hero panel.
                    if (myequipPageSeting.isActivityEnter)
                    {
                        myequipPageSeting.ActivityObject.SetActive(true);
                        Destroy(gameObject);
                    }
                    else if (GetExcelLocalStruct.isClosingEquip)
                    {
                        // Returning to the hero team view: the shared hero panel is loaded and the
                        // team contents are added under it, and the entry flag is cleared so the
                        // next visit behaves normally.
                        GameObject TeamPage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        //设置TeamContents界面为HeroCommonPanel的子物体
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", TeamPage);
                        GetExcelLocalStruct.isClosingEquip = false;

                        gameObject.GetComponent<EquipPageSetting>().EquipIDByButName.Clear();
                        // Category state goes back to Total at page 0, while saveHeroToEquipPage
                        // still remembers the page for the current equipment slot.
                        ResetBoolValue();

                        saveHeroToEquipPage();
                        GetExcelLocalStruct.isWearHeroToEquip = false;

                        Destroy(gameObject);
                    }
                    else if (GetExcelLocalStruct.skillClothEquip)
                    {
                        GameObject GettedPage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        //设置SkillContents界面为HeroCommonPanel的子物体
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", GettedPage);
                        GetExcelLocalStruct.skillClothEquip = false;

                        gameObject.GetComponent<EquipPageSetting>().EquipIDByButName.Clear();
                        ResetBoolValue();
                        saveHeroToEquipPage();
                        GetExcelLocalStruct.isWearHeroToEquip = false;

                        Destroy(gameObject);
                    }
                    else if (GetExcelLocalStruct.starClothEquip)
                    {
                        GameObject GettedPage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        //设置StarContents界面为HeroCommonPanel的子物体
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", GettedPage);
                        GetExcelLocalStruct.starClothEquip = false;

                        gameObject.GetComponent<EquipPageSetting>().EquipIDByButName.Clear();
                        ResetBoolValue();
                        saveHeroToEquipPage();
                        GetExcelLocalStruct.isWearHeroToEquip = false;

                        Destroy(gameObject);
                    }
                    else if (GetExcelLocalStruct.signClothEquip)
                    {
                        GameObject GettedPage = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                        //设置SignContents界面为HeroCommonPanel的子物体
                        HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", GettedPage);
                        GetExcelLocalStruct.signClothEquip = false;

                        gameObject.GetComponent<EquipPageSetting>().EquipIDByButName.Clear();
                        ResetBoolValue();
                        saveHeroToEquipPage();
                        GetExcelLocalStruct.isWearHeroToEquip = false;

                        Destroy(gameObject);
                    }
                    else if (GetExcelLocalStruct.currrentMainObject != null)
                    {
                        GetExcelLocalStruct.currrentMainObject.SetActive(true);
                        gameObject.GetComponent<EquipPageSetting>().EquipIDByButName.Clear();
                        ResetBoolValue();
                        Destroy(gameObject);
                    }
                    else
                    {
                        //打开英雄以及装备界面
                        GameObject heroPanel = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                        // AddComponent by name is used when the loaded panel lacks the controller;
                        // an existing but disabled controller is just re-enabled.
                        if (heroPanel.GetComponent<HeroPageControl>() == null)
                        {
                            heroPanel.AddComponent("HeroPageControl");
                        }
                        else if (!heroPanel.GetComponent<HeroPageControl>().enabled)
                        {
                            heroPanel.GetComponent<HeroPageControl>().enabled = true;
                        }
                        Destroy(gameObject);
                    }

                    // Runs after every close branch, because Destroy is deferred: during the
                    // beginner guide it jumps the guide to step 51, saves that per user in
                    // PlayerPrefs and reports it to the server.
                    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                        GameManager.Instance.NetworkManager.SendNewGuidInfo(51);

                        PlayerOpenFucHelp.HandleNewLeadEnd();

                    }
                    // Zero clears the selected equipment id so no later page picks up a stale
                    // selection.
                    GameManager.Instance.UserInfo.equipOutStruct = 0;
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    break;

                //装备大分类
                case "EquipTotalBut":
                    // Re-clicking the already selected category does nothing but play the second
                    // sound; otherwise the list is rebuilt from its first entry with the
                    // pre-sorted list for that category.
                    if (!GetExcelLocalStruct.equipTotal)
                    {
                        //改变背景色
                        ChangeSortList(SetButTypeActive.Total, GetExcelLocalStruct.SortedEquipList, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;

                case "EquipLifeBut":
                    if (!GetExcelLocalStruct.equipLife)
                    {
                        //改变背景色
                        ChangeSortList(SetButTypeActive.Life, GetExcelLocalStruct.SortedLifeInfoList, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;

                case "EquipAttackBut":
                    if (!GetExcelLocalStruct.equipAtt)
                    {
                        //改变背景色
                        ChangeSortList(SetButTypeActive.Attack, GetExcelLocalStruct.SortedAttackInfoList, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;

                case "EquipDefenceBut":
                    if (!GetExcelLocalStruct.equipDee)
                    {
                        //改变背景色
                        ChangeSortList(SetButTypeActive.Defence, GetExcelLocalStruct.SortedDefenceInfoList, 0);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    break;

                case "CompoundBut":
                    // The compound button sits inside the item, so its parent is the key used in
                    // EquipIDByButName; during the beginner guide the first item, equipitem1, is
                    // used instead of the clicked one.
                    GameObject obj = but.transform.parent.gameObject;
                    if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                    {
                        GameManager.Instance.UserInfo.equipOutStruct = gameObject.GetComponent<EquipPageSetting>().EquipIDByButName[myequipPageSeting.equipitem1];
                    }
                    else
                    {
                        GameManager.Instance.UserInfo.equipOutStruct = gameObject.GetComponent<EquipPageSetting>().EquipIDByButName[obj];
                    }
                    var equipListStruct = GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct);
                    // Entered from a hero screen, a click tries to wear the equipment on that hero
                    // in slot heroEquipPos.
                    if (GetExcelLocalStruct.isClosingEquip || GetExcelLocalStruct.skillClothEquip || GetExcelLocalStruct.starClothEquip || GetExcelLocalStruct.signClothEquip)
                    {
                        //不能是已经装备的装备
                        if (ThisEquipIsEquiped(GameManager.Instance.UserInfo.equipOutStruct) == true)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                            if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                            {
                                PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            }
                            LoadNetWork();
                            // The request carries the hero id and item id, the equipment id and
                            // item id, and the slot number; issendmessage then blocks further
                            // clicks until this page is replaced.
                            GameManager.Instance.NetworkManager.SendEquipWearReq(lolprotocol.CS_CMD.CS_REQ_CMD_EQUIP_WEAR, GameManager.Instance.UserInfo.HeroConOutHeroStruct, GetExcelLocalStruct.GetPBHeroListStructByID(
                                GameManager.Instance.UserInfo.HeroConOutHeroStruct).itemid, GameManager.Instance.UserInfo.equipOutStruct, GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).itemid, GetExcelLocalStruct.heroEquipPos);
                            issendmessage = true;
                            break;
                        }
                        else
                        {
                            //提示此装备已经装备
                            GameObject tipss = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                            // Depth 105 draws the tip above this page, and the tip destroys itself
                            // after 0.7 seconds.
                            tipss.GetComponent<UIPanel>().depth = 105;
                            tipss.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "此装备已在您身上";
                            Destroy(tipss, 0.7F);
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                            break;
                        }
                    }
                    //判断是否已经被穿戴
                    if (equipListStruct.isequiped == 0)
                    {

                        //需要中断新手引导
                        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            // Interrupting the guide saves the current step per user and then
                            // steps the in-memory id back by one, so the saved value is one
                            // higher. Example: step 30 is saved, memory holds 29. The guide button
                            // is moved back under its original parent and its copy is removed.
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

                            GameManager.Instance.NewlbeLeadStruct.currentID -= 1;
                            GetExcelLocalStruct.newleaedObject.SetActive(true);

                            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                        }

                        //判断是否是从主界面 活动进入显示 
                        if (myequipPageSeting.isActivityEnter)
                        {
                            // From an activity the chosen equipment is handed back to the sky
                            // panel as SelectedID instead of opening the strengthen page.
                            myequipPageSeting.ActivityObject.SetActive(true);
                            myequipPageSeting.ActivityObject.transform.FindChild("FramePanel/SkyPanel").GetComponent<SkyPageSeting>().isDirectFinish = false;
                            myequipPageSeting.ActivityObject.transform.FindChild("FramePanel/SkyPanel").GetComponent<SkyPageSeting>().SelectedID = GameManager.Instance.UserInfo.equipOutStruct;
                            Destroy(gameObject);
                            break;
                        }

                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                        //加载强化界面
                        GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
                        SavePageWhenClose();
                        Destroy(gameObject);
                        break;
                    }
                    else
                    {
                        //需要中断新手引导
                        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            GameManager.Instance.NewlbeLeadStruct.currentID -= 1;
                            GetExcelLocalStruct.newleaedObject.SetActive(true);

                            PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
                            DestroyImmediate(PlayerOpenFucHelp.newCopyBtn);
                        }

                        //判断是否是从主界面 活动进入显示
                        if (myequipPageSeting.isActivityEnter)
                        {
                            GameObject tipss = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                            tipss.GetComponent<UIPanel>().depth = 105;
                            tipss.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "此装备已被英雄穿戴，不能选择！";
                            Destroy(tipss, 0.7F);
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                            break;
                        }
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                        //加载强化界面
                        GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
                        SavePageWhenClose();
                        Destroy(gameObject);
                        break;
                    }

                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Slots 1–2 keep the page in the life value, 3–4 in the attack value and 5–6 in the defence
    /// value; any other slot stores nothing. Example: slot 4 on page 2 sets heroToEquipAttValue to
    /// 2.
    /// </summary>
    private void saveHeroToEquipPage()
    {
        if (GetExcelLocalStruct.heroEquipPos == 1 || GetExcelLocalStruct.heroEquipPos == 2)
        {
            GetExcelLocalStruct.heroToEquipLifeValue = myequipPageSeting.currentPage;
        }
        else if (GetExcelLocalStruct.heroEquipPos == 3 || GetExcelLocalStruct.heroEquipPos == 4)
        {
            GetExcelLocalStruct.heroToEquipAttValue = myequipPageSeting.currentPage;
        }
        else if (GetExcelLocalStruct.heroEquipPos == 5 || GetExcelLocalStruct.heroEquipPos == 6)
        {
            GetExcelLocalStruct.heroToEquipDeeValue = myequipPageSeting.currentPage;
        }
    }

    /// <summary>
    /// Puts the category state back to its defaults: Total selected, its page back to 0, and the
    /// equipment info marked as not loaded.
    /// </summary>
    private void ResetBoolValue()
    {
        GetExcelLocalStruct.isGetEquipInfo = false;
        GetExcelLocalStruct.equipTotal = true;
        GetExcelLocalStruct.equipLife = false;
        GetExcelLocalStruct.equipAtt = false;
        GetExcelLocalStruct.equipDee = false;
        GetExcelLocalStruct.equipTotalValue = 0;
    }

    /// <summary>
    /// 关闭装备界面时保存当前所在的装备大分类页数，
    /// 因为点击装备进入强化界面时也会将倍数组销毁，
    /// 关闭强化界面回到装备界面时会重新创建，所以保存当前页数
    /// </summary>
    private void SavePageWhenClose()
    {
        // The first true flag wins, and when none is set the page is stored under Total.
        if (GetExcelLocalStruct.equipTotal)
        {
            GetExcelLocalStruct.equipTotalValue = myequipPageSeting.currentPage;
        }
        else if (GetExcelLocalStruct.equipLife)
        {
            GetExcelLocalStruct.equipLifeValue = myequipPageSeting.currentPage;
        }
        else if (GetExcelLocalStruct.equipAtt)
        {
            GetExcelLocalStruct.equipAttValue = myequipPageSeting.currentPage;
        }
        else if (GetExcelLocalStruct.equipDee)
        {
            GetExcelLocalStruct.equipDeeValue = myequipPageSeting.currentPage;
        }
        else
        {
            GetExcelLocalStruct.equipTotalValue = myequipPageSeting.currentPage;
        }
    }


    /// <summary>
    /// 根据不同按钮改变列表内容
    /// </summary>
    /// <param name="type"> 根据按钮类型改变背景色 </param>
    /// <param name="list"> 结果集 </param>
    /// <param name="index"> 下标值 </param>
    public void ChangeSortList(SetButTypeActive type, List<GameData.PBEquipListStruct> list, int index)
    {

        //删除原有节点
        scollViewParent = myequipPageSeting.equipGrounpparent.transform.parent.gameObject.transform.parent.gameObject;

        // Destroy is deferred, so the old view lingers until the frame ends; equipGrounpparent is
        // pointed at the new grid below before anything else reads it.
        Destroy(myequipPageSeting.equipGrounpparent.transform.parent.gameObject);
        //创建新物体
        GameObject newobject = Instantiate(myequipPageSeting.scollViewPre) as GameObject;
        newobject.name = "EquipScrollView";
        newobject.transform.parent = scollViewParent.transform;
        newobject.transform.localPosition = Vector3.zero;
        newobject.transform.localScale = Vector3.one;

        // The prefab's first child is taken as the new grid parent that later code adds items to.
        myequipPageSeting.equipGrounpparent = newobject.transform.GetChild(0).gameObject;
        // All four flags are cleared and then exactly one is set, so a type outside these four
        // leaves every button blue.
        GetExcelLocalStruct.equipTotal = false;
        GetExcelLocalStruct.equipLife = false;
        GetExcelLocalStruct.equipAtt = false;
        GetExcelLocalStruct.equipDee = false;

        switch (type)
        {
            case SetButTypeActive.Total:
                GetExcelLocalStruct.equipTotal = true;
                break;
            case SetButTypeActive.Life:
                GetExcelLocalStruct.equipLife = true;
                break;
            case SetButTypeActive.Attack:
                GetExcelLocalStruct.equipAtt = true;
                break;
            case SetButTypeActive.Defence:
                GetExcelLocalStruct.equipDee = true;
                break;
        }
        //改变背景色
        setBtnBroud();

        //清理容器中的内容,还原偏移量以及局部坐标
        myequipPageSeting.equipGrounpparent.transform.parent.localPosition = Vector3.zero;
        myequipPageSeting.equipGrounpparent.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        myequipPageSeting.equipGrounpFatherObject.Clear();
        myequipPageSeting.EquipIDByButName.Clear();
        // Item maps and the start index are emptied before CreatEquipGroup fills them from the
        // list, so no button from the old list keeps an entry.
        myequipPageSeting.starindex = 0;
        //根据排序结果集创建装备界面
        myequipPageSeting.CreatEquipGroup(list, index);

        // Stored so later code knows which sorted list the page is showing.
        myequipPageSeting.currentList = list;
    }


    //判断该装备是否已经穿戴在别的英雄身上,如果有则将该英雄对应的装备清除,并刷新该英雄
    public bool ThisEquipIsEquiped(int equipid)
    {
        foreach (var herolist in GameManager.Instance.HeroInfoList.HeroListInfo)
        {
            if (herolist.equip1 == equipid)
            {
                //如果穿戴我的身上就不更新
                if (herolist != GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct))
                {
                    // Example: equipment 1005 in slot 3 of another hero sets that slot to 0, saves
                    // that hero and returns true, so the caller goes on to send the wear request.
                    herolist.equip1 = 0;
                    HeroCommonFunctions.SaveLocalHeroData(herolist);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (herolist.equip2 == equipid)
            {
                if (herolist != GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct))
                {
                    herolist.equip2 = 0;
                    HeroCommonFunctions.SaveLocalHeroData(herolist);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (herolist.equip3 == equipid)
            {
                if (herolist != GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct))
                {
                    herolist.equip3 = 0;
                    HeroCommonFunctions.SaveLocalHeroData(herolist);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (herolist.equip4 == equipid)
            {
                if (herolist != GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct))
                {
                    herolist.equip4 = 0;
                    HeroCommonFunctions.SaveLocalHeroData(herolist);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (herolist.equip5 == equipid)
            {
                if (herolist != GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct))
                {
                    herolist.equip5 = 0;
                    HeroCommonFunctions.SaveLocalHeroData(herolist);
                    return true;
                }

                else
                {
                    return false;
                }
            }
            else if (herolist.equip6 == equipid)
            {
                if (herolist != GetExcelLocalStruct.GetPBHeroListStructByID(GameManager.Instance.UserInfo.HeroConOutHeroStruct))
                {
                    herolist.equip6 = 0;
                    HeroCommonFunctions.SaveLocalHeroData(herolist);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        // Reached only when no hero holds the equipment, which the caller treats as free to wear.
        return true;
    }
}
