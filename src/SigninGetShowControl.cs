/*
 * Shows the popup that lists what one sign-in granted: the day's item, plus the first-sign bonus
 * item when one was earned. signInControl loads the page, then calls initValues at once, before
 * Start runs, because Start builds the page from those values through SetPage and setItemNews.
 * Each shown item is a prefab copy whose count, name, frame colour and icon come from the item
 * tables, with atlases borrowed from the owning signInControl. Pressing OK clears the owner's
 * isSendMessage lock and destroys the popup.
 */
using UnityEngine;
using Common.Audio;
using GameData;

public class SigninGetShowControl : MonoBehaviour
{
    private GameObject parent;

    private GameObject getRewardPre;

    /// <summary>
    /// Owner page; it supplies the icon atlases and its isSendMessage flag is cleared when this
    /// popup closes.
    /// </summary>
    private signInControl mySignIn;

    /// <summary>
    /// First-sign bonus item and count; an ID of 0 hides the right-hand slot.
    /// </summary>
    private int rewardID;
    private int rewardNum;
    /// <summary>
    /// The item and count won from today's daily spin, drawn in the left-hand slot.
    /// </summary>
    private int signInID;
    private int signInNum;

    public void initValues(int rewardId, int rewardnum,int signInId,int signInnum ,signInControl signin)
    {
        rewardID = rewardId;
        rewardNum = rewardnum;
        signInID = signInId;
        signInNum = signInnum;
        mySignIn = signin;
    }

	// Use this for initialization
	void Start () 
    {
        // Starts the opening scale tween on the content box.
        CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        // These lookups use absolute scene paths, not this transform, so they find the first
        // active object at that path.
        parent = GameObject.Find("signReward/contentCase/back/SuccessContents/parent");
        getRewardPre = Resources.Load("Prefabs/ActivitySystem/SignIn/SignRewardItem") as GameObject;
        SetPage();
        UIEventListener.Get(GameObject.Find("signReward/contentCase/back/SuccessContents/OK")).onClick = handleBtnEvent;     
	}

    //卸载预制体
    void OnDestroy()
    {
        ClearAll();
        // Asset unloading runs after references are cleared, so the prefab loaded in Start no
        // longer holds its asset.
        Resources.UnloadUnusedAssets();
    }

    //清除引用
    void ClearAll()
    {
        parent = null;
        getRewardPre = null;
        mySignIn = null;
    }

    //处理方法
    void handleBtnEvent(GameObject btn)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
        // Clearing the flag lets the sign-in page handle its buttons again; it stayed locked
        // through the request, the spin and this popup.
        mySignIn.isSendMessage = false;
        Destroy(gameObject);    
    }

    //初始化
    void SetPage()
    {
        // IDs of 0 or less mean that slot has nothing to show.
        if (signInID > 0)
        {
            GameObject pre = Instantiate(getRewardPre) as GameObject;
            pre.transform.parent = parent.transform;
            pre.transform.localPosition = new Vector3(-70, 0, 0);
            pre.transform.localScale = Vector3.one;
            setItemNews(pre, signInID, signInNum);
        }
        if (rewardID > 0)
        {
            GameObject pre2 = Instantiate(getRewardPre) as GameObject;
            pre2.transform.parent = parent.transform;
            pre2.transform.localPosition = new Vector3(70, 0, 0);
            pre2.transform.localScale = Vector3.one;
            setItemNews(pre2, rewardID, rewardNum);
        }
        else
        {
            // With no bonus, shifting the parent by +70 puts the lone daily item at -70 + 70 = 0,
            // centred.
            parent.transform.localPosition = new Vector3(70, 0, 0);
        }
    }

    //子预制体信息初始化
    void setItemNews(GameObject item ,int id , int num)
    {
        string numstring = string.Empty;
        //显示数字不够大时显示准确数字，数字大时显示XX.X万
        if (num < 10000)
        {
            numstring = num.ToString();
        }
        else
        {
            // For example, 12345 gives 1.2345, shown as "1.2w" with one decimal.
            float fNum = (float)num / 10000;
            numstring = fNum.ToString("f1") + "w";
        }
        item.transform.FindChild("num").GetComponent<UILabel>().text = "数量：" + numstring;
        UILabel nameLabel = item.transform.FindChild("name").GetComponent<UILabel>();
        UISprite icon_frame = item.transform.FindChild("iconFrame").GetComponent<UISprite>();
        UISprite icon = item.transform.FindChild("iconFrame/icon").GetComponent<UISprite>();
        // The ID's leading digits above the last five pick the table; for example 1100005 / 100000
        // = 11, an equipment item.
        int iType = id / 100000;
        switch (iType)
        {
            case 0:
                // In type 0 only sub-types 1 and 2 are filled in; any other ID keeps the prefab's
                // default icon and name.
                int cItemType = id % 100000;
                if (cItemType == 1)
                {
                    PBItemProperty pbitem = GetExcelLocalStruct.GetPBItemProperty(id);
                    // Quality is 1-based, so quality 1 uses colour index 0.
                    icon_frame.color = HeroCommonFunctions.IconFrameColor[pbitem.Quality-1];
                    icon.atlas = mySignIn.propAltas;
                    icon.spriteName = pbitem.Icon.ToString();
                    nameLabel.text = pbitem.Name;
                }
                else if (cItemType == 2)
                {
                    PBItemProperty pbitem = GetExcelLocalStruct.GetPBItemProperty(id);
                    icon_frame.color = HeroCommonFunctions.IconFrameColor[pbitem.Quality - 1];
                    icon.atlas = mySignIn.propAltas;
                    icon.spriteName = pbitem.Icon.ToString();
                    nameLabel.text = pbitem.Name;
                }
                break;
            case 11:
                PBEquipItem equipItem = GetExcelLocalStruct.GetPBEquipItem(id);
                icon_frame.color = HeroCommonFunctions.IconFrameColor[equipItem.Quality - 1];
                icon.atlas = mySignIn.equipAltas;
                icon.spriteName = equipItem.Icon.ToString();
                nameLabel.text = equipItem.Name;
                break;
            case 13:
                PBSkillItem skillItem = GetExcelLocalStruct.GetSkillItem(id);
                // Skills pick their frame colour from Type rather than a quality field.
                icon_frame.color = HeroCommonFunctions.IconFrameColor[skillItem.Type - 1];
                icon.atlas = mySignIn.skillAltas;
                icon.spriteName = skillItem.Icon.ToString();
                nameLabel.text = skillItem.Name;
                break;
            case 14:
                PBItemProperty equipProp = GetExcelLocalStruct.GetPBItemProperty(id);
                icon_frame.color = HeroCommonFunctions.IconFrameColor[equipProp.Quality - 1];
                icon.atlas = mySignIn.propAltas;
                icon.spriteName = equipProp.Icon.ToString();               
                nameLabel.text = equipProp.Name;
                break;
        }
    }
}
