/*
 * Runs the rename dialog in two flows chosen by NewlbeLeadStruct.isNewlbeLead. In the guided
 * new-player flow (nonzero) a new valid name is sent to the server as SET_NAME_REQ, while keeping
 * the old name finishes the step locally; both paths save the guide step and advance currentID.
 * Otherwise a name that passes the character checks opens a PromptBox asking to spend diamonds,
 * handing it the name and this page. A successful SET_NAME_REQ closes the page, shows NewLeadTips,
 * refreshes HeroPageControl and reports a "createRole" event to the channel; a failure rolls
 * currentID back by one.
 */
using UnityEngine;
using Common.Audio;
using XTool;
using System.Text.RegularExpressions;
using System.Text;
using ChannelSystem;
using System;
using GameData;
using lolprotocol;

public class ChangeNamePageControl : GameBehaviour {

    /// <summary>
    /// Assigned by ChangeNameAndHeadPageControl when it opens this page.
    /// </summary>
    public GameObject lastPage;
    string ok_btn_path = "ChangeNamePage(Clone)/FramePanel/Frame/Ok";
    string cancel_btn_path = "ChangeNamePage(Clone)/FramePanel/Frame/CancelThis";
    string petname_path = "ChangeNamePage(Clone)/FramePanel/Frame/Input";
    string parent_path = "ChangeNamePage(Clone)/FramePanel/Frame";
    UIInput nameInput;
    /// <summary>
    /// Holds the raw, untrimmed input once it passes the checks; the confirmation box receives it
    /// as changeName.
    /// </summary>
    public string Name;

    GameManager myGameManager;
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        // Awake runs before Start, so myGameManager is ready when Start reads the guide state.
        Name = "";
        gameObject.AddComponent("Adapter");
        // Absolute path, so this instance must be named "ChangeNamePage(Clone)".
        CommonFunctionControl.AddTweenScale(GameObject.Find("ChangeNamePage(Clone)/FramePanel"), CommonFunctionControl.SurfaceType.Middle_small_page);
        nameInput = GameObject.Find(petname_path).GetComponent<UIInput>();
    }

    void Start()
    {
        AddAllButton();
        SetStartPetName();

        // In the guided flow the prompt text is replaced, Cancel is hidden and Ok is centred at y
        // = -90, and the profiler marks Story18 finished and Story19 started.
        if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            GameObject.Find(parent_path + "/Prompt").GetComponent<UILabel>().text = "输入您的呢称";
           
			//取消按钮只有当完成了新手引导才会出现
			GameObject.Find(cancel_btn_path).SetActive(false);
            GameObject.Find(ok_btn_path).transform.localPosition = new Vector3(0, -90, 0);
            ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story18);
            ChannelManager.Instance.profilerTool.StartStoryLevel(ProfilerTools.NewHandStoryLevel.Story19);
        }
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    
    void OnDestroy()
    {
        XDebug.Log("Clear unused asset");
        ClearAll();
        
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        lastPage = null;
        nameInput = null;
        myGameManager = null;
    }

    void ClickButtonEffect(GameObject Button)
    {
        string buttonName = Button.name;
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
        switch (buttonName)
        {
            case "CancelThis":
                {
                    Destroy(gameObject);
                    // Restores the profile panel's colliders, which it turned off when opening
                    // this page.
                    SetBoxColliderActive("ChangeNameAndHeadPanel(Clone)", true);
                    break;
                }
            case "Ok":
                {
                    int effectiveLen = 0;
                    bool isHasZH = false;
                    // Length checks use the trimmed text, while the comparisons further down use
                    // the raw nameInput.value.
                    string filterName = nameInput.value.Trim();
                    XTool.XDebug.Log("check Chinese Name:" + filterName);
                    // Matches runs of CJK ideographs U+4E00 to U+9FA5; their lengths are summed,
                    // the runs are removed, and the remaining character count is added, so
                    // effectiveLen ends up equal to the trimmed length.
                    Regex reg = new Regex(@"[一-龥]+");
                    MatchCollection col = reg.Matches(filterName);
                    foreach (Match math in col)
                    {
                        XTool.XDebug.Log(" " + math.Value + "," + math.Value.Length);
                        effectiveLen += math.Value.Length;

                    }
                    filterName = reg.Replace(filterName, "");
                    XTool.XDebug.Log("Chinese name len:" + effectiveLen);

                    // Example: two ideographs followed by six Latin letters give effectiveLen 2 +
                    // 6 = 8 with isHasZH true.
                    if (col.Count > 0) isHasZH = true;
                    effectiveLen += filterName.Length;
                    GameObject parent = GameObject.Find(parent_path);

                    // Outside the guided flow a name containing any ideograph may be at most 7
                    // characters long, so the 8-character example gets CE_MAX_NAME; names with no
                    // ideographs skip this limit.
                    if (isHasZH && effectiveLen > 7 && myGameManager.NewlbeLeadStruct.isNewlbeLead == 0)
                    {
                         // Every error prompt here is created only when none exists, so repeated
                         // clicks never stack prompts.
                         if (GameObject.Find("ErrorPrompt(Clone)") == null)
                         {
                             GameObject ErrorParent = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parent.transform);
                             ErrorParent.GetComponent<ErrorPromptControl>().initErrorControl(gameObject,ErrorType.warning,ERRNO.CE_MAX_NAME);
                         }
                         return;

                    }
                    // Empty input and an unchanged name both fall to the else branch below; the
                    // comparison uses the untrimmed value.
                    if (effectiveLen >0 && nameInput.value != myGameManager.UserInfo.name)
                    {
                        // After the prompt the field is cleared, so the player starts over.
                        if (CommonFunctionControl.isContainSpecialCharacter(nameInput.value))
                        {
                            if (GameObject.Find("ErrorPrompt(Clone)") == null)
                            {
                                GameObject ErrorParent = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parent.transform);
                                ErrorParent.GetComponent<ErrorPromptControl>().initErrorControl(gameObject,ErrorType.warning,ERRNO.CE_NAME_NOT_LEGAL);
                            }
                            nameInput.value = "";
                        }
                        else
                        {
                            Name = nameInput.value;
                            if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0) //新手引导
                            {
                                if (Name != null)
                                {
                                    Debug.Log(Name + "name  kkkkkkkkkkk1");

                                    // Saves the current guide step under a per-uid key before
                                    // advancing currentID; onMessageFailCallback decrements
                                    // currentID again if the request fails.
                                    PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                                    myGameManager.NewlbeLeadStruct.currentID++;
                                
                                    // LoadNetWork is called before sending; the reply is handled
                                    // by the SET_NAME_REQ cases of onMessageSuccessCallback and
                                    // onMessageFailCallback.
                                    LoadNetWork();
                                    myGameManager.NetworkManager.SendSetUserInfoReq(CS_CMD.CS_REQ_CMD_SET_NAME, Name);
                                }
                                else
                                {
                                    if (GameObject.Find("ErrorPrompt(Clone)") == null)
                                    {
                                        GameObject ErrorParent = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                                        ErrorParent.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_NO_NAME);
                                    }

                                }
                            }
                            else                                                //非新手引导
                            {

                                string formatName = Name.Trim();
                                XTool.XDebug.Log("check emotincon Name:" + formatName);
                                StringBuilder vaildStr = new StringBuilder();
                                // Inside a character class '|' is literal, so the pattern keeps
                                // word characters, '|' and ideographs, and any other character
                                // splits the matches.
                                Regex filterreg = new Regex(@"[\w|\u4e00-\u9fa5]+");
                                MatchCollection filtercol = filterreg.Matches(formatName);
                                foreach (Match math in filtercol)
                                {
                                    XTool.XDebug.Log(math.Value + "," + math.Value.Length);
                                    vaildStr.Append(math.Value);
                                }
                                XTool.XDebug.Log("Ok Name:" + vaildStr.ToString() + ",len:" + vaildStr.Length);
                                // Dropped characters make vaildStr shorter than formatName: "ab c"
                                // yields "ab" + "c", length 3 against 4, so the name is refused
                                // and the field cleared.
                                if (vaildStr.Length <= 0 || vaildStr.Length < formatName.Length)
                                {
                                    if (GameObject.Find("ErrorPrompt(Clone)") == null)
                                    {
                                        GameObject ErrorParent = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parent.transform);
                                        ErrorParent.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_NAME_NOT_LEGAL);
                                    }
                                    nameInput.value = "";
                                    return;
                                }

                                // Nothing is sent from this page in this flow; the box gets the
                                // name as changeName and this page as lastPage, is renamed
                                // "ChangeName", and this page's colliders stay off while it is
                                // open.
                                GameObject promptBox = LoadPrefab("Prefabs/HeroPage/PromptBox", GameObject.Find("UI Root/Camera").transform);
                                SetBoxColliderActive("ChangeNamePage(Clone)", false);
                                promptBox.GetComponent<PromptBoxPageControl>().SetPromptBoxContent("更换昵称需要100钻石，是否确认？");
                                promptBox.GetComponent<PromptBoxPageControl>().lastPage = gameObject;
                                promptBox.name = "ChangeName";
                                promptBox.GetComponent<PromptBoxPageControl>().changeName = Name;

                            }
                            // Both flows end the click here, so the break below is reached only
                            // from the else branch.
                            return;
                        }
                    }
                    else
                    {

                        // Empty or whitespace-only input gives effectiveLen 0 and the CE_NO_NAME
                        // prompt in either flow.
                        if (effectiveLen == 0)
                        {
                            if (GameObject.Find("ErrorPrompt(Clone)") == null)
                            {
                                GameObject ErrorParent = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parent.transform);
                                ErrorParent.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_NO_NAME);

                            }
                        }
                        else if (myGameManager.NewlbeLeadStruct.isNewlbeLead == 0)
                        {
                            // Outside the guided flow an unchanged name is refused with the same
                            // CE_NO_NAME prompt.
                            if (GameObject.Find("ErrorPrompt(Clone)") == null)
                            {
                                GameObject ErrorParent = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parent.transform);
                                ErrorParent.GetComponent<ErrorPromptControl>().initErrorControl(gameObject,ErrorType.warning,ERRNO.CE_NO_NAME);
                            }
                        }
                        else
                        {
                            // In the guided flow, keeping the pre-filled name finishes the step
                            // with no server request, repeating what the SET_NAME_REQ success
                            // callback does; Destroy is deferred, so the lines after it still run.
                            Destroy(gameObject);

							
                            PlayerPrefs.SetInt("NewLead" + GetExcelLocalStruct.uidString, GameManager.Instance.NewlbeLeadStruct.currentID);
                            myGameManager.NewlbeLeadStruct.currentID++;

                            //显示新手结束引导提示
                            GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewLeadTips", "NewLeadTips");

                            GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().updateUserInfoData();

							// Sends a nine-element "createRole" payload: uid, name, level, server
							// id, that server's name looked up in LocalServer.PBServerNameList,
							// diamonds, VIP level and a fixed text.
							ChannelManager.Instance.mChannel.SendExtData(new object[9]
							{
								"createRole",
								GameManager.Instance.UserInfo.uid.ToString(),
								GameManager.Instance.UserInfo.name,
								GameManager.Instance.UserInfo.lv,
								GameManager.Instance.UserInfo.serverID,
								GameManager.Instance.LocalServer.PBServerNameList.Find(server => server.ID == GameManager.Instance.UserInfo.serverID).Name,
								GameManager.Instance.UserInfo.diamond,
								GameManager.Instance.UserInfo.vip,
								"无帮派"
							});

                        }
                    }
                    break;
                }
            default:
                break;

        }
    }

    void AddButton(string path)
    {
        if(GameObject.Find(path) != null)
        {
            GameObject tempObj = GameObject.Find(path);
            UIEventListener.Get(tempObj).onClick = ClickButtonEffect;
        }
    }
    void AddAllButton()
    {
        AddButton(cancel_btn_path);
        AddButton(ok_btn_path);
    }

    /// <summary>
    /// 特效置层
    /// </summary>
    void SetEffectLayer(Transform _effect, int layer)
    {
        // Recursively sets every descendant of _effect to layer 14; the caller sets the root's own
        // layer.
        for (int i = 0; i < _effect.childCount; i++)
        {
            _effect.GetChild(i).gameObject.layer = 14;
            SetEffectLayer(_effect.GetChild(i), layer);
        }
    }

    void SetStartPetName()
    {
        GameObject a = GameObject.Find(petname_path);
        // The effect is parented to the input field and placed at x equal to minus the field's own
        // local x, y = -28.
        GameObject b = LoadPrefab("Common/UI/t_zhoubian_03", a.transform);
        b.layer = 14;
        b.transform.localPosition = new Vector3(-a.transform.localPosition.x, -28, 0);
        b.name = "Effect1";
        SetEffectLayer(b.transform, 14);
        // Pre-fills the current name, so pressing Ok without edits takes the unchanged-name
        // branch.
        nameInput.value = myGameManager.UserInfo.name;
    }
    /// <summary>
    /// Only SET_NAME_REQ is handled; any other message name just logs.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SET_NAME_REQ:
                {
                    // Same steps as the guided unchanged-name branch, run once the server accepts
                    // the new name.
                    Destroy(gameObject);
                    GetExcelLocalStruct.LoadPage("Prefabs/NewlbeLead/NewLeadTips", "NewLeadTips");
                    GameObject.Find("HeroPanel(Clone)").GetComponent<HeroPageControl>().updateUserInfoData();
					ChannelManager.Instance.mChannel.SendExtData(new object[9]
					{
						"createRole",
						GameManager.Instance.UserInfo.uid.ToString(),
						GameManager.Instance.UserInfo.name,
						GameManager.Instance.UserInfo.lv,
						GameManager.Instance.UserInfo.serverID,
						GameManager.Instance.LocalServer.PBServerNameList.Find(server => server.ID == GameManager.Instance.UserInfo.serverID).Name,
						GameManager.Instance.UserInfo.diamond,
						GameManager.Instance.UserInfo.vip,
						"无帮派"
					});
					break;
                }
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }

    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {

        switch (name)
        {
            case NET_MSG_NAME.SET_NAME_REQ:
                Debug.Log("消息回调失败: SET_NAME_REQ");
                // Undoes the currentID increment made before sending, only in the guided flow
                // where it was made; the PlayerPrefs value saved earlier is left as it is.
                if (myGameManager.NewlbeLeadStruct.isNewlbeLead != 0)
                {
                    myGameManager.NewlbeLeadStruct.currentID--;
                }
                break;
        }


    }

}
