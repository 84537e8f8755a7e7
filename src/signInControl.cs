/*
 * Runs the five-day sign-in page: it shows six reward slots for the current day, a first-sign
 * bonus block, a day counter and five buttons. Pressing SignBtn sends a sign-in request. The reply
 * gives a slot position, and handleSignInMessage updates the shared sign-in data at once and
 * starts the circle coroutine, which lights the slots in turn until it stops on that slot. It then
 * rebuilds the grid and opens the SigninGetShowControl popup. isSendMessage locks every button
 * from the request until that popup is closed or a request fails. The day and achievement buttons
 * either reuse a stored achievement page or request the list and open it from the reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common.Audio;
using GameData;
using lolprotocol;


public class signInControl : GameBehaviour {

    /// <summary>
    /// Scene path prefixes, used with GameObject.Find to locate widgets of this page.
    /// </summary>
    private string CommonPath = "signinPagePanel/FramePanel/SignInPanel/";  //签到界面面板的公共路径
    private string btnsComPath = "signinPagePanel/FramePanel/Frame/";  //底下四个按钮的路径、
    /// <summary>
    /// Sprite names for the sign button background when signing is available or not.
    /// </summary>
    private string signbtnActive = "rune land_btn_cai";
    private string signbtnNoActive = "rune land_btn_hui";
    private string signDayCommonPath;  
    private GameObject SignInBtn;
    private UILabel signDaysLable;
    public UIAtlas equipAltas;
    public UIAtlas propAltas;
    public UIAtlas skillAltas;
    /// <summary>
    /// Shared sign-in data held by GameManager; the fields changed in handleSignInMessage are the
    /// same object other code reads later.
    /// </summary>
    private PBSignInStruct SignInstruct;
    /// <summary>
    /// The six slot objects in lighting order; after the swap in CreateRewardList, indices 0-5 run
    /// clockwise around the 2x3 grid.
    /// </summary>
    private List<GameObject> RewardItemsParent = new List<GameObject>();
    private GameObject signItemPre;
    private GameObject firstSignObject;
    private GameObject tipsLable;
    /// <summary>
    /// Bonus item and count for the next first-sign tier, parsed in SetFirstSigninInfo; both are 0
    /// once all five tiers are claimed.
    /// </summary>
    private int rewardID;
    private int rewardNum;
    private int currentBtnDay ;
    /// <summary>
    /// Public so the reward popup can clear it; while true, handleBtnEvent ignores every click.
    /// </summary>
    public bool isSendMessage;
    /// <summary>
    /// When set, the day and achievement buttons reactivate this page instead of sending a network
    /// request.
    /// </summary>
    public GameObject lastAchievePage;
    /// <summary>
    /// Remembers which achievement tab was asked for, so the list reply can open that tab.
    /// </summary>
    private string isAchieveDay = string.Empty;
    /// <summary>
    /// 1-based slot of the last spin result, or -1 before any spin; CreateRewardList keeps that
    /// slot highlighted.
    /// </summary>
    private int currPos0 = -1;

    // Use this for initialization
    void Start () {
        signItemPre = Resources.Load("Prefabs/ActivitySystem/SignIn/signinItem") as GameObject;
        signDayCommonPath = CommonPath + "signpage/";
        SignInstruct = GameManager.Instance.SignInStruct;
        firstSignObject = GameObject.Find(CommonPath + "FirstSign");
        tipsLable = GameObject.Find(CommonPath + "tipsLabel");
        initAndSetLable();
        initBtn();
        // NowsignNum counts days signed in the current five-day cycle. Unsigned today shows the
        // next day's rewards at index NowsignNum; signed today shows the day already used at
        // NowsignNum - 1.
        if (SignInstruct.isSignIn == 0)
        {
            CreateRewardList(SignInstruct.NowsignNum);            
            currentBtnDay = SignInstruct.NowsignNum+1;
        }
        else
        {
            // A signed state with a count of 0 means the cycle has just wrapped after day five;
            // day index 0 is shown.
            if (SignInstruct.NowsignNum == 0)
            {
                CreateRewardList(0);
                currentBtnDay = 1;
            }
            else
            {
                CreateRewardList(SignInstruct.NowsignNum - 1);
                currentBtnDay = SignInstruct.NowsignNum;
            }       
        }
        // Must run after the atlases are available, since it assigns them to the bonus icon.
        SetFirstSigninInfo();
    }

    //卸载预制体
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    //清除引用
    void ClearAll()
    {
        equipAltas = null;
        propAltas = null;
        skillAltas = null;
        SignInBtn = null;
        signDaysLable = null;
        SignInstruct = null;
        // The slots are children of the scroll view, so they are destroyed here explicitly.
        foreach (GameObject item in RewardItemsParent)
        {
            DestroyImmediate(item);
        }
        RewardItemsParent.Clear();
        signItemPre = null;
        firstSignObject = null;
        tipsLable = null;
        lastAchievePage = null;
    }

    //初始化显示标签
    void initAndSetLable()
    {
          signDaysLable = GameObject.Find(CommonPath + "signDays/Value").GetComponent<UILabel>();
          // Signed with a count of 0 means handleSignInMessage wrapped the counter after the fifth
          // day, so 5/5 is shown rather than 0/5.
          if (SignInstruct.isSignIn == 1 && SignInstruct.NowsignNum == 0)
          {
              signDaysLable.text = "[D2FF00]5[-][3DFED2]/5";
          }
          else
          {
              signDaysLable.text = "[D2FF00]" + SignInstruct.NowsignNum.ToString() + "[-][3DFED2]/5";
          }
      }

    //初始化按钮
    void initBtn()
    {
         SignInBtn = GameObject.Find(CommonPath + "SignBtn");
         // All five buttons share one handler, which branches on the button's GameObject name.
         UIEventListener.Get(SignInBtn).onClick = handleBtnEvent;
         UIEventListener.Get(GameObject.Find(btnsComPath + "DayBtn")).onClick = handleBtnEvent;
         UIEventListener.Get(GameObject.Find(btnsComPath + "AchieveBtn")).onClick = handleBtnEvent;
         UIEventListener.Get(GameObject.Find(btnsComPath + "ActivityBtn")).onClick = handleBtnEvent;
         UIEventListener.Get(GameObject.Find(btnsComPath + "Return")).onClick = handleBtnEvent;
         if (SignInstruct.isSignIn == 0)
         {
             (SignInBtn.transform.FindChild("Background").GetComponent<UISprite>()).spriteName = signbtnActive;
         }
         else
         {
             (SignInBtn.transform.FindChild("Background").GetComponent<UISprite>()).spriteName = signbtnNoActive;
         }     
    }


    void SetDayBtnState()
    {
    }


    void CreateRewardList(int day)
    {
        // Destroy is deferred until end of frame, so the old slots remain briefly while the new
        // ones are built beside them.
        if(RewardItemsParent.Count > 0)
        {
            foreach (GameObject pre in RewardItemsParent)
            {
                Destroy(pre);
            }
        }
        RewardItemsParent.Clear();
        GameObject pCaseScroll = GameObject.Find(signDayCommonPath + "Scroll View");
        GameObject noSignPre = null;
        // Before signing today the slots use the plain noSignItem prefab with no item data; only a
        // signed state fills them through SetItemInfo.
        if (SignInstruct.isSignIn == 0)
        {
            noSignPre = Resources.Load("Prefabs/ActivitySystem/SignIn/noSignItem") as GameObject;
        }
        for (int i = 0; i < 6; i++)
        {
            GameObject item = null;
            if (SignInstruct.isSignIn == 0)
            {
                item = Instantiate(noSignPre) as GameObject;
            }
            else
            {
                item = Instantiate(signItemPre) as GameObject;
            }
             
            item.transform.parent = pCaseScroll.transform;
            // Creation index i gives column i % 3 (x -150, 0, 150) and row i / 3 (y 65, -65), so
            // 0-2 form the top row and 3-5 the bottom row left to right.
            item.transform.localPosition = new Vector3(-150 + 150 * (i % 3),65 -130 * (i/3),0);
            item.transform.localScale = Vector3.one;
            item.transform.FindChild("statePic").gameObject.SetActive(false);
            // currPos0 is compared with the creation index, so the highlighted slot is the grid
            // position the server returned.
            if (currPos0 != -1)
            {
                if (currPos0 - 1 == i)
                {
                    item.transform.FindChild("statePic").gameObject.SetActive(true);
                }
            }
            if (SignInstruct.isSignIn != 0)
            {
                SetItemInfo(item, i, day);       
            }  
            RewardItemsParent.Add(item);
        }
        GameObject temp = null;
        // Swapping list entries 3 and 5 turns the bottom row around, so the list order becomes a
        // clockwise ring: top 0, 1, 2, then bottom right, middle, left.
        temp = RewardItemsParent[3];
        RewardItemsParent[3] = RewardItemsParent[5];
        RewardItemsParent[5] = temp;
        temp = null;
    }
    
    void SetItemInfo(GameObject item, int index, int day)
    {
        UISprite prefabBg = item.GetComponent<UISprite>();
        UISprite prefabIcon = item.transform.FindChild("icon").GetComponent<UISprite>();
        UILabel prefabnum = item.transform.FindChild("num").GetComponent<UILabel>();
        // day indexes the five-day table and index the slot within that day; both must be in range
        // of the server data.
        int itemID = SignInstruct.AllDaysInfo[day].onedayInfo[index].itemID;
        int itemNum = SignInstruct.AllDaysInfo[day].onedayInfo[index].itemNum;
        //显示数字
        if (itemNum < 10000)
        {
            prefabnum.text = "X" + itemNum.ToString();
        }
        else
        {
            // For example 25000 shows as "X2.5w".
            float showNum = itemNum / 10000f;
            prefabnum.text = "X" + showNum.ToString("f1") + "w";
        }

        // Same ID layout as the popup: the part above the last five digits picks the item table,
        // with type 0 split by the remainder.
        int iType = itemID / 100000;
        switch(iType)
        {
            case 0:
                int cItemType = itemID % 100000;
                if (cItemType == 1)
                {
                    PBItemProperty pbitem = GetExcelLocalStruct.GetPBItemProperty(itemID);
                    prefabBg.color = HeroCommonFunctions.IconFrameColor[pbitem.Quality - 1 ];  
                    prefabIcon.atlas = propAltas;
                    prefabIcon.spriteName = pbitem.Icon.ToString();
                }
                else if (cItemType == 2)
                {
                    PBItemProperty pbitem = GetExcelLocalStruct.GetPBItemProperty(itemID);
                    prefabBg.color = HeroCommonFunctions.IconFrameColor[pbitem.Quality - 1];  
                    prefabIcon.atlas = propAltas;
                    prefabIcon.spriteName = pbitem.Icon.ToString();
                }
                break;
            case 11:
                PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(itemID);
                prefabBg.color = HeroCommonFunctions.IconFrameColor[equipItem.Quality - 1];  
                prefabIcon.atlas = equipAltas;
                prefabIcon.spriteName = equipItem.Icon.ToString();
                break;
            case 13:
                PBSkillItem skillItem = GetExcelLocalStruct.GetSkillItem(itemID);
                prefabBg.color = HeroCommonFunctions.IconFrameColor[skillItem.Type - 1];  
                prefabIcon.atlas = skillAltas;
                prefabIcon.spriteName = skillItem.Icon.ToString();
                break;
            case 14:
                PBItemProperty equipProp = GetExcelLocalStruct.GetPBItemProperty(itemID);
                prefabBg.color = HeroCommonFunctions.IconFrameColor[equipProp.Quality - 1];  
                prefabIcon.atlas = propAltas;
                prefabIcon.spriteName = equipProp.Icon.ToString();
                break;
        }    
    }

    void SetFirstSigninInfo()
    {
        // FirstSignNum counts bonus tiers already claimed; from 5 onward the bonus block is hidden
        // and the tips label is shown instead.
        if (SignInstruct.FirstSignNum >= 5)
        {
            firstSignObject.SetActive(false);
            tipsLable.SetActive(true);
            rewardID = 0;
            rewardNum = 0;
        }
        else
        {
            firstSignObject.SetActive(true);
            tipsLable.SetActive(false);
            // The record row at FirstSignNum describes the next tier; its Reward string is split
            // on '|' and only the first entry is used.
            PBRecordProperty recordInfo = GameManager.Instance.LocalRecord.RecordList[SignInstruct.FirstSignNum];
            string itemReward = (HeroCommonFunctions.GetStringsByString(recordInfo.Reward,'|'))[0];
            // The entry is split on ':' into ID and count; for example "7:3" gives rewardID 7 and
            // rewardNum 3.
            rewardID = int.Parse((HeroCommonFunctions.GetStringsByString(itemReward,':'))[0]);
            rewardNum = int.Parse((HeroCommonFunctions.GetStringsByString(itemReward,':'))[1]);
            // The tier shown is 1-based, so FirstSignNum 2 displays 3.
            firstSignObject.GetComponent<UILabel>().text = "首次连抽达到" +((SignInstruct.FirstSignNum + 1).ToString()) + "天可获得";
            firstSignObject.transform.FindChild("FirstSignGet/num").GetComponent<UILabel>().text = "X" + rewardNum.ToString();
            UISprite icon_frame = firstSignObject.transform.FindChild("FirstSignGet").GetComponent<UISprite>();
            UISprite icon = firstSignObject.transform.FindChild("FirstSignGet/icon").GetComponent<UISprite>();
            UILabel nameLabel = firstSignObject.transform.FindChild("FirstSignGet/name").GetComponent<UILabel>();
            int iType = rewardID / 100000;
            switch (iType)
            {
                case 0:
                    int cItemType = rewardID % 100000;
                    if (cItemType == 1)
                    {
                        PBItemProperty pbitem = GetExcelLocalStruct.GetPBItemProperty(rewardID);
                        icon_frame.color = HeroCommonFunctions.IconFrameColor[pbitem.Quality - 1];
                        icon.atlas = propAltas;
                        icon.spriteName = pbitem.Icon.ToString();
                        nameLabel.text = pbitem.Name;
                    }
                    else if (cItemType == 2)
                    {
                        PBItemProperty pbitem = GetExcelLocalStruct.GetPBItemProperty(rewardID);
                        icon_frame.color = HeroCommonFunctions.IconFrameColor[pbitem.Quality - 1];
                        icon.atlas = propAltas;
                        icon.spriteName = pbitem.Icon.ToString();
                        nameLabel.text = pbitem.Name;
                    }
                    break;
                case 11:
                    PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(rewardID);
                    icon_frame.color = HeroCommonFunctions.IconFrameColor[equipItem.Quality - 1];
                    icon.atlas = equipAltas;
                    icon.spriteName = equipItem.Icon.ToString();
                    nameLabel.text = equipItem.Name;
                    break;
                case 13:
                    PBSkillItem skillItem = GetExcelLocalStruct.GetSkillItem(rewardID);
                    icon_frame.color = HeroCommonFunctions.IconFrameColor[skillItem.Type - 1];
                    icon.atlas = skillAltas;
                    icon.spriteName = skillItem.Icon.ToString();
                    nameLabel.text = skillItem.Name;
                    break;
                case 14:
                    PBItemProperty equipProp = GetExcelLocalStruct.GetPBItemProperty(rewardID);
                    icon_frame.color = HeroCommonFunctions.IconFrameColor[equipProp.Quality - 1];
                    icon.atlas = propAltas;
                    icon.spriteName = equipProp.Icon.ToString();
                    nameLabel.text = equipProp.Name;
                    break;
            }
        }
    }

    /// <summary>
    /// 处理按钮事件.
    /// </summary>
    /// <param name="btn">按钮.</param>
    void handleBtnEvent(GameObject btn)
    {
        // Set while a request is pending or while the spin and reward popup are running, so rapid
        // clicks cannot send a second request.
        if (isSendMessage)
        {
            return;
        }
        switch (btn.name)
        {
            case "Return":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                //返回并关闭本界面
                if (GetExcelLocalStruct.currrentMainObject != null)
                {
                    GetExcelLocalStruct.currrentMainObject.SetActive(true);
                }
                else
                {
                    GameObject root = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                    if (root.GetComponent<HeroPageControl>() == null)
                    {
                        root.AddComponent<HeroPageControl>();
                    }
                    else if(!root.GetComponent<HeroPageControl>().enabled)
                    { 
                        root.GetComponent<HeroPageControl>().enabled = true;
                    }
                }
                // Destroyed immediately, so nothing after this should touch this page's objects.
                DestroyImmediate(gameObject);
                break;
            case "DayBtn":
                if (lastAchievePage != null)
                {
                    lastAchievePage.GetComponent<AchievePageControl>().currentpageName = "day";
                    lastAchievePage.GetComponent<AchievePageControl>().isSignPageFrome = true;
                    lastAchievePage.SetActive(true);
                    DestroyImmediate(gameObject);
                }
                else
                {
                    // The tab name is kept for onMessageSuccessCallback, which opens the
                    // achievement page once the list arrives.
                    isAchieveDay = "day";
                    LoadNetWork();
                    isSendMessage = true;
                    GameManager.Instance.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST);
                }
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                break;
            case "AchieveBtn":
                if (lastAchievePage != null)
                {
                    lastAchievePage.GetComponent<AchievePageControl>().currentpageName = "noDay";
                    lastAchievePage.GetComponent<AchievePageControl>().isSignPageFrome = true;
                    lastAchievePage.SetActive(true);
                    DestroyImmediate(gameObject);
                }
                else
                {
                    isAchieveDay = "noDay";
                    LoadNetWork();
                    isSendMessage = true;
                    GameManager.Instance.NetworkManager.SendAchieveOp(CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ, 0, CS_MSGID.CS_REQ_MSGID_QUEST);
                }
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                break;
            case "ActivityBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                break;
            case "SignBtn":
                // Only sends when not yet signed today; otherwise it just plays the other click
                // sound.
                if (SignInstruct.isSignIn == 0)
                {
                    currentBtnDay = SignInstruct.NowsignNum +1;
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);         
                    isSendMessage = true;
                    GameManager.Instance.NetworkManager.SendSignInOp(CS_CMD.CS_REQ_CMD_SIGN_IN_RECORD);      
                }
                else
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
                break;                
            default:
                break;
        }
    }

    void ReSetDayBtn()
    {
    }
    bool isGetReward;

    /// <summary>
    /// pos is the 1-based slot chosen by the server. Today's reward is read at the old NowsignNum,
    /// before the counter is raised below.
    /// </summary>
    void handleSignInMessage(int pos)
    {
        currPos0 = pos;

        int rewardid = SignInstruct.AllDaysInfo[SignInstruct.NowsignNum].onedayInfo[pos-1].itemID;
        int rewardnum = SignInstruct.AllDaysInfo[SignInstruct.NowsignNum].onedayInfo[pos - 1].itemNum;
        // The coroutine's first pass only waits, so it reads isGetReward and rewardID after the
        // rest of this method has set them.
        StartCoroutine(circle(pos, rewardid, rewardnum));
        // The bonus is earned once the streak reaches the next unclaimed tier: NowsignNum 2 with
        // FirstSignNum 2 grants it and raises FirstSignNum to 3, while NowsignNum 1 does not.
        if (SignInstruct.NowsignNum < SignInstruct.FirstSignNum)
        {
            isGetReward = false;
        }
        else
        {
            isGetReward = true;
        }
        if (isGetReward)
        {
            SignInstruct.FirstSignNum++;
        } 
        SignInstruct.NowsignNum++;
        SignInstruct.isSignIn = 1;
        // The cycle is five days; after day five the counter wraps to 0 while isSignIn stays 1.
        if (SignInstruct.NowsignNum >= 5)
        {
            SignInstruct.NowsignNum = 0;
        }
        // Rewards are added locally right away, before the spin animation finishes.
        TeatureOpenUIControl.AddRewardToLocal(rewardid, rewardnum);
        if (isGetReward)
        {
            TeatureOpenUIControl.AddRewardToLocal(rewardID, rewardNum);
        }
        (SignInBtn.transform.FindChild("Background").GetComponent<UISprite>()).spriteName = signbtnNoActive;
        currentBtnDay = SignInstruct.NowsignNum;
    }


    /// <summary>
    /// Lights list slot i and clears the one before it, wrapping so slot 0 clears slot 5. At i = 5
    /// it returns -1, so the caller's loop increment restarts at 0 and the ring keeps turning.
    /// </summary>
    int SetCircleNews(int i)
    {
        if (i == 0)
        {
            RewardItemsParent[i].transform.FindChild("statePic").gameObject.SetActive(true);
            RewardItemsParent[5].transform.FindChild("statePic").gameObject.SetActive(false);
        }
        else
        {
            RewardItemsParent[i].transform.FindChild("statePic").gameObject.SetActive(true);
            RewardItemsParent[i - 1].transform.FindChild("statePic").gameObject.SetActive(false);
            if (i == 5)
            {
                i = -1;
            }
        }
        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.choujiang1);
        return i;
    }

    /// <summary>
    /// Step counter shared by the spin; it is reset to 0 when a spin ends, ready for the next one.
    /// </summary>
    private int timeout;
    void ShowGet(int signid,int singnum ,int rewardid,int rewardnum)
    {
        GameObject thisPrefab = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/SignIn/signReward", "signReward");
        SigninGetShowControl control = thisPrefab.GetComponent<SigninGetShowControl>();
        control.initValues(rewardid, rewardnum, signid, singnum ,this);
    }
    IEnumerator circle(int pos ,int signid, int signnum)
    {       
        // Each step lights list index timeout % 6. For pos 2 the limit is 20, so the last step is
        // timeout 19, index 1; for pos 6 the limit is 22, last index 21 % 6 = 3, which after the
        // swap is grid slot 5.
        while (true)
        {
            for (int i = 0; i < RewardItemsParent.Count; i++)
            {
                // The spin ends after three full laps of six and the steps to slot pos - 1, whose
                // list index is swapped for slots 3 and 5 (pos 4 and 6).
                if (timeout >= (18 + (pos == 4 ? 6 : (pos == 6 ? 4 : pos))))
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.qiandao);
                    timeout = 0;
                    // Captured before SetFirstSigninInfo overwrites rewardID and rewardNum with
                    // the next tier's bonus.
                    int rewardid = rewardID;
                    int rewardnum = rewardNum;
                    yield return new WaitForSeconds(0.2f);
                    SetFirstSigninInfo();
                    // After the wrap to 0 the finished day is the fifth, so day index 4 is
                    // rebuilt; otherwise the day just signed is NowsignNum - 1.
                    if (SignInstruct.NowsignNum != 0)
                    {
                        CreateRewardList(SignInstruct.NowsignNum - 1);
                        signDaysLable.text = "[D2FF00]" + SignInstruct.NowsignNum.ToString() + "[-][3DFED2]/5";
                    }
                    else
                    {
                        CreateRewardList(4);
                        signDaysLable.text = "[D2FF00]5[-][3DFED2]/5";
                    }
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.choujiang2);
                    // Without an earned bonus the popup gets 0 for the bonus ID, which hides its
                    // second slot.
                    if (isGetReward)
                    {
                        ShowGet(signid, signnum, rewardid, rewardnum);
                    }
                    else
                    {
                        ShowGet(signid, signnum, 0, 0);
                    }
                    
                    yield break;
                }
                // Steps 0-5 wait 0.1 s, steps 6-17 wait 0.05 s and steps 18-23 wait 0.1 s again,
                // so the spin speeds up and then slows down before it stops.
                if (timeout / 6 == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    i = SetCircleNews(i);
                    timeout++;
                }
                else if (timeout / 6 == 1 || timeout / 6 == 2)
                {
                    yield return new WaitForSeconds(0.05f);
                    i = SetCircleNews(i);
                    timeout++;
                }
                else if (timeout / 6 == 3)
                {
                    yield return new WaitForSeconds(0.1f);
                    i = SetCircleNews(i);
                    timeout++;
                }
                else
                {
                    timeout++;
                }

                // Yields one more frame after every step, in addition to the timed wait.
                yield return 0;
            }
        }
        
    }
  
    /// <summary>
    /// 消息成功回调.
    /// </summary>
    /// <param name="name">消息名.</param>
    /// <param name="packet">返回包.</param>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SIGNIN_RECORD:
                // The server's slot position starts the spin; isSendMessage stays set until the
                // reward popup is closed.
                handleSignInMessage(packet.body.signinpos.pos);
                break;
            case NET_MSG_NAME.ACHIEVE_LISTINFO:
                // The list is stored before the achievement page is loaded, and isAchieveDay
                // selects which tab it opens.
                DoinjPageHelp.GetAchieveList(packet);
                isSendMessage = false;
                GameObject achieveParent = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/AchievePage","AchievePage");
                AchievePageControl achievePageControl = achieveParent.GetComponent<AchievePageControl>();
                achievePageControl.currentpageName = isAchieveDay;
                Destroy(gameObject);
                break;
            default:
                Debug.Log("SIGNIN_RECORD ERROR");
                break;
        }    
    }

    /// <summary>
    /// 消息失败回调.
    /// </summary>
    /// <param name="name">消息名.</param>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        Debug.Log(name+"  Fail ");
        // Clearing the lock on any failure lets the player press the buttons again.
        isSendMessage = false;
    }

}
