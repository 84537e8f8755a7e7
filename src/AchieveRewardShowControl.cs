using UnityEngine;
using GameData;

/// <summary>
/// 成就奖励展示控制.
/// </summary>
public class AchieveRewardShowControl : MonoBehaviour {

    /// <summary>
    /// 通用图.
    /// </summary>
    public UIAtlas commonAltas;

    /// <summary>
    /// The reward item id.
    /// </summary>
    public int rewardID;

    /// <summary>
    /// The amount of the reward.
    /// </summary>
    public int rewardNum;

    /// <summary>
    /// 成就page.
    /// </summary>
    public AchievePageControl achievePage;

    /// <summary>
    /// 通用的路径.
    /// </summary>
    private string commonPath = "AchieveGet/contentCase/back/";
	
	// Use this for initialization
	void Start () {

        //放大
        CommonFunctionControl.AddTweenScale(this.transform.FindChild("contentCase").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        //ok按钮
        UIEventListener.Get(GameObject.Find("AchieveGet/contentCase/OK")).onClick = handleBtnEvent;
        //根据类型设置ui
        SetAchievePageUI();
	}

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        // Frees assets left unreferenced once this popup's atlas and page references are dropped.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Clears all.
    /// </summary>
    private void ClearAll()
    {
        commonAltas = null;
        achievePage = null;

    }

    /// <summary>
    /// Handles the button event.
    /// </summary>
    /// <param name="btn">Button.</param>
    private void handleBtnEvent(GameObject btn)
    {

        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);

        // Clearing this flag lets the achievement page send requests again; it must happen before
        // the popup is destroyed, and achievePage must be set or this throws.
        achievePage.isSendMessage = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Sets the reward page UI.
    /// </summary>
    private void SetAchievePageUI()
    {
        // The item config supplies the icon, name and quality, so it is read before any of them is
        // set.
        var config = GetExcelLocalStruct.GetPBItemProperty(rewardID);
        UISprite iconSprite = GameObject.Find(commonPath + "iconFrame/icon").GetComponent<UISprite>();

        // Reward id 6 is not drawn from the item icon; it takes a fixed sprite from the common
        // atlas, which must be assigned before Start runs.
        if (rewardID == 6)
        {
            iconSprite.atlas = commonAltas;
            iconSprite.spriteName = "checkpoint_icon_tilitu";
        }
        else
        {
            iconSprite.spriteName = config.Icon.ToString();
        }

        //名字
        GameObject.Find(commonPath + "name").GetComponent<UILabel>().text = config.Name;
        //值
        GameObject.Find(commonPath + "numvalue").GetComponent<UILabel>().text = "X" + rewardNum.ToString();
        //框的颜色
        GameObject.Find(commonPath + "iconFrame").GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[config.Quality - 1];

    }
}
