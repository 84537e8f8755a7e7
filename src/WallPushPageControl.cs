/*
 * Shows the page that appears after a monument achievement and asks the player for a short message
 * to put on the achievement wall. initData supplies the quest id and the wall page before Start,
 * which reads both to fill in the text and colors. OK sends the filtered text with
 * SendAchieveWallInfo; on success the form is hidden, the quest's setTimes is raised, and an
 * animated achievement card with the new text is built under this page. After 1.5 seconds the
 * quest id is taken out of GetExcelLocalStruct.WallPushNum. If no ids remain, the wall page shows
 * its push item with the text; otherwise this page and the wall page are destroyed and
 * NetworkHandle is asked to create the next push page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameData;
using lolprotocol;
public class WallPushPageControl : GameBehaviour
{
    string commonpath = "WallPushPage/contentCase/back/";

    public RuntimeAnimatorController  animatorControl;
    /// <summary>
    /// Quest id of the achievement being announced; it picks the achievement name, the request
    /// target, the wall entry to update and the key removed from WallPushNum.
    /// </summary>
    int newQuestid;
    public int colorIndex;
    UIInput startInput;
    UILabel nameLable;
    string value = string.Empty;
    /// <summary>
    /// Blocks further OK clicks while a request is pending; both server callbacks clear it.
    /// </summary>
    bool issendMessage=false;
    /// <summary>
    /// The form part of the page, hidden on success so that only the animated card stays visible.
    /// </summary>
    GameObject currentTipsPage;
    /// <summary>
    /// The card built on success; WaitThree turns off its Animator before revealing the wall page's
    /// push item.
    /// </summary>
    GameObject achieveItem;

    AchieveWallPageControl wallPage;
    // Use this for initialization
    void Start()
    {
        currentTipsPage = GameObject.Find("WallPushPage/contentCase");
        startInput = GameObject.Find(commonpath + "centerBack/input").GetComponent<UIInput>();
        nameLable = GameObject.Find(commonpath + "lableInstro").GetComponent<UILabel>();
        SetPushPageMessage();
        GameObject btn = GameObject.Find("WallPushPage/contentCase/OK");
        // The push page always uses color index 1 from the wall page's tables, for both the button
        // here and the background in SetPushPageMessage.
        btn.transform.FindChild("Background").GetComponent<UISprite>().color = wallPage.changeBtnBack[1];
        UIEventListener.Get(btn).onClick = HandleBtnEvent;
    }

    void OnDestroy() { 
        
        Debug.Log( "Clear unused asset" ); 
        ClearAll();
        Resources.UnloadUnusedAssets();
    }


    void ClearAll()
    {	
		animatorControl = null;
		startInput = null;
		nameLable = null;
		currentTipsPage = null;
		achieveItem = null;
		wallPage = null;
    }
    void SetPushPageMessage()
    {
        PBAchievementProperty curAchieveProperty = GetExcelLocalStruct.GetAchieveProperty(newQuestid);
        nameLable.text = "恭喜您达成纪念碑成就：[ED6464]" + curAchieveProperty.Name + "[-]请在下方留下您的感言（20字以内）";
        GameObject.Find(commonpath).GetComponent<UISprite>().color = wallPage.wallColor[1];
    }
    /// <summary>
    /// Must be called before Start, because Start uses wallPage for colors and newQuestid for the
    /// achievement name.
    /// </summary>
    public void initData(int questid, AchieveWallPageControl page)
    {
        newQuestid = questid;
        wallPage = page;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void HandleBtnEvent(GameObject btn)
    {
        if (!issendMessage)
        {
            switch (btn.name)
            {
                case "OK":
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.dianji1);
                    value = CommonFunctionControl.ReplaceSpecialCharacter(startInput.value);
                    if (value == string.Empty)
                    {
                        GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                        go.GetComponent<UIPanel>().depth = 105;
                        go.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "请输入您的感言";
                        // In BattleScene the tip is moved to the NGUI layer before it destroys
                        // itself after one second.
                        if (Application.loadedLevelName == "BattleScene")
                        {
                            GetExcelLocalStruct.SetLayer(go, LayerMask.NameToLayer("NGUI"));
                        }
                        Destroy(go, 1f);
                    }
                    else
                    {
                        // The flag is set before sending, so a second click in the same frame
                        // sends nothing.
                        issendMessage = true;
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendAchieveWallInfo(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ, newQuestid, CS_MSGID.CS_REQ_MSGID_SG, value);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Instantiates the achievement card prefab, starts its Animator with animatorControl, and
    /// centers it under this page at 1.5 times scale.
    /// </summary>
    GameObject GetnewAchievewall(AchieveWallStruct structachieve)
    {
        GameObject _item = Instantiate(Resources.Load("Prefabs/Achieve/achieveItem") as GameObject) as GameObject;
        _item.GetComponent<Animator>().enabled = true;
        _item.GetComponent<Animator>().runtimeAnimatorController = animatorControl;
        _item.transform.parent = transform;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one * 1.5f;
        SetAchieveItemInfo(_item, structachieve);
        if (Application.loadedLevelName != "BattleScene")
        {
            GetExcelLocalStruct.SetLayer(_item, LayerMask.NameToLayer("Player"));
        }
        return _item;
    }
    
    /// <summary>
    /// The loop only ever reaches one pass, since every branch destroys this GameObject, which also
    /// stops the coroutine.
    /// </summary>
    IEnumerator WaitThree(AchieveWallStruct wallstruct)
    {
        while (true)
        {
            yield return new WaitForSeconds(1.5f);
            // Each finished push takes its quest id out of the shared WallPushNum collection, and
            // whatever is left there decides the branch below.
            GetExcelLocalStruct.WallPushNum.Remove(newQuestid);
            if (GetExcelLocalStruct.WallPushNum.Count <= 0)
            {
                if (gameObject != null)
                {
                    // With nothing left to push, the wall page gets the new text on its push item
                    // and is marked as pushed, and its scroll bar is set to 1.
                    achieveItem.GetComponent<Animator>().enabled = false;
                    wallPage.isPush = true;
                    wallPage.wallPushItem.GetComponent<BoxCollider>().enabled = true;
                    wallPage.wallPushItem.transform.FindChild("usertxt").GetComponent<UILabel>().text = value;
                    wallPage.gameObject.transform.FindChild("FramePanel/Frame/Scroll Bar").GetComponent<UIScrollBar>().value = 1f;
                    wallPage.wallPushItem.SetActive(true);
                    Destroy(gameObject);
                }
            }
                else
                {
                    // When other pushes are still waiting, both this page and the wall page are
                    // removed and NetworkHandle builds the next push page.
                    Destroy(gameObject);
                    Destroy(wallPage.gameObject);
                    GameObject.Find("GameManager").GetComponent<NetworkHandle>().creatPushPage();
                }                       
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.ACHIEVECHANGE_MESSAGE:
                currentTipsPage.SetActive(false);
                foreach (AchieveWallStruct tempstruct in GameManager.Instance.AchieveWall.achieveWall)
                {
                    // Only the first entry with this quest id is changed and animated; if none
                    // matches, no card is made and WaitThree never starts.
                    if (tempstruct.questid == newQuestid)
                    {
                        tempstruct. setTimes++;
                        achieveItem = GetnewAchievewall(tempstruct);
						StartCoroutine(WaitThree(tempstruct));
                        break;
                    }
                }
               
                issendMessage = false;
                break;
            default:
                Debug.LogError("there is no netMsgName");
                break;
        }
    }
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // Any failure, whatever its name, lets the player press OK again.
        issendMessage = false;
    }

    /// <summary>
    /// Fills a card from an entry, using itemColor as the index into the wall page's fontColors,
    /// wallColor, iconstring and changeBtnBack arrays, so it must lie within all four.
    /// </summary>
    void SetAchieveItemInfo(GameObject item, AchieveWallStruct achieveStruct)
    {
        PBAchievementProperty curAchieveProperty = GetExcelLocalStruct.GetAchieveProperty(achieveStruct.questid);

        int quality = achieveStruct.itemColor;

        UILabel usertxt = item.transform.FindChild("usertxt").GetComponent<UILabel>();
        // The text shown is this page's filtered input, not the entry's stored text.
        usertxt.text = value;
        usertxt.color = HeroCommonFunctions.GetColorByV4(wallPage.fontColors[quality]);

        item.transform.FindChild("wallBack").GetComponent<UISprite>().color = wallPage.wallColor[quality];

        UILabel achieveName = item.transform.FindChild("achieveName").GetComponent<UILabel>();
        achieveName.text = curAchieveProperty.Txt;
        achieveName.color = HeroCommonFunctions.GetColorByV4(wallPage.fontColors[quality]);

        UILabel itemName = item.transform.FindChild("itemname").GetComponent<UILabel>();
        itemName.text = curAchieveProperty.Name;

        UISprite qualityicon = item.transform.FindChild("qualityIcon").GetComponent<UISprite>();
        qualityicon.spriteName = wallPage.iconstring[quality];


        GameObject changebtn = item.transform.FindChild("ChangeBtn").gameObject;
        UISprite btnback = changebtn.transform.FindChild("Background").GetComponent<UISprite>();
        btnback.color = wallPage.changeBtnBack[quality];
        // The change button's background, label and collider are all turned off, so the card can't
        // be clicked or edited while it plays.
        btnback.enabled = false;
        UILabel btnChangeTxt = changebtn.transform.FindChild("Label").GetComponent<UILabel>();
        btnChangeTxt.enabled = false;
        changebtn.GetComponent<BoxCollider>().enabled = false;
        UILabel pusher = item.transform.FindChild("UserName").GetComponent<UILabel>();
        pusher.text = "—— " + GameManager.Instance.UserInfo.name;
       
        pusher.color = wallPage.fontColors[quality];
    }
}
