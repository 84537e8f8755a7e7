/*
 * Runs a scripted tutorial battle: Init builds six dialogue entries and a fixed lineup of hero and
 * enemy IDs, then starts a BattleManager with that data. Progress is the node index _currentNode,
 * which IsTigger checks against TimeNodes; TiggerEvent pauses the battle and shows the node's
 * dialogue with nodeEvent as callback, or runs nodeEvent directly for the last node. Node actions
 * end the node at once, wait for a click on a highlight box over a hero icon, or play an enemy
 * skill, and EndLead resumes play and advances the node. The last node moves a hero away and ends
 * the battle as a loss.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using BattleSystem.PBD;
using GameData;
using BattleSystem;

/// <summary>
/// 对话Lead
/// </summary>
public class Battle_Drama : Lead
{
    GameObject _speakUI;
    SpeakUIBaseControl _speakUIBaseControl;

    List<SpeakStruct> _speakList = new List<SpeakStruct>();
    /// <summary>
    /// Index of the next node; it selects the threshold in IsTigger, the dialogue entry and the
    /// case in nodeEvent, and only EndLead advances it.
    /// </summary>
    int _currentNode = 0;
    /// <summary>
    /// One threshold per node, seven in all, matching cases 0 to 6 of nodeEvent; the first six
    /// nodes get dialogue, the last does not.
    /// </summary>
    float[] TimeNodes = new float[] { 6f, 12f, 19.5f, 24f, 30f, 37f, 42f };
    int _maxStoryPage = 3;
    int _currentStoryPage = 1;

    /// <summary>
    /// 选关场景数据信息
    /// </summary>
    BattleData<BattledActorProperty<PBMonsterProperty>> _battleData;
    Battle _battle;
    /// <summary>
    /// True while a node's dialogue is open, so a repeated TiggerEvent does not reload the lines;
    /// EndLead clears it.
    /// </summary>
    bool _isTiggerEvent = false;
    private GameObject _leadBox;
    private GameObject _clickEffect;
    Actor _actor;
    private GameObject _leadPanel;

    void Start()
    {
    }

    void OnDestroy()
    {
        ClearAll();
    }

    void ClearAll()
    {
        _speakList = null;
        _speakUI = null;
        _speakUIBaseControl = null;
        _battle = null;
        _leadBox = null;
        _clickEffect = null;
        _actor = null;
        _leadPanel = null;
    }

    /// <summary>
    /// Speech and actor data must be built before InitBattle, which is handed _battleData as filled
    /// in by initActor.
    /// </summary>
    public override void Init()
    {
        initSpeak();
        initActor();
        BattleManager battleMager = GameManager.Instance.gameObject.AddComponent<BattleManager>();
        battleMager.InitBattle(_battleData);
    }

    public void Init(Battle battle)
    {
        // Storing the battle first lets TiggerEvent skip its lookup of the Battle component on UI
        // Root.
        _battle = battle;
        Init();
    }

    void initStory()
    {
        float time = 1f;

        InvokeRepeating("switchPage", 0f, time);
    }

    /// <summary>
    /// Each tick shows pages 1 through _maxStoryPage; once the counter passes it, endStory is
    /// called instead.
    /// </summary>
    void switchPage()
    {
        if (_currentStoryPage > _maxStoryPage)
        {
            endStory();
        }
        else
        {
            showBG(_currentStoryPage);
            showCharacter(_currentStoryPage);
        }

        _currentStoryPage++;
    }

    void showBG(int index)
    {

    }

    void showCharacter(int index)
    {

    }

    void endStory()
    {

    }

    public override void BeginLead()
    {
        TiggerEvent();
    }

    public bool IsTigger(float time)
    {
        // The bounds check comes first so nothing is read past the last node; with _currentNode 2,
        // time 19.5 gives true and 19 gives false.
        if (_currentNode < TimeNodes.Length && time >= TimeNodes[_currentNode])
        {
            return true;
        }

        return false;
    }

    public override void EndLead()
    {
        if (_battle != null)
            _battle.PauseGame_Only(false);

        setActiveSpeakUI(false);
        _isTiggerEvent = false;
        // Advancing here makes IsTigger wait for the next threshold and makes the next TiggerEvent
        // pick the next dialogue entry.
        _currentNode++;
    }

    void setActiveSpeakUI(bool isActive)
    {
        if (_speakUIBaseControl != null && isActive != _speakUIBaseControl.gameObject.activeSelf)
        {
            _speakUIBaseControl.gameObject.SetActive(isActive);
        }
    }

    GameObject LeadBox
    {
        get
        {
            if (_leadBox == null)
            {
                // The name is set because handleButtonEvent dispatches clicks by object name.
                _leadBox = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/UI/LeadBox", "UI Root");
                _leadBox.name = "LeadBox";
                // _leadBox is already assigned, so this inner use of LeadBox returns it without
                // loading again, and the click handler is attached only once, on creation.
                UIEventListener.Get(LeadBox).onClick += handleButtonEvent;
            }
            return _leadBox;
        }
        set { _leadBox = value; }
    }

    GameObject ClickEffect
    {
        get
        {
            if (_clickEffect == null)
            {
                _clickEffect = GameTool.Tool.LoadPrefab("Common/ui_3/t_xinshouyindao_01", "UI Root");
                GameTool.Tool.SetRendererLevel(4000, _clickEffect);
            }
            return _clickEffect;
        }
        set { _clickEffect = value; }
    }

    GameObject LeadPanel
    {
        get
        {
            if (_leadPanel == null)
            {
                _leadPanel = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/UI/LeadPanel", "UI Root");
            }
            return _leadPanel;
        }
        set { _leadPanel = value; }
    }

    public override void TiggerEvent()
    {
        // Box colliders under BattleScene are turned off on every trigger, before any dialogue or
        // highlight appears.
        GameTool.Tool.SetBoxColliderActive("BattleScene",false);
        _actor = null;

        if (_battle == null)
        {
            _battle = GameObject.Find("UI Root").GetComponent<Battle>();
        }

        // With seven nodes this is true for nodes 0 to 5, which pause the battle and show
        // dialogue; node 6 falls to the else branch and runs its action at once.
        if (_currentNode < TimeNodes.Length - 1)
        {
            if (_battle != null)
            {
                _battle.PauseGame_Only(true);
            }

            if (_speakUIBaseControl == null)
            {
                _speakUIBaseControl = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/IntroducePanel", "BattleScene").GetComponent<SpeakUIBaseControl>();
                _speakUIBaseControl.name = "IntroducePanel";
                _speakUIBaseControl.Init();
            }

            if (_speakUIBaseControl != null && _isTiggerEvent == false)
            {
                _isTiggerEvent = true;
                setActiveSpeakUI(true);
                // The node's lines are handed to the panel together with nodeEvent as its
                // callback.
                _speakUIBaseControl.SetSpeakList(getCurrentSpeakStruct(_currentNode), nodeEvent);
            }
        }
        else
        {
            nodeEvent();
        }
    }

    void nodeEvent()
    {
        switch (_currentNode)
        {
            case 0:
                node0_event();
                break;
            case 1:
                node1_event();
                break;
            case 2:
                node2_event();
                break;
            case 3:
                node3_event();
                break;
            case 4:
                node4_event();
                break;
            case 5:
                node5_event();
                break;
            case 6:
                node6_event();
                break;
        }
    }

    /// <summary>
    /// Highlights the icon of the hero with this actorID: the icon is found as heroIconParent/ plus
    /// the actor's position, e.g. heroIconParent/1 for position 1, its collider is disabled, and
    /// the box and click effect are moved onto it. If no such hero exists both are hidden and the
    /// node ends at once.
    /// </summary>
    void addLeadEvent(int numb)
    {
        _actor = findActor(numb);

        if (_actor != null)
        {
            GameObject iconPanel = GameObject.Find("heroIconParent/" + _actor.BaseProperty.actorPosition);
            iconPanel.GetComponent<BoxCollider>().enabled = false;

            LeadBox.SetActive(true);
            ClickEffect.SetActive(true);
            LeadBox.transform.position = iconPanel.transform.position;
            ClickEffect.transform.position = iconPanel.transform.position;
        }
        else
        {
            LeadBox.SetActive(false);
            ClickEffect.SetActive(false);
            EndLead();
            return;
        }
    }

    Actor findActor(int itemID)
    {
        // Linear scan of the hero camp's list, returning the first actor whose actorID matches;
        // null when there is no battle or no match.
        if (_battle != null)
        {
            List<Actor> friendsList = _battle.getFriendsList(Camp.Hero);
            for (int i = 0; i < friendsList.Count; i++)
            {
                Actor actor = friendsList[i];
                if (actor.BaseProperty.actorID == itemID)
                {
                    return actor;
                }
            }
        }

        return null;
    }

    void handleButtonEvent(GameObject obj)
    {
        switch (obj.name)
        {
            case "LeadBox":
                // Only the LeadBox name is handled; the highlighted actor's position is passed to
                // BattleUI.findActorWithIndex, then the highlight is hidden and the node ends.
                if (_battle != null && _actor != null)
                {
                    _battle.BattleUI.findActorWithIndex(_actor.BaseProperty.actorPosition);
                }
                LeadBox.SetActive(false);
                ClickEffect.SetActive(false);
                EndLead();
                break;
        }
    }

    void node0_event()
    {
        setActiveSpeakUI(false);
        addLeadEvent(910004);
    }

    void node1_event()
    {
        setActiveSpeakUI(false);
        addLeadEvent(910005);
    }

    void node2_event()
    {
        EndLead();
    }

    void node3_event()
    {
        setActiveSpeakUI(false);
        addLeadEvent(910001);
    }

    void node4_event()
    {
        // The battle is resumed and the node advanced before the enemy skill plays.
        EndLead();
        enemyPlaySkill(910010);
    }

    void node5_event()
    {
        setActiveSpeakUI(false);
        addLeadEvent(910002);
    }

    /// <summary>
    /// Stops AI on both actors, sets enemy 910010 standing and hero 910002 running, then tweens the
    /// hero to 300 units left of its local position over 0.8 seconds; end_event runs when the tween
    /// completes.
    /// </summary>
    void node6_event()
    {
        Actor ksActor = ActorHelper.GetActorWithItemID(910010, _battle.getEnemiesList(Camp.Hero));
        ksActor.ActiveAI = false;
        ksActor.getSkeleton().state.SetAnimation(1, SpineAnimation.stand, true);

        Actor actor = findActor(910002);
        actor.ActiveAI = false;
        actor.setActorSize(Camp.Enemy, actor.ActorSize);
        actor.getSkeleton().state.SetAnimation(1, SpineAnimation.run, true);
        Vector3 pos = actor.transform.localPosition;
        Vector3 target = new Vector3(pos.x - 300f, pos.y, pos.z);
        // The local target is mapped to world space through this component's transform before
        // being passed to LeanTween.move.
        target = transform.localToWorldMatrix.MultiplyPoint(target);
        LeanTween.move(actor.gameObject, target, 0.8f).setOnComplete(end_event);
    }

    void end_event()
    {
        // The result is set to a loss before the FSM enters the end state.
        Battle._isWin = false;
        _battle.getFSM().ChangeState(BattleEndState.Instance());

        Destroy(this);
        // Progress is saved as 1 under a key made from NewLead plus the user id string, while the
        // in-memory value then becomes 2.
        GameManager.Instance.NewlbeLeadStruct.currentID = 1;
        PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
        GameManager.Instance.NewlbeLeadStruct.currentID += 1;
        Config.IsOpenBattleLead = false;
    }

    void enemyPlaySkill(int itemID)
    {
        Actor actor = BattleSystem.ActorHelper.GetActorWithItemID(itemID, _battle.getEnemiesList(Camp.Hero));

        if (actor != null)
        {
            actor.PlaySkillEffectEvent();
        }
    }

    void initActor()
    {
        // Split on '|', empty pieces are skipped but still use up an index, so position is index
        // plus one: friends give 910004 at 1, 910005 at 3, 910003 at 5, 910001 at 6 and 910002 at
        // 7.
        string friends = "910004||910005||" + "910003|" + "910001|" + "910002|";
        // This split gives 910010 at 2, 910006 at 4, 910007 at 6, 910008 at 7 and 910009 at 9, all
        // added to a single list.
        string enemies = "|" + "910010||" + "910006||" + "910007|" + "910008||" + "910009|";

        string[] friendsArray = friends.Split('|');
        string[] enemiesArray = enemies.Split('|');

        _battleData = new BattleData<BattledActorProperty<PBMonsterProperty>>();
        _battleData.battleType = BattleType.type7;
        _battleData.levelNumber = 1;
        _battleData.battleTime = 150;
        _battleData.bgArray = new string[] { "scene05_01" };
        _battleData.playerHeroesList = new PBBattleHero();

        for (int i = 0; i < friendsArray.Length; i++)
        {
            string s = friendsArray[i];
            if (s != string.Empty)
            {
                PBBattleHeroList heroList = new PBBattleHeroList();
                heroList.ID = int.Parse(s);
                heroList.Position = i + 1;
                _battleData.playerHeroesList.BattleHeroList.Add(heroList);
            }
        }

        _battleData.enemiesArray = new List<List<BattledActorProperty<PBMonsterProperty>>>();

        List<BattledActorProperty<PBMonsterProperty>> enemiesList = new List<BattledActorProperty<PBMonsterProperty>>();

        for (int i = 0; i < enemiesArray.Length; i++)
        {
            string s = enemiesArray[i];

            if (s != string.Empty)
            {
                BattledActorProperty<PBMonsterProperty> actorProperty = new BattledActorProperty<PBMonsterProperty>();

                actorProperty.Position = i + 1;
                actorProperty.ID = int.Parse(s);
                enemiesList.Add(actorProperty);
            }
        }

        _battleData.enemiesArray.Add(enemiesList);
    }

    List<SpeakStruct> getCurrentSpeakStruct(int index)
    {
        List<SpeakStruct> speakList = new List<SpeakStruct>();

        // Returns an empty list when the lists are cleared or the index has no entry; each field
        // holds '|'-separated values that are paired by index, and the icon count sets the number
        // of lines.
        if (_speakList != null && _speakList.Count > index)
        {
            SpeakStruct ss = _speakList[index];
            string[] iconArray = ss.IconName.Split('|');
            string[] campArray = ss.Camp.Split('|');
            string[] speakArray = ss.Speak.Split('|');
            string[] nameArray = ss.ActorName.Split('|');
            for (int i = 0; i < iconArray.Length; i++)
            {
                SpeakStruct s = new SpeakStruct();
                s.IconName = iconArray[i];
                s.Camp = campArray[i];
                s.Speak = speakArray[i];
                s.ActorName = nameArray[i];
                speakList.Add(s);
            }
        }

        return speakList;
    }

    void initSpeak()
    {
        PBDrama pbDrama = GameManager.Instance.LocalDrama;
        // Drama entries 101 to 106 become list indexes 0 to 5, one per dialogue node; the fields
        // are mapped as they stand, e.g. Camp taken from LeftDialogue3.
        for (int i = 101; i <= 106; i++)
        {
            PBDramaProperty dp = BattleSystem.PBD.PBDHelper.GetDramaStruct(i, pbDrama);
            SpeakStruct s = new SpeakStruct();
            s.IconName = dp.Icon;
            s.Speak = dp.LeftDialogue1;
            s.Camp = dp.LeftDialogue3;
            s.ActorName = dp.Speak;

            _speakList.Add(s);
        }

    }
}
