/*
 * Drives the chip-rob page. It sends list, start and buy requests through the network manager and
 * handles their replies in the base class's success and failure hooks. A list reply becomes
 * display entries with generated names and power scores. Those scores are computed from monster
 * table data and rating factors; the entries are stored in ChipRobHelper and handed to the sibling
 * ChipRobUIControl. Starting a raid first stores the battle data and the current chip id and flag
 * in the static ChipRobHelper.chipRobBatStruct, then sends the start request. Only a confirmed
 * start lowers the attempt count and builds a BattleManager from that stored data, and the win and
 * loss dialogs can resend the start request with the same struct.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameTool;
using XTool;
using GameData;
using lolprotocol;
using Common.Audio;
using BattleSystem;

public class ChipRobPageManager : GameBehaviour
{
    /// <summary>
    /// Cached in Awake from the same GameObject. It supplies the current chip id and flag when a
    /// battle starts, and it is refreshed after list and buy replies.
    /// </summary>
    private ChipRobUIControl mChipRobCtrl;
    #region { NET 发送 OK }
    /// <summary>
    /// Asks the server for opponents for the given chip. The reply arrives in
    /// onMessageSuccessCallback under CHIP_ROBELIST_REQUEST, which builds the entries and fills the
    /// page.
    /// </summary>
    public void SendRobListMessage(int chipID)
    {
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendChipRobListReq(chipID);            
    }
    /// <summary>
    /// Sends the buy request. Local values change only when the success hook receives
    /// CHIP_ROBBUY_REQUEST; a failure only logs.
    /// </summary>
    public void SendRobBuyMessage()
    {
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendChipRobBuyReq();
    }
    /// <summary>
    /// Pools for the generated opponent names in LoadRobList. One prefix and one suffix are drawn
    /// per entry, and neither may repeat within one list.
    /// </summary>
    string[] prefixName = new string[] { "愤怒的", "伤心的", "开心的", "悲伤的", "激动的", "前进的","进击的" };
    string[] stuffixName = new string[] { "阿木木", "卡萨丁", "石头人", "鸟人", "火男", "火女", "女枪" };
    #endregion

    #region { 碎片掠夺战斗 }
    /// <summary>
    /// Coroutine that stores everything the later battle needs, then sends the start request. The
    /// struct is static and must be filled before the start reply arrives, because LoadBattleSence
    /// reads battleData from it. Continuing after a battle resends the request and reuses this same
    /// struct.
    /// </summary>
    public IEnumerator SendRobStartMessage(BattleData<BattledActorProperty<PBMonsterProperty>> battleData)
    {
        LoadNetWork();
        // Waits one frame after LoadNetWork before filling the data and sending.
        yield return null;

        #region [添加英雄数据]
        // Replaces the hero list in the passed battle data with the current battle heroes only
        // when there is at least one; otherwise what battleData already holds stays.
        if (GameManager.Instance.BattleHeroInfo.BattleHeroList.Count > 0)
        {
            //装在战斗英雄数据队列
            battleData.playerHeroesList = new PBBattleHero();
            battleData.playerHeroesList.BattleHeroList.AddRange(GameManager.Instance.BattleHeroInfo.BattleHeroList);
        }
        #endregion

        // A fresh struct replaces any earlier one, so chip id, flag and battle data from a
        // previous raid are not carried over.
        ChipRobHelper.chipRobBatStruct = new ChipRobHelper.ChipRobBattleStruct();
        ChipRobHelper.chipRobBatStruct.chipID = this.mChipRobCtrl.curPageChipId;
        ChipRobHelper.chipRobBatStruct.chipFlag = this.mChipRobCtrl.curFlag;
        ChipRobHelper.chipRobBatStruct.battleData = battleData;

        GameManager.Instance.NetworkManager.SendChipRobStartReq();
    }
    /// <summary>
    /// Resends the start request one frame later without rebuilding chipRobBatStruct, so the same
    /// stored battle data is used again.
    /// </summary>
    IEnumerator StartContinueBattle()
    {
        yield return null;

        GameManager.Instance.NetworkManager.SendChipRobStartReq();
    }
    #endregion

    #region [碎片掠夺战斗胜利和失败处理逻辑]

    /// <summary>
    /// 碎片掠夺战斗胜利逻辑
    /// </summary>
    public void ChipRobBattleSuccess()
    {
        string title = "掠夺结果";
        string contents = string.Empty;
        //退出死磕
        Action leftCallback = new Action(() => { GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
        });
        //继续死磕
        Action rightCallback = new Action(() =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
            LoadNetWork();
            StartCoroutine(StartContinueBattle());
        });
        #region [次数判断]
        // At zero or fewer attempts, the continue action sends the start request directly instead
        // of through the one-frame coroutine. The local count is lowered again only if the server
        // accepts the start.
        if (GameManager.Instance.ChipPageInfo.curRobCount <= 0)
        {
            rightCallback = new Action(() =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendChipRobStartReq();
            });
        }
        #endregion


        // Uses integer division: user level 37 gives 37 / 10 + 8 = 3 + 8 = 11. The result is added
        // to robPoint locally and shown in the message.
        int pointResult = GameManager.Instance.UserInfo.lv / 10 + 8;//掠夺点公式
        GameManager.Instance.ChipPageInfo.robPoint += pointResult;
        contents = "战斗胜利,未能获得残片,掠夺点+" + pointResult.ToString();
        //显示掠夺战斗胜利后的提示框
        CreateWarnTwoView(title, contents, leftCallback, rightCallback);
    }

    /// <summary>
    /// 碎片掠夺战斗失败
    /// </summary>
    public void ChipRobBattleFail()
    {

        string title = "掠夺结果";
        string contents = "战斗失败,敌方太强大了,建议换个对手进行掠夺.";
        //退出死磕
        Action rightCallback = new Action(() => {
            GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
        });
        //继续死磕
        Action leftCallback = new Action(() =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
            LoadNetWork();
            StartCoroutine(StartContinueBattle());
        });
        #region [次数判断]
        // Same rule as on a win: at zero or fewer attempts, the continue action sends the start
        // request immediately rather than via StartContinueBattle.
        if (GameManager.Instance.ChipPageInfo.curRobCount <= 0)
        {
            leftCallback = new Action(() =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.dianji1);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendChipRobStartReq();
            });
        }
        #endregion

        // The arguments are passed in swapped order. The sound-only action lands in the dialog's
        // left slot and the continue action in the right, the same layout as the win dialog.
        CreateWarnTwoView(title, contents, rightCallback, leftCallback);
    }
    /// <summary>
    /// 创建两按钮提示框
    /// </summary>
    /// <param name="title"></param>
    /// <param name="msg"></param>
    /// <param name="leftCallback"></param>
    /// <param name="rightCallback"></param>
    private void CreateWarnTwoView(string title, string msg, Action leftCallback, Action rightCallback)
    {
        // Runs when the prefab load hands back the asset. A null asset shows nothing, so neither
        // button action is wired.
        Action<UnityEngine.Object> chipRobBatBoxCallback = new Action<UnityEngine.Object>(asset =>
        {
            if (asset != null)
            {
                GameObject obj = GameObject.Instantiate(asset) as GameObject;
                // Parents the dialog under the object named Camera and resets its local position
                // and scale, so it sits at that object's origin at unit size.
                obj.transform.parent = GameObject.Find("Camera").transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                // Expects the prefab to carry a ChipBattleBox component, which receives the text
                // and both actions.
                obj.GetComponent<ChipBattleBox>().Show(title, msg, leftCallback, rightCallback);
            }
        });
        Tool.CreateObject("Prefabs/ChipPage", "ChipBattleBox", chipRobBatBoxCallback);
    }
    #endregion

    /// <summary>
    /// Builds battle data for one wave of enemies from the server's monster list. Battle time and
    /// background come from the first robot in GameManager.LocalRobot, so RobotList must not be
    /// empty.
    /// </summary>
    public BattleData<BattledActorProperty<PBMonsterProperty>> InitBattleWithMonster(List<PBChipRobMonsterInfo> monsterList)
    {
        //第几关战斗怪物数据
        PBRobot rob = GameManager.Instance.LocalRobot;
        #region [战斗配置]
        //战斗数据源
        BattleData<BattledActorProperty<PBMonsterProperty>> battleData = new BattleData<BattledActorProperty<PBMonsterProperty>>();

        #region [战斗信息]
        //Dugeon类的战斗
        battleData.battleType = BattleType.type5;
        //关卡序号
        battleData.levelNumber = 1;
        //战斗时间
        battleData.battleTime = rob.RobotList[0].LimitTime;
        //背景图片
        string[] bgArray = rob.RobotList[0].Map.Split('|');
        battleData.bgArray = new string[1];
        // Takes the first '|'-separated map entry: for "a|b" that is "a". When Map is empty or
        // starts with '|', the first piece is empty and the fixed fallback scene is used.
        battleData.bgArray[0] = bgArray[0] != null && bgArray[0] != string.Empty ? bgArray[0] : "scene01_01";
        #endregion

        #region [敌方怪物数据]
        //敌方怪物数据
        battleData.enemiesArray = new List<List<BattledActorProperty<PBMonsterProperty>>>();
        // All monsters go into a single inner list, so the battle has exactly one wave. Each
        // monster keeps its server position and gets its properties from the table by id.
        List<BattledActorProperty<PBMonsterProperty>> enemiesList = new List<BattledActorProperty<PBMonsterProperty>>();
        //步骤(3):先在战斗battleData准备好敌方怪物数据。
        for (int i = 0, count = monsterList.Count; i < count; i++)
        {
            BattledActorProperty<PBMonsterProperty> info = new BattledActorProperty<PBMonsterProperty>();
            PBMonsterProperty monsterDic = GetExcelLocalStruct.GetMonsterItem(monsterList[i].monsrtId);
            info.Position = monsterList[i].pos;
            info.ActorProtperty = monsterDic;
            enemiesList.Add(info);
        }
        battleData.enemiesArray.Add(enemiesList);
        #endregion

        #region [添加英雄数据]
        // Unlike SendRobStartMessage, this also checks the hero list for null before counting it.
        if (GameManager.Instance.BattleHeroInfo.BattleHeroList != null && GameManager.Instance.BattleHeroInfo.BattleHeroList.Count > 0)
        {
            //装在战斗英雄数据队列
            battleData.playerHeroesList = new PBBattleHero();
            battleData.playerHeroesList.BattleHeroList.AddRange(GameManager.Instance.BattleHeroInfo.BattleHeroList);
        }
        #endregion
        return battleData;
        #endregion
    }

    /// <summary>
    /// Called only after the server accepts a start request. Marks this page as the battle source
    /// and adds a new BattleManager to the GameManager object, initialised from the battle data
    /// that SendRobStartMessage stored.
    /// </summary>
    private void LoadBattleSence()
    {
        // Moves this page to a distant local position while the battle runs.
        this.transform.localPosition = new Vector3(2000, 2000, 1);

        //开始战斗
        GameManager.Instance.myBattleSourcePage = GameManager.BattleSourcePage.ChipRobPage;
        BattleManager myBattle = GameManager.Instance.gameObject.AddComponent<BattleManager>();
        myBattle.InitBattle(ChipRobHelper.chipRobBatStruct.battleData);

        XDebug.Log("2==>" + ChipRobHelper.chipRobBatStruct.battleData.playerHeroesList.BattleHeroList.Count);
    }
    /// <summary>
    /// Converts the server's opponent list into display entries. The server's name, model and
    /// combat are copied first but then replaced: the name by a generated one, the model by the
    /// strongest monster's model, and the power by the rounded sum of monster power values. The
    /// result also replaces ChipRobHelper.chipRobListInfo.chipRobList; if the reply has no list, an
    /// empty list is returned and the stored one is left as is.
    /// </summary>
    private List<PBChipRobList> LoadRobList(SCPackage packet)
    {
        SCChipRobList chipRobList = packet.body.chipRobList;
        // Track the names already used in this call, so prefixes and suffixes stay distinct across
        // its entries.
        List<string> stuffixNameList = new List<string>();
        List<string> prefixNameList = new List<string>();
        List<PBChipRobList> list = new List<PBChipRobList>();
        if (chipRobList.onechiplist != null)
        {
            for (int i = 0, count = chipRobList.onechiplist.Count; i < count; i++)
            {
                PBChipRobList robInfo = new PBChipRobList();
                robInfo.name = chipRobList.onechiplist[i].playername;
                robInfo.lv = chipRobList.onechiplist[i].lv;
                robInfo.battleValue = chipRobList.onechiplist[i].combat;
                robInfo.model = chipRobList.onechiplist[i].image.ToString();
                robInfo.slotIndex = chipRobList.onechiplist[i].num;

                #region [使用怪物的信息来计算战斗力]
                float totalBattleValue = 0;
                float maxBattleValue = 0;
                string maxBattleValueModel = "";
                for (int j = 0, jcount = chipRobList.onechiplist[i].info.Count; j < jcount; j++)
                {
                    PBChipRobMonsterInfo monsterInfo = new PBChipRobMonsterInfo();
                    monsterInfo.monsrtId = chipRobList.onechiplist[i].info[j].monsrtid;
                    monsterInfo.monsterLv = chipRobList.onechiplist[i].info[j].monsterlv;
                    monsterInfo.pos = chipRobList.onechiplist[i].info[j].pos;

                    PBMonsterProperty monster = GetExcelLocalStruct.GetMonsterItem(monsterInfo.monsrtId);
                    float battleValue = GetMonsterBattleValue(monsterInfo.monsterLv, monster);
                    // Uses <= so the later monster wins a tie: values 3, 5, 5 pick the third
                    // monster's model. The max starts at 0, so if every value is below zero the
                    // model stays empty.
                    if (maxBattleValue <= battleValue)
                    {
                        maxBattleValueModel = monster.Model;
                        maxBattleValue = battleValue;
                    }
                    totalBattleValue += battleValue;
                    robInfo.info.Add(monsterInfo);
                }

                string prefix = string.Empty;
                // Redraws until an unused prefix comes up. Random.Range with int arguments
                // excludes the upper bound, so every index of the array can be drawn.
                do
                {
                    prefix = prefixName[UnityEngine.Random.Range(0, prefixName.Length)];
                } while (prefixNameList.Contains(prefix));

                prefixNameList.Add(prefix);

                string stuffix = string.Empty;
                do
                {
                    stuffix = stuffixName[UnityEngine.Random.Range(0, stuffixName.Length)];
                } while (stuffixNameList.Contains(stuffix));

                stuffixNameList.Add(stuffix);


                //战斗力处理
                robInfo.name = prefix + stuffix;
                robInfo.model = maxBattleValueModel;
                // Mathf.RoundToInt of the float sum: 12.4 + 8.3 = 20.7 gives 21.
                robInfo.battleValue = Mathf.RoundToInt(totalBattleValue);

                #endregion

                list.Add(robInfo);
            }
            ChipRobHelper.chipRobListInfo.chipRobList = new List<PBChipRobList>();
            ChipRobHelper.chipRobListInfo.chipRobList.AddRange(list);
        }
        return list;
    }

    #region [计算战斗力和伤害的方法]


    /// <summary>
    /// Returns a stat at the given level as its base plus level times its per-level growth. For
    /// example, Hp 100 with UpHp 5 at level 10 gives 150. Any key without a case returns 0.
    /// </summary>
    public float GetOneProperty(string propertyType, int monsterLv, PBMonsterProperty monster)
    {
        float retOne = 0;

        switch (propertyType)
        {
            case "生命":
                retOne = monster.Hp + monsterLv * monster.UpHp;
                break;
            case "攻击":
                retOne = monster.Phyack + monsterLv * monster.UpPhyack;
                break;
            case "法强":
                retOne = monster.Magack + monsterLv * monster.UpMagack;
                break;
            case "物伤减免":
                retOne = monster.PhyAvoid + monsterLv * monster.UpPhyAvoid;
                break;
            case "法伤减免":
                retOne = monster.MagAvoid + monsterLv * monster.UpMagAvoid;
                break;
            case "攻速":
                retOne = monster.Ackspeed + monsterLv * monster.upAckspeed;
                break;
            case "附加真实":
                retOne = monster.Realack + monsterLv * monster.UpRealack;
                break;
            case "物理穿透":
                retOne = monster.Phypie + monsterLv * monster.UpPhypie;
                break;
            case "法术穿透":
                retOne = monster.Magpie + monsterLv * monster.UpMagpie;
                break;
            case "生命偷取":
                retOne = monster.HpSteal + monsterLv * monster.UpHpSteal;
                break;
            case "法术偷取":
                retOne = monster.HpAbsorb + monsterLv * monster.UpHpAbsorb;
                break;
            case "暴击概率":
                retOne = monster.Crit + monsterLv * monster.UpCrit;
                break;
            case "抗暴概率":
                retOne = monster.Ung + monsterLv * monster.UpUng;
                break;
            case "命中概率":
                retOne = monster.Himt + monsterLv * monster.UpHimt;
                break;
            case "闪避概率":
                retOne = monster.Dodge + monsterLv * monster.UpDodge;
                break;
            default:
                break;
        }
        return retOne;
    }
    /// <summary>
    /// 怪物战力计算
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="monster"></param>
    /// <returns></returns>
    public float GetMonsterBattleValue(int lv, PBMonsterProperty monster)
    {
        // Sums weighted terms, each using a factor from GetFactor. The terms are hp with a shield
        // term, the attack and defence block multiplied by base attack speed, the hit, dodge,
        // crit, penetration and steal stats, and several values from GetOneProperty. The stats
        // read straight from monster are base values and do not grow with level.
        float battleValue = (monster.Hp + GetOneProperty("初始护盾",lv,monster)) * GetFactor("生命系数") +
            ((monster.Phyack * GetFactor("攻击力系数") + monster.Magack * GetFactor("法强系数") + GetOneProperty("物防",lv,monster) * GetFactor("物防系数") + GetOneProperty("法抗",lv,monster) * GetFactor("法防系数")) * monster.Ackspeed) +
            (monster.Himt * GetFactor("命中系数") + monster.Dodge * GetFactor("闪避系数") + monster.Crit * GetFactor("暴击系数") + monster.Ung * GetFactor("抗暴系数")
            + monster.Phypie * GetFactor("物理穿透系数") + monster.Magpie * GetFactor("法术穿透系数") + monster.HpSteal * GetFactor("生命偷取系数")) + GetOneProperty("法术吸血",lv,monster)*GetFactor("法术吸血系数")
            + GetOneProperty("物理抵抗",lv,monster) * GetFactor("物理抵抗系数") + GetOneProperty("魔法抵抗",lv,monster)*GetFactor("法术抵抗系数") + GetOneProperty("复生系数",lv,monster)*GetFactor("复生系数")
            + monster.Realack*GetFactor("真实伤害系数");

        // Scales the weighted sum down: a raw total of 2500 becomes 25.
        return battleValue / 100;

    }

    #endregion

    /// <summary>
    /// Looks up a rating factor by name in GameManager.LocalFator with a full linear scan. If
    /// several items share the name, the last one wins; a missing name gives 0, which removes that
    /// term from the score.
    /// </summary>
    public float GetFactor(string factorName)
    {
        float retNum = 0;
        #region [计算战斗力相关公式]
        foreach (var item in GameManager.Instance.LocalFator.fatoritem)
        {
            if (item.RatioName == factorName)
            {
                retNum = item.RatioVal;
            }
        }
        #endregion

        return retNum;
    }

     
    /// <summary>
    /// Handles replies that the base class routes here by message name; an unknown name logs an
    /// error.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.CHIP_ROBELIST_REQUEST:
                XDebug.Log("获取掠夺对象列表命令:成功");
                // LoadRobList runs first, so the helper's stored list is updated before the page
                // UI is built from the returned entries.
                this.mChipRobCtrl.InitPageUI(this.LoadRobList(packet));
                PlayerOpenModelGuideHelp.mInstance.ControlModelGuideSetup();
                break;
            case NET_MSG_NAME.CHIP_ROBSTART_REQUEST:
                XDebug.Log("碎片掠夺开始:成功");
                //掠夺次数减1
                GameManager.Instance.ChipPageInfo.curRobCount--;
                LoadBattleSence();
                break;
            case NET_MSG_NAME.CHIP_ROBBUY_REQUEST:
                XDebug.Log("碎片掠夺购买:成功");
                #region [ 次数处理 ]
                    // Fixed local adjustments applied only on a confirmed purchase, followed by a
                    // UI refresh so the page shows the new values.
                    GameManager.Instance.UserInfo.diamond -= 50;
                    GameManager.Instance.UserInfo.wishPoint += 50;
                    GameManager.Instance.ChipPageInfo.curRobCount += 30;
                    this.mChipRobCtrl.UpdataBuyPlunderUI();
                #endregion
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    /// <summary>
    /// Failures change no state: a list failure is ignored, and the other known messages only log.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.CHIP_ROBELIST_REQUEST:
                break;
            case NET_MSG_NAME.CHIP_ROBSTART_REQUEST:
                XDebug.Log("碎片掠夺开始失败");
                break;
            case NET_MSG_NAME.CHIP_ROBBUY_REQUEST:
                XDebug.Log("碎片掠夺购买失败");
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    void Awake()
    {
        // Caches the ChipRobUIControl from this GameObject before any request is sent or any reply
        // is handled.
        mChipRobCtrl = this.GetComponent<ChipRobUIControl>();
    }
}
