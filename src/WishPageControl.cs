/*
 * Drives the wishing-tree panel: it caches NGUI widgets by scene path, shows wish points,
 * remaining wishes, the cooldown and a four-tier progress bar, and turns a wish click into a
 * tiered request. Tier thresholds and the wish total come from the first PBWishTreeList entry, and
 * the chosen tier's cost and box sprite wait in fields until the server replies. A successful
 * WISH_REQ reply updates UserInfo, merges the rewards into the GameManager lists and starts
 * AddWishEffect. A later frame click runs addOpenBoxEffect to reveal the reward page that the
 * reply loaded off-screen. During the WishTree guide, clicks first send a guide request, and the
 * action resumes from its reply via FuncGuideBtnName.
 */
using UnityEngine;
using System.Collections;
using GameData;
using lolprotocol;
using System.Collections.Generic;


public class WishPageControl : GameBehaviour
{
    /// <summary>
    /// 管理Label
    /// </summary>
    #region Label
    /// <summary>
    /// 上一个界面
    /// </summary>
    public GameObject heroPage;
    /// <summary>
    /// Cached in Awake from the wish button's child; SetWishBtnMessage switches its text between
    /// two captions depending on the remaining wishes and the cooldown.
    /// </summary>
    UILabel wishBtnLabel;
    UILabel pointNumLabel;
    UILabel wishNumLabel;
    /// <summary>
    /// pointLabel1 shows the highest threshold, needNum[3], and pointLabel4 the lowest, needNum[0].
    /// SetSliderValue parents the glow effects under whichever label's tier the player has reached.
    /// </summary>
    UILabel pointLabel1;
    UILabel pointLabel2;
    UILabel pointLabel3;
    UILabel pointLabel4;
    /// <summary>
    /// Empty unless wishes remain and a cooldown is running; ShowWishCDTime writes a two-digit
    /// mm:ss time into it.
    /// </summary>
    UILabel cdLabel;

    /// <summary>
    /// Full scene paths resolved with GameObject.Find, so the panel must exist under the name
    /// WishPanel(Clone) for Awake, AddButton and the effect coroutines to find anything.
    /// </summary>
    private string return_btn_path = "WishPanel(Clone)/FramePanel/Frame/Return";
    private string wish_btn_path = "WishPanel(Clone)/FramePanel/Frame/Wish";
    private string add_btn_path = "WishPanel(Clone)/FramePanel/Frame/Add";
    private string pointNum_path = "WishPanel(Clone)/FramePanel/Frame/WishPoint";
    private string slider_path = "WishPanel(Clone)/FramePanel/Frame/Slider";
    private string wishNum_path = "WishPanel(Clone)/FramePanel/Frame/WishNum";
    private string cd_path = "WishPanel(Clone)/FramePanel/Frame/CDTime";
    private string point_path = "WishPanel(Clone)/FramePanel/Frame/Point";

    

    /// <summary>
    /// Its spriteName doubles as the wish button's state: ClickButtonEffect proceeds with a wish
    /// only while it reads landing_btn_llan, which SetWishBtnMessage sets whenever wishes remain.
    /// </summary>
    UISprite wishBtnSprite;
    UISlider slider;   
    GameManager myGameManager;
    /// <summary>
    /// Total wishes allowed, from PBWishTreeList[0].Number; the remaining count shown is wishTotal
    /// minus UserInfo.wishNum.
    /// </summary>
    int wishTotal;
    /// <summary>
    /// Four point thresholds split from a '|'-separated string, used as ascending from index 0 to
    /// 3; the branch ladders test from index 3 down, so the highest threshold met wins.
    /// </summary>
    private string[] needNum = new string[4];
    /// <summary>
    /// Cost of the tier last requested, set at click time and subtracted from wishPoint only when
    /// WISH_REQ succeeds.
    /// </summary>
    int costPoint;
    /// <summary>
    /// 光晕标签
    /// </summary>
    GameObject labelEff;
    /// <summary>
    /// 光晕宝箱
    /// </summary>
    GameObject boxEff;
    /// <summary>
    /// Effect left running by AddWishEffect; addOpenBoxEffect destroys it when the frame is
    /// clicked.
    /// </summary>
    GameObject eff4;
    /// <summary>
    /// FramePanel object: parent of the wish and box effects and, once AddWishEffect finishes, the
    /// clickable area that starts addOpenBoxEffect.
    /// </summary>
    GameObject frame;

    /// <summary>
    /// True only between the end of AddWishEffect and the next accepted frame click; FramePanel
    /// clicks are ignored while it is false.
    /// </summary>
    bool isCanFrame;
    static Dictionary<string, int> xr;

    /// <summary>
    /// Box sprite name for the requested tier; addOpenBoxEffect shows it first and then the same
    /// name with "2" appended, so each tier name is used with and without that suffix.
    /// </summary>
    string boxName = "desire stree_icon_baiyin";


    /// <summary>
    /// Records which action waits on an UPDATE_FUCTION_GUIDE reply ("Wish", "FramePanel" or "ok");
    /// the reply handler acts on it and then resets it to empty.
    /// </summary>
    public string FuncGuideBtnName = string.Empty;

    #endregion

    /// <summary>
    /// Runs before Start, so every widget cache and the threshold list are ready when Start fills
    /// the labels. A path that is not found makes the chained GetComponent call throw, and a Point
    /// string with fewer than four parts makes Start's indexing throw.
    /// </summary>
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        wishBtnLabel = GameObject.Find(wish_btn_path).GetComponentInChildren<UILabel>();
        pointNumLabel = GameObject.Find(pointNum_path).GetComponent<UILabel>();
        wishNumLabel = GameObject.Find(wishNum_path).GetComponent<UILabel>();
        pointLabel1 = GameObject.Find(point_path + "1").GetComponent<UILabel>();
        pointLabel2 = GameObject.Find(point_path + "2").GetComponent<UILabel>();
        pointLabel3 = GameObject.Find(point_path + "3").GetComponent<UILabel>();
        pointLabel4 = GameObject.Find(point_path + "4").GetComponent<UILabel>();
        cdLabel = GameObject.Find(cd_path).GetComponent<UILabel>();
        wishBtnSprite = GameObject.Find(wish_btn_path).GetComponentInChildren<UISprite>();
        slider = GameObject.Find(slider_path).GetComponent<UISlider>();     
        frame = GameObject.Find("WishPanel(Clone)/FramePanel/");
        // Only the first wish-tree row is used; it supplies the total, the thresholds and, in the
        // reply handler, the cooldown length.
        wishTotal = myGameManager.LocalWishTree.PBWishTreeList[0].Number;
        needNum = myGameManager.LocalWishTree.PBWishTreeList[0].Point.Split('|');
        ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.WishingTree);
    }
	// Use this for initialization
	void Start ()
    {
        // The cooldown text starts empty; SetWishBtnMessage refills it only while wishes remain
        // and a cooldown is running.
        cdLabel.text = string.Empty;
        CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_01_01", GameObject.Find("WishPanel(Clone)/BGPanel").transform, 3000);
        CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_01_02", GameObject.Find("WishPanel(Clone)/BGPanel").transform, 3000).transform.position = GameObject.Find("BGPanel/Background/Point").transform.position;
        isCanFrame = false;
        AddAllButton();
        pointNumLabel.text = myGameManager.UserInfo.wishPoint.ToString();
        // Shows remaining over total, e.g. wishTotal 5 with wishNum 2 gives 3/5.
        wishNumLabel.text = "次数：" + (wishTotal - myGameManager.UserInfo.wishNum).ToString() + "/" + wishTotal.ToString();
        pointLabel1.text = "消耗" + needNum[3] + "点";
        pointLabel2.text = "消耗" + needNum[2] + "点";
        pointLabel3.text = "消耗" + needNum[1] + "点";
        pointLabel4.text = "消耗" + needNum[0] + "点";
        SetSliderValue();
        // With a cooldown running, SetWishBtnMessage repeats every second starting now, so the
        // mm:ss text keeps re-reading wishCD; CancelInvoke first keeps a second repeating call
        // from stacking on an earlier one. Without a cooldown one call sets the button once.
        if (myGameManager.UserInfo.wishCD > 0)
        {
            CancelInvoke("SetWishBtnMessage");
            InvokeRepeating("SetWishBtnMessage", 0, 1.0f);
        }
        else
        {
            SetWishBtnMessage();
        }

        // When the WishTree guide is showing, this page sets the guide to step 2 and points it at
        // the wish button; clicks on the created guide page go through the same name switch in
        // ClickButtonEffect.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.WishTree)
        {
            Debug.Log("fuction Step" + FunctionGuideControl.guideStep);
            FunctionGuideControl.guideStep = 2;
            FunctionGuideControl.guideBtn = GameObject.Find(wish_btn_path);
            GameObject fGuidePage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(-5, 130, 0), Vector3.zero, new Vector3(5, -200, 0));
            UIEventListener.Get(fGuidePage).onClick = ClickButtonEffect;
        }
       
	}

    /// <summary>
    /// 更改进度条的值
    /// </summary>
    void SetSliderValue()
    {
        // Old glows are destroyed first, so each call leaves at most one label glow and one box
        // glow. The bar is split into bands: below 0.01 under needNum[0], then 0.01 to 0.30, 0.30
        // to 0.63 and 0.63 to 1.0 between successive thresholds, and full at needNum[3], linear
        // inside each band. Example with 10|20|40|80 and 30 points: 0.30 + 0.33*(30-20)/(40-20) =
        // 0.465, with the glow on pointLabel3.
        if (labelEff != null)
        {
            Destroy(labelEff);
        }
        if (boxEff != null)
        {
            Destroy(boxEff);
        }
        if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[3]))
        {
            slider.value = 1;
            // Each point label needs a child named Box to hold the box glow; the top label uses
            // different glow offsets from the other three.
            labelEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_02",pointLabel1.transform,3000);
            boxEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_03", pointLabel1.transform.FindChild("Box"),3000);
            boxEff.transform.localPosition = new Vector3(-10, 0, 0);
            labelEff.transform.localPosition = new Vector3(25, -13, 0);
        }
        else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[2]))
        {
            slider.value = 0.63f + 0.37f * (myGameManager.UserInfo.wishPoint - int.Parse(needNum[2])) / (int.Parse(needNum[3]) - int.Parse(needNum[2]));
            labelEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_02", pointLabel2.transform, 3000);
            boxEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_03", pointLabel2.transform.FindChild("Box"), 3000);
            boxEff.transform.localPosition = new Vector3(-10, 0, 0);
            labelEff.transform.localPosition = new Vector3(40, -12, 0);
        }
        else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[1]))
        {
            slider.value = 0.30f + 0.33f * (myGameManager.UserInfo.wishPoint - int.Parse(needNum[1])) / (int.Parse(needNum[2]) - int.Parse(needNum[1]));
            labelEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_02", pointLabel3.transform, 3000);
            boxEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_03", pointLabel3.transform.FindChild("Box"), 3000);
            boxEff.transform.localPosition = new Vector3(-10, 0, 0);
            labelEff.transform.localPosition = new Vector3(40, -12, 0);
        }
        else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[0]))
        {
            slider.value = 0.01f + 0.29f * (myGameManager.UserInfo.wishPoint - int.Parse(needNum[0])) / (int.Parse(needNum[1]) - int.Parse(needNum[0]));
            labelEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_02", pointLabel4.transform, 3000);
            boxEff = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_03", pointLabel4.transform.FindChild("Box"), 3000);
            boxEff.transform.localPosition = new Vector3(-10, 0, 0);
            labelEff.transform.localPosition = new Vector3(40, -12, 0);
        }
        else
        {
            // Below the lowest threshold no glow is created and the bar only moves within the
            // first hundredth, e.g. 5 of 10 points gives 0.005.
            slider.value = 0.01f * myGameManager.UserInfo.wishPoint / int.Parse(needNum[0]);
        }
    }

    /// <summary>
    /// 初始化管理器
    /// </summary>
    /// <param name="manager"></param>
    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        // Drops the cached references, then asks Unity to unload assets nothing refers to any
        // more; this runs when Return destroys the panel.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 清空
    /// </summary>
    void ClearAll()
    {
        heroPage = null;
        wishBtnLabel = null;
        pointNumLabel = null;
        wishNumLabel = null;
        pointLabel1 = null;
        pointLabel2 = null;
        pointLabel3 = null;
        pointLabel4 = null;
        cdLabel = null;
        wishBtnSprite = null;
        slider = null;
        myGameManager = null;
        // needNum becomes null here, so nothing that parses thresholds may run on this instance
        // afterwards.
        needNum = null;
        labelEff = null;
        boxEff = null;
        eff4 = null;
        frame = null;
    }

    /// <summary>
    /// 设置许愿按钮的上方提示信息
    /// </summary>
    void SetWishBtnMessage()
    {
        // Three states: wishes left and no cooldown shows the first caption and the
        // landing_btn_llan sprite; wishes left with a cooldown keeps that sprite, shows the other
        // caption and the time, so a click leads to the RestWishCD prompt; no wishes left sets the
        // strengt_btn_anniuhui sprite, which makes ClickButtonEffect report that no wishes remain.
        if (myGameManager.UserInfo.wishNum < wishTotal)
        {
            if (myGameManager.UserInfo.wishCD == 0)
            {
                wishBtnLabel.text = "许愿";
                wishBtnSprite.spriteName = "landing_btn_llan";
                cdLabel.text = string.Empty;
            }
            else
            {
                wishBtnLabel.text = "立即重置";
                ShowWishCDTime();
                wishBtnSprite.spriteName = "landing_btn_llan";
            }           
        }
        else
        {
            wishBtnLabel.text = "许愿";
            cdLabel.text = string.Empty;
            wishBtnSprite.spriteName = "strengt_btn_anniuhui";
        }
    }

    /// <summary>
    /// 显示许愿CD时间
    /// </summary>
    void ShowWishCDTime()
    {
        // wishCD is split into minutes and seconds and each part is zero-padded to two digits,
        // e.g. 125 gives 2 and 5 and the text CD：02:05. Minute values above 99 are printed in
        // full.
        int T = myGameManager.UserInfo.wishCD/60;
        int N = myGameManager.UserInfo.wishCD%60;
        if (T > 9 && N > 9)
        {
            cdLabel.text = "CD：" + T.ToString() + ":" + N.ToString();
        }
        else if (T < 10 && N > 9)
        {
            cdLabel.text = "CD：0" + T.ToString() + ":" + N.ToString();
        }
        else if (T > 9 && N < 10)
        {
            cdLabel.text = "CD：" + T.ToString() + ":0" + N.ToString();
        }
        else
        {
            cdLabel.text = "CD：0" + T.ToString() + ":0" + N.ToString();
        }
    }

    /// <summary>
    /// 更新许愿信息
    /// </summary>
    public void UpdateWishmessage()
    {
        // Public refresh of points, bar and button from the current UserInfo, restarting the
        // per-second button update the same way Start does; the remaining-count label is left as
        // it is.
        pointNumLabel.text = myGameManager.UserInfo.wishPoint.ToString();
        SetSliderValue();
        if (myGameManager.UserInfo.wishCD > 0)
        {
            CancelInvoke("SetWishBtnMessage");
            InvokeRepeating("SetWishBtnMessage", 0, 1.0f);
        }
        else
        {
            SetWishBtnMessage();
        }
    }

    #region button

    void ClickButtonEffect(GameObject Button)
    {
        // Every registered button, the guide page and, after AddWishEffect, the frame route here.
        // The case is chosen by the clicked object's name, so renaming a child in the prefab
        // leaves its case unreachable.
        string name = Button.name;
        //系统的button
        switch (name)
        {
            //返回
            case "Return":
                // Reactivates the page stored in heroPage and destroys this panel, which runs
                // OnDestroy.
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                CancelInvoke("ShowWishCDTime");
                heroPage.SetActive(true);
                Destroy(gameObject);
                break;
            //许愿点商店
            case "Add":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                CancelInvoke("ShowWishCDTime");
                // Opens the shop under Camera and hands it this panel as its heroPage, then hides
                // this panel rather than destroying it, so its state survives while the shop is
                // open.
                GameObject shopPage = LoadPrefab("Prefabs/ShopSystem/ShopPanel", GameObject.Find("Camera").transform);
                ShopPageControl shopControl = shopPage.GetComponent<ShopPageControl>();
                shopControl.heroPage = gameObject;
                gameObject.SetActive(false);

                break;



            //------------开啊开--------
            case "FramePanel":
                // Opening is allowed only after AddWishEffect set isCanFrame. At guide step 3 with
                // a guide page shown, the opening waits for the guide reply, which then starts
                // addOpenBoxEffect.
                if (isCanFrame)
                {
                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.choujiang2);

                    if (FunctionGuideControl.guideStep == 3 && FunctionGuideControl.guidePage != null)
                    {
                        LoadNetWork();
                        FuncGuideBtnName = "FramePanel";
                        GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                    }
                    else
                    {
                        StartCoroutine(addOpenBoxEffect());
                    }
                }
                break;
            case "Wish":
                // At guide step 2 with a guide page the wish is deferred: a guide request is sent
                // and the reply handler repeats the wish logic below. Otherwise the
                // landing_btn_llan sprite means wishes remain.
                if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 2)
                {
                    LoadNetWork();
                    FuncGuideBtnName = "Wish";
                    GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
                }
                else if (wishBtnSprite.spriteName == "landing_btn_llan")
                {
                    // With no cooldown a wish is sent once the points reach the lowest threshold;
                    // with a cooldown running the RestWishCD prompt opens instead.
                    if (myGameManager.UserInfo.wishCD == 0)
                    {
                        if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[0]))
                        {
                            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.xuyuan);
                            LoadNetWork();
                            SetBoxColliderActive(transform.name, false);
                            // The highest threshold met picks the tier index sent to the server,
                            // its cost and its box sprite, e.g. 45 points with 10|20|40|80 sends 2
                            // and reserves 40. The same ladder sits in the UPDATE_FUCTION_GUIDE
                            // handler, so both copies must change together.
                            if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[3]))
                            {
                                costPoint = int.Parse(needNum[3]);
                                boxName = "desire stree_icon_bojin";
                                myGameManager.NetworkManager.SendWishTreeReq(3);
                            }
                            else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[2]))
                            {
                                boxName = "desire stree_icon_huangjin";
                                costPoint = int.Parse(needNum[2]);
                                myGameManager.NetworkManager.SendWishTreeReq(2);
                            }
                            else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[1]))
                            {
                                boxName = "desire stree_icon_baiyin";
                                costPoint = int.Parse(needNum[1]);
                                myGameManager.NetworkManager.SendWishTreeReq(1);
                            }
                            else
                            {
                                boxName = "desire stree_icon_qingtong";
                                costPoint = int.Parse(needNum[0]);
                                myGameManager.NetworkManager.SendWishTreeReq(0);
                            }
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                            LoadErrorPrompt(ERRNO.EMRI_WISH_POINT_NO_ENOUGH);
                        }
                    }
                    else
                    {
                        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        // Loads the prompt under UI Root/Camera, names it RestWishCD and gives it
                        // this panel as lastPage; no points or diamonds change here.
                        GameObject Page = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                        SetBoxColliderActive(gameObject.name, false);
                        Page.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("是否确定使用50钻石重置许愿CD?");
                        Page.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                        Page.name = "RestWishCD";
                    }
                }
                else
                {
                    // Any other sprite means all wishes are used.
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    LoadErrorPrompt(ERRNO.EMRI_WISH_LEFT_NUM_NO_ENOUGH);
                }  
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 错误提示
    /// </summary>
    /// <param name="error"></param>
    void LoadErrorPrompt(ERRNO error)
    {
        // Shows an error prompt only when none named ErrorPrompt(Clone) exists, so repeated clicks
        // do not stack prompts.
        if (GameObject.Find("ErrorPrompt(Clone)") == null)
        {
            GameObject Page = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
            Page.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, error);
        }
    }

    IEnumerator addOpenBoxEffect()
    {
        // Reverses the lock set at the end of AddWishEffect: Return and Wish become clickable
        // again, and isCanFrame is cleared at once so further frame clicks during the 1.23-second
        // animation do nothing.
        GameObject.Find(return_btn_path).GetComponent<BoxCollider>().enabled = true;
        GameObject.Find(wish_btn_path).GetComponent<BoxCollider>().enabled = true;
        isCanFrame = false;
        SetBoxColliderActive(transform.name, false);
        if (eff4 != null)
        {
            DestroyImmediate(eff4);
        }
        GameObject eff5 = CommonFunctionControl.LoadNGUIEffect("Prefabs/WishSystem/t_xuyuanshu_05_04", frame.transform, 4000);
        // The sprite object named qqqq shows the tier's box sprite, then after half a second the
        // same name with "2" appended.
        GameObject.Find("qqqq").GetComponent<UISprite>().spriteName = boxName;
        yield return new WaitForSeconds(0.5f);
        DestroyImmediate(eff5);


        // An existing t_xuyuanshu_05_05 effect in the scene is reused, and one is loaded only when
        // absent, because eff7 is parented to it.
        GameObject eff6 = GameObject.Find("t_xuyuanshu_05_05(Clone)");
        if (eff6 == null)
        {
            GameObject eff61 = CommonFunctionControl.LoadNGUIEffect("Prefabs/WishSystem/t_xuyuanshu_05_05", frame.transform, 4000);
            eff6 = eff61;
        }

        GameObject.Find("qqqq").GetComponent<UISprite>().spriteName = boxName + "2";
        GameObject eff7 = CommonFunctionControl.LoadNGUIEffect("Common/t_altar_01/t_altar_03", eff6.transform, 3099);
        yield return new WaitForSeconds(0.73f);
        DestroyImmediate(eff6);
        DestroyImmediate(eff7);
        // The reward page was created at y 2000 by the WISH_REQ reply and is moved into view only
        // now, so this coroutine must not run before that reply, or Find returns null and the
        // access throws.
        GameObject page = GameObject.Find("OpenGainItemShowPage(Clone)");
        page.transform.localPosition = Vector3.zero;
        page.GetComponent<OpenManyPropSucceedPageControl>().ControlAllItem();

    }

    IEnumerator AddWishEffect()
    {
        // Plays the wish animation in timed steps, 2.7 + 0.25 + 0.25 = 3.2 seconds, destroying
        // each effect before the next; eff4 stays until the frame is clicked.
        GameObject eff1 = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_04", frame.transform, 4000);
        yield return new WaitForSeconds(2.7f);
        Destroy(eff1);
        GameObject eff2 = CommonFunctionControl.LoadNGUIEffect("Common/ui_4/t_xuyuanshu_05_01", frame.transform, 4000);

        yield return new WaitForSeconds(0.25f);
        Destroy(eff2);
        GameObject eff3 = CommonFunctionControl.LoadNGUIEffect("Prefabs/WishSystem/t_xuyuanshu_05_02", frame.transform, 4000);
        GameObject.Find("qqqq").GetComponent<UISprite>().spriteName = boxName;

        yield return new WaitForSeconds(0.25f);
        DestroyImmediate(eff3);
        eff4 = CommonFunctionControl.LoadNGUIEffect("Prefabs/WishSystem/t_xuyuanshu_05_03", frame.transform, 4000);

        // Switches the panel to box-opening mode: the frame becomes clickable through
        // ClickButtonEffect, while Return and Wish lose their colliders until addOpenBoxEffect
        // restores them.
        isCanFrame = true;
        UIEventListener.Get(frame).onClick = ClickButtonEffect;
        SetBoxColliderActive(transform.name, true);
        GameObject.Find(return_btn_path).GetComponent<BoxCollider>().enabled = false;
        GameObject.Find(wish_btn_path).GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("qqqq").GetComponent<UISprite>().spriteName = boxName;

        // At guide step 3 a guide panel is built with its button centred and background hidden,
        // and stored as the guide page so the FramePanel click defers to a guide request.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.WishTree&&FunctionGuideControl.guideStep == 3)
        {
            GameObject fuctPage = LoadPrefab("Prefabs/NewlbeLead/FunctionGuidePanel", GameObject.Find("UI Root/Camera").transform);
            fuctPage.transform.FindChild("ContentPanel/fater/GuideBtn").transform.localPosition = Vector3.zero;
            fuctPage.transform.FindChild("ContentPanel/fater/Content").transform.localPosition = new Vector3(-50, 150, 0);
            fuctPage.transform.FindChild("ContentPanel/fater/Content").GetComponent<UILabel>().text = "点击任意地方开启宝箱，快看看咱们获得了什么奖励吧";
            FunctionGuideControl.guidePage = fuctPage;
            fuctPage.transform.FindChild("BGPanel").gameObject.SetActive(false);
        }
    }

    #endregion

    #region 消息回调

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            // The reward page is loaded at y 2000, out of view, and filled from actorList now, but
            // shown only when the frame is clicked. Local counters are updated here instead of
            // being re-read: one wish is used and the reserved costPoint is subtracted.
            case NET_MSG_NAME.WISH_REQ:
                SetBoxColliderActive(transform.name, false);
                StartCoroutine(AddWishEffect());                
                GameObject page = LoadPrefab("Prefabs/PropPage/OpenGainItemShowPage", GameObject.Find("UI Root/Camera").transform);
                page.transform.localPosition = new Vector3(0, 2000, 0);
                page.GetComponent<OpenManyPropSucceedPageControl>().ControlOpenManyPropSucceedMessage(packet.body.actorList, true, 0);
                page.GetComponent<OpenManyPropSucceedPageControl>().typeString = string.Empty;
                myGameManager.UserInfo.wishNum ++;
                myGameManager.UserInfo.wishPoint -= costPoint;
                // If wishes remain, the cooldown restarts from the table value and the per-second
                // button refresh starts; after the last wish the cooldown is set to zero and the
                // button refreshes once.
                if (myGameManager.UserInfo.wishNum < wishTotal)
                {
                    myGameManager.UserInfo.wishCD = myGameManager.LocalWishTree.PBWishTreeList[0].CD;
                    myGameManager.UpdateWishMessage();
                    if (myGameManager.UserInfo.wishCD > 0)
                    {
                        CancelInvoke("SetWishBtnMessage");
                        InvokeRepeating("SetWishBtnMessage", 0, 1.0f);
                    }
                }
                else
                {
                    myGameManager.UserInfo.wishCD = 0;
                    SetWishBtnMessage();
                    
                }
                pointNumLabel.text = myGameManager.UserInfo.wishPoint.ToString();
                wishNumLabel.text = "次数：" + (wishTotal - myGameManager.UserInfo.wishNum).ToString() + "/" + wishTotal.ToString();

                SetSliderValue();

                // Rewards are merged into the local GameManager lists. Equipment quality arrives
                // scaled by 100, e.g. iplanx 250 becomes 2.5, and entries whose id is 0 are not
                // added.
                if (packet.body.actorList.equipInfo != null)
                {
                    for (int i = 0; i < packet.body.actorList.equipInfo.equipList.Count; i++)
                    {
                        PBEquipListStruct equipInfo = new PBEquipListStruct();
                        equipInfo.id = packet.body.actorList.equipInfo.equipList[i].id;
                        equipInfo.itemid = packet.body.actorList.equipInfo.equipList[i].itemid;
                        equipInfo.equiplv = packet.body.actorList.equipInfo.equipList[i].stronglv;
                        equipInfo.equipQuality = packet.body.actorList.equipInfo.equipList[i].iplanx / 100f;
                        equipInfo.isequiped = packet.body.actorList.equipInfo.equipList[i].flag;
                        if(equipInfo.id != 0)
                        {
                            myGameManager.EquipInfoList.EquipInfoList.Add(equipInfo);
                        }
                        equipInfo.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue(equipInfo.equiplv, equipInfo.id) * EquipCommonFunctions.GetBattleFator(equipInfo.id));

                    }
                }
                // Every skill entry is appended as a new list item, with no check for an existing
                // ID.
                if (packet.body.actorList.skillInfo != null)
                {
                    for (int i = 0; i < packet.body.actorList.skillInfo.skillList.Count; i++)
                    {
                        GameData.PBUserSkillList skillInfo = new GameData.PBUserSkillList();
                        skillInfo.ID = packet.body.actorList.skillInfo.skillList[i].id;
                        skillInfo.ItemId = packet.body.actorList.skillInfo.skillList[i].itemid;
                        skillInfo.Grade = packet.body.actorList.skillInfo.skillList[i].skilllv;
                        skillInfo.Dress = packet.body.actorList.skillInfo.skillList[i].flag;
                        myGameManager.SkillInfo.SkillList.Add(skillInfo);
                    }
                }
                if (packet.body.actorList.itemInfo != null)
                {
                    for (int i = 0; i < packet.body.actorList.itemInfo.itemList.Count; i++)
                    {
                        // Ids 1, 2, 3, 4, 8 and 9 add to counters on UserInfo or ChipPageInfo; any
                        // other id is a prop that isContainTheProp adds to an existing entry or,
                        // if none has that id, is appended as a new entry.
                        if (packet.body.actorList.itemInfo.itemList[i].id == 1)
                        {
                            myGameManager.UserInfo.gold += packet.body.actorList.itemInfo.itemList[i].num;
                        }
                        else if (packet.body.actorList.itemInfo.itemList[i].id == 2)
                        {
                            myGameManager.UserInfo.diamond += packet.body.actorList.itemInfo.itemList[i].num;
                        }
                        else if (packet.body.actorList.itemInfo.itemList[i].id == 3)
                        {
                            myGameManager.UserInfo.starChip += packet.body.actorList.itemInfo.itemList[i].num;
                        }
                        else if (packet.body.actorList.itemInfo.itemList[i].id == 4)
                        {
                            myGameManager.UserInfo.SmeltNum += packet.body.actorList.itemInfo.itemList[i].num;
                        }
                        else if (packet.body.actorList.itemInfo.itemList[i].id == 8)
                        {
                            myGameManager.UserInfo.honor += packet.body.actorList.itemInfo.itemList[i].num;
                        }
                        else if (packet.body.actorList.itemInfo.itemList[i].id == 9)
                        {
                            myGameManager.ChipPageInfo.robPoint += packet.body.actorList.itemInfo.itemList[i].num;
                        }
                        else
                        {
                            bool isContainTheId = isContainTheProp(packet.body.actorList.itemInfo.itemList[i].id, packet.body.actorList.itemInfo.itemList[i].num);
                            if (!isContainTheId)
                            {
                                PBUserPropList propInfo = new PBUserPropList();
                                propInfo.ID = packet.body.actorList.itemInfo.itemList[i].id;
                                propInfo.Number = packet.body.actorList.itemInfo.itemList[i].num;
                                myGameManager.PropInfo.PropList.Add(propInfo);

                            }
                        }
                    }
                }
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // Only the first guide entry of the current guide type is advanced, together with
                // the shared guideStep.
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep++;
                        break;
                    }
                }

                // The guide overlay is removed and the guided button shown again before the
                // deferred action runs.
                if (FunctionGuideControl.guidePage != null)
                {
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
                // Deferred Wish click: repeats the wish ladder from ClickButtonEffect without the
                // sprite check; if a cooldown is running nothing is sent.
                if (FuncGuideBtnName == "Wish")
                {
                    if (myGameManager.UserInfo.wishCD == 0)
                    {
                        if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[0]))
                        {
                            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.xuyuan);
                            LoadNetWork();
                            SetBoxColliderActive(transform.name, false);
                            if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[3]))
                            {
                                costPoint = int.Parse(needNum[3]);
                                boxName = "desire stree_icon_bojin";
                                myGameManager.NetworkManager.SendWishTreeReq(3);
                            }
                            else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[2]))
                            {
                                boxName = "desire stree_icon_huangjin";
                                costPoint = int.Parse(needNum[2]);
                                myGameManager.NetworkManager.SendWishTreeReq(2);
                            }
                            else if (myGameManager.UserInfo.wishPoint >= int.Parse(needNum[1]))
                            {
                                boxName = "desire stree_icon_baiyin";
                                costPoint = int.Parse(needNum[1]);
                                myGameManager.NetworkManager.SendWishTreeReq(1);
                            }
                            else
                            {
                                boxName = "desire stree_icon_qingtong";
                                costPoint = int.Parse(needNum[0]);
                                myGameManager.NetworkManager.SendWishTreeReq(0);
                            }
                        }
                        else
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                            LoadErrorPrompt(ERRNO.EMRI_WISH_POINT_NO_ENOUGH);
                        }
                    }                 
                }

                else if (FuncGuideBtnName == "FramePanel")
                {
                    // Deferred FramePanel click starts the box opening.
                    StartCoroutine(addOpenBoxEffect());
                }
                else if (FuncGuideBtnName == "ok")
                {
                    // "ok" ends the guide: step 5, no guide page and no guide page type.
                    FunctionGuideControl.guidePage = null;
                    FunctionGuideControl.guideStep = 5;
                    FunctionGuideControl.myFunctionGuidePage = FunctionGuideControl.FunctionGuidePage.None;
                }
                // Cleared so a later guide reply does not replay the same action.
                FuncGuideBtnName = string.Empty;
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        // A failed wish request leaves the panel as it is; any other name is logged as an error.
        switch (name)
        {            
            case NET_MSG_NAME.WISH_REQ:
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    #endregion

    bool isContainTheProp(int propid, int num)
    {
        // Adds num to the first prop with a matching ID and returns true, so a true result already
        // includes the merge; false tells the caller to append a new entry.
        for(int i=0;i< myGameManager.PropInfo.PropList.Count; i++)
        {
            if(myGameManager.PropInfo.PropList[i].ID == propid)
            {
                myGameManager.PropInfo.PropList[i].Number += num;
                return true;
            }
        }
        return false;
    }


    void AddAllButton()
    {
        // Registers click handlers for Add, Wish and Return; the frame is registered later by
        // AddWishEffect.
        AddButton(add_btn_path);
        AddButton(wish_btn_path);
        AddButton(return_btn_path);
    }

    /// <summary>
    /// 注册button
    /// </summary>
    /// <param name="path"></param>
    void AddButton(string path)
    {
        // A path that is not in the scene is skipped without error; assigning onClick replaces any
        // handler already on that button.
        if (GameObject.Find(path) != null)
        {
            GameObject button = GameObject.Find(path);
            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }


}
