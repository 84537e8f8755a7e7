/*
 * Runs the grade boss page. Awake caches labels and a sprite found by absolute paths starting at
 * "GradeBossPanel(Clone)", so the page only works when instantiated under that name. It also hooks
 * the Return and reward buttons. OnEnable recounts the stages and refreshes the stamina label. A
 * bout item's click calls setBoutOtherMessage, which fills the detail labels and stores costLift,
 * propContain and propId for later use. When the start-battle message succeeds, the page deducts
 * costLift from stamina and starts a BattleManager on the GameManager object.
 */
using UnityEngine;

public class GradeBossPageControl : GameBehaviour {

    private GameObject scrollview;
    public GameObject ActivityPage;//活动页面
    /// <summary>
    /// Starts at 0 and is set only by setBoutOtherMessage, so a battle started with no stage
    /// selected deducts nothing.
    /// </summary>
    private int costLift;//挑战需要消耗的体力
    private int canBattleBoutNum;//已解锁的关卡数
    private int bountNum_total;//关卡总数
    private UIScrollBar scrollBar;//滑动条

    string power_path = "GradeBossPanel(Clone)/FramePanel/Frame/PowerLabel";//玩家体力路径

    /// <summary>
    /// Reward bag item ID passed to GiftShowPage together with propContain. Both keep their
    /// defaults until setBoutOtherMessage finds a matching item.
    /// </summary>
    private int propId;

    string return_btn_path = "GradeBossPanel(Clone)/FramePanel/Frame/Return";
    string scrollView_path = "GradeBossPanel(Clone)/FramePanel/Frame/Scroll View";
    string scrollBar_path = "GradeBossPanel(Clone)/FramePanel/Frame/Scroll Bar";
    string battlePower_path = "GradeBossPanel(Clone)/FramePanel/Frame/Battle";
    string type_path = "GradeBossPanel(Clone)/FramePanel/Frame/Type";
    string grade_path = "GradeBossPanel(Clone)/FramePanel/Frame/Grade";
    string life_path = "GradeBossPanel(Clone)/FramePanel/Frame/Life";
    string describe_path = "GradeBossPanel(Clone)/FramePanel/Frame/Describe";
    string reward_path = "GradeBossPanel(Clone)/FramePanel/Frame/Reward/Item";

    private UILabel describeLabel;
    private UILabel typeLabel;
    private UILabel battlePowerLabel;
    private UILabel gradeLabel;
    private UILabel costLifeLabel;
    private UILabel playerLifeLabel;
    private UILabel giftnameLabel;
    private UISprite rewardSprite;

    //引用代码：
    private GameManager myGameManager;

    private string propContain = string.Empty;


    void Awake()
    {
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.LevelBoss);

        InitGameManager(GameManager.Instance);

        if (GameObject.Find(return_btn_path) != null)
        {
            GameObject return_btn = GameObject.Find(return_btn_path);
            UIEventListener.Get(return_btn).onClick = ClickButtonEffect;
        }

        // Reward item clicks go through the same handler as Return, which switches on the object
        // name "Item".
        UIEventListener.Get(GameObject.Find(reward_path)).onClick = ClickButtonEffect;

        scrollview = GameObject.Find(scrollView_path);
        scrollBar = GameObject.Find(scrollBar_path).GetComponent<UIScrollBar>();

        describeLabel = GameObject.Find(describe_path).GetComponent<UILabel>();
        typeLabel = GameObject.Find(type_path).GetComponent<UILabel>();
        battlePowerLabel = GameObject.Find(battlePower_path).GetComponent<UILabel>();
        gradeLabel = GameObject.Find(grade_path).GetComponent<UILabel>();
        costLifeLabel = GameObject.Find(life_path).GetComponent<UILabel>();
        playerLifeLabel = GameObject.Find(power_path).GetComponent<UILabel>();
        giftnameLabel = GameObject.Find(reward_path + "/Name").GetComponent<UILabel>();
        rewardSprite = GameObject.Find(reward_path).GetComponent<UISprite>();
    }

    /// <summary>
    /// OnEnable runs after Awake on first activation and again on each reactivation, so the counts
    /// and stamina text are refreshed every time the page is shown.
    /// </summary>
    void OnEnable()
    {
        canBattleBoutNum = getBattleBountNum();
        bountNum_total = getBountNumTotal();

        CreatAllBoutMessage();

        SetPlayerLife();//设置玩家体力
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");

        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        scrollview = null;
        ActivityPage = null;
        scrollBar = null;

        describeLabel = null;
        typeLabel = null;
        battlePowerLabel = null;
        gradeLabel = null;
        costLifeLabel = null;
        playerLifeLabel = null;
        giftnameLabel = null;
        rewardSprite = null;

        myGameManager = null;
    }
	
    //统计关卡总数
    int getBountNumTotal()
    {
        // Counts only the first unbroken run of Seat-100 entries. The loop returns as soon as a
        // Seat-100 entry is followed by one with another Seat. For example, Seats
        // [1,100,100,2,100] give 2, while GradeBossFrameControl's total over the same list gives
        // 3.
        int num_=0;
        for (int i = 0; i < myGameManager.LocalMap.MapList.Count; i++)
        {
            if (myGameManager.LocalMap.MapList[i].Seat == 100)
            {
                num_++;
                if (i + 1 < myGameManager.LocalMap.MapList.Count && myGameManager.LocalMap.MapList[i + 1].Seat != 100)
                    return num_;
            }
        }
        return num_;
    }

    //获取1-3难度可挑战关数
    int getBattleBountNum()
    {
        // Counts Seat-100 entries anywhere in the list whose OpenLv is at most the player's level.
        int num_battle = 0;
        for (int i = 0; i < myGameManager.LocalMap.MapList.Count; i++)
        {
            if (myGameManager.LocalMap.MapList[i].Seat == 100 && GameManager.Instance.LocalMap.MapList[i].OpenLv <= myGameManager.UserInfo.lv)
            {
                num_battle++;
            }
        }
        return num_battle;
    }

    //处理按钮功能
    void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (ButtonName)
        {
            case "Return":
                // With no ActivityPage handed in, the battle source page is set and a fresh
                // ActivityPanel is loaded. Otherwise the hidden panel is shown again. Either way
                // the page destroys itself.
                if (ActivityPage == null)
                {
                    myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.GradeBossPage;
                    LoadPrefab("Prefabs/ActivitySystem/ActivityPanel", GameObject.Find("UI Root/Camera").transform);
                }
                else
                    ActivityPage.SetActive(true);
                Destroy(this.gameObject);
                break;
            case "Item":
                // Opens GiftShowPage with the reward data stored by the last setBoutOtherMessage
                // call.
                GameObject _go=LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GiftShowPage", GameObject.Find("Camera").transform);
                _go.GetComponent<GiftShowPageControl>().CreatGiftContainItemShowControl(propContain, propId, false);
                break;
            default:
                break;
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name.ToString())
        {
            //挑战关卡BOSS
            case "START_BATTLE_GRADEBOSS":
                // Destroy only takes effect at the end of the frame, so the rest of this case
                // still runs on a live page.
                Destroy(this.gameObject);
                myGameManager.myBattleSourcePage = GameManager.BattleSourcePage.DropPage;
                // Stamina drops by costLift and wishPoint rises by the same amount. For example,
                // phyRe 30 with costLift 6 leaves 24 and adds 6 wish points.
                myGameManager.UserInfo.phyRe -= costLift;
                myGameManager.UserInfo.wishPoint += costLift;

                // BattleManager is added to the GameManager scene object and receives its data
                // only after every field is filled in. levelID comes from the battleBoutId stored
                // by the item's Battle click.
                BattleSystem.BattleManager manager = GameObject.Find("GameManager").AddComponent<BattleSystem.BattleManager>();
                BattleSystem.BattleData_2 data = new BattleSystem.BattleData_2();

                data.levelID = GameManager.Instance.battleBoutId;
                data.levelNumber = 1;

                data.battleType = BattleSystem.BattleType.type3;

                data.caller = this.gameObject;

                manager.InitBattle(data);
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name.ToString())
        {
            //挑战关卡BOSS
            case "START_BATTLE_GRADEBOSS":
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    public void SetPlayerLife()
    {
        // Shows current stamina over its limit, for example "24/60".
        playerLifeLabel.text = myGameManager.UserInfo.phyRe + "/" + GameManager.Instance.UserInfo.PhyReLimit;
    }

    private void CreatAllBoutMessage()
    {
    }

    //改变已挑战标签内容
    public void setBoutOtherMessage(int index_local)
    {
        string[] txt = { "均衡", "物理攻击", "法术攻击", "控制免疫" };

        describeLabel.text = myGameManager.LocalMap.MapList[index_local].Speak;
        // MonsterType is used as a 1-based index into the four labels, so 1 picks the first and 4
        // the last. Any value outside 1..4 throws IndexOutOfRangeException.
        typeLabel.text = txt[myGameManager.LocalMap.MapList[index_local].MonsterType - 1];
        gradeLabel.text = myGameManager.LocalMap.MapList[index_local].OpenLv.ToString();
        battlePowerLabel.text = myGameManager.LocalMap.MapList[index_local].Fighting.ToString();
        costLifeLabel.text = "-" + myGameManager.LocalMap.MapList[index_local].ChaCost;
        costLift = myGameManager.LocalMap.MapList[index_local].ChaCost;
        //查找每个节点的物品表
        int _item = myGameManager.LocalMap.MapList[index_local].RewardBag;

        // The scan has no break, so if several items share the ID the last one wins. If none
        // matches, the reward sprite, name and stored reward data keep the previous stage's
        // values.
        for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
        {
            if (myGameManager.LocalItem.itemProperty[i].ID == _item)
            {
                //点击奖励图标
                UIEventListener.Get(GameObject.Find(reward_path)).onClick = ClickButtonEffect;
                rewardSprite.spriteName = myGameManager.LocalItem.itemProperty[i].Icon.ToString();
                giftnameLabel.text = myGameManager.LocalItem.itemProperty[i].Name;

                setLabelColor(giftnameLabel, myGameManager.LocalItem.itemProperty[i].Quality);
                
                propContain = myGameManager.LocalItem.itemProperty[i].Contain;
                propId = myGameManager.LocalItem.itemProperty[i].ID;
            }
        }
    }

    void setLabelColor(UILabel label,int quality)
    {
        // Qualities 1 to 4 get fixed colours. Any other value leaves the label's colour as it was.
        switch (quality)
        {
            //白
            case 1:
                label.color = new Color(0.96f, 0.86f, 1f, 1f);
                break;
            //绿
            case 2:
                label.color = new Color(0.83f, 1f, 0f, 1f);
                break;
            //蓝
            case 3:
                 label.color = new Color(0f, 0.82f, 1f, 1f);
                break;
            //红
            case 4:
                label.color = new Color(1f, 0.63f, 0f, 1f);
                break;
            default:
                break;
        }
    } 

}
