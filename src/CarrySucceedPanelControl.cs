/*
 * Shows a hero's upgrade result in a popup: name tinted by quality, frame colour, icon, and level
 * and star values before and after the gain. Awake stores the shared GameManager and adds the
 * scale tween. ControlCarrySucceedMessage must come after Awake because it reads heroes from
 * myGameManager. It also switches off the colliders of CarryPanel(Clone) while the popup is open,
 * and the Ok click turns them back on.
 */
using XTool;
using UnityEngine;
using Common.Audio;

public class CarrySucceedPanelControl : GameBehaviour
{
	private GameManager myGameManager;
	
	/// <summary>
	/// These are absolute scene paths resolved with GameObject.Find, so they only match while the
	/// panel sits at the root under the name CarryWinPanel(Clone).
	/// </summary>
	private string heroName_path = "CarryWinPanel(Clone)/FramePanel/Frame/HeroName";
	private string heroframe_path = "CarryWinPanel(Clone)/FramePanel/Frame/Icon";
	private string heroicon_path = "CarryWinPanel(Clone)/FramePanel/Frame/Hero";
	private string herograde_path = "CarryWinPanel(Clone)/FramePanel/Frame/GradeNum";
	private string heroUpgrade_path = "CarryWinPanel(Clone)/FramePanel/Frame/GradeNum/NumUp";
	private string herostar_path = "CarryWinPanel(Clone)/FramePanel/Frame/StarNum";
	private string heroUpstar_path = "CarryWinPanel(Clone)/FramePanel/Frame/StarNum/NumUp";
	private string ok_btn_path = "CarryWinPanel(Clone)/FramePanel/Frame/Ok";


	void Awake()
	{
		InitGameManager(GameManager.Instance);
		CommonFunctionControl.AddTweenScale (transform.FindChild ("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
	}
	
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	void OnDestroy()
	{
		// Drops the manager reference first so that UnloadUnusedAssets can free anything the popup
		// alone held.
		XDebug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	private void ClearAll()
	{
		myGameManager = null;
	}

	private void ClickButtonEffect(GameObject Button)
	{
		string buttonName = Button.name;
		switch (buttonName)
		{
		case "Ok":
			myGameManager.AudioManager.PlaySoundEffect( AudioName.dianji1 );
			// Destroy takes effect at the end of the frame, so the lines after it still run on
			// this object.
			Destroy(this.gameObject);
			GameObject.Find ("CarryPanel(Clone)").GetComponent<HeroCarryPageControl>().isCanClick = true;
			SetBoxColliderActive("CarryPanel(Clone)", true);
			break;
		default:
			break;
		}
	}
	


	public void ControlCarrySucceedMessage(int index_local, int lv, int upLv, int star, int upStar)
	{
		SetBoxColliderActive ("CarryPanel(Clone)", false);
		UILabel heroname = GameObject.Find (heroName_path).GetComponent<UILabel> ();
		heroname.text = myGameManager.LocalHero.heroList [index_local].Name;
		setLabelColor (heroname, myGameManager.LocalHero.heroList [index_local].Quality);
		// Quality is 1-based, so quality 1 reads IconFrameColor[0].
		GameObject.Find (heroframe_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor [myGameManager.LocalHero.heroList [index_local].Quality - 1];
		GameObject.Find (heroicon_path).GetComponent<UISprite>().spriteName = "changehead_icon_" + myGameManager.LocalHero.heroList [index_local].Icon;
		GameObject.Find (herograde_path).GetComponent<UILabel>().text = lv.ToString();
		// upLv is a gain added to the current level: lv 5 and upLv 2 show 7. The star label below
		// works the same way.
		GameObject.Find (heroUpgrade_path).GetComponent<UILabel>().text = (upLv + lv).ToString();
		GameObject.Find (herostar_path).GetComponent<UILabel>().text = star.ToString();
		GameObject.Find (heroUpstar_path).GetComponent<UILabel>().text = (upStar + star).ToString();

		// The click handler is attached only when the Ok button exists in the scene.
		if (GameObject.Find (ok_btn_path) != null) {
			GameObject okbtn = GameObject.Find (ok_btn_path);
			UIEventListener.Get (okbtn).onClick = ClickButtonEffect;
		}
	}

	private void setLabelColor(UILabel label,int quality)
	{
		// Any quality outside 1 to 4 leaves the label colour as it was.
		switch (quality)
		{
		case 1:		/* 白 */
			label.color = new Color (0.96f, 0.86f, 1f, 1.0f);
			break;
		case 2:		/* 绿 */
			label.color = new Color (0.83f, 1.0f, 0f, 1.0f);
			break;
		case 3:		/* 蓝 */
			label.color = new Color (0f, 0.82f, 1.0f, 1.0f);
			break;
		case 4:		/* 金 */
			label.color = new Color (1.0f, 0.63f, 0f, 1.0f);
			break;
		default:
			break;
		}
	}
}
