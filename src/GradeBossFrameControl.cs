/*
 * Runs the grade boss entry frame. At Start it hooks the Challenge button and shows progress as
 * unlocked Seat-100 stages over all Seat-100 stages. It adds guide objects when the shared
 * PlayerOpenFucHelp state is at ID 4, step 2. A Challenge click first clears the guide objects and
 * then checks the player level. A player who passes gets GradeBossPanel under Camera, handed the
 * ActivityPanel clone, which is then hidden so the page's Return can show it again.
 */
using UnityEngine;

public class GradeBossFrameControl : GameBehaviour {

    /// <summary>
    /// Unlocked stage count shown as the numerator of the progress label.
    /// </summary>
    private int battleBoutNum;

    //引用代码：
    private GameManager myGameManager;
    //路径
    string battle_btn_path = "GradeBossFrame(Clone)/Challenge";
    string battleProgress_path = "GradeBossFrame(Clone)/Progress";

    #region 初始化
    void Start() 
    {
        InitGameManager(GameManager.Instance);

        // The click handler is attached only when the Challenge button exists under the frame
        // clone.
        if (GameObject.Find(battle_btn_path) != null)
        {
            GameObject battle = GameObject.Find(battle_btn_path);
            UIEventListener.Get(battle).onClick = ClickButtonEffect;
        }

        int bountNum = getBoutToalNum();
        battleBoutNum= getBattleBountNum();

        // Text inside square brackets is NGUI colour markup. For example, 5 Seat-100 stages with 3
        // unlocked reads as progress 3/5.
        GameObject.Find(battleProgress_path).GetComponent<UILabel>().text = "[81B6CF]当前进度：[D2FF00]" + battleBoutNum + "[3ACDD9]/" + bountNum;

        // At guide ID 4, step 2, guide objects are created around the Challenge button with these
        // fixed offsets. The circle is then moved to the "Player" layer.
        if (PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 4 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 2)
        {
            PlayerOpenFucHelp.CreatOpenGuidObject(GameObject.Find(battle_btn_path), new Vector3(48, -7, 0), new Vector3(-157, -96, 0), new Vector3(), "挑战BOSS");
            GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.openCirtle, LayerMask.NameToLayer("Player"));
        }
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
        myGameManager = null;
    }
    #endregion
    //处理按钮功能**********************************
    void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;

        // Both branches reset the guide data. Clicking Challenge at this guide step always
        // destroys the three guide objects. Other clicks destroy them only when the text and
        // button objects exist.
        if (PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 4 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 2 && Button.name == "Challenge")
        {
            PlayerOpenFucHelp.initData();
            Destroy(PlayerOpenFucHelp.openTxt);
            Destroy(PlayerOpenFucHelp.openGuidBtn);
            Destroy(PlayerOpenFucHelp.openCirtle);
        }
        else
        {
            PlayerOpenFucHelp.initData();
            if (PlayerOpenFucHelp.openTxt != null && PlayerOpenFucHelp.openGuidBtn != null)
            {
                Destroy(PlayerOpenFucHelp.openTxt);
                Destroy(PlayerOpenFucHelp.openGuidBtn);
                Destroy(PlayerOpenFucHelp.openCirtle);
            }
        }

        switch (ButtonName)
        {
            case "Challenge":
                int _needPlayerLv = 1;
                // The required level is 9 in OfficialNetworkMode and 1 in any other mode. For
                // example, a level-8 player in official mode gets the warning prompt.
                _needPlayerLv=myGameManager._gameMode==GameMode.OfficialNetworkMode ?9:1;
                if (myGameManager.UserInfo.lv >= _needPlayerLv)
                {
                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

                    //显示GradeBossPage
                    GameObject tempObj = GameObject.Find("ActivityPanel(Clone)");
                    // The ActivityPanel clone is found before the page loads. The page keeps it in
                    // ActivityPage, and its Return button shows it again.
                    GradeBossPageControl control = LoadPrefab("Prefabs/ActivitySystem/GradeBoss/GradeBossPanel", GameObject.Find("Camera").transform).GetComponent<GradeBossPageControl>();
                    control.ActivityPage = tempObj;
                    tempObj.SetActive(false);
                }
                else
                {
                    myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    if (GameObject.Find("ErrorPrompt(Clone)") == null)
                    {
                        GameObject _e = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                        _e.GetComponent<ErrorPromptControl>().initErrorControl(this.gameObject, ErrorType.warning, ERRNO.CE_NOT_ENOUGH_PLAYERGRADE);
                    }
                }
                break;
            default:
                break;
        }
    }

    //获取关数总和
    int getBoutToalNum()
    {
        // Counts every MapList entry whose Seat is 100, wherever it appears in the list.
        int num = 0;
        for (int i = 0; i < myGameManager.LocalMap.MapList.Count; i++)
        {
            if (myGameManager.LocalMap.MapList[i].Seat == 100)
            {
                num++;
            }
        }
        return num;
    }

    //获取1-3难度可挑战关数
    int getBattleBountNum()
    {
        // Counts Seat-100 entries whose OpenLv is at most the player's level. For example, OpenLv
        // 10 counts at level 10 but not at level 9.
        int num = 0;
        for (int i = 0; i < myGameManager.LocalMap.MapList.Count; i++)
        {
            if (myGameManager.LocalMap.MapList[i].Seat == 100 && GameManager.Instance.LocalMap.MapList[i].OpenLv <= myGameManager.UserInfo.lv)
            {
                num++;
            }
        }
        return num;
    }
	
}
