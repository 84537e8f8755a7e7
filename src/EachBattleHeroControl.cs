/*
 * Animates one hero's experience gain on a post-battle card. Start looks the hero up in
 * GameManager's server hero list and in the local hero table, then fills the card's child widgets
 * by name. setSliderAddValue turns the gained experience into a bar distance measured in levels,
 * walking level by level up to a cap of three times UserInfo.lv. Each frame, Update advances the
 * bar through UpdateMove, which wraps it and raises the shown grade for each level crossed, and
 * counts the +Xp label up. The static CommonFunctionControl.isFristHeroUpgrade flag, shared by
 * every card, limits how often the level-up sound plays.
 */
using UnityEngine;
using System.Collections;

public class EachBattleHeroControl : MonoBehaviour
{
    public int heroId;
    /// <summary>
    /// Experience gained, read once in Start, so it must be set before then; with 0 the label stays
    /// at +0Xp unless isLimit is set.
    /// </summary>
    public int addExp;
    /// <summary>
    /// Sum of exp_need - exp_start for each level boundary setSliderAddValue reaches; when isLimit
    /// is set, Update counts the label to this value instead of addExp.
    /// </summary>
    private int AddExp = 0;//记录超值后的经验值

    private bool isLimit = false;//记录达到等级上限

    private int index_list = 0;
    private int index_local = 0;

    /// <summary>
    /// Bar distance in level units: each boundary crossed adds (need - start) / need and the last
    /// level adds its fraction, e.g. 80 of 100 exp plus 50 gained, with 120 needed next, gives 0.2
    /// + 0.25 = 0.45.
    /// </summary>
    private float sliderValue_add = 0f;
    /// <summary>
    /// Levels gained so far by the animation; the shown grade is the stored lv plus this.
    /// </summary>
    private int num_upgrade = 0;
    private float sliderValue_start = 0f;
    /// <summary>
    /// isStart is set only when the leftover exp fits inside a level; UpdateMove sets isEnd at the
    /// target or cap, and together they gate Update.
    /// </summary>
    private bool isStart = false;
    private bool isEnd = false;

    #region 控件
    private UISlider heroSlider;
    private UILabel upgradeText;
    private UILabel gradeLabel;
    private UILabel addExpLabel;
    #endregion

    #region model

    private GameManager myGameManager;
    private GameData.PBHero localHero;

    #endregion

    void Start()
    {
        InitGameManager(GameManager.Instance);
        ControlEachBattleHeroMessage(heroId, addExp);
    }
    void Update()
    {
        //当满足特定等级时开始执行升级动态显示
        if (isStart && !isEnd)
        {
            // Keeps moving unless the shown grade equals the cap and the bar is already full.
            if (myGameManager.HeroInfoList.HeroListInfo[index_list].lv + num_upgrade != myGameManager.UserInfo.lv * 3 || heroSlider.value < 1f)
                UpdateMove(heroSlider, sliderValue_add);
        }

        //获取到达等级上限的经验值
        if (isLimit)
        {
            // When nothing was counted toward the cap, the limit text is reapplied each frame
            // instead of counting the label.
            if (AddExp == 0)
                ControlUpgradeText2();
            else
                updateLabelMessage(addExpLabel, AddExp);
        }
        else if (addExp != 0)
            updateLabelMessage(addExpLabel, addExp);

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
        heroSlider = null;
        upgradeText = null;
        gradeLabel = null;
        addExpLabel = null;
        myGameManager = null;
        localHero = null;
    }

    void updateLabelMessage(UILabel label, int num)
    {
        string str = label.text;

        // Strips the leading "+" and trailing "Xp", e.g. "+12Xp" has length 5, so Substring(1, 2)
        // gives "12".
        int oldNumber = int.Parse(str.Substring(1, str.Length - 3));
        if (oldNumber < num)
        {
            // num / 50 is integer division, so 120 exp counts up 2 per frame; small gains count by
            // 1 and the else branch snaps any overshoot to num.
            if (num > 50)
                label.text = "+" + (oldNumber + Mathf.CeilToInt(num / 50)).ToString() + "Xp";
            else
                label.text = "+" + (oldNumber + 1).ToString() + "Xp";
        }
        else if (oldNumber >= num)
            label.text = "+" + num.ToString() + "Xp";
    }
    /// <summary>
    /// 使用插值器使Slider进度条进行拖动显示
    /// </summary>
    /// <param name="slider">UISlider控件</param>
    /// <param name="addValue">应该增加的值</param>
    void UpdateMove(UISlider slider, float addValue)
    {
        // Under half a level the bar moves addValue / 50 per frame, about 50 frames in all; longer
        // trips move 0.015 per frame, so 2.3 levels takes about 154 frames.
        if (addValue < 0.5)
            slider.value += addValue / 50;
        else
            slider.value += 0.015f;
        //当值小于等于1时 只升级一级
        if (sliderValue_start + addValue < 1f)
        {
            // Clamps to the target so the last step's overshoot is removed.
            if (slider.value >= sliderValue_start + addValue)
            {
                isEnd = true;
                slider.value = sliderValue_start + addValue;
            }
        }
        //当值大于1时 升级两级及两级以上
        else
        {
            // With start 0.8 and add 0.45 the sum is 1.25 and its floor is 1, so after one wrap
            // num_upgrade is 1 and the bar stops at 0.25.
            if (num_upgrade == Mathf.FloorToInt(addValue + sliderValue_start) && slider.value >= addValue + sliderValue_start - num_upgrade)
            {
                slider.value = addValue + sliderValue_start - num_upgrade;
                isEnd = true;
            }

            //经验条达到了当前等级上限之后
            if (myGameManager.HeroInfoList.HeroListInfo[index_list].lv + num_upgrade >= myGameManager.UserInfo.lv * 3 && slider.value >= 1)
            {
                // The level shown here is the stored level plus num_upgrade.
                gradeLabel.text = (myGameManager.HeroInfoList.HeroListInfo[index_list].lv + num_upgrade).ToString();
                ControlUpgradeText2();
                isEnd = true;
                slider.value = 1;
            }
            //经验条达到100但是没有达到当前等级上限之时
            else if (myGameManager.HeroInfoList.HeroListInfo[index_list].lv + num_upgrade < myGameManager.UserInfo.lv * 3 && slider.value >= 1)
            {
                // The bar wraps to 0 and num_upgrade is incremented by one level.
                slider.value = 1;
                if (slider.value == 1)
                {
                    slider.value = 0f;
                    num_upgrade++;
                    gradeLabel.text = (myGameManager.HeroInfoList.HeroListInfo[index_list].lv + num_upgrade).ToString();
                    // Each level crossed starts its own flash coroutine.
                    StartCoroutine(ControlUpgradeText1());
                }
            }
        }
    }
    /// <summary>
    /// 达到等级上限时出现的文本
    /// </summary>
    void ControlUpgradeText2()
    {
        upgradeText.gameObject.SetActive(true);
        // Placed at y -48, lower than the flash's -25, with the Animator off so the label stays
        // still.
        upgradeText.transform.localPosition = new Vector3(0, -48, 0);
        upgradeText.GetComponent<Animator>().enabled = false;
        upgradeText.text = "已达上限!";
        upgradeText.color = new Color(0, 1, 1, 1);
    }

    /// <summary>
    /// 出现Grade Up!闪动
    /// </summary>
    /// <returns></returns>
    IEnumerator ControlUpgradeText1()
    {
        // upgradeText is null before the Text child is found and after ClearAll.
        if (upgradeText != null)
        {
            upgradeText.gameObject.SetActive(true);
            upgradeText.GetComponent<Animator>().enabled = true;
            upgradeText.transform.localPosition = new Vector3(0f, -25f, 0f);
            upgradeText.text = "升级了!";
            upgradeText.color = new Color(245 / 255f, 243 / 255f, 99 / 255f, 1);

            // The static flag lets only one card play the sound until ChangeIsFristHeroUpgrade
            // clears it three seconds later.
            if (!CommonFunctionControl.isFristHeroUpgrade)
            {
                myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.shengji);
                CommonFunctionControl.isFristHeroUpgrade = true;
                Invoke("ChangeIsFristHeroUpgrade", 3);
            }
            // The label is hidden only if it still shows the level-up text, so a limit message
            // written meanwhile stays visible.
            yield return new WaitForSeconds(0.5f);
            // This hides the label's GameObject, keeping the UILabel for ControlUpgradeText2 and
            // later flashes.
            if (upgradeText.text == "升级了!")
                upgradeText.gameObject.SetActive(false);
        }
    }

    void ChangeIsFristHeroUpgrade()
    {
        CommonFunctionControl.isFristHeroUpgrade = false;
    }

    /// <summary>
    /// 本地数据中HeroInfo的索引
    /// </summary>
    /// <param name="itemId">HeroID</param>
    /// <returns>int Index</returns>
    int getHeroIndexByItemId(int itemId)
    {
        // Returns the first row whose ID matches, or -1.
        for (int i = 0; i < localHero.heroList.Count; i++)
        {
            if (localHero.heroList[i].ID == itemId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 根据服务端获取的HeroInfo索引
    /// </summary>
    /// <param name="id">TypeID 服务端返回的</param>
    /// <returns>int GameManager.HeroInfoList.HeroListInfo[]</returns>
    int getHeroIndexById(int id)
    {
        // Returns the first server entry whose id matches, or -1.
        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++)
        {
            if (myGameManager.HeroInfoList.HeroListInfo[i].id == id)
            {
                return i;
            }
        }
        return -1;
    }

    void ControlEachBattleHeroMessage(int heroId, int addexp)
    {
        // The server entry is found by hero id, then its itemid selects the local table row that
        // holds the icon, quality and exp curve.
        localHero = myGameManager.LocalHero;
        index_list = getHeroIndexById(heroId);
        index_local = getHeroIndexByItemId(myGameManager.HeroInfoList.HeroListInfo[index_list].itemid);
        //头像
        GetComponent<UISprite>().spriteName = "changehead_icon_" + localHero.heroList[index_local].Icon;
        //等级
        int grade = myGameManager.HeroInfoList.HeroListInfo[index_list].lv;
        //这个等级满的总经验值
        int expfull = (int)Mathf.Pow(grade, localHero.heroList[index_local].ExpA / 10f) + grade * localHero.heroList[index_local].ExpB + localHero.heroList[index_local].ExpC;

        // Children are matched by exact name; the code after the loop reads heroSlider, so a
        // Slider child is required.
        for (int i = 0; i < transform.childCount; i++)
        {
            string childname = transform.GetChild(i).name;
            switch (childname)
            {
                //头像框
                case "Frame":
                    // Quality is used as 1-based: quality 1 takes the first frame color.
                    transform.GetChild(i).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[localHero.heroList[index_local].Quality - 1];
                    break;
                //等级
                case "Grade":
                    gradeLabel = transform.GetChild(i).GetComponent<UILabel>();
                    gradeLabel.text = myGameManager.HeroInfoList.HeroListInfo[index_list].lv.ToString();
                    break;
                //slider显示
                case "Slider":
                    heroSlider = transform.GetChild(i).GetComponent<UISlider>();
                    // The float cast keeps the fraction, e.g. 30 of 120 exp gives 0.25.
                    heroSlider.value = (float)myGameManager.HeroInfoList.HeroListInfo[index_list].exp / expfull;
                    break;
                //+Xp显示
                case "ExpNum":
                    addExpLabel = transform.GetChild(i).GetComponent<UILabel>();
                    addExpLabel.text = "+0Xp";
                    break;
                //滚动显示Grade Up!
                case "Text":
                    upgradeText = transform.GetChild(i).GetComponent<UILabel>();
                    upgradeText.text = string.Empty;
                    upgradeText.gameObject.SetActive(false);
                    break;
            }
        }

        sliderValue_start = heroSlider.value;
        setSliderAddValue(addexp, myGameManager.HeroInfoList.HeroListInfo[index_list].exp, expfull, myGameManager.HeroInfoList.HeroListInfo[index_list].lv);
    }

    /// <summary>
    /// 设置sliderValue_add值和Grade值
    /// </summary>
    /// <param name="exp_add">增加的经验值</param>
    /// <param name="exp_start">当前等级的经验值</param>
    /// <param name="exp_need">当前等级的最大经验值</param>
    /// <param name="grade">当前英雄等级</param>
    void setSliderAddValue(int exp_add, int exp_start, int exp_need, int grade)
    {
        // The remaining exp fits inside this level, so only its fraction is added and the
        // animation is allowed to start.
        if (exp_start + exp_add < exp_need)
        {
            if (grade >= myGameManager.UserInfo.lv * 3 && exp_start + exp_add == exp_need)
            {
                isLimit = true;
            }
            sliderValue_add += (float)exp_add / exp_need;
            isStart = true;
        }
        else
        {
            // Exp spent to finish the current level.
            AddExp += exp_need - exp_start;
            // At the cap the bar is only filled to the end of this level and the rest of the gain
            // is not carried on; isStart is not set here.
            if (grade >= myGameManager.UserInfo.lv * 3)
            {
                isLimit = true;
                sliderValue_add += (float)(exp_need - exp_start) / exp_need;
            }
            else
            {
                sliderValue_add += (float)(exp_need - exp_start) / exp_need;
                int next_exp_need = 0;
                int next_grade = grade + 1;
                // Same curve as expfull for the next grade, e.g. ExpA 20, ExpB 10, ExpC 5 at grade
                // 4 gives 16 + 40 + 5 = 61.
                next_exp_need = (int)(Mathf.Pow(next_grade, localHero.heroList[index_local].ExpA / 10f) + next_grade * localHero.heroList[index_local].ExpB + localHero.heroList[index_local].ExpC);
                // Recurses with the leftover exp starting from 0; a need of 0 or less logs an
                // error and stops, leaving isStart false.
                if (next_exp_need > 0)
                    setSliderAddValue(exp_add + exp_start - exp_need, 0, next_exp_need, grade + 1);
                else
                    Debug.LogError("the grade is error");
            }
        }
    }
}
