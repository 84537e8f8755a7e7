/*
 * Lets the player replace the message on an achievement-wall entry, charging diamonds after the
 * first setting. The caller hands over the entry and the wall page through initData before Start
 * runs, and Start prices the change from the entry's setTimes. Pressing OK with a free change
 * sends the request straight away; a paid change opens a prompt box that carries the text, quest
 * id and price. When the server confirms, the success callback charges the player, writes the new
 * text into the matching GameManager wall entry, and tells the wall page to refresh.
 */
using UnityEngine;
using GameData;
using lolprotocol;

public class MessageChangePageControl : GameBehaviour
{
    string commonPath = "MessageCase/contentCase/";
    int questID = 0;
    public AchieveWallPageControl achieveWallPage;
    /// <summary>
    /// The wall entry being edited, replaced by initData; its setTimes sets the price, and the
    /// success callback looks for it in the global wall list.
    /// </summary>
    AchieveWallStruct achieveStruct = new AchieveWallStruct();
    UIInput messInput;
    string value = string.Empty;
    /// <summary>
    /// Diamonds this change costs, fixed once in Start and also used to credit wishPoint on
    /// success.
    /// </summary>
    int CostValue;
    GameObject okBtn;
    GameObject canelBtn;
    GameObject costpage;
    /// <summary>
    /// Set while a free request is pending so repeated clicks send nothing more; both server
    /// callbacks clear it.
    /// </summary>
    bool isSendMessage = false;
    public GameObject darkPage;

    bool ispush = false;

    void Start()
    {
		CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
        darkPage = GameObject.Find("WallDarkPanel");
        // Price grows as powers of 5 and is capped at 1000: setTimes 1 gives 5, 3 gives 125, 4
        // gives 625, and 5 gives 3125, which is capped to 1000.
        if (achieveStruct.setTimes == 0)
        {
            CostValue = 0;
        }
        else
        {
            CostValue =(int)Mathf.Pow(5,achieveStruct.setTimes);
            if (CostValue > 1000)
            {
                CostValue = 1000;
            }
        }
        messInput = GameObject.Find(commonPath + "back/centerBack/input").GetComponent<UIInput>();
        okBtn = GameObject.Find(commonPath + "OK");
        canelBtn = GameObject.Find(commonPath + "Canel");
        UIEventListener.Get(okBtn).onClick = HandleBtnEvent;
        UIEventListener.Get(canelBtn).onClick = HandleBtnEvent;
    }

    /// <summary>
    /// Nulling the references in ClearAll first means objects held only by this page are no longer
    /// kept alive when unused assets are unloaded.
    /// </summary>
    void OnDestroy() { 
        
        Debug.Log( "Clear unused asset" ); 
        ClearAll();
        Resources.UnloadUnusedAssets();
    }



    void ClearAll()
    {	
        achieveStruct = null;
		achieveWallPage = null;
		messInput = null;
		okBtn = null;
		canelBtn = null;
		costpage = null;
        darkPage = null;



    }



    /// <summary>
    /// Must be called before Start, because Start reads achieveStruct to price the change.
    /// </summary>
    public void initData(int id, AchieveWallStruct achieve,AchieveWallPageControl achievePage,bool push)
    {
        questID = id;
        achieveStruct = achieve;
        achieveWallPage = achievePage;
        ispush = push;
    }

    /// <summary>
    /// Turns off clicks on the input and both buttons while the paid-change prompt box is open, so
    /// this page can't send a second time underneath it.
    /// </summary>
    public void SetBoxCollider(bool active)
    {
        messInput.transform.GetComponent<BoxCollider>().enabled = active;
        okBtn.GetComponent<BoxCollider>().enabled = active;
        canelBtn.GetComponent<BoxCollider>().enabled = active;
    }

    void HandleBtnEvent(GameObject btn)
    {
        if (!isSendMessage)
        {
            switch (btn.name)
            {
                case "OK":
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.dianji1);
                    // The input is filtered through ReplaceSpecialCharacter first, and the
                    // emptiness test below uses the filtered text.
                    value = CommonFunctionControl.ReplaceSpecialCharacter(messInput.value);
                    if (value != string.Empty)
                    {
                        // A free change is sent from here and locks the page with isSendMessage
                        // until a callback answers.
                        if (CostValue == 0)
                        {
                            LoadNetWork();
                            GameManager.Instance.NetworkManager.SendAchieveWallInfo(CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ, questID, CS_MSGID.CS_REQ_MSGID_SG, value);
                            isSendMessage = true;
                        }
                        else
                        {
                            string cost = CostValue.ToString();                                      
                            // A paid change sends nothing from this page; the prompt box gets the
                            // text, quest id, price and wall page it needs, and this page's clicks
                            // are switched off instead.
                            var pb = LoadPrefab ("Prefabs/HeroPage/PromptBox", GameObject.Find ("UI Root/Camera").transform).GetComponent<PromptBoxPageControl> ();
                            // The layer is changed only outside BattleScene and only when the page
                            // was opened from the push flow.
                            if (Application.loadedLevelName != "BattleScene" && ispush == true) {
                                GetExcelLocalStruct.SetLayer (pb.gameObject, LayerMask.NameToLayer ("Player"));
                            }
                            pb.SetPromptBoxContent ("更换留言需要" + cost + "钻石，是否确认？");
                            pb.lastPage = this.gameObject;
                            pb.name = "ChangeTXT";
                            pb.needGemNum = CostValue;
                            pb.changetxt = value;
                            pb.questID = questID;
                            pb.achievewallPage = achieveWallPage;
                            SetBoxCollider (false);
                        }
                        
                        
                    }
                    else 
                    {
                        // Empty text shows a tip window at panel depth 105 that destroys itself
                        // after one second.
                        GameObject go = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                        go.GetComponent<UIPanel>().depth = 105;
                        go.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "请输入您的感言";
                        Destroy(go, 1f);
                    }
                    break;
                case "Canel":
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.dianji1);
                    // Destroy takes effect at the end of the frame, so the next line still runs
                    // and frees the wall page to open another change page.
                    Destroy(gameObject);
                    achieveWallPage.isSendMesage = false;
                    break;
            }
        }
    }
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.ACHIEVECHANGE_MESSAGE:
                // The paid price is taken from diamonds and added to wishPoint; for a free change
                // CostValue is 0 and both stay the same.
                GameManager.Instance.UserInfo.diamond -= CostValue;
                GameManager.Instance.UserInfo.wishPoint += CostValue;
                // Updates only the first global entry that compares equal to achieveStruct,
                // setting the player's name as author and counting one more change.
                foreach(AchieveWallStruct wallList in GameManager.Instance.AchieveWall.achieveWall){
                    if(wallList == achieveStruct){
                        wallList.txt = value;
                        wallList.name = GameManager.Instance.UserInfo.name;
                        wallList.setTimes++;
                        break;
                    }
                }
                isSendMessage = false;
                Destroy(gameObject);
                // costpage is destroyed only when a price was charged.
                if (CostValue != 0)
                {
                    Destroy(costpage);
                }
                achieveWallPage.ChangeMessageByCost(value);
                break;
            default:
                Debug.LogError("there is no netMsgName");
                break;
        }

    }
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {


            // Only a failure of this request frees the page for another try; other failures leave
            // the flag as it is.
            case NET_MSG_NAME.ACHIEVECHANGE_MESSAGE:
                isSendMessage = false;
                break;
        }

    }
}
