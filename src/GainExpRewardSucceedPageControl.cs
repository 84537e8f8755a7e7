/*
 * Plays a short experience-gain animation for one hero. ControlGainExpSucceedMessage fills the
 * panel's labels and sprites, attaches an effect to the slider thumb and sets isUpdate. Update
 * then advances the EXP label and the slider in equal steps over a fixed number of frames. When
 * the slider passes full it wraps back and counts a grade, unless the grade cap is reached, which
 * pins the slider at full and ends the animation early. The tavern panel's colliders stay disabled
 * while this panel is up, and the Ok button destroys the panel and gives control back to the time
 * tavern panel.
 */
using UnityEngine;


public class GainExpRewardSucceedPageControl : GameBehaviour
{

    /// <summary>
    /// These are absolute paths looked up with GameObject.Find, so they only resolve while the
    /// instantiated panel keeps its default "(Clone)" name.
    /// </summary>
    string heroName_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/HeroName";
    string heroframe_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/Icon";
    string heroicon_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/Hero";
    string herograde_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/GradeNum";
    string heroUpgrade_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/GradeNum/NumUp";
    string addExp_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/AddExp";
    string slider_path = "GainExpRewardPanel(Clone)/FramePanel/Frame/Slider";
    string ok_btn_path = "GainExpRewardPanel(Clone)/BotttomPanel/Ok";
  

    /// <summary>
    /// ControlGainExpSucceedMessage sets this to start the per-frame animation in Update; it is
    /// cleared when the frames run out or the grade cap is hit.
    /// </summary>
    bool isUpdate;

    UISlider expslider;

    float updateSliderNum;
    int grade;
    bool isLimit;

    /// <summary>
    /// Frames left in the animation, and also the divisor that splits the slider gain and the EXP
    /// total into per-frame steps; it is read as a divisor before Update starts counting it down.
    /// </summary>
    int updateNum = 100;
    /// <summary>
    /// How much the EXP label grows each frame; never below 1.
    /// </summary>
    int updateExpLabel;
    int addExp;

    UILabel addExpLabel;



    /// <summary>
    /// Adds the shared scale tween to both panels as soon as the object is created, before the
    /// caller can fill in any content.
    /// </summary>
    void Awake()
    {



        GameObject FramePanel = transform.FindChild("FramePanel").gameObject;
        CommonFunctionControl.AddTweenScale(FramePanel, CommonFunctionControl.SurfaceType.Middle_small_page);
        GameObject BotttomPanel = transform.FindChild("BotttomPanel").gameObject;
        CommonFunctionControl.AddTweenScale(BotttomPanel, CommonFunctionControl.SurfaceType.Middle_small_page);

    }

    void Update()
    {
        if (isUpdate)
        {
         
            if (updateNum > 0)
            {
                // The text after the 20-character colour and "EXP+" prefix is the value shown so
                // far, and a step that would pass addExp is clamped to it. For example, addExp 250
                // with step 2 climbs 0, 2, 4… and the final frame writes 250.
                if (int.Parse(addExpLabel.text.Substring(20)) + updateExpLabel > addExp)
                {
                    addExpLabel.text = "[9EFFFE]EXP[0FD53E]+" + addExp.ToString();
                }
                else if (int.Parse(addExpLabel.text.Substring(20)) + updateExpLabel < addExp)
                {
                    addExpLabel.text = "[9EFFFE]EXP[0FD53E]+" + (int.Parse(addExpLabel.text.Substring(20)) + updateExpLabel).ToString();
                }


                // Slider overflow. For example, a start of 0.9 with step 0.025 goes 0.925, 0.95,
                // 0.975, and then 1.0 trips this branch, wrapping to 0 and adding one grade, so
                // each full bar of gain gives one wrap.
                if (expslider.value + updateSliderNum >= 1)
                {
                    // Wrapping is allowed only while grade is below three times the user's level.
                    // At the cap, the bar is pinned full, its text label is shown and the
                    // animation stops without running the end-of-frames branch below.
                    if (grade < myGameManager.UserInfo.lv * 3)
                    {
                        expslider.value = expslider.value + updateSliderNum - 1;
                        grade++;
                        
                    }
                    else
                    {
                        expslider.value = 1;
                        expslider.transform.FindChild("Label").GetComponent<UILabel>().enabled = true;
                       
                        isUpdate = false;
                    }

                }
                else
                {
                    expslider.value += updateSliderNum;
                }


               // Counts down one frame; once it reaches zero, the next Update takes the finishing
               // branch.
               updateNum--;
            }
            else
            {
                // Frames are used up, so the animation stops, the tavern colliders stay off and
                // the exact final EXP value is written. For a capped hero the bar is shown full,
                // wherever the steps left it.
                isUpdate = false;
                SetBoxColliderActive("TimeTavernPanel(Clone)", false);
                addExpLabel.text = "[9EFFFE]EXP[0FD53E]+" + addExp.ToString();

                if (isLimit)
                {
                    expslider.value = 1;
                    expslider.transform.FindChild("Label").GetComponent<UILabel>().enabled = true;
                }

            }

        }


    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;


    }

    /// <summary>
    /// Drops the cached references, then asks Unity to unload assets that nothing references any
    /// more.
    /// </summary>
    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        expslider = null;
        addExpLabel = null;
        effect = null;
        myGameManager = null;
    }


    #region button按打点事件定义

    void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (name)
        {
            // Destroy only takes effect at the end of the frame, so the tavern calls below still
            // run: they turn its colliders back on, stop and remove its current single reward and
            // allow clicks again.
            case "Ok":
                {
                    Destroy(gameObject);
                    SetBoxColliderActive("TimeTavernPanel(Clone)", true);
                    GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().StopTimeOneRewardAndRemove();
                    GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().canClick = true;
                   break;

                }
          



            default:
                {
                    break;
                }
        }
    }

    #endregion


    GameManager myGameManager;

    /// <summary>
    /// Call once after the panel is instantiated. It caches GameManager.Instance, which Update
    /// needs for the grade cap, and works out the per-frame steps. index_local indexes
    /// LocalHero.heroList, and Quality should be 1..4 because IconFrameColor is indexed with
    /// Quality-1.
    /// </summary>
    public void ControlGainExpSucceedMessage(int index_local,int lv, int upLv, float _addSliderNum, int _addExp, float startSliderNum, bool _isLimit)
    {
        InitGameManager(GameManager.Instance);

        SetBoxColliderActive("TimeTavernPanel(Clone)", false);
        // Splits the total slider gain over the frames, e.g. 2.5 bars / 100 = 0.025 per frame.
        updateSliderNum = _addSliderNum / updateNum;

        grade = lv;
        isLimit = _isLimit;
        addExp = _addExp;
        // A total below the frame count would give an integer step of zero, so the step is raised
        // to 1. Otherwise integer division truncates, e.g. 250 / 100 = 2, and the finishing frame
        // writes the exact total.
        if ((float)_addExp / (float)updateNum < 1)
        {
            updateExpLabel = 1;
        }
        else
        {
            updateExpLabel = _addExp / updateNum;
        }



        UILabel heroname = GameObject.Find(heroName_path).GetComponent<UILabel>();
        heroname.text = myGameManager.LocalHero.heroList[index_local].Name;
        setLabelColor(heroname, myGameManager.LocalHero.heroList[index_local].Quality);
        GameObject.Find(heroframe_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHero.heroList[index_local].Quality-1];
        GameObject.Find(heroicon_path).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHero.heroList[index_local].Icon;
        GameObject.Find(herograde_path).GetComponent<UILabel>().text = lv.ToString();
        GameObject.Find(heroUpgrade_path).GetComponent<UILabel>().text = upLv.ToString();


        addExpLabel = GameObject.Find(addExp_path).GetComponent<UILabel>();
        addExpLabel.text = "[9EFFFE]EXP[0FD53E]+0";


        expslider = GameObject.Find(slider_path).GetComponent<UISlider>();
        // Hides the bar's text label until the animation ends or the cap is reached.
        expslider.transform.FindChild("Label").GetComponent<UILabel>().enabled = false;
        expslider.value = startSliderNum;



        // The effect is parented under the slider thumb, offset slightly, and put on layer 14
        // along with all its descendants through SetEffectLayer.
        effect = LoadPrefab("Common/UI/t_dietu_05", expslider.transform.FindChild("thumb"));
        effect.transform.localPosition = new Vector3(5, 0, 0);
        effect.layer = 14;
        effect.name = "Effect1";
        SetEffectLayer(effect.transform, 14);

        // Points the slider's thumb at the effect's parent transform.
        expslider.thumb = effect.transform.parent;
        


        // Turns on the animation that Update runs.
        isUpdate = true;
        


        if (GameObject.Find(ok_btn_path) != null)
        {
            GameObject ok_btnObj = GameObject.Find(ok_btn_path);
            UIEventListener.Get(ok_btnObj).onClick = ClickButtonEffect;
        }


    }

    GameObject effect;

    //置换子obj层级
    void SetEffectLayer(Transform _effect, int layer)
    {
        // Depth-first walk over every descendant of _effect. The root itself is not changed, which
        // is why the caller sets effect.layer separately.
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;

            SetEffectLayer(_effect.GetChild(i), layer);

        }
    }

    /// <summary>
    /// Maps quality 1–4 to a fixed label colour; any other quality leaves the label's current
    /// colour.
    /// </summary>
    void setLabelColor(UILabel label, int quality)
    {
        switch (quality)
        {
            case 1:
                label.color = new Color(0.96f, 0.86f, 1, 1);
                break;
            case 2:
                label.color = new Color(0.83f, 1, 0, 1);
                break;
            case 3:
                label.color = new Color(0f, 0.82f, 1, 1);
                break;
            case 4:
                label.color = new Color(1, 0.63f, 0, 1);
                break;
            default:
                break;

        }
    }

}
