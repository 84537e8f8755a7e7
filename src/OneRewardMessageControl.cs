/*
 * Drives one entry in the time tavern's single-reward list, whose object name holds the reward's
 * integer flag. ShowOneRewardMessage fills the entry from the hero named by a reward and sets its
 * highlight. Clicking an entry other than the tavern's current flag moves the highlight from the
 * old entry to this one, stores the new flag and reward index on the tavern and asks the tavern to
 * show that reward. ShowOneRewardMessage has to run before any click, because it is what caches
 * the GameManager.
 */
using UnityEngine;

public class OneRewardMessageControl : MonoBehaviour
{

    /// <summary>
    /// Quality background sprites, indexed by quality - 1 for qualities 1..4.
    /// </summary>
    string[] gradeframe;
    GameManager myGameManager;

    void Awake()
    {

        gradeframe = new string[] { "prop_icon_baikuang2", "prop_icon_lvkuang2", "prop_icon_lankuang2", "prop_icon_zikuang2" };

    }

	void Start ()
    {

	}




    private void InitGameManager(GameManager manager)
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
        gradeframe = null;
    }

    void ClickButtonEffect(GameObject Button)
    {
        // Ignores events that come from any object other than this entry.
        if (Button == this.gameObject)
        {
            myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

            TimeTavernPageControl tavern = GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>();


            // The entry's name must parse as an int. The previous entry is found by the tavern's
            // current flag under the scroll view path, so entry names and flags have to stay in
            // step.
            int name = int.Parse(gameObject.name);
            if (tavern.flag != name)
            {
                // Stays -1 if no reward in RewardInfo.oneReward has this flag; otherwise the first
                // match is used.
                int rewardIndex = -1;
                for (int i = 0; i < myGameManager.RewardInfo.oneReward.Count; i++)
                {
                    if (myGameManager.RewardInfo.oneReward[i].flag == name)
                    {
                        rewardIndex = i;
                        break;
                    }

                }

                string lastName = tavern.flag.ToString();

                GameObject.Find("TimeTavernPanel(Clone)/FramePanel/Frame/Frame2/Scroll View/" + lastName).GetComponent<OneRewardMessageControl>().ChangeRewardState();


                gameObject.transform.FindChild("Base").GetComponent<UISprite>().enabled = true;

                tavern.flag = name;
                tavern.rewardIndex = rewardIndex;

                tavern.TimeTavernOneRewardMessageControl();

            }


        }
    }

    public void ChangeRewardState()
    {
        gameObject.transform.FindChild("Base").GetComponent<UISprite>().enabled = false;
    }


    /// <summary>
    /// Linear search by hero ID; returns -1 when no hero matches.
    /// </summary>
    int getLocalIndexByItemId(int itemId)
    {
        for (int i = 0; i < myGameManager.LocalHero.heroList.Count; i++)
        {
            if (myGameManager.LocalHero.heroList[i].ID == itemId)
            {
                return i;
            }

        }
        return -1;

    }

    /// <summary>
    /// rewardIndex indexes RewardInfo.oneReward. Children are matched by name, and children with
    /// any other name are left alone. isClick decides whether this entry starts highlighted.
    /// </summary>
    public void ShowOneRewardMessage(int rewardIndex, bool isClick)
    {
        InitGameManager(GameManager.Instance);


        int localIndex = getLocalIndexByItemId(myGameManager.RewardInfo.oneReward[rewardIndex].heroItemid);


        for (int i = 0; i < transform.childCount; i++)
        {
            string name = transform.GetChild(i).name;
            switch (name)
            {
                case "Icon":
                    transform.GetChild(i).GetComponent<UISprite>().spriteName = "changehead_icon_"+myGameManager.LocalHero.heroList[localIndex].Icon;
                    break;
                case "IconFrame":
                    transform.GetChild(i).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalHero.heroList[localIndex].Quality-1];
                    break;
                case "QualityBase":
                    transform.GetChild(i).GetComponent<UISprite>().spriteName = gradeframe[myGameManager.LocalHero.heroList[localIndex].Quality - 1];
                    break;
                case "HeroName":
                    transform.GetChild(i).GetComponent<UILabel>().text = myGameManager.LocalHero.heroList[localIndex].Name;
                    SetLabelColorName(transform.GetChild(i).GetComponent<UILabel>(), myGameManager.LocalHero.heroList[localIndex].Quality);
                    break;
                case "Base":
                    if (isClick)
                    {
                        transform.GetChild(i).GetComponent<UISprite>().enabled = true;
                    }
                    else
                    {
                        transform.GetChild(i).GetComponent<UISprite>().enabled = false;
                    }
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// Only the bottom gradient colour changes; grades outside 1..4 leave the label as it is.
    /// </summary>
    void SetLabelColorName(UILabel _item, int _grade)
    {
        Color grade1 = new Color(0.68f, 0.68f, 0.68f, 1);
        Color grade2 = new Color(0.66f, 1f, 0f, 1);
        Color grade3 = new Color(0f, 0.71f, 1f, 1);
        Color grade4 = new Color(1f, 0.49f, 0f, 1);
        switch (_grade)
        {
            case 1:
                
                _item.gradientBottom = grade1;
                break;
            case 2:
               
                _item.gradientBottom = grade2;
                break;
            case 3:
               
                _item.gradientBottom = grade3;
                break;
            case 4:
               
                _item.gradientBottom = grade4;
                break;
            default:
                break;
        }
    }
}
