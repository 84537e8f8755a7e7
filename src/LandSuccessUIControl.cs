/*
 * Shows the victory popup with this stage's rewards. Start snapshots four counters from
 * InLandStruct. GetTypeNumByShuts then picks reward slots by whether currentShut divides evenly by
 * each interval, and CreateRewardItem builds the entries, including a dropped badge. OK, or a
 * completed guide step, sends LAND_WAR_LIST; the reply adds the change in each counter since Start
 * to diamonds and to three badge props, raises the best stage, advances currentShut and loads the
 * UI scene with isBattleEnd 2.
 */
using System.Collections.Generic;
using UnityEngine;

using JalbeRex.UI;

public class LandSuccessUIControl : InLandCommonFuc
{
    /// <summary>
    /// commonAtla supplies the gold and diamond icons and the badge frames; propAtla supplies the
    /// badge icons.
    /// </summary>
    public UIAtlas commonAtla;
    public UIAtlas propAtla;
    private string commonpath = "LandSuccess(Clone)/contentCase/back/SuccessContents/";
    /// <summary>
    /// Starts at 1 for the gold entry, which is always shown. It grows in GetTypeNumByShuts and for
    /// an appended drop, and drives the centring at the end of CreateRewardItem.
    /// </summary>
    private int rewardTypeNum = 1;  //奖励种类数量
    private int diaBeforeNum;   //iniData之前获取的条件总数
    private int bronzeBeforeNum;   //iniData之前获取的条件总数
    private int goldBeforeNum;   //iniData之前获取的条件总数
    private int diamondBeforeNum;   //iniData之前获取的条件总数
    /// <summary>
    /// Zero means no drop; only 1400034, 1400035 and 1400036 are handled.
    /// </summary>
    public int dropBronzeItemid;
    /// <summary>
    /// Slot names in display order; setRewardContents picks content by these names.
    /// </summary>
    private List<string> nameStrings = new List<string>();
    void Start()
    {
        CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        // Captured before any LAND_WAR_LIST request is sent, so the later subtraction counts only
        // what the reply added.
        diaBeforeNum = GameManager.Instance.InLandStruct.GetDiaNum;
        bronzeBeforeNum = GameManager.Instance.InLandStruct.GetBronzeNum;
        goldBeforeNum = GameManager.Instance.InLandStruct.GetGoldNum;
        diamondBeforeNum = GameManager.Instance.InLandStruct.GetDiamondNum;


        if (GameObject.Find("BattleScene"))
        {
            SetBoxColliderActive("BattleScene", false);
        }
        JudgeHasChildByName(GameObject.Find("BattleScene/ForegroundPanel/CenterBottomPanel/heroIconParent"));
        // Must run before CreateRewardItem, which loops rewardTypeNum times over nameStrings.
        GetTypeNumByShuts();
        CreateRewardItem();
        UIEventListener.Get(GameObject.Find(commonpath + "OK")).onClick = handleBtnEvent;

        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.InLand && FunctionGuideControl.guideStep == 3)
        {
            FunctionGuideControl.guideBtn = GameObject.Find(commonpath + "OK");
            Vector3 guideTxtVector = Vector3.zero;
            if (FitScreen.ScaX < FitScreen.ScaY)
            {
                guideTxtVector = new Vector3(0, -232 / FitScreen.Size, 0);
            }
            else
            {
                guideTxtVector = new Vector3(0, -232, 0);
            }

            GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage(8, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(0, 132, 0), new Vector3(0, 0, 0), guideTxtVector);
            if (FitScreen.ScaX < FitScreen.ScaY)
            {
                guideObj.transform.localScale = Vector3.one / FitScreen.Size;
            }
            NGUITools.SetLayer(FunctionGuideControl.guidePage, LayerMask.NameToLayer("NGUI"));
            UIEventListener.Get(guideObj).onClick = handleBtnEvent;
        }
    }
    void OnDestroy()
    {
        commonAtla = null;
        propAtla = null;
        nameStrings.Clear();
        Resources.UnloadUnusedAssets();
    }
    private void handleBtnEvent(GameObject btn)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        // Both paths end in a LAND_WAR_LIST request: the guide path sends it only after the
        // UPDATE_FUCTION_GUIDE reply.
        if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 3)
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
        }
        else
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_LIST, 0, 0, 0);
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep++;
                        break;
                    }
                }
                if (FunctionGuideControl.guidePage != null)
                {
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendLandWarInfo(lolprotocol.CS_CMD.CS_REQ_CMD_LAND_WAR_LIST, 0, 0, 0);
                break;
            case NET_MSG_NAME.LAND_WAR_LIST:
                GetLandWarList(packet);
                // For example, diaBeforeNum 10 and GetDiaNum 15 after GetLandWarList adds 5
                // diamonds; the three badge props get their differences the same way.
                GameManager.Instance.UserInfo.diamond += GameManager.Instance.InLandStruct.GetDiaNum - diaBeforeNum;
                TeatureOpenUIControl.AddOnePropToLocal(1, 1400034, GameManager.Instance.InLandStruct.GetBronzeNum - bronzeBeforeNum);
                TeatureOpenUIControl.AddOnePropToLocal(1, 1400035, GameManager.Instance.InLandStruct.GetGoldNum - goldBeforeNum);
                TeatureOpenUIControl.AddOnePropToLocal(1, 1400036, GameManager.Instance.InLandStruct.GetDiamondNum - diamondBeforeNum);
                // With currentShut 8 and oldMax 6, oldMax becomes 8 and currentShut becomes 9 for
                // the next stage.
                if (GameManager.Instance.InLandStruct.currentShut > GameManager.Instance.InLandStruct.oldMax)
                {
                    GameManager.Instance.InLandStruct.oldMax = GameManager.Instance.InLandStruct.currentShut;
                }
                GameManager.Instance.InLandStruct.currentShut++;
                Destroy(this.gameObject);
                // 2 marks a win here, where the failure popup sets 1.
                GameManager.Instance.isBattleEnd = 2;
                SceneLoadingComponent.LoadScene("UI");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.LAND_WAR_LIST:
                Debug.Log("消息回调失败: LAND WAR LIST  ERROR");
                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Entries sit 140 apart starting at x = -210, so three entries land at -210, -70 and 70.
    /// </summary>
    private void CreateRewardItem()
    {
        //加载预设RewardItem
        GameObject oldObj = Resources.Load("Prefabs/ActivitySystem/InLand/RewardItem") as GameObject;
        //寻找用于生成item的物体
        GameObject scrollViewParentObj = GameObject.Find(commonpath + "Scroll View/parent");

        //根据索引层数和奖励类型决定奖励内容和奖励数量
        for (int i = 0; i < rewardTypeNum; i++)
        {
            GameObject newObj = Instantiate(oldObj) as GameObject;
            newObj.transform.parent = scrollViewParentObj.transform;
            newObj.transform.localScale = Vector3.one;
            newObj.transform.localPosition = new Vector3(-210 + i * 140, 0, 0);
            newObj.transform.name = nameStrings[i];
            setRewardContents(newObj);
        }
        // If the dropped badge is also this stage's regular reward (same divisibility test as
        // GetTypeNumByShuts), the existing entry's count becomes 2. Otherwise a new entry is
        // appended in the next slot. For example, CopperNum 5 and currentShut 10 turn rewardItem3
        // into 数量：2.
        if (dropBronzeItemid != 0)
        {
            if (dropBronzeItemid == 1400034)
            {
                // FindChild succeeds here only because GetTypeNumByShuts created rewardItem3 under
                // this same condition.
                if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].CopperNum == 0)
                {
                    scrollViewParentObj.transform.FindChild("rewardItem3/num").GetComponent<UILabel>().text = "数量：2";
                }
                else
                {
                    GameObject newObj = Instantiate(oldObj) as GameObject;
                    newObj.transform.parent = scrollViewParentObj.transform;
                    newObj.transform.localScale = Vector3.one;
                    newObj.transform.localPosition = new Vector3(-210 + rewardTypeNum * 140, 0, 0);
                    newObj.transform.name = "rewardItem3";
                    setRewardContents(newObj);
                    rewardTypeNum++;
                }
            }
            else if (dropBronzeItemid == 1400035)
            {
                if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].GoldenNum == 0)
                {
                    scrollViewParentObj.transform.FindChild("rewardItem4/num").GetComponent<UILabel>().text = "数量：2";
                }
                else
                {
                    GameObject newObj = Instantiate(oldObj) as GameObject;
                    newObj.transform.parent = scrollViewParentObj.transform;
                    newObj.transform.localScale = Vector3.one;
                    newObj.transform.localPosition = new Vector3(-210 + rewardTypeNum * 140, 0, 0);
                    newObj.transform.name = "rewardItem4";
                    setRewardContents(newObj);
                    rewardTypeNum++;
                }
            }
            else if (dropBronzeItemid == 1400036)
            {
                if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].DiamondNum == 0)
                {
                    scrollViewParentObj.transform.FindChild("rewardItem5/num").GetComponent<UILabel>().text = "数量：2";
                }
                else
                {
                    GameObject newObj = Instantiate(oldObj) as GameObject;
                    newObj.transform.parent = scrollViewParentObj.transform;
                    newObj.transform.localScale = Vector3.one;
                    newObj.transform.localPosition = new Vector3(-210 + rewardTypeNum * 140, 0, 0);
                    newObj.transform.name = "rewardItem5";
                    setRewardContents(newObj);
                    rewardTypeNum++;
                }
            }
        }


        // Centres the row: the middle of n entries is at -210 + (n-1)*70, and shifting by (4-n)*70
        // puts it at 0. For example, n = 2 shifts by 140. Rows of five are left unshifted.
        if (rewardTypeNum <= 4)
        {
            scrollViewParentObj.transform.parent.localPosition = (4 - rewardTypeNum) * 70 * Vector3.right;
        }
    }
    /// <summary>
    /// The prefab must contain children name, iconFrame, iconFrame/icon and num; an unknown item
    /// name leaves them untouched.
    /// </summary>
    private void setRewardContents(GameObject item)
    {
        UILabel nameLabel = item.transform.FindChild("name").GetComponent<UILabel>();
        UISprite iconFrame = item.transform.FindChild("iconFrame").GetComponent<UISprite>();
        UISprite icon = item.transform.FindChild("iconFrame/icon").GetComponent<UISprite>();
        UILabel num = item.transform.FindChild("num").GetComponent<UILabel>();
        switch (item.name)
        {
            case "rewardItem1":
                nameLabel.text = "金币";
                icon.atlas = commonAtla;
                icon.spriteName = "battle_icon_jinbi";
                num.text = "数量：" + GameManager.Instance.LocalLevy.LevyList[0].Money;
                // Gold is credited to UserInfo when this entry is built, while diamonds and badges
                // are credited from the LAND_WAR_LIST reply.
                GameManager.Instance.UserInfo.gold += GameManager.Instance.LocalLevy.LevyList[0].Money;
                break;
            case "rewardItem2":
                nameLabel.text = "钻石";
                icon.atlas = commonAtla;
                icon.spriteName = "hero_icon_baoshi";
                num.text = "数量：" + GameManager.Instance.LocalLevy.LevyList[0].GoldVal;
                break;
            case "rewardItem3":
                GameData.PBItemProperty props = GetExcelLocalStruct.GetPBItemProperty(1400034);
                nameLabel.text = "青铜徽章";
                icon.atlas = propAtla;
                icon.spriteName = props.Icon.ToString();
                iconFrame.atlas = commonAtla;
                // Quality is 1-based, so quality 1 uses IconFrameColor[0].
                iconFrame.color = HeroCommonFunctions.IconFrameColor[props.Quality - 1];
                num.text = "数量：1";
                break;
            case "rewardItem4":
                GameData.PBItemProperty props2 = GetExcelLocalStruct.GetPBItemProperty(1400035);
                nameLabel.text = "黄金徽章";
                icon.atlas = propAtla;
                icon.spriteName = props2.Icon.ToString();
                iconFrame.atlas = commonAtla;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[props2.Quality - 1];
                num.text = "数量：1";
                break;
            case "rewardItem5":
                GameData.PBItemProperty props3 = GetExcelLocalStruct.GetPBItemProperty(1400036);
                nameLabel.text = "钻石徽章";
                icon.atlas = propAtla;
                icon.spriteName = props3.Icon.ToString();
                iconFrame.atlas = commonAtla;
                iconFrame.color = HeroCommonFunctions.IconFrameColor[props3.Quality - 1];
                num.text = "数量：1";
                break;
        }
    }
    /// <summary>
    /// rewardItem1 is always listed, and each other slot is added when currentShut divides evenly
    /// by its interval. For example, currentShut 10 with GoldNum 5, CopperNum 2, GoldenNum 3 and
    /// DiamondNum 10 gives items 1, 2, 3 and 5, and rewardTypeNum becomes 4. Each interval must be
    /// nonzero, since % by zero throws. Only nameStrings is cleared here, so rewardTypeNum must
    /// still be 1 on entry, as it is on the single call from Start.
    /// </summary>
    private void GetTypeNumByShuts()
    {
        nameStrings.Clear();
        nameStrings.Add("rewardItem1");
        if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].GoldNum == 0)
        {
            rewardTypeNum++;
            nameStrings.Add("rewardItem2");
        }
        if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].CopperNum == 0)
        {
            rewardTypeNum++;
            nameStrings.Add("rewardItem3");
        }
        if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].GoldenNum == 0)
        {
            rewardTypeNum++;
            nameStrings.Add("rewardItem4");
        }
        if (GameManager.Instance.InLandStruct.currentShut % GameManager.Instance.LocalLevy.LevyList[0].DiamondNum == 0)
        {
            rewardTypeNum++;
            nameStrings.Add("rewardItem5");
        }
    }
}
