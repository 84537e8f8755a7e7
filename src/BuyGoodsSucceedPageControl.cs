/*
 * Shows the purchase-success popup for one item. On Start it scales in the frame and fills the
 * name, quality colour, icon, frame tint and count from the local item table entry matching
 * propId. It then wires its buttons, and which buttons exist depends on which panels are open. Ok
 * re-enables the shop's colliders and closes the popup. See tears down the shop and related pages
 * and opens the prop panel on the bought item. propId and propNum must be set by the creator
 * before Start runs.
 */
using UnityEngine;
using Common.Audio;

public class BuyGoodsSucceedPageControl : GameBehaviour {
	//道具ID 和 数量
	public int propId;
	public int propNum;
	private GameManager myGameManager;

	private string see_btn_path = "ShopBuyGoodsSucceedPanel(Clone)/FramePanel/Frame/See";
	private string ok_btn_path = "ShopBuyGoodsSucceedPanel(Clone)/FramePanel/Frame/Ok";
	private string prop_name_path = "ShopBuyGoodsSucceedPanel(Clone)/FramePanel/Frame/Base/PropName";
	private string prop_icon_path = "ShopBuyGoodsSucceedPanel(Clone)/FramePanel/Frame/Base/Prop";
	private string prop_frame_path = "ShopBuyGoodsSucceedPanel(Clone)/FramePanel/Frame/Base/Icon";
	private string prop_num_path = "ShopBuyGoodsSucceedPanel(Clone)/FramePanel/Frame/Base/Num";

	// Use this for initialization
	void Start () {
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
		InitGameManager(GameManager.Instance);
		// Needs myGameManager, so InitGameManager must run first.
		ControlBuySucceedMessage();
		AddAllButton();
	}
	
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}
	
	void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
		ClearAll();
		// Asks Unity to release assets that are no longer referenced, after this popup's own
		// references are cleared.
		Resources.UnloadUnusedAssets();
	}
	void ClearAll()
	{
		myGameManager = null;
	}
	//点击事件
	void ClickButtonEffect(GameObject Button)
	{
		string btnName = Button.name;
		myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);
		switch(btnName)
		{
		case "See":
			// Destroy is deferred to the end of the frame, so the rest of this case still runs.
			Destroy(this.gameObject);
			GameObject shopPage = GameObject.Find("ShopPanel(Clone)");
			GameObject mainObject = null;
			if(shopPage != null)
			{
				// The shop remembers the page it was opened from. That page becomes the prop
				// panel's mainObject, and a hero sub-page hanging off a chat or pick-sign page is
				// destroyed with it.
				if(shopPage.GetComponent<ShopPageControl>().heroPage != null)
				{
					GameObject LastPage = shopPage.GetComponent<ShopPageControl>().heroPage;
					mainObject = LastPage;
					if(LastPage.name == "ChatPanel(Clone)")
					{
						Destroy(LastPage.GetComponent<ChatPageMessageControl>().heroPage);
					}
					else if(LastPage.name == "PickSignPage")
					{
						Destroy(LastPage.GetComponent<PickSignPageSeting>().HeroCommonPanelPage);
					}
				}
				if(GameObject.Find("SettlementWinPanel(Clone)") != null)
				{
					Destroy(GameObject.Find("SettlementWinPanel(Clone)"));
				}
				if(CommonFunctionControl.seeEnemyPage != null && CommonFunctionControl.seeEnemyPage.GetComponent<EnemyPositionMessagePageControl>() != null)
				{
					// DestroyImmediate removes the enemy-position page and its arena page at once,
					// not at frame end.
					DestroyImmediate(CommonFunctionControl.seeEnemyPage.GetComponent<EnemyPositionMessagePageControl>().arenaPage);
					DestroyImmediate(CommonFunctionControl.seeEnemyPage);
				}
				Destroy(shopPage);
			}
			if(GameObject.Find("PropPanel(Clone)") != null)
			{
				Destroy(GameObject.Find("PropPanel(Clone)"));
			}
			// A new prop panel is loaded under the UI camera and given the bought id and the page
			// to return to. mainObject stays null when no shop panel was found.
			PropPageControl sendProp = LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>();
			sendProp.buyPropId = propId;
			sendProp.mainObject = mainObject;
			break;
		case "Ok":
			SetBoxColliderActive("ShopPanel(Clone)", true);
			Destroy(this.gameObject);
			break;
		}
	}
	//更新购买成功界面
	void ControlBuySucceedMessage()
	{
		// Linear search of the item table. If no entry matches propId, the name, icon and colours
		// keep their prefab values, but the count below is still written.
		for(int i=0;i<myGameManager.LocalItem.itemProperty.Count;i++)
		{
			if(myGameManager.LocalItem.itemProperty[i].ID == propId)
			{
				GameObject.Find(prop_name_path).GetComponent<UILabel>().text = myGameManager.LocalItem.itemProperty[i].Name;
				SetLabelColor(GameObject.Find(prop_name_path).GetComponent<UILabel>(), myGameManager.LocalItem.itemProperty[i].Quality);
				GameObject.Find(prop_icon_path).GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[i].Icon.ToString();
				// Quality is 1-based while IconFrameColor is indexed from 0, so quality 3 takes
				// IconFrameColor[2].
				GameObject.Find(prop_frame_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[i].Quality-1];
				break;
			}
		}
		GameObject.Find(prop_num_path).GetComponent<UILabel>().text = propNum.ToString();
	}
	//检测注册所有按钮
	private void AddAllButton()
	{
		if(GameObject.Find("SettlementWinPanel(Clone)") != null && GameObject.Find("DropPanel(Clone)") == null)//战斗的掉落道具
		{
			// See is destroyed and only Ok is registered, placed at (0,-200,0).
			Destroy(GameObject.Find(see_btn_path));
			GameObject.Find(ok_btn_path).transform.localPosition = new Vector3(0,-200,0);
			AddButton(ok_btn_path);
		}
		else//商店购买
		{
			AddButton(see_btn_path);
			AddButton(ok_btn_path);
		}
	}
	//注册按键
	private void AddButton(string path)
	{
		// A button missing from the scene is skipped silently.
		if(GameObject.Find(path) != null)
		{
			GameObject button = GameObject.Find(path);
			UIEventListener.Get(button).onClick = ClickButtonEffect;
		}
	}
	//为文本设置颜色
	void SetLabelColor(UILabel _item, int _grade)
	{
		Color whiteColor = new Color(0.96f, 0.95f, 0.86f, 1f);
		Color greenColor = new Color(0.56f, 1f, 0f, 1f);
		Color blueColor = new Color(0f, 0.76f, 1f, 1f);
		Color orangeColor = new Color(0.9f, 0.46f, 0f, 1f);
		
		// Grades outside 1 to 4 leave the label's colour unchanged.
		switch(_grade)
		{
		case 1:
			_item.color = whiteColor;
			break;
		case 2:
			_item.color = greenColor;
			break;
		case 3:
			_item.color = blueColor;
			break;
		case 4:
			_item.color = orangeColor;
			break;
		}
	}
}
