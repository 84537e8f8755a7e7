/*
 * Click handling for the equipment forge panel. Start takes the ForgePageSetting on the same
 * object and binds five buttons, found by full scene path, to LIstenerButEvent, which branches on
 * the clicked button's name. Selling sends a request at once for low-quality items, opens a
 * confirmation popup for others, and refuses worn items. Closing returns to whichever page led
 * here, the strengthen tab swaps to StrengtPanel, and the forge tab only updates the highlighting.
 * Forging sends a request, or opens a popup when the cost exceeds the player's forge amount.
 * issendMessage is shared with other components, which clear it.
 */
using UnityEngine;
using GameData;
using lolprotocol;
public class ForgeClickButEvent : GameBehaviour {
    /// <summary>
    /// These are full scene paths resolved by GameObject.Find in AddListenToBut, so the buttons
    /// must be active when Start runs; the last segment of each path matches a switch case.
    /// </summary>
    private string forgeStrengtButPath="StrengtForgePanel/StrengtForgeTypeButs/StrengtForgeStrengtBut";
    private string forgeForgeButPath="StrengtForgePanel/StrengtForgeTypeButs/StrengtForgeForgeBut";
    private string forgeCloseButPath="StrengtForgePanel/StrengtForgeTypeButs/StrengtForgeCloseBut";
    private string forgeForgeFunctionButPath = "StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomButs/StrengtForgeBut";
    private string sellBtnPath="StrengtForgePanel/StrengtForgeBottomPanel/StrengtForgeBottomButs/sellBtn";
    /// <summary>
    /// Sprite names passed to SetStrengtOrForgeBut: red for the selected tab, blue for the other.
    /// </summary>
    private string ButBround_red="task_btn_cehong";
    private string ButBround_blue="task_btn_celan";
    /// <summary>
    /// Tab selection state read by SetBtnState; the forge tab starts selected.
    /// </summary>
    private bool forgeIsStrengt = false;
    private bool forgeIsForge = true;
    private ForgePageSetting MyForgeSetting;
    /// <summary>
    /// While this is true every click is ignored. It is set when a sell or forge request goes out
    /// and cleared from outside, for example by the sell popup's cancel button.
    /// </summary>
    public bool issendMessage=false;
    /// <summary>
    /// In this class it is read only by the close branch, where a true value skips the counter
    /// decrement.
    /// </summary>
    public bool isequipsell = false;
	// Use this for initialization
	void Start () {
	   // Every branch reads MyForgeSetting, directly or through SetBtnState, so ForgePageSetting
	   // must sit on this same GameObject.
	   MyForgeSetting=gameObject.GetComponent<ForgePageSetting> ();
       findButs(); 
	}
    void OnDestroy()
    {
        ClearAll ();
        Resources.UnloadUnusedAssets ();
    }
    private void ClearAll()
    {
        MyForgeSetting = null;
    }
    void findButs()
    {
        AddListenToBut(forgeStrengtButPath);
        AddListenToBut(forgeForgeButPath);
        AddListenToBut(forgeCloseButPath);
        AddListenToBut(forgeForgeFunctionButPath);
        AddListenToBut(sellBtnPath);
    }
    void AddListenToBut(string path)
    {
        GameObject but = GameObject.Find(path);
        UIEventListener.Get(but).onClick = LIstenerButEvent;
    }
    private void LIstenerButEvent(GameObject but)
    {
        if (!issendMessage)
        {
            switch (but.name)
            {
                 //出售
                case "sellBtn":
                    // An isequiped value of 0 is the only case in which the shown equipment can be
                    // sold; any other value brings up a short-lived message window instead.
                    if (MyForgeSetting.equipstruct.isequiped == 0)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        PBEquipItem pbequip = GetExcelLocalStruct.GetPBEquipItem(MyForgeSetting.equipstruct.itemid);
                        // Quality below 3, for example 2, sells immediately; quality 3 or more
                        // first asks for confirmation through the EquipSellTips popup.
                        if (pbequip.Quality < 3)
                        {
                            // The equipment is identified by UserInfo.equipOutStruct together with
                            // the shown item's itemid.
                            GameManager.Instance.NetworkManager.SendEquipOpReq(GameManager.Instance.UserInfo.equipOutStruct, MyForgeSetting.equipstruct.itemid, CS_CMD.CS_REQ_CMD_EQUIP_SELL);
                        }
                        else
                        {
                            GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipSellTips", "EquipSellTips");
                            // The popup is found by its object name and given the equipment right
                            // after loading, before its OK button can send the sell request.
                            GameObject.Find("EquipSellTips").GetComponent<EquipSellTipsSeting>().equipStruct = MyForgeSetting.equipstruct;
                        }
                        // This is set for both the direct sale and the popup, so this panel
                        // ignores clicks until something clears the flag.
                        issendMessage = true;
                    }
                    else
                    {
                        GameObject tempWindow = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                        // Depth 105 draws the message above panels with lower depth, and the
                        // window is destroyed 0.7 seconds later.
                        tempWindow.GetComponent<UIPanel>().depth = 105;
                        tempWindow.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "此装备已被英雄穿戴，不能出售！";
                        Destroy(tempWindow, 0.7f);
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    
                    break;
                //返回按钮
                case "StrengtForgeCloseBut":

                    // When lastPage is set, it is reactivated instead of loading any page.
                    if (MyForgeSetting.lastPage == null)
                    {
                        if (!GetExcelLocalStruct.isWearHeroToEquip)
                        {
                            // The four return flags are tested in order: closing-equip, skill,
                            // star, then sign. The first one that is set decides which content
                            // panel is rebuilt inside a new HeroCommonPanel, and that flag is
                            // cleared together with isGetEquipInfo.
                            if (GetExcelLocalStruct.isClosingEquip)
                            {
                                GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                                HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents", go);
                                Destroy(gameObject);
                                GetExcelLocalStruct.isClosingEquip = false;
                                GetExcelLocalStruct.isGetEquipInfo = false;
                            }
                            else if (GetExcelLocalStruct.skillClothEquip)
                            {
                                GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                                HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents", go);
                                Destroy(gameObject);
                                GetExcelLocalStruct.skillClothEquip = false;
                                GetExcelLocalStruct.isGetEquipInfo = false;
                            }
                            else if (GetExcelLocalStruct.starClothEquip)
                            {
                                GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                                HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents", go);
                                Destroy(gameObject);
                                GetExcelLocalStruct.starClothEquip = false;
                                GetExcelLocalStruct.isGetEquipInfo = false;
                            }
                            else if (GetExcelLocalStruct.signClothEquip)
                            {
                                GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPanel");
                                HeroCommonFunctions.CreateChildPanel("Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents", go);
                                Destroy(gameObject);
                                GetExcelLocalStruct.signClothEquip = false;
                                GetExcelLocalStruct.isGetEquipInfo = false;
                            }
                            else
                            {
                                GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
                                // Unless isequipsell or isChangeEquipBattle is true, one counter
                                // is decremented. The first set flag among equipTotal, equipAtt,
                                // equipDee and equipLife picks equipTotalValue, equipAttValue,
                                // equipDeeValue or equipLifeValue respectively.
                                if (!isequipsell && !GetExcelLocalStruct.isChangeEquipBattle)
                                {
                                    if (GetExcelLocalStruct.equipTotal)
                                    {
                                        GetExcelLocalStruct.equipTotalValue--;                                                
                                    }else if (GetExcelLocalStruct.equipAtt)                                    
                                    {
                                        GetExcelLocalStruct.equipAttValue--;                                 
                                    }
                                    else if (GetExcelLocalStruct.equipDee)                                
                                    {
                                        GetExcelLocalStruct.equipDeeValue--;                                                    
                                    }
                                    else if (GetExcelLocalStruct.equipLife)
                                    {
                                        GetExcelLocalStruct.equipLifeValue--;                                                 
                                    }
                                    
                                }
                                Destroy(gameObject);

                            }
                        }
                        else
                        {//英雄跳转此处返回
                            // With isWearHeroToEquip set, closing always goes back to EquipPanel
                            // without touching any counter.
                            GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/EquipPanel", "EquipPanel");
                            Destroy(gameObject);
                        }
                    }
                    else
                    {
                        MyForgeSetting.lastPage.SetActive(true);
                        Destroy(gameObject);
                    }
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    break;
                //强化功能按钮
                case "StrengtForgeStrengtBut":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // Switching to strengthening only works without a lastPage; it replaces this
                    // panel with a freshly loaded StrengtPanel.
                    if (MyForgeSetting.lastPage == null)
                    {
                        forgeIsStrengt = true;
                        forgeIsForge = false;
                        SetBtnState();
                        GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/StrengtPanel", "StrengtPanel");
                        Destroy(gameObject);
                    }
                    break;
                //锻造功能按钮
                case "StrengtForgeForgeBut":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    // The forge tab is this page, so only the tab highlighting changes.
                    forgeIsForge = true;
                    forgeIsStrengt = false;
                    SetBtnState();
                    break;
                //锻造按钮
                case "StrengtForgeBut":
                    // The cost may equal the stock: costForge 50 with currentForge 50 sends the
                    // forge request, while a costForge of 51 opens the shortage popup.
                    if (MyForgeSetting.costForge <= GameManager.Instance.UserInfo.currentForge)
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        issendMessage = true;
                        // The item id is looked up from equipOutStruct with IDType.equipID rather
                        // than read from the shown equipment.
                        GameManager.Instance.NetworkManager.SendEquipOpReq(GameManager.Instance.UserInfo.equipOutStruct, GetExcelLocalStruct.GetItemIdByID(GameManager.Instance.UserInfo.equipOutStruct, IDType.equipID), CS_CMD.CS_REQ_CMD_EQUIP_FORGE);
                    }
                    else
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        CannotOpenThirdPropPage tempWindow = LoadPrefab("Prefabs/PropPage/PropWindowPanel3", GameObject.Find("UI Root/Camera").transform).GetComponent<CannotOpenThirdPropPage>();
                        // This is the index of the itemProperty entry with ID 1400015, or -1 when
                        // no entry matches; the popup's label content is chosen from it.
                        int itemSort = -1;
                        for (int i = 0 ; i < GameManager.Instance.LocalItem.itemProperty.Count; i++)
                        {
                            if (GameManager.Instance.LocalItem.itemProperty[i].ID == 1400015)
                            {
                                itemSort = i;
                                break;
                            }
                        }
                        // The popup root and, through SetEffectLayer, all its descendants move to
                        // the Player layer, and the popup's lastPage is set to this panel.
                        tempWindow.gameObject.layer = LayerMask.NameToLayer("Player");
                        SetEffectLayer(tempWindow.transform, "Player");
                        tempWindow.SetLabelContent(itemSort);
                        tempWindow.lastPage = gameObject;
                    }  
                    break;
                default :
                    break;
            }
        }
    }
    /// <summary>
    /// Depth-first walk that sets the layer on every descendant of _effect but not on _effect
    /// itself.
    /// </summary>
    void SetEffectLayer(Transform _effect, string layer)
    {
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = LayerMask.NameToLayer(layer);
            SetEffectLayer(_effect.GetChild(i), layer);
        }
    }
    void SetBtnState()
    {
        // The selected tab gets value 3 with the red sprite, and the other tab gets 1 with the
        // blue sprite.
        if (forgeIsStrengt)
        {
            MyForgeSetting.SetStrengtOrForgeBut(forgeStrengtButPath, 3, ButBround_red);
        }
        else
        {
            MyForgeSetting.SetStrengtOrForgeBut(forgeStrengtButPath, 1, ButBround_blue);
        }
        if (forgeIsForge)
        {
            MyForgeSetting.SetStrengtOrForgeBut(forgeForgeButPath, 3, ButBround_red);
        }
        else
        {
            MyForgeSetting.SetStrengtOrForgeBut(forgeForgeButPath, 1, ButBround_blue);
        }
    }    
}
