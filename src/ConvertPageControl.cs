/*
 * Drives a settings panel in which buttons found by scene path all report to one click handler.
 * That handler toggles background music and sound effects, opens an exchange-code dialog and sends
 * a validated code to the server. Start finds the buttons first and then paints their state from
 * Config, so the named objects must exist when the panel starts. HandleBtnEvent dispatches on the
 * clicked object's name. The issendMessage flag ignores every click while a code request is
 * pending, until the success or fail callback for that message clears it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameData;
using lolprotocol;

public class ConvertPageControl : GameBehaviour
{
    GameObject BjSoundBtn;
    GameObject SoundEffBtn;
    GameObject exchangeBtn;
    GameObject exchangePage;
    UIInput exchangeInput;

    /// <summary>
    /// Scene-path prefixes; the sound prefix locates the top buttons, the push prefix locates the
    /// scroll view that holds cloned push items.
    /// </summary>
    const string commonSoundPath = "ConvertPanel/contentBg/titileBack/";
    const string commonPushPath = "ConvertPanel/contentBg/PushtitileBack/";

    /// <summary>
    /// Besides tinting sprites, this exact colour is the on/off state of push-item tags, which the
    /// "tag" case reads back by colour equality, so changing it keeps tags consistent only if both
    /// assignments and the comparison use the same field.
    /// </summary>
    Color bigSpriteActive = new Color(1, 0.90588236f, 0.22745098f, 1);
    Color bigSpriteNoActive = new Color(0, 0.9411765f, 1, 1);

    /// <summary>
    /// Maps each cloned push item to the protocol entry it shows; ClearAll destroys every key here
    /// when the panel goes away.
    /// </summary>
    private Dictionary<GameObject, PBPushProperty> pushPropertyByObject = new Dictionary<GameObject, PBPushProperty>();

    /// <summary>
    /// Set after a code is sent; while true HandleBtnEvent does nothing, and only the
    /// KEY_CORD_EXCHANGE success or fail callback resets it.
    /// </summary>
    bool issendMessage = false;

    //初始化
    void Start()
    {
        // Must run before the two Set calls below, which read BjSoundBtn and SoundEffBtn and would
        // fail on null fields.
        InitBtn();

        SetBjSoundInfo();
        SetSoundEffBtnInfo();
       
    }

    void OnDestroy()
    {
        ClearAll();
        // Runs after the clones are destroyed so assets they referenced, such as the loaded
        // push-item prefab, can be released.
        Resources.UnloadUnusedAssets();
    }
    //销毁
    void ClearAll()
    {
        foreach (GameObject go in pushPropertyByObject.Keys)
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
        pushPropertyByObject.Clear();

        BjSoundBtn = null;
        SoundEffBtn = null;
        exchangeBtn = null;
        exchangePage = null;
        exchangeInput = null;
    }

    //初始化bt
    void InitBtn()
    {
        BjSoundBtn = GameObject.Find(commonSoundPath + "bjSound");
        SoundEffBtn = GameObject.Find(commonSoundPath + "SoundEffect");
        exchangeBtn = GameObject.Find(commonSoundPath + "exchangeBtn");

        UIEventListener.Get(BjSoundBtn).onClick = HandleBtnEvent;
        UIEventListener.Get(SoundEffBtn).onClick = HandleBtnEvent;
        UIEventListener.Get(exchangeBtn).onClick = HandleBtnEvent;

        // The close button is not kept in a field; only its object name "CloseBtn" matters for
        // dispatch.
        UIEventListener.Get(GameObject.Find("ConvertPanel/contentBg/CloseBtn")).onClick = HandleBtnEvent;

        exchangeBtn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteActive;
        // The exchange button is always tinted active; whether it shows at all follows
        // Config.IsOpenActiveCode.
        exchangeBtn.SetActive(Config.IsOpenActiveCode);
    }
    /// <summary>
    /// Lays items out in two columns: even indices at x = -180, odd at x = 180, and i / 2 (integer
    /// division) gives the row, each 60 lower from y = 70. For i = 3 that is row 1, so position
    /// (180, 10).
    /// </summary>
    void CreatPushItem(PBPush localPushList)
    {
        pushPropertyByObject.Clear();
        //创建推送物对象
        GameObject Template = Resources.Load("Prefabs/ConvertPage/pushItem") as GameObject;

        GameObject showObject = GameObject.Find(commonPushPath + "Scroll View");
        for (int i = 0; i < localPushList.PushList.Count; i++)
        {
            //实例化推送物对象
            GameObject cloneItem = UnityEngine.Object.Instantiate(Template) as GameObject;
            cloneItem.transform.parent = showObject.transform;
            cloneItem.transform.localScale = Vector3.one;
            //按照坐标设置位置
            if (i % 2 == 0)
            {
                cloneItem.transform.localPosition = new Vector3(-180, 70 - i / 2 * 60, 0);
            }
            else
            {
                cloneItem.transform.localPosition = new Vector3(180, 70 - i / 2 * 60, 0);
            }

            pushPropertyByObject.Add(cloneItem, localPushList.PushList[i]);
            SetItemInfo(cloneItem,localPushList.PushList[i]);
        }
    }

    /// <summary>
    /// Each item starts with its tag in the inactive colour, and the tag's clicks go to
    /// HandleBtnEvent under the name "tag".
    /// </summary>
    void SetItemInfo(GameObject item,PBPushProperty push)
    {
        item.transform.FindChild("tag/Background").GetComponent<UISprite>().color = bigSpriteNoActive;
        item.transform.FindChild("pushName").GetComponent<UILabel>().text = push.Name;
        UIEventListener.Get(item.transform.FindChild("tag").gameObject).onClick = HandleBtnEvent;
    }

    void SetBjSoundInfo()
    {
        // Only the value 1 counts as on; any other stored value is drawn as off.
        if (Config.Audio_IsOpen_BJSound == 1)
        {
            BjSoundBtn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteActive;
            BjSoundBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "背景音乐：开";
        }
        else
        {
            BjSoundBtn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteNoActive;
            BjSoundBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "背景音乐：关";
        }
    }

    void SetSoundEffBtnInfo()
    {
        if (Config.Audio_IsOpen_SoundEff == 1)
        {
            SoundEffBtn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteActive;
            SoundEffBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "音效：开";
        }
        else
        {
            SoundEffBtn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteNoActive;
            SoundEffBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "音效：关";
        }
    }

    //点击事件
    void HandleBtnEvent(GameObject btn)
    {
        if (issendMessage == false)
        {
            // The user id prefixes the PlayerPrefs keys so settings are stored per user, e.g. uid
            // 42 writes "42BJSound" and "42SoundEff".
            string keys = GameManager.Instance.UserInfo.uid.ToString();
            // Dispatch is by GameObject name, so renaming a prefab child silently detaches it from
            // its case.
            switch (btn.name)
            {

                case "bjSound":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // A value other than 0 or 1 is left unchanged but still saved and redrawn.
                    if (Config.Audio_IsOpen_BJSound == 1)
                    {
                        Config.Audio_IsOpen_BJSound = 0;
                        // The music handle is a static shared with HeroPageControl; it is
                        // despawned to the pool and nulled so the turn-on branch knows it must
                        // start music again.
                        if (HeroPageControl.backgroundAudio != null)
                        {
                            PathologicalGames.PoolManager.Pools[Common.Audio.AudioManager.PoolName].Despawn(HeroPageControl.backgroundAudio);
                            HeroPageControl.backgroundAudio = null;
                        }
                    }
                    else if (Config.Audio_IsOpen_BJSound == 0)
                    {
                        Config.Audio_IsOpen_BJSound = 1;
                        if (HeroPageControl.backgroundAudio == null)
                        {
                            HeroPageControl.backgroundAudio = GameManager.Instance.AudioManager.PlayBackgroundMusic(
                                            Common.Audio.AudioName.zhujiemian);
                        }
                    }
                    PlayerPrefs.SetInt(keys + "BJSound", Config.Audio_IsOpen_BJSound);
                    SetBjSoundInfo();
                    break;

                case "SoundEffect":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    if (Config.Audio_IsOpen_SoundEff == 1)
                    {
                        Config.Audio_IsOpen_SoundEff = 0;
                    }
                    else if (Config.Audio_IsOpen_SoundEff == 0)
                    {
                        Config.Audio_IsOpen_SoundEff = 1;
                    }
                    PlayerPrefs.SetInt(keys + "SoundEff", Config.Audio_IsOpen_SoundEff);
                    SetSoundEffBtnInfo();
                    break;

                case "exchangeBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // The dialog opens only while Config.Active_word_isUse is 0; otherwise the
                    // click only plays the click sound.
                    if (Config.Active_word_isUse == 0)
                    {
                        // Each open loads a fresh dialog into exchangePage; its Canel and OK
                        // children dispatch back here by name.
                        exchangePage = GetExcelLocalStruct.LoadPage("Prefabs/ConvertPage/ExchangeWordPanel", "ExchangeWordPanel");
                        UIEventListener.Get(exchangePage.transform.FindChild("wordBack/Canel").gameObject).onClick = HandleBtnEvent;
                        UIEventListener.Get(exchangePage.transform.FindChild("wordBack/OK").gameObject).onClick = HandleBtnEvent;
                        exchangeInput = exchangePage.transform.FindChild("wordBack/Input").GetComponent<UIInput>();
                    }
                    break;

                case "CloseBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    Destroy(gameObject);
                    break;

                case "Canel":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    Destroy(exchangePage);
                    break;

                case "OK":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                    // Checks run in order: empty, then length exactly 9, then ASCII letters and
                    // digits only, each failure showing a tip destroyed after one second.
                    if (exchangeInput.value == string.Empty)
                    {
                        GameObject tips = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                        tips.GetComponent<UIPanel>().depth = 105;
                        tips.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "请输入您的兑换码";
                        Destroy(tips, 1);
                    }
                    else if (exchangeInput.value.Length != 9)
                    {

                        GameObject tips = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                        tips.GetComponent<UIPanel>().depth = 105;
                        tips.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "长度不正确，请重新输入！";
                        Destroy(tips, 1);

                    }
                    else
                    {
                        bool isZiMu = true;
                        foreach (char key in exchangeInput.value)
                        {
                            // Only ASCII letters and digits pass; for "ABC12-xyz" the loop stops
                            // at '-' and shows the invalid-code tip.
                            if ((key >= 'A' && key <= 'Z') || (key >= 'a' && key <= 'z') || (key >= '0' && key <= '9'))
                            {

                            }
                            else
                            {
                                GameObject tips = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                                tips.GetComponent<UIPanel>().depth = 105;
                                tips.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "兑换码不规范，请重新输入！";
                                Destroy(tips, 1);
                                isZiMu = false;
                                break;
                            }

                        }


                        // The request goes out only when every character passed, and issendMessage
                        // then locks the panel until a reply arrives.
                        if (isZiMu)
                        {
                            LoadNetWork();
                            GameManager.Instance.NetworkManager.SendKeyCordRe(
                                        exchangeInput.value, 0, GameManager.Instance.UserInfo.uid);
                            issendMessage = true;
                        }

                    }

                    break;

                case "tag":
                    // The tag's state lives in its sprite colour: active turns to inactive with
                    // the off label, and any other colour turns active with the on label.
                    if (btn.transform.FindChild("Background").GetComponent<UISprite>().color == bigSpriteActive)
                    {
                        btn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteNoActive;
                        btn.transform.FindChild("Label").GetComponent<UILabel>().text = "关";
                    }
                    else
                    {
                        btn.transform.FindChild("Background").GetComponent<UISprite>().color = bigSpriteActive;
                        btn.transform.FindChild("Label").GetComponent<UILabel>().text = "开";
                    }
                    break;



            }
        }
    }

    //发送消息回复
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        GameObject tips;
        switch (name)
        {
            case NET_MSG_NAME.KEY_CORD_EXCHANGE:
                tips = GetExcelLocalStruct.LoadPage("Prefabs/ActivitySystem/InLand/tipsWindow", "tipsWindow");
                tips.GetComponent<UIPanel>().depth = 105;
                tips.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = "您的兑换码激活成功！";
                Destroy(tips, 1);
                // On success the dialog closes one second later, together with the tip.
                Destroy(exchangePage, 1);
                issendMessage = false;
                // A reward is added locally only when the reply carries a sportresult with a
                // nonzero item id.
                if (packet.body.sportresult != null && packet.body.sportresult.itemid != 0)//获得到奖励
                {
                    TeatureOpenUIControl.AddOnePropToLocal(1, packet.body.sportresult.itemid, 1);
                }

                break;
        }
    }

    //处理消息异常
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.KEY_CORD_EXCHANGE:
                // Failure only unlocks clicks and logs; the dialog stays open so the code can be
                // retried.
                issendMessage = false;
                Debug.Log("KEY_CORD_EXCHANGE FAIL");
                break;
        }
    }
    //销毁兑换窗口
    void HandleWoidMessage()
    {
        Destroy(exchangePage);
    }
}
