/*
 * Fills a one-item reward panel shown over the time tavern. ControlGainItemRewardSucceedMessage
 * picks one of two icon layouts and destroys the other, sets the name, source text, soul marker
 * and count, and then wires the Ok button. The tavern's colliders are disabled while the panel
 * shows, and Ok destroys the panel and restores the tavern.
 */
using UnityEngine;

public class GainItemRewardControl : GameBehaviour
{
    /// <summary>
    /// Sprite names for the sign layout's frames, indexed by quality - 1; built only when isSign is
    /// true.
    /// </summary>
    string[] iconframe;
    string heroframe1_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/Icon1";
    string heroframe2_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/Icon2";
    string heroicon1_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/Hero1";
    string heroicon2_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/Hero2";
    string herobase1_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/IconBase1";
    string herobase2_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/IconBase2";
    string heroName_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/HeroName";
    string num_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/Num";
    string soul_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/Soul";
    string reward_path = "GainItemRewardPanel(Clone)/FramePanel/Frame/GainWin";
    string ok_btn_path = "GainItemRewardPanel(Clone)/BotttomPanel/Ok";

    void Awake()
    {



        GameObject FramePanel = transform.FindChild("FramePanel").gameObject;
        CommonFunctionControl.AddTweenScale(FramePanel, CommonFunctionControl.SurfaceType.Middle_small_page);
        GameObject BotttomPanel = transform.FindChild("BotttomPanel").gameObject;
        CommonFunctionControl.AddTweenScale(BotttomPanel, CommonFunctionControl.SurfaceType.Middle_small_page);

    }

    /// <summary>
    /// Releases the frame names and unloads assets that nothing references any more.
    /// </summary>
    void OnDestroy()
    {
        iconframe = null;

        Resources.UnloadUnusedAssets();
    }


    #region button按打点事件定义

    void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (name)
        {
            case "Ok":
                {
                    // Destroy only takes effect at the end of the frame, so the tavern is still
                    // restored below: colliders back on, the current single reward stopped and
                    // removed, clicks allowed.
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


    /// <summary>
    /// Call once after instantiation. quality must be 1..4 because both layouts index by quality -
    /// 1. atlas is used only in the non-sign layout, which tints its frame instead of swapping the
    /// sprite.
    /// </summary>
    public void ControlGainItemRewardSucceedMessage(UIAtlas atlas,string name, int quality, string icon, bool isSoul, int num, string pageName, bool isSign)
    {
        SetBoxColliderActive("TimeTavernPanel(Clone)", false);

        // Two layouts. The sign layout uses the second frame/icon/base set with a sprite-name
        // frame; the other uses the first set with a tinted frame and the given atlas. The unused
        // set is destroyed so only one shows.
        if (isSign)
        {
            iconframe = new string[] { "rune wear_icon_baige", "rune wear_icon_lvge", "rune wear_icon_langge", "rune wear_icon_chenge" };
            GameObject.Find(heroframe2_path).GetComponent<UISprite>().spriteName = iconframe[quality - 1];
            GameObject.Find(heroicon2_path).GetComponent<UISprite>().spriteName = icon;

            Destroy(GameObject.Find(heroframe1_path));
            Destroy(GameObject.Find(heroicon1_path));
            Destroy(GameObject.Find(herobase1_path));

        }
        else
        {
            GameObject.Find(heroframe1_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[quality - 1];
            GameObject.Find(heroicon1_path).GetComponent<UISprite>().atlas = atlas;
            GameObject.Find(heroicon1_path).GetComponent<UISprite>().spriteName = icon;
            Destroy(GameObject.Find(heroframe2_path));
            Destroy(GameObject.Find(heroicon2_path));
            Destroy(GameObject.Find(herobase2_path));
        }

        UILabel _name = GameObject.Find(heroName_path).GetComponent<UILabel>();
        _name.text = name;
        setLabelColor(_name, quality);

        // pageName is shown as the source text in the GainWin label.
        GameObject.Find(reward_path).GetComponent<UILabel>().text = pageName;
       



        // The soul marker is visible only for soul rewards.
        if (isSoul)
        {
            GameObject.Find(soul_path).SetActive(true);
        }
        else
        {
            GameObject.Find(soul_path).SetActive(false);
        }

        // The count is shown only above one, e.g. num 3 becomes "X3"; a count of 1 or less hides
        // the label.
        if (num > 1)
        {
            GameObject.Find(num_path).SetActive(true);
            GameObject.Find(num_path).GetComponent<UILabel>().text = "X" + num.ToString();
        }
        else
        {
            GameObject.Find(num_path).SetActive(false);
        }

        



        if (GameObject.Find(ok_btn_path) != null)
        {
            GameObject ok_btnObj = GameObject.Find(ok_btn_path);
            UIEventListener.Get(ok_btnObj).onClick = ClickButtonEffect;
        }

       

    }


    /// <summary>
    /// Maps quality 1–4 to a fixed name colour; any other value leaves the label's colour as it
    /// was.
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
