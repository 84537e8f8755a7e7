/*
 * Drives a treasure-summon page built on NGUI. Awake caches widgets by absolute scene path, and
 * Start wires every button to ClickButtonEffect and draws the score bar. A click either opens the
 * buy panel for one of three tiers, or sends a score-paid summon request after recording the tier,
 * gem cost and score change in fields. When the server confirms BUY_TREASURE, the
 * AddEffectAfterOPenSucceed coroutine merges the rewards into GameManager data, plays the opening
 * effects and redraws the page from those fields. isCanClick blocks further clicks until the
 * request fails or the page is rebuilt.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using XTool;


public class TreasurePageControl : GameBehaviour
{
  // 宏定義當前頁面物件按鈕路徑
  private string excellent_btn_path = "TreasurePanel(Clone)/FramePanel/Frame/Excellent";
  /// <summary>
  /// All paths start at the scene root, so GameObject.Find resolves them only while the panel is
  /// active and its instance still carries the "(Clone)" name.
  /// </summary>
  private string common_btn_path = "TreasurePanel(Clone)/FramePanel/Frame/Common";
  private string epic_btn_path = "TreasurePanel(Clone)/FramePanel/Frame/Epic";
  private string rechargeable_btn_path = "TreasurePanel(Clone)/FramePanel/Frame/Rechargeable";
  private string return_btn_path = "TreasurePanel(Clone)/FramePanel/Frame/Return";
  private string gemNum_path = "TreasurePanel(Clone)/FramePanel/Frame/GemNum";
  private string slider_path = "TreasurePanel(Clone)/FramePanel/Frame/Slider";
  private string exp_path = "TreasurePanel(Clone)/FramePanel/Frame/Exp";
  private string clickHeroButton_path = "TreasurePanel(Clone)/FramePanel/Frame/ClickHero";
  private string summon_path = "TreasurePanel(Clone)/FramePanel/Frame/Summon";

  // 定義全域變換
  private GameManager myGameManager;

  /// <summary>
  /// Reactivated by Return when LastPage is null; during the novice guide, Return also reads its
  /// HeroPageControl.
  /// </summary>
  public GameObject HeroPage;	// 主頁面預設元件

  // 用於判定鑰匙召喚按鈕的全域變數
  private UISprite clickHeroButtonSprite1;
  private UISprite clickHeroButtonSprite2;
  private UISprite clickHeroButtonSprite3;
  private UISprite summonSprite;
  private UISlider scoreSlider;
  private UILabel expLabel;

  // 控制頁面的元寶控制元件
  private UILabel gemLabel;

  /// <summary>
  /// Tier chosen by the last click; the success coroutine and PropProfilerTool read it to pick the
  /// sprite, openId and purchase figures.
  /// </summary>
  private EffectType myEffectType;

  public int costGem;	//召喚所消耗的元寶
  public int addScore;	//召喚後積分的增減

  /// <summary>
  /// Set by the success coroutine from myEffectType (1, 2 or 3) and passed to the gain page when
  /// gems were spent.
  /// </summary>
  public int openId;

  /// <summary>
  /// When set, Return reactivates it instead of HeroPage, and an object named "AchievePage" enables
  /// the task counters in the success coroutine.
  /// </summary>
  public GameObject LastPage; // 上一個頁面

  // 當前頁面的點選控制符 , 點選後防止多次觸發
  public bool isCanClick = true;
  /// <summary>
  /// The success coroutine handles "one" and "ten"; any other value skips the card tween.
  /// PropProfilerTool treats anything but "one" as the ten-draw case.
  /// </summary>
  public string myOpenType = "one";
  /// <summary>
  /// Compared with "choujiang" and "equip" to decide whether rewards add to
  /// GetExcelLocalStruct.taskAddNum.
  /// </summary>
  public string targetTaskName = string.Empty;

  private	void Awake() {

    ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.TreasureHouse);

    // The manager must be cached before Start, because every layout method reads UserInfo and
    // LocalTreasure through it.
    InitGameManager(GameManager.Instance);

    // The three score buttons share a path prefix, and the suffix matches the
    // "ClickHero1".."ClickHero3" case labels in ClickButtonEffect.
    clickHeroButtonSprite1 = GameObject.Find(clickHeroButton_path + "1").GetComponent<UISprite> ();
    clickHeroButtonSprite2 = GameObject.Find(clickHeroButton_path + "2").GetComponent<UISprite> ();
    clickHeroButtonSprite3 = GameObject.Find(clickHeroButton_path + "3").GetComponent<UISprite> ();

    scoreSlider = GameObject.Find(slider_path).GetComponent<UISlider>();
    expLabel = GameObject.Find(exp_path).GetComponent<UILabel>();

    summonSprite = GameObject.Find (summon_path).GetComponent<UISprite> ();

    gemLabel = GameObject.Find (gemNum_path).GetComponent<UILabel>();
  }


  private void Start() {
    // The background effect is parented to BGPanel and snapped to its origin.
    CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_baozhang_03", GameObject.Find("TreasurePanel(Clone)/BGPanel").transform, 3011).transform.localPosition = Vector3.zero;
    // Buttons are wired before the bar is drawn; both steps need the widgets Awake cached.
    AddAllButton ();
    setSliderMessage ();
    setExpAndClickButtonMessage ();

    // Novice guide: the step ID is set to 41, the guide panel is built over the Epic button, and
    // the copied button is routed into the same click handler. The original Epic object is then
    // hidden.
    if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
      myGameManager.NewlbeLeadStruct.currentID  = 41;

      GetExcelLocalStruct.newleaedObject = GameObject.Find(epic_btn_path);
      HeroCommonFunctions.CreatNewLeadPanel (GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer ("Player"), GetExcelLocalStruct.GetNoviceItem (GameManager.Instance.NewlbeLeadStruct.currentID));
      UIEventListener.Get(PlayerOpenFucHelp.newCopyBtn).onClick = ClickButtonEffect;

      GetExcelLocalStruct.newleaedObject.SetActive (false);
    }

  }

  /// <summary>
  /// Runs on every activation, so the gem count is refreshed after the Rechargeable branch hides
  /// this page and it is shown again.
  /// </summary>
  private void OnEnable() {
    ControlGemLabel ();
  }

  private void InitGameManager(GameManager manager) {
    this.myGameManager = manager;
  }

  /// <summary>
  /// References are dropped before UnloadUnusedAssets, so assets held only by this page can be
  /// freed.
  /// </summary>
  private void OnDestroy() {
    XDebug.Log("Clear unused asset");
    ClearAll ();
    Resources.UnloadUnusedAssets ();
  }

  private void ClearAll() {
    myGameManager = null;
    HeroPage = null;
    clickHeroButtonSprite1 = null;
    clickHeroButtonSprite2 = null;
    clickHeroButtonSprite3 = null;
    summonSprite = null;
    scoreSlider = null;
    expLabel = null;
    gemLabel = null;
    LastPage = null;
  }

  /// <summary>
  /// 添加所有按鈕事件
  /// </summary>
  private void AddAllButton() {
    // Each path goes through AddButton, so a button missing from the scene is skipped silently
    // instead of throwing.
    AddButton (common_btn_path);
    AddButton (excellent_btn_path);
    AddButton (epic_btn_path);
    AddButton (return_btn_path);
    AddButton (clickHeroButton_path + "1");
    AddButton (clickHeroButton_path + "2");
    AddButton (clickHeroButton_path + "3");
    AddButton (rechargeable_btn_path);
  }

  /// <summary>
  /// 為單個按鈕添加事件
  /// </summary>
  /// <param name="path">Path.</param>
  private void AddButton(string path) {
    // The handler is assigned with "=", so it replaces any earlier onClick on that object rather
    // than adding to it.
    if(GameObject.Find(path) != null) {
      GameObject obj = GameObject.Find(path);
      UIEventListener.Get(obj).onClick = ClickButtonEffect;
    }
  }

  /// <summary>
  /// 不同按鈕的點選事件
  /// </summary>
  /// <param name="Button">Button.</param>
  public void ClickButtonEffect(GameObject Button) {
    // Dispatch is by the clicked object's name, so a button renamed in the prefab falls through
    // the switch and nothing happens.
    if (isCanClick) {
      switch (Button.name) {
      // Return shows the previous page and then destroys this one. In the guide it also stores
      // step 44, advances to 45, and points the guide at the main-city button on HeroPage.
      case "Return":
        myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
        if(LastPage == null) {
          HeroPage.SetActive (true);
        } else {
          LastPage.SetActive(true);
        }

        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {

          PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
          PlayerOpenFucHelp.newLeadTxt.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;

          Destroy (PlayerOpenFucHelp.newCopyBtn);


          GetExcelLocalStruct.newleaedObject.SetActive (true);

          myGameManager.NewlbeLeadStruct.currentID = 44;
          PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);


          // Example: the stored value is 44, and this line makes the live ID 45, which is then
          // used to fetch the next novice item.
          myGameManager.NewlbeLeadStruct.currentID ++;

          GetExcelLocalStruct.newleaedObject = GameObject.Find (HeroPage.GetComponent<HeroPageControl>().maincity_btn_path);
          HeroPage.GetComponent<HeroPageControl>().SetNewlbeLeadNews(GetExcelLocalStruct.newleaedObject, GetExcelLocalStruct.GetNoviceItem (myGameManager.NewlbeLeadStruct.currentID));
          GetExcelLocalStruct.newleaedObject.SetActive (false);
        }
        GameObject.Destroy (gameObject);
        break;

      case "Rechargeable":
        myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
        // The page is only hidden, not destroyed; it is handed to the recharge panel as
        // mainObject, and OnEnable refreshes the gems when it is shown again.
        this.gameObject.SetActive (false);
        this.LoadPrefab ("Prefabs/Recharge/RechargePanel", GameObject.Find ("UI Root/Camera").transform).GetComponent<RechargeSystem.RechargeUIControl> ().mainObject = this.gameObject;
        break;

      case "Common":
        // Clicks stay blocked from here; inside this class, only onMessageFailCallback sets
        // isCanClick back to true.
        isCanClick = false;
        myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
        myEffectType = EffectType.EFFECT1;
        this.SetBoxColliderActive (gameObject.name, false);
        BuyTreasurePageControl commonBox = LoadPrefab ("Prefabs/Treasure/BuyTreasuryPanel", GameObject.Find ("UI Root/Camera").transform).GetComponent<BuyTreasurePageControl> ();
        // The buy panel gets the RewardList position of reward ID 1; Excellent and Epic pass IDs 2
        // and 3 the same way.
        commonBox.index = getIndexById (1);
        commonBox.boxname = "黄铜宝藏";
        break;

      case "Excellent":
        isCanClick = false;
        myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
        myEffectType = EffectType.EFFECT2;
        SetBoxColliderActive(gameObject.name, false);
        BuyTreasurePageControl excellentBox = LoadPrefab ("Prefabs/Treasure/BuyTreasuryPanel", GameObject.Find ("UI Root/Camera").transform).GetComponent<BuyTreasurePageControl> ();
        excellentBox.index = getIndexById (2);
        excellentBox.boxname = "白银宝藏";
        break;

      case "Epic":
        isCanClick = false;
        myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
        myEffectType = EffectType.EFFECT3;
        SetBoxColliderActive(gameObject.name, false);
        BuyTreasurePageControl epicBox = LoadPrefab ("Prefabs/Treasure/BuyTreasuryPanel", GameObject.Find ("UI Root/Camera").transform).GetComponent<BuyTreasurePageControl> ();
        epicBox.index = getIndexById (3);
        epicBox.boxname = "黄金宝藏";

        ///////////////////關閉新手引対//////////////////////////
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) {
          PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;

          Destroy (PlayerOpenFucHelp.newCopyBtn);

          GetExcelLocalStruct.newleaedObject.SetActive (true);

          PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);

          GameManager.Instance.NewlbeLeadStruct.currentID++;
        }
          break;

      case "ClickHero1":
        // Score-paid summon: if the score reaches reward ID 4's ScoreLen, the request is sent and
        // the cost is recorded as 0 gems and minus that ScoreLen. Example: threshold 100 and score
        // 130 leave a score of 30 after success. Otherwise only the second click sound plays and
        // clicks stay enabled.
        if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList[getIndexById(4)].ScoreLen) {
          isCanClick = false;
          myEffectType = EffectType.EFFECT1;
          myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
          // LoadNetWork runs before the request is sent; the reply arrives in
          // onMessageSuccessCallback or onMessageFailCallback.
          LoadNetWork ();
          costGem = 0;
          addScore = -myGameManager.LocalTreasure.RewardList[getIndexById(4)].ScoreLen;
          // The second argument selects the tier (1, 2 or 3), matching the ClickHero suffix.
          myGameManager.NetworkManager.SendBuyTreasureReq (2, 1, 1);
        } else {
          myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji2);
        }
        break;

      case "ClickHero2":
        if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList[getIndexById(5)].ScoreLen) {
          isCanClick = false;
          myEffectType = EffectType.EFFECT2;
          myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
          LoadNetWork ();
          costGem = 0;
          addScore = -myGameManager.LocalTreasure.RewardList[getIndexById(5)].ScoreLen;
          myGameManager.NetworkManager.SendBuyTreasureReq (2, 2, 1);
        } else {
          myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
        }
        break;

      case "ClickHero3":
        if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList[getIndexById(6)].ScoreLen) {
          isCanClick = false;
          myEffectType = EffectType.EFFECT3;
          myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
          LoadNetWork ();
          costGem = 0;
          addScore = -myGameManager.LocalTreasure.RewardList[getIndexById(6)].ScoreLen;
          myGameManager.NetworkManager.SendBuyTreasureReq (2, 3, 1);
        } else {
          myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji2);
        }
        break;
      }
    }
  }

private void ControlGemLabel() {
  gemLabel.text = myGameManager.UserInfo.diamond.ToString();
}

private void setSliderMessage() {
  // A zero score shows the dim sprite and removes the glow effect. Any other score shows the lit
  // sprite and creates the glow once, because an existing clone is found and reused.
  if (myGameManager.UserInfo.treasureScore == 0) {
    summonSprite.spriteName = "altar_bar_yuanan";
    if (GameObject.Find ("t_dietu_06_01(Clone)") != null) {
      Destroy (GameObject.Find ("t_dietu_06_01(Clone)"));
    }
  } else {
    summonSprite.spriteName = "altar_bar_yuanliang";
    if (GameObject.Find ("t_dietu_06_01(Clone)") == null) {
      GameObject eff1 = CommonFunctionControl.LoadNGUIEffect ("Common/UI/t_dietu_06_01", summonSprite.transform, 4000);
      eff1.transform.localPosition = new Vector3 (-1, 2, 0);
    }
  }

  // The bar fills relative to reward ID 6's ScoreLen and is clamped at 1. Example: score 50 of 200
  // gives 0.25; score 250 gives 1.
  if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList[getIndexById(6)].ScoreLen) {
    scoreSlider.value = 1;
  } else {
    scoreSlider.value = (float)myGameManager.UserInfo.treasureScore / (float)myGameManager.LocalTreasure.RewardList [getIndexById (6)].ScoreLen;
  }
}

private void setExpAndClickButtonMessage() {
  // Each marker's x is the slider's x plus the threshold's fraction of ID 6's ScoreLen times 646.
  // Example: thresholds 50 and 200 give 0.25, an offset of 161.5.
  float buttonPosition1 = (float)myGameManager.LocalTreasure.RewardList [getIndexById (4)].ScoreLen / (float)myGameManager.LocalTreasure.RewardList [getIndexById (6)].ScoreLen;
  clickHeroButtonSprite1.transform.localPosition = new Vector3 (scoreSlider.transform.localPosition.x + buttonPosition1 * 646, -260, 0);

  // A marker shows the second sprite once the score reaches its threshold and the first sprite
  // below it; all three markers follow this rule.
  if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList [getIndexById (4)].ScoreLen) {
    clickHeroButtonSprite1.spriteName = "altar_icon_xiaogezi2";
  } else {
    clickHeroButtonSprite1.spriteName = "altar_icon_xiaogezi";
  }

  float buttonPosition2 = (float)myGameManager.LocalTreasure.RewardList [getIndexById (5)].ScoreLen / (float)myGameManager.LocalTreasure.RewardList [getIndexById (6)].ScoreLen;
  clickHeroButtonSprite2.transform.localPosition = new Vector3 (scoreSlider.transform.localPosition.x + buttonPosition2 * 646, -260, 0);
  
  if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList [getIndexById (5)].ScoreLen) {
    clickHeroButtonSprite2.spriteName = "altar_icon_xiaogezi2";
  } else {
    clickHeroButtonSprite2.spriteName = "altar_icon_xiaogezi";
  }

  if (myGameManager.UserInfo.treasureScore >= myGameManager.LocalTreasure.RewardList [getIndexById (6)].ScoreLen) {
    clickHeroButtonSprite3.spriteName = "altar_icon_xiaogezi2";
  } else {
    clickHeroButtonSprite3.spriteName = "altar_icon_xiaogezi";
  }

  // The score label sits in one of three bands, each using half of 646 (323). Example: with
  // fractions 0.25 and 0.5, a score between the ID 4 and ID 5 thresholds puts it at slider x +
  // 0.75 × 323.
  if (myGameManager.UserInfo.treasureScore <= myGameManager.LocalTreasure.RewardList [getIndexById(4)].ScoreLen) {
    expLabel.transform.localPosition = new Vector3 (scoreSlider.transform.localPosition.x + buttonPosition1 * 323 - 10, -260, 0);
  } else if (myGameManager.UserInfo.treasureScore <= myGameManager.LocalTreasure.RewardList [getIndexById (5)].ScoreLen && myGameManager.UserInfo.treasureScore > myGameManager.LocalTreasure.RewardList [getIndexById (4)].ScoreLen) {
    expLabel.transform.localPosition = new Vector3 (scoreSlider.transform.localPosition.x + (buttonPosition1 + buttonPosition2) * 323, -260, 0);
  } else {
    expLabel.transform.localPosition = new Vector3 (scoreSlider.transform.localPosition.x + (1 + buttonPosition2) * 323, -260, 0);
  }
  expLabel.text = myGameManager.UserInfo.treasureScore.ToString ();
}

// 通過id號得到index
private int getIndexById(int id) {
  for(int i = 0; i < myGameManager.LocalTreasure.RewardList.Count; i++) {
    if(myGameManager.LocalTreasure.RewardList[i].ID == id) {
      return i;
    }
  }
  return -1;
}

// 控制數字顏色
private void ControlPriceLabel(UILabel _label, int _price) {
  _label.text = _price.ToString();
  if (_price > myGameManager.UserInfo.diamond) {
    _label.color = Color.red;
  } else {
    _label.color = Color.white;
  }
}

private void PropProfilerTool()
{
  // Score-paid summons record costGem as 0, so only gem purchases reach the profiler.
  if (costGem == 0) {
    return;
  }
  int payId = 0;
  int itemCount = 0;
  float payPrice = 0;
  switch (myEffectType) {
  case EffectType.EFFECT1:
    payId = 1000003;
    itemCount = 10;
    payPrice = 9.8f;
    break;
  case EffectType.EFFECT2:
    payId = 1000004;
    itemCount = 100;
    payPrice = 98.8f;
    break;
  case EffectType.EFFECT3:
    payId = 1000005;
    itemCount = 300;
    payPrice = 288.8f;
    break;
  }

  // For "one", the second and third arguments are 1 and the tier's itemCount; otherwise they are
  // 10 and the tier's payPrice.
  if (myOpenType.Equals("one")) {
    ChannelManager.Instance.profilerTool.Buy(payId, 1, itemCount);
  } else {
    ChannelManager.Instance.profilerTool.Buy(payId, 10, payPrice);
  }
}

/// <summary>
/// The three tiers, in the same order as the Common, Excellent and Epic buttons and the
/// ClickHero1..3 buttons.
/// </summary>
public enum EffectType {
  EFFECT1,
  EFFECT2,
  EFFECT3,
}

protected override void onMessageSuccessCallback (NET_MSG_NAME name, lolprotocol.SCPackage packet)
{
  switch (name) {
  case NET_MSG_NAME.BUY_TREASURE:
    {
      myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.baozang);

      // The coroutine runs synchronously up to its first yield, so rewards are merged before the
      // guide and profiler steps below run.
      StartCoroutine(AddEffectAfterOPenSucceed(packet));

      // During the novice guide, a successful draw moves the guide button back under its parent,
      // destroys the copy, shows the hidden target again and advances the step.
      if(GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0) {
        PlayerOpenFucHelp.newLeadBtn.transform.parent = PlayerOpenFucHelp.newLeadFather.transform;
        Destroy (PlayerOpenFucHelp.newCopyBtn);

        GetExcelLocalStruct.newleaedObject.SetActive (true);

        GameManager.Instance.NewlbeLeadStruct.currentID ++;
      }

      PropProfilerTool ();

      break;
    }

  default:
    {
      Debug.LogError("消息回调失败: 没有对应消息名");
      break;
    }
  }
}

protected override void onMessageFailCallback (NET_MSG_NAME name)
{
  switch (name) {
  case NET_MSG_NAME.BUY_TREASURE:
    {
      // Only a failed BUY_TREASURE re-enables clicks; the recorded cost and tier stay as they were
      // until the next click overwrites them.
      isCanClick = true;

      break;
    }

  default:
    {
      Debug.LogError("消息回调失败: 没有对应消息名");
      break;
    }
  }
}

// 等待特效播放
IEnumerator AddEffectAfterOPenSucceed(lolprotocol.SCPackage packet)
{
  // The buy panel's colliders are switched off first, so it cannot be clicked during the opening
  // sequence; a leftover gain page is destroyed at once.
  SetBoxColliderActive("BuyTreasuryPanel(Clone)", false);

  if(GameObject.Find("OpenGainItemShowPage(Clone)") != null) {
    DestroyImmediate(GameObject.Find("OpenGainItemShowPage(Clone)"));
  }

  if (GameObject.Find ("BuyTreasuryPanel(Clone)") != null) {
    // The chosen card is detached from the frame's Animator and tweened over 0.2 s to a fixed spot
    // at 1.2× scale; the other card is removed. A single draw adds 1 to the achievement counter
    // and a ten-draw adds 10.
    switch(myOpenType) {
    case "one":
      if (LastPage != null && LastPage.name == "AchievePage" && targetTaskName == "choujiang") {
        GetExcelLocalStruct.taskAddNum ++;
      }
      if (GameObject.Find ("pai_02") != null) {
        Destroy (GameObject.Find ("pai_02"));
      } 
      GameObject oncePai1 = GameObject.Find ("pai_01");

      GameObject.Find ("BuyTreasuryPanel(Clone)/FramePanel/Frame").GetComponent<Animator> ().enabled = false;

      TweenPosition oneTween1 = oncePai1.AddComponent("TweenPosition").GetComponent<TweenPosition>();
      TweenScale oneScale1 = oncePai1.AddComponent("TweenScale").GetComponent<TweenScale>();
      oneTween1.from = oncePai1.transform.localPosition;
      oneTween1.to = new Vector3 (0.14f, -0.78f, 0);
      oneTween1.duration = 0.2f;
      oneScale1.from = Vector3.one;
      oneScale1.to = 1.2f * Vector3.one;
      oneScale1.duration = 0.2f;

      break;

    case "ten":
      if (LastPage != null && LastPage.name == "AchievePage" && targetTaskName == "choujiang") {
        GetExcelLocalStruct.taskAddNum += 10;
      }
      if (GameObject.Find ("pai_01") != null) {
        Destroy (GameObject.Find ("pai_01"));
      } 
      GameObject onePai2 = GameObject.Find ("pai_02");

      GameObject.Find ("BuyTreasuryPanel(Clone)/FramePanel/Frame").GetComponent<Animator> ().enabled = false;

      TweenPosition twoTween1 = onePai2.AddComponent("TweenPosition").GetComponent<TweenPosition>();
      TweenScale twoScale1 = onePai2.AddComponent("TweenScale").GetComponent<TweenScale>();
      twoTween1.from = onePai2.transform.localPosition;
      twoTween1.to = new Vector3 (0f, -0.78f, 0);
      twoTween1.duration = 0.2f;
      twoScale1.from = Vector3.one;
      twoScale1.to = 1.2f * Vector3.one;
      twoScale1.duration = 0.2f;

      break;
    }
  }

  if (packet.body.actorList.equipInfo != null) {
    for(int i = 0; i < packet.body.actorList.equipInfo.equipList.Count; i ++) {
      GameData.PBEquipListStruct equipStruct = new GameData.PBEquipListStruct();
      equipStruct.id = packet.body.actorList.equipInfo.equipList[i].id;
      equipStruct.itemid = packet.body.actorList.equipInfo.equipList[i].itemid;
      equipStruct.equiplv = packet.body.actorList.equipInfo.equipList[i].stronglv;
      // iplanx is stored divided by 100. Example: 250 becomes 2.5.
      equipStruct.equipQuality = packet.body.actorList.equipInfo.equipList[i].iplanx / 100f;
      equipStruct.isequiped = packet.body.actorList.equipInfo.equipList[i].flag;

      // Entries with id 0 are not added to the equipment list but still count toward the "equip"
      // task when their quality is 4.
      if (equipStruct.id != 0) {
        myGameManager.EquipInfoList.EquipInfoList.Add(equipStruct);
      }

      equipStruct.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue (equipStruct.equiplv, equipStruct.id) * EquipCommonFunctions.GetBattleFator (equipStruct.id));

      if (LastPage != null && LastPage.name == "AchievePage" && GetExcelLocalStruct.GetPBEquipItem (equipStruct.itemid).Quality == 4 && targetTaskName == "equip") {
        GetExcelLocalStruct.taskAddNum ++;
      }
    }
  }

  if (packet.body.actorList.skillInfo != null) {
    for (int i = 0; i < packet.body.actorList.skillInfo.skillList.Count; i ++) {
      GameData.PBUserSkillList myskill = new GameData.PBUserSkillList();
      myskill.ID = packet.body.actorList.skillInfo.skillList[i].id;
      myskill.ItemId = packet.body.actorList.skillInfo.skillList[i].itemid;
      myskill.Grade = packet.body.actorList.skillInfo.skillList[i].skilllv;
      myskill.Dress = packet.body.actorList.skillInfo.skillList[i].flag;

      myGameManager.SkillInfo.SkillList.Add(myskill);
    }
  }

  if(packet.body.actorList.itemInfo != null) {
    for(int i = 0; i < packet.body.actorList.itemInfo.itemList.Count; i ++) {
      // Item IDs 1, 2, 3, 4, 8 and 9 add to currency fields. Any other ID is merged into PropList,
      // adding to an existing entry or appending a new one.
      if (packet.body.actorList.itemInfo.itemList[i].id == 1) {
        myGameManager.UserInfo.gold += packet.body.actorList.itemInfo.itemList[i].num;
      } else if (packet.body.actorList.itemInfo.itemList[i].id == 2) {
        myGameManager.UserInfo.diamond += packet.body.actorList.itemInfo.itemList[i].num;
      } else if (packet.body.actorList.itemInfo.itemList[i].id == 3) {
        myGameManager.UserInfo.starChip += packet.body.actorList.itemInfo.itemList[i].num;
      } else if (packet.body.actorList.itemInfo.itemList[i].id == 4) {
        myGameManager.UserInfo.SmeltNum += packet.body.actorList.itemInfo.itemList[i].num;
      } else if (packet.body.actorList.itemInfo.itemList[i].id == 8) {
        myGameManager.UserInfo.honor += packet.body.actorList.itemInfo.itemList[i].num;
      } else if (packet.body.actorList.itemInfo.itemList[i].id == 9) {
        myGameManager.ChipPageInfo.robPoint += packet.body.actorList.itemInfo.itemList[i].num;
      } else {
        bool isContain = isContainTheProp(packet.body.actorList.itemInfo.itemList[i].id, packet.body.actorList.itemInfo.itemList[i].num);

        if (!isContain) {
          GameData.PBUserPropList myProp = new GameData.PBUserPropList();
          myProp.ID = packet.body.actorList.itemInfo.itemList[i].id;
          myProp.Number = packet.body.actorList.itemInfo.itemList[i].num;

          myGameManager.PropInfo.PropList.Add(myProp);
        }
      }
    }
  }

  // The 0.2 s wait lets the card tween finish; without a buy panel the sequence starts at once.
  if(GameObject.Find("BuyTreasuryPanel(Clone)") != null) {
    yield return new WaitForSeconds(0.2f);
  }

  GameObject OnceOpenPanel = LoadPrefab ("Prefabs/PropPage/OpenBoxPanel", GameObject.Find ("UI Root/Camera").transform);
  string spriteName = string.Empty;

  // The tier chooses both the chest sprite and openId; the second effect appends "2" to the same
  // sprite name.
  switch (myEffectType) {
  case EffectType.EFFECT1:
    spriteName = "desire stree_icon_qingtong";
    openId = 1;
    break;
  case EffectType.EFFECT2:
    spriteName = "desire stree_icon_baiyin";
    openId = 2;
    break;
  case EffectType.EFFECT3:
    spriteName = "desire stree_icon_huangjin";
    openId = 3;
    break;
  }

  GameObject eff2 = CommonFunctionControl.LoadNGUIEffect ("Prefabs/Treasure/t_baoxiangkaiqi_01", OnceOpenPanel.transform, 10000);
  GameObject.Find ("t_baoxiangkaiqi_01/kaiqi1").GetComponent<UISprite> ().spriteName = spriteName;

  // The recorded gem cost is subtracted from diamonds and added to wishPoint; for score-paid draws
  // both changes are zero.
  myGameManager.UserInfo.diamond -= costGem;
  myGameManager.UserInfo.wishPoint += costGem;

  GameObject OpenGainItemShowPage = Resources.Load("Prefabs/PropPage/OpenGainItemShowPage") as GameObject;
  // The gain page is created 2000 units above the centre, so it stays out of sight until the
  // effects finish and it is moved to the origin.
  GameObject OpenGainItemShowObject = Instantiate(OpenGainItemShowPage) as GameObject;
  OpenGainItemShowObject.transform.parent = GameObject.Find ("UI Root/Camera").transform;
  OpenGainItemShowObject.transform.localScale = new Vector3 (1, 1, 1);
  OpenGainItemShowObject.transform.localPosition = new Vector3(0, 2000, 0);

  // A zero gem cost tells the gain page this was a score-paid draw, with openId 0; otherwise the
  // tier's openId is passed.
  if (costGem == 0) {
    OpenGainItemShowObject.GetComponent<OpenManyPropSucceedPageControl> ().ControlOpenManyPropSucceedMessage (packet.body.actorList, true, 0);
  } else {
    OpenGainItemShowObject.GetComponent<OpenManyPropSucceedPageControl> ().ControlOpenManyPropSucceedMessage (packet.body.actorList, false, openId);
  }

  // addScore is negative for score-paid draws; the bar, markers, label and gems are redrawn from
  // the updated data.
  myGameManager.UserInfo.treasureScore += addScore;
  setSliderMessage ();
  setExpAndClickButtonMessage ();

  ControlGemLabel ();

  // Total sequence length: 0.68 s for the first effect, then 0.23 s for the second, before the
  // panels are cleaned up and all items are shown.
  yield return new WaitForSeconds(0.68f);
  Destroy (eff2);
  GameObject eff3 = CommonFunctionControl.LoadNGUIEffect ("Prefabs/Treasure/t_baoxiangkaiqi_02", OnceOpenPanel.transform, 10000);
  GameObject.Find ("t_baoxiangkaiqi_02(Clone)/2222/2").GetComponent<UISprite> ().spriteName = spriteName + "2";

  GameObject eff4 = CommonFunctionControl.LoadNGUIEffect ("Common/t_altar_01/t_altar_03", OnceOpenPanel.transform, 10000);

  yield return new WaitForSeconds (0.23f);

  if (GameObject.Find ("BuyTreasuryPanel(Clone)") != null) {
    Destroy (GameObject.Find ("BuyTreasuryPanel(Clone)"));
  }
  Destroy (eff3);
  Destroy (eff4);
  Destroy (OnceOpenPanel);
  OpenGainItemShowObject.transform.localPosition = Vector3.zero;
  OpenGainItemShowObject.GetComponent<OpenManyPropSucceedPageControl> ().ControlAllItem ();
}

/// <summary>
/// Adds num to the first PropList entry with this ID and returns true; returns false without
/// changes when the ID is absent, so the caller appends a new entry.
/// </summary>
private bool isContainTheProp(int propid, int num) {
  for (int i = 0; i < myGameManager.PropInfo.PropList.Count; i ++) {
    if (myGameManager.PropInfo.PropList[i].ID == propid) {
      myGameManager.PropInfo.PropList[i].Number += num;

      return true;
    }
  }

  return false;
}
}
