/*
 * Shows the player's profile panel and routes its buttons: Awake caches labels found by absolute
 * path, and Start fills them from GameManager.UserInfo and wires the buttons only when the opener
 * assigned mainSceneObject. Opening the name or avatar page turns this panel's box colliders off;
 * those pages turn them back on and call SetBaseMessage or updateInfo to refresh what is shown.
 * Return destroys the panel and reactivates mainSceneObject.
 */
using UnityEngine;
using Common.Audio;
using XTool;
using ChannelSystem;
using GameData;

public class ChangeNameAndHeadPageControl : GameBehaviour
{
    /// <summary>
    /// Every path starts at the scene root, so each resolves only while this instance is named
    /// "ChangeNameAndHeadPanel(Clone)".
    /// </summary>
    string return_btn_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Return";
    string changename_btn_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/ChangeNameBtn";
    string changehead_btn_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/ChangeHeadBtn";
    string set_btn_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Set";
    string returnlogin_btn_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/ReturnLogIn";
    string head_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Head";
    string uid_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/UID";
    string petname_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/PetName/NameLabel";
    string grade_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/Grade/NumLabel";
    string exp_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/Exp/NumLabel";
    string toplimit_path = "ChangeNameAndHeadPanel(Clone)/FramePanel/Frame/Base/TopLimit/NumLabel";

    UISprite headSprite;
    UILabel nameLabel;
    UILabel gradeLabel;
    UILabel expLabel;
    UILabel limitLabel;

    GameManager myGameManager;
    /// <summary>
    /// Assigned by whoever loads the panel, after instantiation and before Start runs; when null,
    /// Start skips button wiring and the data fill.
    /// </summary>
    public GameObject mainSceneObject;

    void Awake()
    {
        gameObject.AddComponent("Adapter");
        CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        // Each Find must succeed: a missing child returns null and the GetComponent call on it
        // throws NullReferenceException.
        headSprite = GameObject.Find(head_path).GetComponent<UISprite>();
        nameLabel = GameObject.Find(petname_path).GetComponent<UILabel>();
        gradeLabel = GameObject.Find(grade_path).GetComponent<UILabel>();
        expLabel = GameObject.Find(exp_path).GetComponent<UILabel>();
        limitLabel = GameObject.Find(toplimit_path).GetComponent<UILabel>();

    }
    
    void Start()
    {
        InitGameManager(GameManager.Instance);

        if(mainSceneObject != null)
        {
            AddAllButton();
            // The uid is written once here; updateInfo does not refresh it.
            GameObject.Find(uid_path).GetComponent<UILabel>().text = myGameManager.UserInfo.uid.ToString();
            SetHeadIconMessage();
            SetNameMesssage();
            SetBaseMessage();
        }
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    
    void OnDestroy()
    {
        // Field references are dropped before Resources.UnloadUnusedAssets is asked to release
        // assets.
        XDebug.Log("Clear unused asset");
        ClearAll();
        
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        headSprite = null;
        nameLabel = null;
        gradeLabel = null;
        expLabel =  null;
        limitLabel = null;
        myGameManager = null;
        mainSceneObject = null;
    }

    void ClickButtonEffect(GameObject Button)
    {
        string Name = Button.name;
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
        switch (Name)
        {
            case "ChangeNameBtn":
                {
                    GameObject changeNameObject = LoadPrefab("Prefabs/HeroPage/ChangeNamePage", GameObject.Find("UI Root/Camera").transform);
                    // The name page keeps this object as lastPage.
                    changeNameObject.GetComponent<ChangeNamePageControl>().lastPage = gameObject;
                    // Colliders stay off until the child page closes and switches them back on.
                    SetBoxColliderActive("ChangeNameAndHeadPanel(Clone)", false);
                    break;
                }
            case "ChangeHeadBtn":
                {
                    LoadPrefab("Prefabs/HeroPage/ChangeHeadPage", GameObject.Find("UI Root/Camera").transform);
                    SetBoxColliderActive("ChangeNameAndHeadPanel(Clone)", false);
                    break;
                }
            case "Return":
                {
                    Destroy(GameObject.Find("ChangeNameAndHeadPanel(Clone)"));
                    // Destroy is deferred, so the main scene is reactivated in the same frame the
                    // panel goes away.
                    mainSceneObject.SetActive(true);
                    break;
                }
            case "Set":
                {
					// Opens the convert page through GetExcelLocalStruct.LoadPage; this panel
					// stays as it is.
					ConvertPageControl convertController = GetExcelLocalStruct.LoadPage("Prefabs/ConvertPage/ConvertPanel" , "ConvertPanel").GetComponent<ConvertPageControl>();
                    break;
                }
            case "ReturnLogIn":
                {
                    ChannelManager.Instance.mChannel.Reboot();
                    Destroy(GameObject.Find("ChangeNameAndHeadPanel(Clone)"));
                    break;
                }
            default:
                {

                    break;
                }

        }

    }

    /// <summary>
    /// Called by ChangeHeadPageControl after the server accepts an avatar change; refreshes every
    /// field but uid and re-enables colliders by this object's own name.
    /// </summary>
    public void updateInfo()
    {
        SetHeadIconMessage();
        SetNameMesssage();
        SetBaseMessage();
        SetBoxColliderActive(gameObject.name, true);
    }

    void AddButton(string path)
    {
        // A button that is not found is skipped, so a prefab lacking one of the five still opens.
        if(GameObject.Find(path) != null)
        {
            GameObject tempObject = GameObject.Find(path);
            UIEventListener.Get(tempObject).onClick = ClickButtonEffect;
        }
    }
    /// <summary>
    /// All five buttons share ClickButtonEffect, which switches on the clicked object's name, so
    /// button names must match its case labels.
    /// </summary>
    void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(changename_btn_path);
        AddButton(changehead_btn_path);
        AddButton(set_btn_path);
        AddButton(returnlogin_btn_path);
    }

    public void SetBaseMessage()
    {
        // Example: lv 10, currentEXP 120 and currentNeedEXP 300 show "10", "120/300" and a limit
        // of "30", since the limit is lv * 3.
        gradeLabel.text = myGameManager.UserInfo.lv.ToString();
        expLabel.text = myGameManager.UserInfo.currentEXP.ToString() + "/" + myGameManager.UserInfo.currentNeedEXP.ToString();
        limitLabel.text = (myGameManager.UserInfo.lv * 3).ToString();
    }

    public void SetHeadIconMessage()
    {
        // The sprite name is built from the icon id, e.g. icon 1005 selects "hero_icon_p1005".
        headSprite.spriteName = "hero_icon_p"+ myGameManager.UserInfo.icon.ToString();
    }

    public void SetNameMesssage()
    {
        nameLabel.text = myGameManager.UserInfo.name.ToString();
    }

}
