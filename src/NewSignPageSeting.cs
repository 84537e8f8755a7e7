/*
 * Shows a page for one sign. On Start it scales in the content, fills the icon, frame colour,
 * name, grade frame and attribute text from NewSignStruct and newsignItem, and wires the OK
 * button. Pressing OK clears issendMessage on the fuse page, then destroys this page and
 * newsignIcon.
 */
using UnityEngine;

public class NewSignPageSeting : RuneCommonFunc
{ 

    /// <summary>
    /// NewSignStruct and newsignItem must be set before Start, because SetPageUI reads them at
    /// once.
    /// </summary>
    public GameData.PBSignStruct NewSignStruct;
    public GameData.PBSignProperty newsignItem;
    public GameObject newsignIcon;

    private string CommonPath = "NewSignPage/contentCase/back/";
    // Use this for initialization
    void Start()
    {
        CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        SetPageUI();
        UIEventListener.Get(FindObjectByPath("NewSignPage/contentCase/OK")).onClick = (UIEventListener.VoidDelegate)ButEventControl;
    }

    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        NewSignStruct = null;
        newsignItem = null;
        newsignIcon = null;
    }

    void SetPageUI()
    {
        //图标
        GetObjectSprite(CommonPath + "iconFrame/icon").spriteName = newsignItem.Icon.ToString();
        // Quality indexes the colour, font colour and grade frame tables from 1, so Quality 2
        // reads entry 1.
        GetObjectSprite(CommonPath + "iconFrame/icon/frame").color = RuneCommonFunc.signIconColorFrame[newsignItem.Quality - 1];

        UILabel tq = (GetObjectLable(CommonPath + "QualityBig"));
        tq.text = newsignItem.Name;
        tq.color = GetColorByV4(Signfontcolor[newsignItem.Quality - 1]);

        GetObjectSprite(CommonPath + "QuaName/gradeFrame").spriteName = GradeFrameColor[newsignItem.Quality - 1];
        
        GetObjectLable(CommonPath + "AttProperty").text =
            GetExcelLocalStruct.GetProTypeStruct(newsignItem.AddType).RatioName + "+" + GetSignAddValue(NewSignStruct, newsignItem);

    }

    UILabel GetObjectLable(string path)
    {
        return FindObjectByPath(path).GetComponent<UILabel>();
    }

    UISprite GetObjectSprite(string path)
    {
        return FindObjectByPath(path).GetComponent<UISprite>();
    }

    void ButEventControl(GameObject but)
    {

        switch (but.name)
        {
            case "OK":
				GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                // RuneFusePanel must be active here, because GameObject.Find returns null for
                // inactive objects.
                GameObject.Find("RuneFusePanel").GetComponent<RuneFusePageSeting>().issendMessage = false;
                Destroy(gameObject);
                // newsignIcon is destroyed together with the page, so its lifetime ends when OK is
                // pressed.
                Destroy(newsignIcon);
                break;
            default:
                break;
        }    
    }
}
