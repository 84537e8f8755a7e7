/*
 * Builds the arena battle-report list. Start caches GameManager.Instance, wires the Return button
 * and finds the scroll view, then fills that view with one row per entry in the manager's
 * ArenaReportInfo.onereport. Each row shows the change in sport exp, the result, and the rival's
 * name, level and head icon. It also shows a VIP frame chosen from the vip value and a tier name,
 * found by mapping the rival's post-match exp through LocalSportLv.SportLvList. Return hands
 * control back to the arenaPage object, which must be assigned from outside before the button is
 * clicked, and then destroys this panel.
 */
using UnityEngine;
using GameData;
using XTool;
using lolprotocol;

public class ArenaReportPageControl : GameBehaviour {

    private string scrollView_path = "ArenaReportPanel(Clone)/FramePanel/Frame2/Scroll View";
    private string return_btn_path = "ArenaReportPanel(Clone)/FramePanel/Frame2/Return";

    private GameObject scrollView;

    public GameObject arenaPage;

    private GameManager myGameManager;

	// Use this for initialization
	void Start () {
        // Must run before CreatEachArenaReport, which reads every report from myGameManager.
        InitGameManager(GameManager.Instance);
        AddAllButton();

        // Looked up by absolute hierarchy path, so the panel must already exist under the name
        // ArenaReportPanel(Clone) when Start runs.
        scrollView = GameObject.Find(scrollView_path);

        CreatEachArenaReport();
	}

    private void InitGameManager(GameManager manager)
    {
        //初始化游戏管理器
        myGameManager = manager;
    }

    #region Unity回调函数

    void OnDestroy()
    {
        // Drops the cached references before asking Unity to release assets that nothing refers to
        // anymore.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    #endregion


    private void ClearAll()
    {
        scrollView = null;
        arenaPage = null;

        myGameManager = null;
    }

    #region Button的增加及点击函数

    private void AddAllButton()
    {
        AddButton(return_btn_path);
    }

    private void AddButton(string path)
    {
        GameObject button;

        // A missing object is skipped silently, leaving that button with no click handler.
        if (GameObject.Find(path) != null)
        {
            button = GameObject.Find(path);

            UIEventListener.Get(button).onClick = ClickButtonEffect;
        }
    }

    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;

        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

        // Dispatch is by GameObject name, so the Return button must keep the name Return.
        switch (name)
        {
            case "Return":
                // With no arenaPage assigned, the click only plays the sound and the panel stays
                // open.
                if (arenaPage != null)
                {
                    arenaPage.SetActive(true);

                    ArenaPageMessageControl control = arenaPage.GetComponent<ArenaPageMessageControl>();

                    control.InitArenaPageHeroInfo();

                    // Refreshes the arena page and re-enables its colliders before this panel
                    // destroys itself, so input goes back to the page underneath.
                    control.setEnemyMessageControl(0);

                    SetBoxColliderActive("ArenaPagePanel(Clone)", true);

                    Destroy(this.gameObject);
                }

                break;

            default:
                break;
        }
    }
    #endregion

    private void CreatEachArenaReport()
    {
        // Old rows are cleared except the child named Bound; Destroy is deferred to the end of the
        // frame, so childCount does not shrink while this loop runs.
        for (int i = 0; i < scrollView.transform.childCount; i++)
        {
            if (scrollView.transform.GetChild(i).name != "Bound")
            {
                Destroy(scrollView.transform.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < myGameManager.ArenaReportInfo.onereport.Count; i++)
        {
            GameObject box = LoadPrefab("Prefabs/ArenaSystem/Report",scrollView.transform);

            // Rows stack downward 102 units apart from y = 125, so rows 0, 1 and 2 sit at 125, 23
            // and -79.
            box.transform.localPosition = new Vector3(0, 125 - 102 * i, 0);

            // The label always shows the size of the change, and the sprite gives its direction.
            // Pre 1200 and after 1180 takes the else branch and shows 20; equal values take this
            // branch and show 0.
            if (myGameManager.ArenaReportInfo.onereport[i].m_iAftSportExp >= myGameManager.ArenaReportInfo.onereport[i].m_iPreSportExp)
            {
                box.transform.FindChild("Up").GetComponent<UISprite>().spriteName = "arena_icon_shangsheng";

                box.transform.FindChild("Rank").GetComponent<UILabel>().text = (myGameManager.ArenaReportInfo.onereport[i].m_iAftSportExp - myGameManager.ArenaReportInfo.onereport[i].m_iPreSportExp).ToString();
            }
            else
            {
                box.transform.FindChild("Up").GetComponent<UISprite>().spriteName = "arena_icon_xiajiang";

                box.transform.FindChild("Rank").GetComponent<UILabel>().text = (myGameManager.ArenaReportInfo.onereport[i].m_iPreSportExp - myGameManager.ArenaReportInfo.onereport[i].m_iAftSportExp).ToString();
            }

            // A result of 0 selects the first sprite; any other value selects the second.
            if (myGameManager.ArenaReportInfo.onereport[i].m_iResult == 0)
            {
                box.transform.FindChild("Win").GetComponent<UISprite>().spriteName = "arena_icon_sheng";
            }
            else
            {
                box.transform.FindChild("Win").GetComponent<UISprite>().spriteName = "arena_icon_bai";
            }

            box.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.ArenaReportInfo.onereport[i].m_iRivalName;

            box.transform.FindChild("Head").GetComponent<UISprite>().spriteName = "hero_icon_p" + myGameManager.ArenaReportInfo.onereport[i].m_iRivalResID;

            box.transform.FindChild("Grade").GetComponent<UILabel>().text = myGameManager.ArenaReportInfo.onereport[i].m_iRivalLv.ToString();

            //处理VIP头像框
            UISprite vipCorner_1 = box.transform.FindChild("HeadBase1").GetComponent<UISprite>();
            UISprite vipCorner_2 = box.transform.FindChild("HeadBase2").GetComponent<UISprite>();

            // The vip value picks the frame in bands. 0 uses the first frame and hides the second
            // sprite; 1 to 4, 5 to 9 and 10 to 14 each use their own pair; anything else,
            // including values of 15 or more and negatives, falls to the last pair.
            if (myGameManager.ArenaReportInfo.onereport[i].vip == 0)
            {
                vipCorner_1.spriteName = "hero_icon_yingxiongkuan_01";
                vipCorner_2.gameObject.SetActive(false);
            }
            else if (myGameManager.ArenaReportInfo.onereport[i].vip > 0 && myGameManager.ArenaReportInfo.onereport[i].vip < 5)
            {
                vipCorner_1.spriteName = "hero_icon_yingxiongkuan_02";
                vipCorner_2.gameObject.SetActive(true);
                vipCorner_2.spriteName = "hero_icon_yingxiongkuan_002";
            }
            else if (myGameManager.ArenaReportInfo.onereport[i].vip > 4 && myGameManager.ArenaReportInfo.onereport[i].vip < 10)
            {
                vipCorner_1.spriteName = "hero_icon_yingxiongkuan_03";
                vipCorner_2.gameObject.SetActive(true);
                vipCorner_2.spriteName = "hero_icon_yingxiongkuan_003";
            }
            else if (myGameManager.ArenaReportInfo.onereport[i].vip > 9 && myGameManager.ArenaReportInfo.onereport[i].vip < 15)
            {
                vipCorner_1.spriteName = "hero_icon_yingxiongkuan_04";
                vipCorner_2.gameObject.SetActive(true);
                vipCorner_2.spriteName = "hero_icon_yingxiongkuan_004";
            }
            else
            {
                vipCorner_1.spriteName = "hero_icon_yingxiongkuan_05";
                vipCorner_2.gameObject.SetActive(true);
                vipCorner_2.spriteName = "hero_icon_yingxiongkuan_005";
            }


            //获得对手段位文字
            for (int j = 0; j < myGameManager.LocalSportLv.SportLvList.Count; j++)
            {
                // The tier ID is recomputed from the rival's post-match exp. If no tier in the
                // list carries that ID, the Position label keeps the prefab's text.
                if (myGameManager.LocalSportLv.SportLvList[j].ID == this.GetPlayerSectionByExp(myGameManager.ArenaReportInfo.onereport[i].m_iRicalAftSportExp))
                {
                    box.transform.FindChild("Position").GetComponent<UILabel>().text = myGameManager.LocalSportLv.SportLvList[j].Name;
                    break;
                }
            }
        }
    }

    //通过竞技点数获得玩家段位
    private int GetPlayerSectionByExp(int exp)
    {
        // Treats the list as ordered tiers whose AddExp is an upper bound. Entry 0 covers exp
        // below its AddExp, entry i covers the previous AddExp up to its own, and the last entry
        // covers everything from the previous AddExp up. With AddExp 100, 300, 600 and IDs 1, 2,
        // 3, exp 50 gives 1, exp 150 gives 2, and exp 400 or 700 gives 3.
        for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++)
        {
            if (i == 0 && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
            {
                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
            else if (i == myGameManager.LocalSportLv.SportLvList.Count - 1 && exp >= myGameManager.LocalSportLv.SportLvList[i - 1].AddExp)
            {
                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
            else if (i > 0 && exp >= myGameManager.LocalSportLv.SportLvList[i - 1].AddExp && exp < myGameManager.LocalSportLv.SportLvList[i].AddExp)
            {
                return myGameManager.LocalSportLv.SportLvList[i].ID;
            }
        }
        // Reached for an empty list or for an exp that no range matches.
        return 0;
    }
}
