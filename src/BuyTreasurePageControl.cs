/*
 * Drives a popup for buying treasure boxes with a single or a ten-times draw. Start reads both
 * prices from the reward entry at index, fills the labels, sprites and box effects, and routes the
 * three buttons to ClickButtonEffect. ClickButtonEffect chooses its branch from the clicked
 * object's name. Before a purchase request is sent, it checks diamonds first, then skill space,
 * then equipment space. On success it writes the open type, cost and score into the
 * TreasurePageControl of TreasurePanel(Clone) and then sends the request. The index and boxname
 * fields must be set before Start runs.
 */
using UnityEngine;
using Common;
using Common.Audio;
using XTool;
using System.Collections.Generic;

public class BuyTreasurePageControl : GameBehaviour
{
    /// <summary>
    /// Each button path ends in the object name that ClickButtonEffect switches on, so renaming a
    /// scene object breaks that click.
    /// </summary>
    string oneTime_btn_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_01/OneTime";
    string tenTime_btn_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_02/TenTime";
    /// <summary>
    /// The return handler is attached to the whole Frame, so a click on Frame that no child button
    /// takes closes the popup.
    /// </summary>
    string return_btn_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame";
    string price1_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_01/GemNum1";
    string price2_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_02/GemNum2";
    string box1_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_01/BoxPanel";
    string box2_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_02/BoxPanel";
    string speak1_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_01/Speak1";
    string speak2_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_02/Speak2";
    string name1_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_01/Name1";
    string name2_path = "BuyTreasuryPanel(Clone)/FramePanel/Frame/pai_02/Name2";
    /// <summary>
    /// Used as a position in LocalTreasure.RewardList in Start and in both purchase branches, so it
    /// must be in range when the popup opens.
    /// </summary>
    public int index = 0;
    public string boxname = string.Empty;
    private int price1 = 0;
    private int price2 = 0;

    private GameManager myGameManager;

    private static Dictionary<string, int> xm;
    private static Dictionary<string, int> xn;

    /// <summary>
    /// 初始化相关数据
    /// </summary>
    void Start()
    {
        InitGameManager(GameManager.Instance);
        // Prices are read once here, so later changes to RewardList do not affect the checks in
        // ClickButtonEffect.
        price1 = myGameManager.LocalTreasure.RewardList[index].Diamond1;
        price2 = myGameManager.LocalTreasure.RewardList[index].Diamond2;

        UIEventListener.Get(GameObject.Find(oneTime_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(tenTime_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;

        GameObject.Find(price1_path).GetComponent<UILabel>().text = price1.ToString();
        GameObject.Find(price2_path).GetComponent<UILabel>().text = price2.ToString();//设置价格

        // The same effect is loaded under each box with the same scale, with only a small offset
        // between the two positions.
        GameObject effect1 = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_baozhang_05", GameObject.Find(box1_path).transform, 6000);
        effect1.transform.localScale = 0.00325733f * Vector3.one;
        effect1.transform.localPosition = new Vector3(-0.1f, 0.74f, 0f);
        GameObject effect2 = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_baozhang_05", GameObject.Find(box2_path).transform, 6000);
        effect2.transform.localScale = 0.00325733f * Vector3.one;
        effect2.transform.localPosition = new Vector3(0.05f, 0.735f, 0f);//设置显示效果

        string boxbg=string.Empty;
        string speak = string.Empty;
        // A boxname that matches no case leaves boxbg and speak empty, so both descriptions are
        // blank and both sprites get an empty name.
        switch (boxname)
        {
            case "白银宝藏":
                boxbg = "desire stree_icon_baiyin";
                speak = "[FFFFFF]可获得[0090FF]稀有级[FFFFFF]装备";
                break;
            case "黄铜宝藏":
                boxbg = "desire stree_icon_qingtong";
                speak = "[FFFFFF]可获得[9EFF04]高级[FFFFFF]装备";
                break;
            case "黄金宝藏":
                boxbg = "desire stree_icon_huangjin";
                speak = "[FFFFFF]可获得[FF9600]传说级[FFFFFF]装备";
                break;

        }
        GameObject.Find(speak1_path).GetComponent<UILabel>().text = speak;//设置宝箱描述
        GameObject.Find(speak2_path).GetComponent<UILabel>().text = speak;
        GameObject box1 = GameObject.Find(box1_path);
        box1.GetComponentInChildren<UISprite>().spriteName = boxbg;//设置图片
        GameObject.Find(name1_path).GetComponent<UILabel>().text = boxname;//设置宝箱名称
        GameObject box2 = GameObject.Find(box2_path);
        box2.GetComponentInChildren<UISprite>().spriteName = boxbg;//设置图片
        GameObject.Find(name2_path).GetComponent<UILabel>().text = boxname;//设置宝箱名称

        // During the newcomer guide, the OneTime button is handed to the guide panel and then
        // hidden. The guide's own button is wired to ClickButtonEffect as well, so it only acts if
        // its name matches one of the cases.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            myGameManager.NewlbeLeadStruct.currentID = 42;
            GetExcelLocalStruct.newleaedObject = GameObject.Find(oneTime_btn_path);
            HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Player"),
                                                       GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
            UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;
            GetExcelLocalStruct.newleaedObject.SetActive(false);
        }
    }


    /// <summary>
    /// 初始化游戏管理类
    /// </summary>
    /// <param name="manager">游戏管理类的单例</param>
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    /// <summary>
    /// Drops the manager reference and asks Unity to unload assets that nothing references any
    /// more, including this popup's effects once they are gone.
    /// </summary>
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        myGameManager = null;
    }
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    /// <param name="Button"></param>
    private void ClickButtonEffect(GameObject Button)
    {
        string str = Button.name;
        switch (str)
        {
            case "Frame":
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Closing gives input back to the treasure panel by turning its colliders on
                    // and setting isCanClick before the popup destroys itself immediately.
                    SetBoxColliderActive("TreasurePanel(Clone)",true);
                    if (GameObject.Find("TreasurePanel(Clone)") != null)
                    {
                        GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>().isCanClick = true;
                    }
                    DestroyImmediate(gameObject);                   
                    break;
                }
            case "OneTime":
                {
                    // With too few diamonds, the popup is destroyed and a recharge prompt is
                    // opened under the UI camera instead. Its lastPage points at the treasure
                    // panel, so the prompt knows where to return.
                    if (myGameManager.UserInfo.diamond < price1)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        Destroy(gameObject);
                        GameObject promptPanel = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                        promptPanel.transform.localPosition = Vector3.zero;
                        promptPanel.name = "GemsNotEnough";
                        promptPanel.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("TreasurePanel(Clone)");
                        promptPanel.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
                        // If the guide is active while the player lacks diamonds, the guide step
                        // is saved per user, reported to the server and ended, because the guided
                        // purchase cannot go ahead.
                        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            GameManager.Instance.NewlbeLeadStruct.currentID = 51;
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            GameManager.Instance.NetworkManager.SendNewGuidInfo(51);
                            PlayerOpenFucHelp.HandleNewLeadEnd();
                        }

                    }
                    else if (myGameManager.SkillInfo.SkillList.Count + 1 > 630)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        ErrorPromptMessageContrpl(ERRNO.CE_SKILL_FULL);
                    }
                    else if (myGameManager.EquipInfoList.EquipInfoList.Count + 1 > 630)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        ErrorPromptMessageContrpl(ERRNO.CE_EQUIP_FULL);
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // Saves the current guide step and hides the guide overlay before the
                        // purchase, so the guide does not stay over the result.
                        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                        {
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            PlayerOpenFucHelp.newLeadFather.transform.parent.gameObject.SetActive(false);
                        }
                        // The treasure panel's control receives the open type, the gem cost and
                        // the score before the request is sent. A single draw adds the entry's
                        // AddScore once.
                        TreasurePageControl myControl =  GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>();
                        myControl.myOpenType = "one";
                        myControl.costGem = price1;
                        myControl.addScore = myGameManager.LocalTreasure.RewardList[index].AddScore;                     
                        LoadNetWork();                       
                        // The last argument selects the draw mode, 1 for a single draw and 2 for
                        // ten. LoadNetWork runs first so a loading indicator covers the wait.
                        myGameManager.NetworkManager.SendBuyTreasureReq(1, myGameManager.LocalTreasure.RewardList[index].ID, 1);
                    }
                    break;
                }
            // Works like OneTime but uses price2 and counts ten new items. It has no
            // newcomer-guide handling on either the failure or the success path.
            case "TenTime":
                {
                    if (myGameManager.UserInfo.diamond < price2)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        Destroy(gameObject);
                        GameObject promptPanel = LoadPrefab("Prefabs/HeroPage/PromptBox", 
                                                        GameObject.Find("UI Root/Camera").transform);
                        promptPanel.transform.localPosition = Vector3.zero;
                        promptPanel.name = "GemsNotEnough";
                        promptPanel.GetComponent<PromptBoxPageControl>().lastPage = GameObject.Find("TreasurePanel(Clone)");
                        promptPanel.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("您的钻石不足，是否充值？");
                    }
                    else if (myGameManager.SkillInfo.SkillList.Count + 10 > 630)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        ErrorPromptMessageContrpl(ERRNO.CE_SKILL_FULL);
                    }
                    else if (myGameManager.EquipInfoList.EquipInfoList.Count + 10 > 630)
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        ErrorPromptMessageContrpl(ERRNO.CE_EQUIP_FULL);
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        TreasurePageControl myControl = GameObject.Find("TreasurePanel(Clone)").GetComponent<TreasurePageControl>();
                        myControl.myOpenType = "ten";
                        myControl.costGem = price2;
                        // Ten draws add ten times the entry's AddScore. With an AddScore of 5, the
                        // treasure panel receives 50.
                        myControl.addScore = myGameManager.LocalTreasure.RewardList[index].AddScore*10;
                        LoadNetWork();
                        myGameManager.NetworkManager.SendBuyTreasureReq(1, myGameManager.LocalTreasure.RewardList[index].ID, 2);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 提示类
    /// </summary>
    /// <param name="_errno"></param>
    private void ErrorPromptMessageContrpl(ERRNO _errno)
    {
        // A new warning is created only when no ErrorPrompt(Clone) exists yet, so repeated clicks
        // on a full inventory do not stack panels. This popup is passed to it as the calling
        // object.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject errorPanel = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", 
                                                GameObject.Find("BGPanel").transform);
            errorPanel.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, _errno);
        }

    }
}
