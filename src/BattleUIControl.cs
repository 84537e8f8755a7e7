/*
 * Runs the battle screen's controls. InitObject wires the pause, auto-attack, fire and next
 * buttons, hides the next button, adds a BattleTimerComponent and an ATKControl to this
 * GameObject, and tints the dark background. Every button click goes to handleButtonEvent, which
 * picks an action by the clicked object's name and drives the Battle returned by BattleEntity.
 * CloneHeroIcon builds one icon per hero, styles its frame and stars, and links each icon to its
 * Actor through ActorUIControl; clicking an icon later plays that hero's skill through
 * findActorWithIndex. Many members locate objects by hierarchy path, so they depend on the scene
 * layout.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using BattleSystem;
using Common.Audio;
using XTool;

public class BattleUIControl : GameBehaviour, JalbeRex.Interface.IComponent
{
    /// <summary>
    /// Set by InitObject(Battle) or filled lazily by the BattleEntity getter. fireEvent and
    /// setNextButtonActive read this field directly rather than the property, so they see null
    /// until one of those has run.
    /// </summary>
    private Battle _battle;
    
    [SerializeField]
    private GameObject _darkObject;
    
    [SerializeField]
    private UISprite _dark_bg;
    
    [SerializeField]
    private GameObject _nextButton;
    
    [SerializeField]
    private GameObject _autoATKBtn;
    
    [SerializeField]
    private GameObject _fireBtn;
    
    [SerializeField]
    private GameObject _pauseBtn;
    
    [SerializeField]
    private UILabel _timeCounterLabel;
    
    [SerializeField]
    private UILabel _goldNumberLabel;
    
    [SerializeField]
    private UILabel _levelNumberLabel;
    
    [SerializeField]
    private GameObject _firePanel;
    
    private BattleTimerComponent _battleTimerComponent;
    
    private ATKControl _atkControlComponent;
    
    private Battle_Drama _battle_Drama;
    
    private GameObject _fireMovePostion;
    
    [SerializeField]
    private GameObject _autoAtk_Effect;
    
    [SerializeField]
    private GameObject _fire_Effect;
    
    [SerializeField]
    private GameObject _foregroundPanel;
    
    /// <summary>
    /// Hierarchy and Resources paths are plain strings, so renaming scene objects or moving prefabs
    /// breaks the lookups that use them.
    /// </summary>
    private string pauseBtnName = "ForegroundPanel/LeftTopPanel/btn_pause";
    
    private string autoATKName = "ForegroundPanel/LeftBottomPanel/btn_autoAttack";
    
    private string bgObjectPath = "BackgroundPanel/bg_Sprite";
    
    /// <summary>
    /// Resources path of the prefab that the pause click instantiates under this object.
    /// </summary>
    private string pausePanelPath = "Prefabs/BattleScene/UI/PausePanel";
    
    /// <summary>
    /// CloneHeroIcon adds one ActorUIControl for each hero icon it matches to an actor, and
    /// SetActiveAllActorButtons enables or disables those entries.
    /// </summary>
    private List<ActorUIControl> _actorControlList = new List<ActorUIControl>();

    private void Awake()
    {
        // Adds the component whose type is named by the string, resolved at runtime, before any
        // Start runs on this object.
        this.gameObject.AddComponent("Adapter");
    }
    void OnDestroy()
    {
        // Drops the held references first so UnloadUnusedAssets can release assets that only this
        // control referenced.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        _battle = null;
        _darkObject = null;
        _nextButton = null;
        _autoATKBtn = null;
        _fireBtn = null;
        _pauseBtn = null;
        _timeCounterLabel = null;
        _goldNumberLabel = null;
        _levelNumberLabel = null;
        _battleTimerComponent = null;
        _actorControlList = null;
        _battle_Drama = null;
        _autoAtk_Effect = null;
        _fire_Effect = null;
        _foregroundPanel = null;
    }
    
    
    
    /// 初始化UI界面
    public void InitObject()
    {
        // Click handlers are bound before anything else, and the next button is hidden before the
        // timer and attack controls are created.
        initTouchEvent();
        setNextButtonActive(false);
        initBattleTimer();
        initATKUI();
        initDarkBG();
        
        // Passing false selects the second sprite, the look used while the battle is running.
        SetPauseButtonState(false);
    }
    
    /// 设置bg的颜色
    private void initDarkBG()
    {
        if(_dark_bg!=null)
        {
            Color color = _dark_bg.color;
            // Replaces the whole sprite colour, alpha included, with the configured background
            // colour.
            _dark_bg.color = Config.BackgroundColor;
        }
    }
   
    
    /// <summary>
    /// Stores the battle before InitObject runs, so that the timer and fireEvent receive it.
    /// Calling the parameterless overload leaves _battle unchanged.
    /// </summary>
    public void InitObject(Battle battle)
    {
        this._battle = battle;
        InitObject();
    }
    

    /// 初始化攻击的UI的控制类
    private void initATKUI()
    {
        // The null check stops repeated InitObject calls from adding a second ATKControl.
        if (_atkControlComponent == null)
        {
            _atkControlComponent = gameObject.AddComponent<ATKControl>();
            _atkControlComponent.Init(BattleManager._isFistBattle, _fireBtn);
            
            // Both values are cast to float so the division is not integer division: 30 / 100
            // gives 0.3 instead of 0. The ratio sets the slider's starting fill.
            float fireRatio = ((float)ATKPanelManager.FireValue_Current / (float)ATKPanelManager.FireValue_Max);
            _atkControlComponent.UpdateSlider(fireRatio);
        }
    }
    
    /// 初始化战斗时间的控制
    private void initBattleTimer()
    {
        // As in initATKUI, only one timer component is ever added by this method.
        if (_battleTimerComponent == null)
        {
            _battleTimerComponent = gameObject.AddComponent<BattleTimerComponent>();
            // The callback stays null unless the battle is type7, so other battle types pass no
            // per-tick callback to the timer.
            Action<float> action = null;
            
            if (BattleManager.BattleType == BattleType.type7)
            {
                // The Battle_Drama component is read once from GameManager's GameObject. If it is
                // missing, the callback below does nothing.
                _battle_Drama = GameManager.Instance.gameObject.GetComponent<Battle_Drama>();
                // Each time the timer calls back with a value, the drama component decides whether
                // that value fires its event.
                action = delegate(float numb)
                {
                    if (_battle_Drama != null && _battle_Drama.IsTigger(numb))
                    {
                        _battle_Drama.TiggerEvent();
                    }
                };
            }
            // Passes the battle, the countdown label and the optional drama callback to the timer.
            _battleTimerComponent.InitObject(90, _battle, _timeCounterLabel, action);
        }
    }
    
    /// 设置前景UI的显示状态
    public void SetShowForegroundPanel(bool show)
    {
        // Calls SetActive only when the state actually changes. The other Show and SetActive
        // helpers below follow the same pattern.
        if (_foregroundPanel != null && _foregroundPanel.activeSelf != show)
        {
            _foregroundPanel.SetActive(show);
        }
    }
    
    /// 设置火焰的特效
    public void SetActiveFireEffect(bool active)
    {
        // Does nothing until initATKUI has created the ATKControl.
        if (_atkControlComponent != null)
        {
            _atkControlComponent.showEffect_full(active);
        }
    }
    
    /// 控制开火按钮是否可用
    public void EnableFire(bool enable)
    {
        if (_atkControlComponent != null)
        {
            _atkControlComponent.EnableFire(enable);
        }
    }
    
    public void RemoveObject()
    {
        
    }
    
    /// Start方法
    void Start()
    {
	
	}
    
    /// 删除整个UI的时候，控制删除下面的方法，[不要直接使用下面的方法]
    private void Destroy()
    {
        // Pauses the timer and removes the ATK control. Calls such as Destroy(guideEffect)
        // elsewhere take an argument, so they resolve to UnityEngine.Object.Destroy and not to
        // this parameterless method.
        if (_battleTimerComponent != null)
        {
            _battleTimerComponent.PauseTimer();
        }
        if (_atkControlComponent != null)
        {
            _atkControlComponent.Remove();
        }
    }
    
    /// 设置倒数时间显示
    public void SetTimeCounter(int numb)
    {
        if (_timeCounterLabel != null)
        {
            _timeCounterLabel.text = numb.ToString();
        }
    }
    
    /// 设置奖励的白银数量
    public void setGoldNumb(int numb)
    {
        if (_goldNumberLabel != null)
        {
            _goldNumberLabel.text = numb.ToString();
        }
    }
    
    /// 设置关卡信息
    public void setLevelString(string str)
    {
        if (_levelNumberLabel != null)
        {
            _levelNumberLabel.text = str;
        }
    }
    
    /// 初始化按钮
    private void initTouchEvent()
    {
        // Uses = rather than +=, so each call replaces the button's previous click handler and
        // repeated calls do not stack handlers.
        if (_pauseBtn != null)
        {
            UIEventListener.Get(_pauseBtn).onClick = this.handleButtonEvent;
        }
        if (_autoATKBtn != null)
        {
            UIEventListener.Get(_autoATKBtn).onClick = this.handleButtonEvent;
        }
        
        if (_fireBtn != null)
        {
            UIEventListener.Get(_fireBtn).onClick = this.handleButtonEvent;
        }
        
        if (_nextButton != null)
        {
            UIEventListener.Get(_nextButton).onClick = this.handleButtonEvent;
        }
    }
    
    /// 按钮响应事件集中入口函数
    /// param: obj是被触发的对象实体
    private void handleButtonEvent(GameObject obj)
    {
        // Dispatch relies on GameObject names, so a button renamed in the scene falls through to
        // the default case and its clicks are ignored.
        switch (obj.name)
        {
            case "btn_pause":   // 暂停按钮
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Switches to the paused sprite and disables the foreground panel's colliders
                    // so the other controls ignore clicks. It then pauses the battle and loads the
                    // pause panel, which receives the battle and this control so its resume button
                    // can undo these steps.
                    this.SetPauseButtonState(true);
                    GameTool.Tool.SetBoxColliderActive("BattleScene/ForegroundPanel", false);
                    BattleEntity.pauseGame(true);
                    BattleEntity.SetAllObjectsRenderQueueToDefault();
                    GameObject pausePanel = GameTool.Tool.LoadPrefab(pausePanelPath, this.gameObject.transform);
                    // The pause prefab must carry a PauseUIControl, because GetComponent's result
                    // is used without a null check.
                    pausePanel.GetComponent<PauseUIControl>().initPauseUI(this.BattleEntity, this);
                }
                break;
            case "btn_fire": // 开火按钮
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // 取消第一次开火的特效
                    if (_atkControlComponent != null)
                    {
                        // Removes the first-entry fire effect before firing, so it goes away on
                        // the first press.
                        _atkControlComponent.RemoveFireEffect_FirstIn();
                    }
                    this.fireEvent();
                }
                break;
            case "btn_autoAttack":
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Toggles auto battle. Both branches hide the next button first. If AutoBattle
                    // was true, it becomes false and the button switches to its manual sprite; if
                    // it was false, the reverse happens.
                    if (BattleEntity.AutoBattle)
                    {
                        if (_nextButton.activeSelf)
                        {
                            _nextButton.SetActive(false);
                        }
                        BattleEntity.AutoBattle = false;
                        this.setAutoButtonState(false);
                    }
                    else
                    {
                        if (_nextButton.activeSelf)
                        {
                            _nextButton.SetActive(false);
                        }
                        BattleEntity.AutoBattle = true;
                        this.setAutoButtonState(true);
                    }
                }
                break;
            case "btn_next":    // 下一关按钮
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                    // Sets the battle's end flag and hides the button so it cannot be pressed
                    // twice.
                    BattleEntity.isEndBattle = true;
                    this.setNextButtonActive(false);
                }
                break;
            default:
                break;
        }
    }
    
    /// 点击开火按钮的响应事件
    private void fireEvent()
    {
        // Uses the field rather than BattleEntity, so the click does nothing if no battle has been
        // stored or looked up yet.
        if (_battle != null)
        {
            _battle.BeginFire();
        }
    }
    
    /// 用来控制黑暗背景
    public void SetActiveDarkBackground(bool isActive)
    {
        if (_darkObject != null && isActive != _darkObject.activeSelf)
        {
            _darkObject.SetActive(isActive);
        }
    }
    
    public void setHeroIcon(GameObject heroIconFrame, string iconName)
    {
        // The icon object must contain a btn_skill_01/hero child with a UISprite. For example,
        // iconName "12" selects the sprite "hero_icon_12".
        Transform heroSprites = heroIconFrame.transform.FindChild("btn_skill_01/hero").transform;
        string spriteName = "hero_icon_" + iconName;
        heroSprites.GetComponent<UISprite>().spriteName = spriteName;
    }

    
    /// 设置背景图片
    /// param: bgName 图片的名字就可以了
    public void setBackground(string bgName)
    {
        
        // 前半部分是固定的路径
        string path = "Texture/Battle/" + bgName;
        
        // Looks up the background object by absolute path on every call.
        GameObject spriteGui = GameObject.Find(bgObjectPath);
        
        XDebug.Log("---设置战场背景图片:" + path);
        
        // The path is relative to a Resources folder. For example, bgName "b1" loads
        // "Texture/Battle/b1" as a Texture2D.
        spriteGui.GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load(path, typeof(Texture2D));
    }
    
    
    /// 设置下一关按钮的显示状态
    public void setNextButtonActive(bool active)
    {
        // Falls back to a scene lookup when the button was not assigned in the inspector.
        if (_nextButton == null)
        {
            _nextButton = GameObject.Find("BattleScene/ForegroundPanel/NextButtonPanel/btn_next");
        }
        
        // 第一场战役时 杀掉特效
        if (BattleManager._isFistBattle && _battle != null && active == false && _nextButton.activeSelf == true)
        {
            GameObject guideEffect = GameObject.Find("NextButtonPanel/btn_next/t_xinshouyindao_01(Clone)");
            if (guideEffect != null)
            {
                Destroy(guideEffect);
            }
        }
        
        _nextButton.SetActive(active);
        
        // Adds the guide effect only when showing the button in level 1 of the first battle.
        if (BattleManager._isFistBattle && _battle != null && _battle.CurrentLevelNumb == 1 && active == true)
        {
            // 激活特效
            if (GameObject.Find("NextButtonPanel/btn_next") != null)
            {
                GameObject guideEffect = GameTool.Tool.LoadPrefab("Common/ui_3/t_xinshouyindao_01", "NextButtonPanel/btn_next");
                // A zero local position centres the effect on the button.
                guideEffect.transform.localPosition = Vector3.zero;
            }
            
        }
    }
    
    /// 设置暂停按钮的样式
    /// param: active true暂停按钮状态   flase播放按钮状态
    public void SetPauseButtonState(bool active)
    {
        // The first sprite is used only when active is true and the button exists. Every other
        // case takes the else branch.
        if (active && _pauseBtn != null)
        {
            _pauseBtn.GetComponent<UISprite>().spriteName = "battle_icon_zanting";
        }
        else
        {
            _pauseBtn.GetComponent<UISprite>().spriteName = "battle_icon_bofang";
        }
    }
    
    /// 设置自动按钮的样式
    /// param: active 自动模式的状态
    public void setAutoButtonState(bool active)
    {
        // Uses the same pattern as SetPauseButtonState. It also shows or hides the auto-attack
        // effect to match the sprite.
        if (active && _autoATKBtn != null)
        {
            _autoATKBtn.GetComponent<UISprite>().spriteName = "battle_icon_zidong1";
            ShowAutoATK_Effect(true);
        }
        else
        {
            _autoATKBtn.GetComponent<UISprite>().spriteName = "battle_icon_zidong2";
            ShowAutoATK_Effect(false);
        }
    }

    //! 显示战斗开始后的自动的特效
    public void ShowAutoATK_Effect(bool show)
    {
        // Goes through the AutoAtk_Effect property rather than the field, so the effect may be
        // found in the scene or instantiated on first use.
        if (AutoAtk_Effect != null && AutoAtk_Effect.activeSelf != show)
        {
            AutoAtk_Effect.SetActive(show);
        }
    }
    
    /// 动画播放的时候不能点击按钮
    /// param: isDisble 播放的时候true  不会播放的时候false
    public void disableButtonsBoxCollider(bool isDisble)
    {
        // Both states toggle the same two targets, the hero icon panel and the fire button, so
        // they stay clickable or unclickable together. true disables them and false enables them.
        if (isDisble == true)
        {
            SetBoxColliderActive("ForegroundPanel/CenterBottomPanel", false);
            SetBoxColliderActive("ForegroundPanel/RightBottomPanel/btn_fire", false);
        }
        else
        {
            SetBoxColliderActive("ForegroundPanel/CenterBottomPanel", true);
            SetBoxColliderActive("ForegroundPanel/RightBottomPanel/btn_fire", true);
        }
    }
    
    /// 显示出来自动战斗的按钮
    public void ShowAutoButton(bool active)
    {
        // A Unity object used as a bool is false when it is null or destroyed, so a missing button
        // is skipped.
        if (_autoATKBtn && _autoATKBtn.activeSelf != active)
        {
            _autoATKBtn.SetActive(active);
        }
    }

    public void SetActiveAllActorButtons(bool active)
    {
        // Passes the same enabled state to every hero icon registered by CloneHeroIcon.
        foreach (ActorUIControl actorUI in _actorControlList)
        {
            actorUI.SetButtonEnabled(active);
        }
    }
    
    
    /// 排序
    public List<HeroProperty> GetSortedHeroBySeat(List<HeroProperty> list)
    {
        
        
        HeroProperty tempHeroProperity = new HeroProperty();
        // Bubble sort, done in place, in descending Position order. Each inner pass carries the
        // largest remaining Position towards index i. Trace for positions [1,3,2]: the first pass
        // gives [3,1,2] and the second gives [3,2,1]. Because >= also swaps equal positions, the
        // order of equal items is not kept. An empty list is returned unchanged. The same list
        // instance is returned.
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = list.Count - 2; j >= i; j--)
            {
                if (list[j + 1].Position >= list[j].Position)
                {
                    tempHeroProperity = list[j + 1];
                    list[j + 1] = list[j];
                    list[j] = tempHeroProperity;
                }
            }
        }
        
        return list;
    }
    
    /// 克隆界面英雄列表
    public void CloneHeroIcon(List<HeroProperty> sortedHeroLIst)
    { 
        
        GameObject heroIconParent = GameObject.Find("BattleScene/ForegroundPanel/CenterBottomPanel/heroIconParent");
        
        // Loads the icon prefab once and instantiates it once per hero.
        GameObject iconPrefab = Resources.Load("Prefabs/BattleScene/UI/Container_01") as GameObject;
        for (int i = 0; i < sortedHeroLIst.Count; i++)
        {
            
            GameObject heroIcon = GameObject.Instantiate(iconPrefab) as GameObject;
            heroIcon.transform.parent = heroIconParent.transform;
            
            // Icons sit 150 units apart starting at x = -300, so five icons land at -300, -150, 0,
            // 150 and 300.
            heroIcon.transform.localPosition = new Vector3(-300 + (i * 150), -223f, 0);
            heroIcon.transform.localScale = Vector3.one;
            
            // The seat position becomes the object's name. handleHeroButtonEvent parses it back
            // with int.Parse, and the lookup of "heroIconParent/" + position below relies on it.
            heroIcon.name = sortedHeroLIst[i].Position.ToString ();
            
            // 给头像设置图片
            if (BattleManager.BattleType == BattleType.type7)
            {
                this.setHeroIcon(heroIcon, sortedHeroLIst[i].heroProperty_monster.Icon);
                this.setHeroColor(heroIcon.transform.FindChild("btn_skill_01/btn_frame1").transform, sortedHeroLIst[i].heroProperty_monster.Quality);
                
                this.setHeroStarNumb(heroIcon.transform.FindChild("btn_skill_01/HeroLevel").transform, getHeroStarLevelByItemid(sortedHeroLIst[i].heroProperty_monster.ID));
            }
            else
            {
                this.setHeroIcon(heroIcon, sortedHeroLIst[i].HeroItem.Icon);
                this.setHeroColor(heroIcon.transform.FindChild("btn_skill_01/btn_frame1").transform, sortedHeroLIst[i].HeroItem.Quality);
                
                this.setHeroStarNumb(heroIcon.transform.FindChild("btn_skill_01/HeroLevel").transform, getHeroStarLevelByItemid(sortedHeroLIst[i].HeroItem.ID));
            }
            
            // 进入战斗的时候 禁止英雄按钮点击
            UIEventListener.Get(heroIcon).onClick = this.handleHeroButtonEvent;
            
            // Icons start with their collider disabled, so clicks are ignored until it is enabled
            // again.
            heroIcon.GetComponent<BoxCollider>().enabled = false;
            // Matches this icon to the battle hero in the same seat. Each match is registered in
            // _actorControlList and assigned to the actor, and then its UI is initialised.
            for (int j = 0; j < BattleEntity.HeroesList.Count; j++)
            {
                Actor actor = BattleEntity.HeroesList[j];
                if (sortedHeroLIst[i].Position == actor.BaseProperty.actorPosition)
                {
                    ActorUIControl actorUI = GameObject.Find("heroIconParent/" + actor.BaseProperty.actorPosition).GetComponent<ActorUIControl>();
                    _actorControlList.Add(actorUI);
                    
                    actor.ActorUIComponent = actorUI;
                    actor.ActorUIComponent.InitObject();
                }
            }
        }
        
        // 把英雄的头像向右移动 目的是为了居中  75 是1/2应该有的偏移
        heroIconParent.transform.localPosition += Vector3.right * (5 - sortedHeroLIst.Count) * 75;
    }
    
    /// 通过itemid设置星级数量
    private int getHeroStarLevelByItemid(int itemId)
    {
        // Linear search in which the first entry with a matching itemid wins. If nothing matches
        // it returns 0, and with 0 setHeroStarNumb removes all five stars.
        for (int i = 0; i < GameManager.Instance.HeroInfoList.HeroListInfo.Count; i++)
        {
            if (GameManager.Instance.HeroInfoList.HeroListInfo[i].itemid == itemId)
            {
                return GameManager.Instance.HeroInfoList.HeroListInfo[i].heroStarGrade;
            }
        }
        
        return 0;
    }
    
    /// 设置战斗界面的星级数量主方法调用的函数
    public void setHeroStarNumb(Transform _level, int starNumb)
    {
        /*
         <1级> 一颗星
         <6级> 一颗金星
         <7级> 一颗星一颗金星
         <10级> 两颗金星
         <15级> 三颗金星
         <25级> 五颗金星
         
         starNumb 星级数量
         为了计算星星在什么位置，需要把齿轮的角度计算出来
         15度为一个单位
         */
        int redStars = 0;   // 红星数量
        int yellowStars = 0;   // 黄星数量
        // Splits the grade into red and yellow counts. 3 gives 0 red and 3 yellow. 5 gives 0 red
        // and 5 yellow, because the check is strictly greater than 5. 7 gives 7 % 5 = 2 red and 3
        // yellow. 10 gives remainder 0, which is mapped to 5 red and 0 yellow.
        if (starNumb > 5)
        {
            redStars = starNumb % 5;
            redStars = redStars == 0 ? 5 : redStars;
            yellowStars = 5 - redStars;
        }
        else
        {
            redStars = 0;
            yellowStars = starNumb;
        }
        // 计算红星角度
        float deg = 15 * (starNumb - 1);
        
        // 遍历星星齿轮
        for (int i = 0; i < _level.transform.childCount; i++)
        {
            string starName = _level.GetChild(i).name;
            switch (starName)
            {
                case "Star1":
                    this.setStarMessage(_level.GetChild(i), redStars, yellowStars, 1, deg + 0);
                    break;
                case "Star2":
                    this.setStarMessage(_level.GetChild(i), redStars, yellowStars, 2, deg - 30);
                    break;
                case "Star3":
                    this.setStarMessage(_level.GetChild(i), redStars, yellowStars, 3, deg - 60);
                    break;
                case "Star4":
                    this.setStarMessage(_level.GetChild(i), redStars, yellowStars, 4, deg - 90);
                    break;
                case "Star5":
                    this.setStarMessage(_level.GetChild(i), redStars, yellowStars, 5, deg - 120);
                    break;
            }
        }
    }
    
    /// 设置星级齿轮的动态显示，作用于战场对应的英雄星级
    /// param :  _star - 星级齿轮  starNum_red - 最多红色星级  starNum_yellow - 最多黄星  starIndex 齿轮名字代表的数字   angle 齿轮预设角度
    private void setStarMessage(Transform _star, int starNum_red, int starNum_yellow, int starIndex, float angle)
    {
        // Stars with index up to the red count get the second sprite. With no red stars, stars up
        // to the yellow count get the first sprite and the rest are destroyed. With some red
        // stars, the remaining stars get the first sprite and keep their prefab position.
        int radius = 8;
        if (starNum_red < starIndex)
        {
            if (starNum_red == 0)
            {
                if (starNum_yellow >= starIndex)
                {
                    //通过显示黄星来做偏移显示
                    _star.GetComponent<UISprite>().spriteName = "settlement_icon_star";
                    if (starNum_yellow < 5)
                    {
                        // At angle 0 both formulas give (0, -8), since cos 0 = 1. For grade 3,
                        // Star1 at 30 degrees goes to (sin 30 * -36, cos 60 * -8) = (-18, -4), and
                        // Star3 at -30 degrees goes to (18, -4), forming an arc.
                        if (angle != 0)
                        {
                            _star.localPosition = new Vector3(Mathf.Sin(Mathf.Deg2Rad * angle) * -36, Mathf.Cos(Mathf.Deg2Rad * angle * 2) * -radius, 0);
                        }
                        else
                        {
                            _star.localPosition = new Vector3(Mathf.Sin(Mathf.Deg2Rad * angle) * -36, Mathf.Cos(Mathf.Deg2Rad * angle) * -radius, 0);
                        }
                    }
                }
                else
                {
                    // A one-argument call, so UnityEngine.Object.Destroy runs and the star is
                    // removed at the end of the frame.
                    Destroy(_star.gameObject);
                    _star = null;
                }
            }
            else
            {
                _star.GetComponent<UISprite>().spriteName = "settlement_icon_star";
            }
        }
        else
        {
            _star.GetComponent<UISprite>().spriteName = "settlement_icon_star2";
        }
    }
    
    /// 设置星级框体色系
    public void setHeroColor(Transform _frame, int _quality)
    {
        // Quality values 1 to 4 each select a frame sprite. Any other value leaves the prefab's
        // sprite unchanged.
        switch (_quality)
        {
            case 1:
                _frame.GetComponent<UISprite>().spriteName = "battle_icon_baiquan";
                break;
            case 2:
                _frame.GetComponent<UISprite>().spriteName = "battle_icon_lvquan";
                break;
            case 3:
                _frame.GetComponent<UISprite>().spriteName = "battle_icon_lanquan";
                break;
            case 4:
                _frame.GetComponent<UISprite>().spriteName = "battle_icon_chengquan";
                break;
            default:
                break;
        }
    }




    /// 实例化的头像对象绑定事件触发在这里
    private void handleHeroButtonEvent(GameObject obj)
    {
        if (BattleManager.CanPlaySkill == false)
            return;
        
        // The icon's name is its seat number, set in CloneHeroIcon. int.Parse throws a
        // FormatException if the name is not numeric.
        findActorWithIndex(int.Parse(obj.name));
    }
    
    
    public void findActorWithIndex(int actorPosition)
    {
        // Stops at the first hero whose CanPlaySkill_Player accepts the seat, then plays the click
        // sound, the skill and the click effect. If no hero accepts, nothing happens.
        for (int i = 0; i < BattleEntity.HeroesList.Count; i++)
        {
            Actor actor = BattleEntity.HeroesList[i].GetComponent<Actor>();
            if (actor != null && actor.CanPlaySkill_Player(actorPosition) == true)
            {
                XDebug.StartDebug("释放英雄技能" + actor.name);
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                actor.PlaySkillEffectEvent();
                addClickEffect(actorPosition);
                return;
            }
        }
    }
    
    private void addClickEffect(int actorPosition)
    {
        // GameObject.Find with a path containing '/' matches the object by its path suffix, so
        // this resolves to the icon named after the seat.
        string tPath = "CenterBottomPanel/heroIconParent/" + actorPosition;
        GameObject goPrefabClickEffects = Resources.Load("Common/t_bgui_01/t_bgui_01_03") as GameObject;
        GameObject goClickEffects = GameObject.Instantiate(goPrefabClickEffects) as GameObject;
        goClickEffects.transform.parent = GameObject.Find(tPath).transform;
        goClickEffects.transform.localPosition = new Vector3(0, -10, 0);
        
        // The effect destroys itself after one second.
        Destroy(goClickEffects, 1f);
        // Disables the icon's collider after a skill is used, so it ignores further clicks until
        // the collider is enabled again.
        GameObject.Find(tPath).GetComponent<BoxCollider>().enabled = false;
    }
    
    GameObject getHeroContarinerWithSeatNumb(int seatNumb)
    {
        GameObject container = null;
        // Seats 1 to 5 map to their container objects. Any other seat returns null.
        switch (seatNumb)
        {
            case 1:
                container = GameObject.Find("CenterBottomPanel/Container_01");
                break;
            case 2:
                container = GameObject.Find("CenterBottomPanel/Container_02");
                break;
            case 3:
                container = GameObject.Find("CenterBottomPanel/Container_03");
                break;
            case 4:
                container = GameObject.Find("CenterBottomPanel/Container_04");
                break;
            case 5:
                container = GameObject.Find("CenterBottomPanel/Container_05");
                break;
        }
        
        return container;
    }
    
    public ATKControl ATKUIComponent
    {
        get { return _atkControlComponent; }
        set { _atkControlComponent = value; }
    }
    
    public BattleTimerComponent BattleTimerComponent
    {
        get { return _battleTimerComponent; }
        set { _battleTimerComponent = value; }
    }
    
    public GameObject NextLevelButton
    {
        get { return _nextButton; }
    }
    
    public Battle BattleEntity
    {
        get
        {
            // Finds the Battle on "UI Root" on first use and caches it in _battle, which fireEvent
            // and setNextButtonActive then also see.
            if (_battle == null)
            {
                _battle = GameObject.Find("UI Root").GetComponent<Battle>();
            }
            
            return _battle;
        }
    }
    
    /// 显示暂停按钮
    public void DisplayPauseButton(bool show)
    {
        if (_pauseBtn != null && _pauseBtn.activeSelf != show)
        {
            _pauseBtn.SetActive(show);
        }
    }
    
    /// 显示开火按钮
    public void ShowFireButton(bool show)
    {
        // The panel is located lazily by name when it was not assigned in the inspector.
        if (_firePanel == null)
        {
            _firePanel = GameObject.Find("RightBottomPanel");
        }
        if (_firePanel != null && _firePanel.activeSelf != show)
        {
            _firePanel.SetActive(show);
        }
    }
    
    
    
    public GameObject FireBtn
    {
        get { return _fireBtn; }
        set { _fireBtn = value; }
    }
    
    public GameObject FireMovePostion
    {
        get
        {
            // Resolves to the same "RightBottomPanel" object that ShowFireButton finds, cached
            // separately.
            if (_fireMovePostion == null)
            {
                _fireMovePostion = GameObject.Find("RightBottomPanel");
            }
            
            return _fireMovePostion;
        }
        
        set { _fireMovePostion = value; }
    }
    
    public GameObject AutoAtk_Effect
    {
        get
        {
            // Lookup order: the inspector reference, then a scene object found by name, and
            // finally a new instance of the prefab placed at the auto-attack button's origin.
            if (_autoAtk_Effect == null)
            {
                _autoAtk_Effect = GameObject.Find("t_zidongzhandou_01");
                if (_autoAtk_Effect == null)
                {
                    _autoAtk_Effect = GameTool.Tool.LoadPrefab("Common/ui_4/t_zidongzhandou_01", "LeftBottomPanel/btn_autoAttack");
                    _autoAtk_Effect.transform.localPosition = Vector3.zero;
                }
            }
            
            return _autoAtk_Effect;
        }
        set { _autoAtk_Effect = value; }
    }
}
