/*
 * Drives a panel with two time-slot labels and a claim button for a midday and an evening reward.
 * Awake resolves the labels, the button sprite and the parent activity page by absolute scene
 * path. Start fills the panel from the local clock and the user's eatstate, and wires the button.
 * Update redraws whenever a shared flag is raised, and a click sends a request only while the
 * button shows its active sprite. The success callback clears eatstate, redraws and rebuilds the
 * activity list, and OnDestroy drops the cached references and unloads unused assets.
 */
using UnityEngine;
using lolprotocol;
using System;
using Common.Audio;
using XTool;
public class DrinkFrameControl : GameBehaviour
{
    private ActivityPageControl myControl;

    private UILabel describeLabel1;
    private UILabel describeLabel2;
    private UISprite drinkSprite;
    private GameManager myGameManager;

    private string drink_btn_path = "DrinkFrame(Clone)/Frame/Drink";
    private string describe1_path = "DrinkFrame(Clone)/Describe/Describe1";

    private string describe2_path = "DrinkFrame(Clone)/Describe/Describe2";

    // Use this for initialization

    void Awake()
    {
        // GameObject.Find returns null when a path is absent, so each GetComponent call here
        // throws unless the panel hierarchy and the activity panel are already in the scene.
        describeLabel1 = GameObject.Find(describe1_path).GetComponent<UILabel>();
        describeLabel2 = GameObject.Find(describe2_path).GetComponent<UILabel>();
        drinkSprite = GameObject.Find(drink_btn_path).GetComponentInChildren<UISprite>();
        myControl = GameObject.Find("ActivityPanel(Clone)").GetComponent<ActivityPageControl>();
        InitGameManager(GameManager.Instance);
    }

    void Start()
    {
        ControlDrinkMessage();
        if (GameObject.Find(drink_btn_path) != null)
        {
            GameObject drinkbutton = GameObject.Find(drink_btn_path);
            UIEventListener.Get(drinkbutton).onClick = ClickButtonEffect;
        }

    }

    // init game manager instance
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        myControl = null;
        describeLabel1 = null;
        describeLabel2 = null;
        drinkSprite = null;
        myGameManager = null;
    }

    /// <summary>
    /// Maps the local hour to label and button states. Before 12 both slots read not yet; at 12 the
    /// midday slot is open; from 13 to 17 midday is past and evening is not yet; at 18 the evening
    /// slot is open; from 19 both are past. The button turns active only in hour 12 or 18 with
    /// eatstate 1. For example, at 18:40 with eatstate 0 the evening label reads claimed and the
    /// button stays grey.
    /// </summary>
    private void ControlDrinkMessage()
    {
        DateTime nowTime = DateTime.Now;
        if (nowTime.Hour < 12)
        {
            setDescribe1Message(myGameManager.UserInfo.eatstate, true, false);
            setDescribe2Message(myGameManager.UserInfo.eatstate, true, false);
            setDrinkButtonMessage(false);
        }
        else if (nowTime.Hour == 12)
        {
            setDescribe1Message(myGameManager.UserInfo.eatstate, false, false);
            setDescribe2Message(myGameManager.UserInfo.eatstate, true, false);
            if (myGameManager.UserInfo.eatstate == 1)
            {
                setDrinkButtonMessage(true);
            }
            else
            {
                setDrinkButtonMessage(false);
            }
        }
        else if (nowTime.Hour > 12 && nowTime.Hour < 18)
        {
            setDescribe1Message(myGameManager.UserInfo.eatstate, false, true);
            setDescribe2Message(myGameManager.UserInfo.eatstate, true, false);
            setDrinkButtonMessage(false);
        }
        else if (nowTime.Hour == 18)
        {

            setDescribe1Message(myGameManager.UserInfo.eatstate, false, true);
            setDescribe2Message(myGameManager.UserInfo.eatstate, false, false);
            if (myGameManager.UserInfo.eatstate == 1)
            {
                setDrinkButtonMessage(true);
            }
            else
            {
                setDrinkButtonMessage(false);
            }
        }
        else
        {
            setDescribe1Message(myGameManager.UserInfo.eatstate, false, true);
            setDescribe2Message(myGameManager.UserInfo.eatstate, false, true);
            setDrinkButtonMessage(false);
        }
    }

    void Update()
    {
        // Clearing the shared flag after the redraw means each raise of the flag refreshes the
        // panel once.
        if (CommonFunctionControl.isChangeDrink)//判断时间是否改变
        {
            ControlDrinkMessage();
            CommonFunctionControl.isChangeDrink = false;
        }
    }

    private void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;

        switch (ButtonName)
        {
            case "Drink":
                // The sprite name doubles as the claimable state set by setDrinkButtonMessage, so
                // a click on the grey sprite only plays the other sound and sends nothing.
                if (drinkSprite.spriteName == "rune land_btn_cai")
                {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    LoadNetWork();
                    myGameManager.NetworkManager.SendAddCoinsAddDrinkmReq(CS_CMD.CS_REQ_CMD_EAT_ADD_HP_REQ);

                }
                else {
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);//当按钮不可用时播放的声音
                }
                break;
            default:
                break;
        }

    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            // Marks the reward claimed and redraws, which greys the button at every hour. It then
            // clears the has-activity mark of activity entry 5, re-sorts and recreates the
            // activity list, and reselects entry 5.
            case NET_MSG_NAME.DRINK_ADDLIFT:
                myGameManager.AudioManager.PlaySoundEffect(AudioName.yinpin);
                myGameManager.UserInfo.eatstate = 0; //判断是否可以下餐品
                ControlDrinkMessage();
                GetExcelLocalStruct.GetAcitivityStruct(5).isHasActivity = 0;
                myControl.activityListAfterRank = myControl.SortActivity(myGameManager.ActivityList);
                myControl.CreateActivityItem(myControl.activityListAfterRank);
                myControl.ClickTheActivityButton(5, true);//更新显示活动列表
                // The task counter rises only when the previously shown page is the one named
                // AchievePage.
                if (myControl.lastpage != null && myControl.lastpage.name == "AchievePage")
                {
                    GetExcelLocalStruct.taskAddNum++;
                }
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            // A failed request leaves eatstate, the labels and the button as they were, so the
            // button can still be clicked.
            case NET_MSG_NAME.DRINK_ADDLIFT:

                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    // setting the drink button message
    private void setDrinkButtonMessage(bool isClick)
    {
        if (isClick)
        {
            drinkSprite.spriteName = "rune land_btn_cai";
        }
        else
        {
            drinkSprite.spriteName = "rune land_btn_hui"; ;
        }
    }

    /// <summary>
    /// Picks the midday label text from the two flags, which ControlDrinkMessage never passes both
    /// true. With both flags false the text depends on gainState: 1 gives the claimable text in the
    /// first colour tag and 0 the claimed text. Any other value matches no branch, and the label
    /// keeps its previous text.
    /// </summary>
    private void setDescribe1Message(int gainState, bool lessTime, bool passTime)
    {
        if (lessTime && !passTime)
        {
            describeLabel1.text = "[AEAEAE]" + "中午12:00-13:00" + ToSBC(" ") + "时间未到";
        }
        else if (!lessTime && !passTime && gainState == 1)
        {
            describeLabel1.text = "[05B409]" + "中午12:00-13:00" + ToSBC(" ") + "可领取";
        }
        else if (!lessTime && !passTime && gainState == 0)
        {
            describeLabel1.text = "[AEAEAE]" + "中午12:00-13:00" + ToSBC(" ") + "已领取";
        }
        else if (!lessTime && passTime)
        {
            describeLabel1.text = "[AEAEAE]" + "中午12:00-13:00" + ToSBC(" ") + "已过时间";
        }
    }

    /// <summary>
    /// Same rules as setDescribe1Message, applied to the evening slot label.
    /// </summary>
    private void setDescribe2Message(int gainState, bool lessTime, bool passTime)
    {
        if (lessTime && !passTime)
        {
            describeLabel2.text = "[AEAEAE]" + "晚上18:00-19:00" + ToSBC(" ") + "时间未到";
        }
        else if (!lessTime && !passTime && gainState == 1)
        {
            describeLabel2.text = "[05B409]" + "晚上18:00-19:00" + ToSBC(" ") + "可领取";
        }
        else if (!lessTime && !passTime && gainState == 0)
        {
            describeLabel2.text = "[AEAEAE]" + "晚上18:00-19:00" + ToSBC(" ") + "已领取";
        }
        else if (!lessTime && passTime)
        {
            describeLabel2.text = "[AEAEAE]" + "晚上18:00-19:00" + ToSBC(" ") + "已过时间";
        }
    }
}
