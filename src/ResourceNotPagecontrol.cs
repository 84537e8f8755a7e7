/*
 * A popup panel that uses its own GameObject name to choose its title and the text of three route
 * buttons, then on a click opens another panel for the chosen route. Start finds the three route
 * buttons and the close button by hierarchy path under this object's name, points all four at
 * handleBtnEvent, then fills the UI with SetPageUI. LastPage must be assigned before a route
 * button is clicked, because the route branches hand it to the opened panel and then deactivate
 * it. Closing or leaving by a route destroys this object, and OnDestroy then drops the references
 * and unloads unused assets.
 */
using System.Collections.Generic;
using GameData;

using UnityEngine;

public class ResourceNotPageControl : GameBehaviour
{
    /// <summary>
    /// Appended to this object's name, so GameObject.Find walks the hierarchy as a path; the child
    /// layout under this panel must match it exactly.
    /// </summary>
    private string commonpath = "/contentCase/ScoViewContents/Scroll View/";
    private GameObject path1;
    private GameObject path2;
    private GameObject path3;
    public GameObject LastPage;
    static Dictionary<string, int> runeWordRate;
    static Dictionary<string, int> runeWordNumRate;

    // Use this for initialization
    void Start()
    {
        // These button names matter beyond lookup, since handleBtnEvent switches on the clicked
        // object's name.
        path1 = GameObject.Find(this.gameObject.name + commonpath + "pathOneBut");
        path2 = GameObject.Find(this.gameObject.name + commonpath + "pathTwoBut");
        path3 = GameObject.Find(this.gameObject.name + commonpath + "pathThreeBut");
        var listener1 = UIEventListener.Get(path1);
        // All four buttons share one handler, which tells them apart by GameObject name.
        listener1.onClick = handleBtnEvent;
        var listener2 = UIEventListener.Get(path2);
        listener2.onClick = handleBtnEvent;
        var listener3 = UIEventListener.Get(path3);
        listener3.onClick = handleBtnEvent;
        var listener4 = UIEventListener.Get(GameObject.Find(this.gameObject.name + "/contentCase/CloseBut"));
        listener4.onClick = handleBtnEvent;
        // Runs after the lookups because it writes into path1 to path3.
        SetPageUI();
    }

    void OnDestroy()
    {
        ClearAll();
        // Called after ClearAll, so the references held by this component no longer keep assets
        // loaded.
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        path1 = null;
        path2 = null;
        path3 = null;
        LastPage = null;
    }

    //设置界面显示
    private void SetPageUI()
    {
        UILabel titleText = GameObject.Find(this.gameObject.name + "/contentCase/titleSprite").GetComponent<UILabel>();
        // The panel's own name picks the content; any other name leaves the title and the three
        // buttons as they are in the prefab.
        switch (this.gameObject.name)
        {
            case "starchipNoEnough":
                titleText.text = "星力碎片不足";
                SetPathMessage(path1, "introduction_icon_shangdian", "神秘商店", "通过购买星力礼包获得星力碎片");
                // Compares the player's level with OpenLv of play property 3. For example, at
                // level 10 with an OpenLv of 15 the name is blanked and the locked hint is shown.
                // pathTwoBut checks the same property at click time, so the text and the click
                // agree.
                if (GameManager.Instance.UserInfo.lv >= GetExcelLocalStruct.GetPlayProperty(3).OpenLv)
                {
                    SetPathMessage(path2, "introduction_icon_jushu", "星力巨树", "去采摘星力果实获得星力碎片");
                }
                else
                {
                    SetPathMessage(path2, "introduction_icon_jushu", string.Empty, "该功能未开启");
                }
                // Same level gate as above, using play property 4 for the third route.
                if (GameManager.Instance.UserInfo.lv >= GetExcelLocalStruct.GetPlayProperty(4).OpenLv)
                {
                    SetPathMessage(path3, "introduction_icon_boss", "等级BOSS", "BOSS礼包会给与一定的星力碎片奖励");
                }
                else
                {
                    SetPathMessage(path3, "introduction_icon_boss", string.Empty, "该功能未开启");
                }
                break;
            case "smeltNoEnough":
                titleText.text = "熔炼点不足";
                SetPathMessage(path1, "introduction_icon_shangdian", "神秘商店", "通过购买熔炼点礼包获得熔炼点");
                SetPathMessage(path2, "introduction_icon_fuwen", "符文熔炼", "去回收符文、符文碎片获得熔炼点");
                SetPathMessage(path3, "introduction_icon_qita", "其他途径", "尚未开启");
                break;
            case "soulNoEnough":
                titleText.text = "魂魄不足";
                SetPathMessage(path1, "introduction_icon_jitan", "祭坛", "召唤获得已存在英雄时会转化为魂魄");
                SetPathMessage(path2, "introduction_icon_qita", "其他途径", "尚未开启");
                SetPathMessage(path3, "introduction_icon_qita", "其他途径", "尚未开启");
                break;
        }
    }

    /// <summary>
    /// Expects the children Background/icon, Background/name and Background/instro under the given
    /// button.
    /// </summary>
    private void SetPathMessage(GameObject path, string iconString, string namestring, string instrostring)
    {
        path.transform.FindChild("Background/icon").GetComponent<UISprite>().spriteName = iconString;
        path.transform.FindChild("Background/name").GetComponent<UILabel>().text = namestring;
        path.transform.FindChild("Background/instro").GetComponent<UILabel>().text = instrostring;
    }

    #region Btn Event

    //按钮事件处理
    private void handleBtnEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "CloseBut":
                GameObject.Destroy(this.gameObject);
                break;
            case "pathOneBut":
                // Both resource cases load the same shop prefab under the camera and differ only
                // in the buyPropid they pass.
                if (this.gameObject.name == "starchipNoEnough" || this.gameObject.name == "smeltNoEnough")
                {
                    GameObject shopPage = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("UI Root/Camera").transform);
                    ShopPageControl shopScrp = shopPage.GetComponent<ShopPageControl>();
                    if (this.gameObject.name == "starchipNoEnough")
                    {
                        shopScrp.buyPropid = 21;
                    }
                    else if (this.gameObject.name == "smeltNoEnough")
                    {
                        shopScrp.buyPropid = 20;
                    }
                    shopScrp.heroPage = LastPage;
                }
                else if (this.gameObject.name == "soulNoEnough")
                {
                    GameObject shopPage = LoadPrefab("Prefabs/AltarSystem/AltarPanel", GameObject.Find("UI Root/Camera").transform);
                    AltarPageControl shopScrp = shopPage.GetComponent<AltarPageControl>();
                    shopScrp.lastpage = LastPage;
                }
                // Destroy is deferred until the end of the frame, so LastPage can still be hidden
                // on the next line. Any panel name other than the three handled still closes this
                // panel and hides LastPage without opening anything.
                GameObject.Destroy(this.gameObject);
                LastPage.SetActive(false);
                break;

            case "pathTwoBut":
                if (this.gameObject.name == "starchipNoEnough")
                {
                    // The level is checked again at click time; while it is too low, only a tip
                    // naming the required level appears and this panel stays open.
                    GameData.PBPlayOpenProperty openProperty = GetExcelLocalStruct.GetPlayProperty(3);
                    if (GameManager.Instance.UserInfo.lv >= openProperty.OpenLv)
                    {
                        GameObject runeLand = LoadPrefab("Prefabs/RuneLandSystem/RuneLandPanel", GameObject.Find("UI Root/Camera").transform);
                        RuneLandPageControl runeLandSC = runeLand.GetComponent<RuneLandPageControl>();
                        runeLandSC.HeroPage = LastPage;
                        runeLandSC.CurrPageName = "tree";
                        GameObject.Destroy(this.gameObject);
                        LastPage.SetActive(false);
                    }
                    else
                    {
                        GetExcelLocalStruct.CreatePlayOpenTips("星树" + openProperty.OpenLv.ToString() + "级开启", 1f);
                    }
                }
                else if (this.gameObject.name == "smeltNoEnough")
                {
                    // For soulNoEnough this button does nothing and the panel stays open.
                    GameObject getSoulPage = GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneSmelt/RuneSmeltPanel", "RuneSmeltPanel");
                    RuneSmeltPageSeting scrp = getSoulPage.GetComponent<RuneSmeltPageSeting>();
                    scrp.lastPage = LastPage;
                    GameObject.Destroy(this.gameObject);
                    LastPage.SetActive(false);
                }
                break;
            case "pathThreeBut":
                if (this.gameObject.name == "starchipNoEnough")
                {
                    // Picks the chapter to open from the last entry of the battle list. With 3
                    // entries, the maps whose Seat and Difficulty match that entry's bid and first
                    // battleType are counted. If that count equals the number of attacks and the
                    // last attack has starlv above 0, the chapter is 4; otherwise it is 3. An
                    // empty list gives 1.
                    if (GameManager.Instance.BattleInfo.battle.Count > 0)
                    {
                        GameData.PBMap mapdata = new GameData.PBMap();
                        foreach (GameData.PBMapProperty mapInfo in GameManager.Instance.LocalMap.MapList)
                        {
                            if (mapInfo.Seat == GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].bid && mapInfo.Difficulty == GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].type)
                            {
                                mapdata.MapList.Add(mapInfo);
                            }
                        }
                        int num = GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].attack.Count;
                        if (num == mapdata.MapList.Count)
                        {
                            if (GameManager.Instance.BattleInfo.battle[GameManager.Instance.BattleInfo.battle.Count - 1].battleType[0].attack[num - 1].starlv > 0)
                            {
                                GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count + 1;
                            }
                            else
                            {
                                GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count;
                            }
                        }
                        else
                        {
                            GameManager.Instance.battleChapterNum = GameManager.Instance.BattleInfo.battle.Count;
                        }
                    }
                    else
                    {
                        GameManager.Instance.battleChapterNum = 1;
                    }

                    // heroAccess is null while the drop panel loads and is set to LastPage only
                    // afterwards.
                    GetExcelLocalStruct.heroAccess = null;
                    GameObject obj2 = LoadPrefab("Prefabs/DropPage/DropPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                    // The battle round and end flags are reset before the drop panel is used.
                    GameManager.Instance.battleBoutId = 0;
                    GameManager.Instance.isBattleEnd = 0;
                    DropPageControl clickScrp = obj2.GetComponent<DropPageControl>();
                    clickScrp.isDoinjGo = true;
                    GetExcelLocalStruct.heroAccess = LastPage;
                    LastPage.SetActive(false);
                    // Unlike the other branches this removes the panel at once; it comes last
                    // because nothing after it touches this object.
                    GameObject.DestroyImmediate(this.gameObject);
                }
                break;
        }
    }

    #endregion
}
