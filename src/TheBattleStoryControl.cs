/*
 * Plays a two-speaker story dialogue chosen by storyId from the local drama table, alternating
 * left and right speakers for up to five lines each. The left speaker is the highest-level hero in
 * the battle lineup, and the right speaker is the hero named by the drama entry. Progress lives in
 * the Next button's name: each step renames the button to the next NextN and rebinds the click
 * handler. ClickButtonEffect maps that name to the following line and destroys the panel when that
 * line is empty, or after Next10. If storyId has no drama entry, no line is shown.
 */
using UnityEngine; 
using GameData; 

public class TheBattleStoryControl : GameBehaviour { 

    /// <summary>
    /// Paths are from the scene root; next_btn_path is the button's starting name, later suffixed
    /// with the step number as the button is renamed.
    /// </summary>
    string hero_path = "IntroducePanel/Hero"; 
    string heroBase_path = "IntroducePanel/Hero/HeroBase"; 
    string name_path = "IntroducePanel/Name"; 
    string speak_path = "IntroducePanel/Speak"; 
    string next_btn_path = "IntroducePanel/Next"; 

    /// <summary>
    /// ID of the drama entry to show; Start looks it up once, so set it before Start runs.
    /// </summary>
    public int storyId = 2; 
    /// <summary>
    /// Position of the storyId entry in DramaList, or -1 when absent.
    /// </summary>
    int index = 0; 
    /// <summary>
    /// heroId holds the item id of the chosen left speaker and heroGrade its level; both stay 0 if
    /// no battle hero has a level above 0.
    /// </summary>
    int heroId = 0; 
    int heroGrade = 0; 


    GameManager myGameManager; 
    PBDrama localDrama = new PBDrama(); 
    PBHero localHero = new PBHero(); 

    // Use this for initialization 
    void Start () { 
        // Order matters: the tables are copied before the index lookup, and the effects are
        // attached while the button still has its starting name, because AddEffect finds it by
        // next_btn_path.
        InitGameManager(GameManager.Instance); 
        gameObject.AddComponent("Adapter"); 
        localDrama = myGameManager.LocalDrama; 
        localHero = myGameManager.LocalHero; 

        AddEffect(); 

        index = getLocalDramaIndexById(storyId); 

        // The left speaker must be chosen before the first line is drawn, since SetLeftBattleStory
        // reads heroId.
        getHighestLvHero(); 

        if (index >= 0) { 
            SetLeftBattleStory(1); 
        } 
    } 

    void InitGameManager(GameManager manager) { 
        myGameManager = manager; 
    } 

    /// <summary>
    /// Releases the table and manager references so that unloading unused assets can free them.
    /// </summary>
    void OnDestroy() { 
        XTool.XDebug.Log("Clear unused asset"); 
        ClearAll(); 
        Resources.UnloadUnusedAssets(); 
    } 

    void ClearAll() { 
        localDrama = null; 
        localHero = null; 
        myGameManager = null; 
    } 

    /// <summary>
    /// Recursively sets every descendant of _effect to layer 14; callers set the root's own layer
    /// separately.
    /// </summary>
    void SetEffectLayer(Transform _effect, int layer) { 
        for (int i = 0; i < _effect.childCount; ++i) { 
            _effect.GetChild(i).gameObject.layer = 14; 
            SetEffectLayer(_effect.GetChild(i), layer); 
        } 
    } 

    void AddEffect() { 
        // Both effect prefabs are parented under the Next button, so they stay with it through its
        // renames.
        GameObject _effect1 = LoadPrefab("Common/ui_2/t_dietu_10_01", GameObject.Find(next_btn_path).transform); 
        _effect1.layer = 14; 
        _effect1.transform.localPosition = new Vector3(0f, -20f, 0f); 
        _effect1.name = "Effect1"; 
        SetEffectLayer(_effect1.transform, 14); 

        GameObject _effect2 = LoadPrefab("Common/ui_2/t_dietu_10_02", GameObject.Find(next_btn_path).transform); 
        _effect2.layer = 14; 
        _effect2.transform.localPosition = Vector3.zero; 
        _effect2.name = "Effect2"; 
        SetEffectLayer(_effect2.transform, 14); 
    } 

    /// <summary>
    /// Linear scan that keeps the first hero with the strictly highest level, so ties keep the
    /// earlier hero; e.g. levels 5, 8, 8 pick the second hero.
    /// </summary>
    void getHighestLvHero() { 
        for (int i = 0; i < myGameManager.BattleHeroInfo.BattleHeroList.Count; i++) { 
            if (getGradeById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID) > heroGrade) { 
                heroGrade = getGradeById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID); 
                heroId = getItemIdById(myGameManager.BattleHeroInfo.BattleHeroList[i].ID); 
            } 
        } 

    } 

    /// <summary>
    /// Maps a hero instance id to its item id by linear search, returning 0 when no hero has that
    /// id.
    /// </summary>
    int getItemIdById(int id) { 
        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++) { 
            if (myGameManager.HeroInfoList.HeroListInfo[i].id == id) { 
                return myGameManager.HeroInfoList.HeroListInfo[i].itemid; 
            } 

        } 

        return 0; 

    } 

    /// <summary>
    /// Same search as getItemIdById but returns the level, so a missing hero counts as level 0 and
    /// is never chosen.
    /// </summary>
    int getGradeById(int id) { 

        for (int i = 0; i < myGameManager.HeroInfoList.HeroListInfo.Count; i++) { 
            if (myGameManager.HeroInfoList.HeroListInfo[i].id == id) { 
                return myGameManager.HeroInfoList.HeroListInfo[i].lv; 
            } 

        } 

        return 0; 
    } 

    void ClickButtonEffect(GameObject Button) { 
        string name = Button.name; 
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
        switch (name) { 
            case "Next1": 
                if (localDrama.DramaList[index].RightDialogue1 != string.Empty) { 
                    SetRightBattleStory(1); 
                } else { 
                    Destroy(gameObject); 
                } 
                break; 
            case "Next2": 
                if (localDrama.DramaList[index].LeftDialogue2 != string.Empty) { 
                    SetLeftBattleStory(2); 
                } else { 
                    Destroy(gameObject); 
                } 

                break; 
            case "Next3": 
                if (localDrama.DramaList[index].RightDialogue2 != string.Empty) { 
                    SetRightBattleStory(2); 
                } else { 
                    Destroy(gameObject); 
                } 
                break; 
            case "Next4": 
                if (localDrama.DramaList[index].LeftDialogue3 != string.Empty) { 
                    SetLeftBattleStory(3); 
                } else { 
                    Destroy(gameObject); 
                } 
                break; 
            case "Next5": 
                if (localDrama.DramaList[index].RightDialogue3 != string.Empty) { 
                    SetRightBattleStory(3); 
                } else { 
                    Destroy(gameObject); 
                } 

                break; 
            case "Next6": 
                if (localDrama.DramaList[index].LeftDialogue4 != string.Empty) { 
                    SetLeftBattleStory(4); 
                } else { 
                    Destroy(gameObject); 
                } 

                break; 
            case "Next7": 
                if (localDrama.DramaList[index].RightDialogue4 != string.Empty) { 
                    SetRightBattleStory(4); 
                } else { 
                    Destroy(gameObject); 
                } 
                break; 
            case "Next8": 
                if (localDrama.DramaList[index].LeftDialogue5 != string.Empty) { 
                    SetLeftBattleStory(5); 
                } else { 
                    Destroy(gameObject); 
                } 
                break; 
            case "Next9": 
                if (localDrama.DramaList[index].RightDialogue5 != string.Empty) { 
                    SetRightBattleStory(5); 
                } else { 
                    Destroy(gameObject); 
                } 
                break; 

            // Next10 is the fifth right line, the last one, so the story always ends here.
            case "Next10": 
                Destroy(gameObject); 
                break; 
            default: break; 
        } 
    } 

    /// <summary>
    /// Returns -1 when no entry has the id, which makes Start skip the story.
    /// </summary>
    int getLocalDramaIndexById(int id) { 
        for (int i = 0; i < localDrama.DramaList.Count; i++) { 
            if (localDrama.DramaList[i].ID == id) { 
                return i; 
            } 

        } 

        return -1; 
    } 

    /// <summary>
    /// Index of the hero-table row with the given ID, or -1 when absent; the story setters index
    /// heroList with it directly.
    /// </summary>
    int getIndexById(int id) { 
        for (int i = 0; i < localHero.heroList.Count; i++) { 
            if (localHero.heroList[i].ID == id) { 
                return i; 
            } 

        } 

        return -1; 
    } 

    /// <summary>
    /// Binds the click handler only if the renamed button exists; the assignment replaces any
    /// earlier handler rather than adding another.
    /// </summary>
    void AddButton(string path) { 
        if (GameObject.Find(path) != null) { 
            GameObject obj; 
            obj = GameObject.Find(path); 
            UIEventListener.Get(obj).onClick = this.ClickButtonEffect; 
        } 
    } 

    void SetLeftBattleStory(int num) { 
        GameObject.Find(hero_path).transform.localPosition = new Vector3(-290f, 62f, 0f); 
        GameObject.Find(hero_path).transform.localScale = new Vector3(1f, 1f, 1f); 
        GameObject.Find(name_path).transform.localPosition = new Vector3(-320f, -95f, 0f); 
        if (num == 1) { 
            GameObject.Find(next_btn_path).name = "Next" + (2 * num - 1).ToString(); 
            AddButton(next_btn_path + (2 * num - 1).ToString()); 
        } else { 
            GameObject.Find(next_btn_path + (2 * num - 2).ToString()).name = "Next" + (2 * num - 1).ToString(); 
            AddButton(next_btn_path + (2 * num - 1).ToString()); 
        } 


        // Portrait and base sprite names are built from the Icon of the hero-table row whose ID
        // equals heroId.
        GameObject.Find(hero_path).GetComponent<UISprite>().spriteName = "story window_icon_" + localHero.heroList[getIndexById(heroId)].Icon; 
        GameObject.Find(heroBase_path).GetComponent<UISprite>().spriteName = "story window_bg_" + localHero.heroList[getIndexById(heroId)].Icon; 
        GameObject.Find(name_path).GetComponent<UILabel>().text = localHero.heroList[getIndexById(heroId)].Name; 
        switch (num) { 
            case 1: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].LeftDialogue1; 
                break; 
            case 2: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].LeftDialogue2; 
                break; 
            case 3: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].LeftDialogue3; 
                break; 
            case 4: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].LeftDialogue4; 
                break; 
            case 5: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].LeftDialogue5; 
                break; 
            default: break; 
        } 

    } 

    /// <summary>
    /// Shows right line num with the portrait on the right, mirrored by the -1 x scale, renaming
    /// the button from Next(2num-1) to Next(2num); e.g. num 2 renames Next3 to Next4.
    /// </summary>
    void SetRightBattleStory(int num) { 
        GameObject.Find(hero_path).transform.localPosition = new Vector3(290f, 62f, 0f); 
        GameObject.Find(hero_path).transform.localScale = new Vector3(-1f, 1f, 1f); 
        GameObject.Find(name_path).transform.localPosition = new Vector3(320f, -95f, 0f); 

        GameObject.Find(next_btn_path + (2 * num - 1).ToString()).name = "Next" + (2 * num).ToString(); 
        AddButton(next_btn_path + (2 * num).ToString()); 

        // The right speaker comes from the drama entry's Hero field rather than from the lineup.
        GameObject.Find(hero_path).GetComponent<UISprite>().spriteName = "story window_icon_" + localHero.heroList[getIndexById(localDrama.DramaList[index].Hero)].Icon; 
        GameObject.Find(heroBase_path).GetComponent<UISprite>().spriteName = "story window_bg_" + localHero.heroList[getIndexById(localDrama.DramaList[index].Hero)].Icon; 
        GameObject.Find(name_path).GetComponent<UILabel>().text = localHero.heroList[getIndexById(localDrama.DramaList[index].Hero)].Name; 
        switch (num) { 
            case 1: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].RightDialogue1; 
                break; 
            case 2: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].RightDialogue2; 
                break; 
            case 3: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].RightDialogue3; 
                break; 
            case 4: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].RightDialogue4; 
                break; 
            case 5: 
                GameObject.Find(speak_path).GetComponent<UILabel>().text = localDrama.DramaList[index].RightDialogue5; 
                break; 
            default: break; 
        } 
    } 
} 
