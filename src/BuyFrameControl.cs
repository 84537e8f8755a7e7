/*
 * Shows a tabbed buy screen. On wake it splits the manager's sell trades into five lists by the
 * Type of each trade's cargo entry. On start it binds five tab buttons, labels them from the first
 * business's goods types and builds the grid for tab 1. Clicking another tab rebuilds the grid
 * from that tab's list and rehighlights the tabs, while clicking the active tab only plays a
 * different sound. Each grid sits under a freshly loaded scroll view that replaces the previous
 * one, and both public refresh methods forward to its children, so they need Start to have run.
 */
using UnityEngine;
using System.Collections.Generic;
public class BuyFrameControl : GameBehaviour {

	/// <summary>
	/// Per-tab widgets: slot 0 to 4 holds buttons Class1 to Class5, filled in Start.
	/// </summary>
	private UISprite[] btnSprite = new UISprite[5];
	private UILabel[] btnLabel = new UILabel[5];
	private GameObject scrollView;

	private Transform frame;
	/// <summary>
	/// One-based number of the active tab; ContentClickBtnState highlights slot clickNum-1.
	/// </summary>
	private int clickNum;

	/// <summary>
	/// Trades grouped by cargo Type 1 to 5, filled in Awake so they exist before Start builds the
	/// first grid.
	/// </summary>
	private List<GameData.OneTrade> typeItem1 = new List<GameData.OneTrade>();
	private List<GameData.OneTrade> typeItem2 = new List<GameData.OneTrade>();
	private List<GameData.OneTrade> typeItem3 = new List<GameData.OneTrade>();
	private List<GameData.OneTrade> typeItem4 = new List<GameData.OneTrade>();
	private List<GameData.OneTrade> typeItem5 = new List<GameData.OneTrade>();
	private GameData.PBCargo localCargo;
	private GameManager myGameManager;
	private static Dictionary<string,int>ve;
	private string class_btn_path = "BuyFrame(Clone)/Frame2/Class";
	private string frame_path = "BuyFrame(Clone)/Frame1";
	// Use this for initialization

	
	void Awake()
	{
		InitGameManager (GameManager.Instance);
		localCargo = myGameManager.LocalCargo;
		for(int i=0;i<myGameManager.SellInfo.onetrade.Count;i++)
		{
			// The trade's item id is mapped to a position in the local cargo list, and that
			// entry's Type picks the bucket; a trade whose Type falls outside 1 to 5 appears under
			// no tab.
			int cargoIndex = CommonFunctionControl.GetSellIndexByItemId(myGameManager.SellInfo.onetrade[i].itemid);
			int cargoType = localCargo.CargoList[cargoIndex].Type;
			switch(cargoType)
			{
			case 1:
				typeItem1.Add(myGameManager.SellInfo.onetrade[i]);
				break;
			case 2:
				typeItem2.Add(myGameManager.SellInfo.onetrade[i]);
				break;
			case 3:
				typeItem3.Add(myGameManager.SellInfo.onetrade[i]);
				break;
			case 4:
				typeItem4.Add(myGameManager.SellInfo.onetrade[i]);
				break;
			case 5:
				typeItem5.Add(myGameManager.SellInfo.onetrade[i]);
				break;
			default:
				break;
			}
			
		}
		
	}
	void Start () {
		frame = GameObject.Find (frame_path).transform;
		for (int i=1; i<6; i++) {
			// Path plus i gives Class1 to Class5 under Frame2; every tab routes clicks to
			// ClickButtonEffect, which tells them apart by object name.
			GameObject tabButton = GameObject.Find (class_btn_path+i);
			btnLabel[i-1] = tabButton.GetComponentInChildren<UILabel> ();
			btnSprite[i-1] = tabButton.GetComponentInChildren<UISprite> ();
			UIEventListener.Get(tabButton).onClick = ClickButtonEffect;
		}
		clickNum = 1;
		// Labels and highlight are set before the tab 1 grid is built, matching clickNum 1.
		ControlEachClassMessage ();
		ContentClickBtnState ();
		ControlSellItem (typeItem1);
	}
	
	void InitGameManager(GameManager manager) {
		myGameManager = manager;
	}

	void OnDestroy()
	{
		XTool.XDebug.Log("Clear unused asset");
		// Fields are cleared first so this object no longer references what UnloadUnusedAssets may
		// release.
		ClearAll ();
		
		Resources.UnloadUnusedAssets();
	}

	void ClearAll()
	{
		btnSprite = null;
		btnLabel = null;
		scrollView = null;
		frame = null;
		typeItem1 = null;
		typeItem2 = null;
		typeItem3 = null;
		typeItem4 = null;
		typeItem5 = null;
	}
	
	void ClickButtonEffect (GameObject Button) 
	{
		switch (Button.name) {
		case "Class1":			
			// In every case only a change of tab rebuilds the grid; a repeat click on the active
			// tab just plays dianji2.
			if (clickNum!= 1) {
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
				clickNum = 1;
				ControlSellItem(typeItem1);
				ContentClickBtnState ();
			}else
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2); 
			}
			break;
		case "Class2":			

			if(clickNum!= 2)
			{				
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 

				clickNum=2;
				ControlSellItem(typeItem2);
				ContentClickBtnState ();
			}else
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2); 
			}
			break;
		case "Class3":
			if(clickNum!= 3)
			{				
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 

				clickNum=3;
				ControlSellItem(typeItem3);
				ContentClickBtnState ();
			}else
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2); 
			}
			break;
		case "Class4":			
			if(clickNum!= 4)
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 

				clickNum =4;
				ControlSellItem(typeItem4);
				ContentClickBtnState ();
			}else
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2); 
			}
			break;
		case "Class5":			
			if(clickNum!= 5)
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 

				clickNum =5;
				ControlSellItem(typeItem5);
				ContentClickBtnState();
			}else
			{
				myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2); 
			}
			break;
		default:
			break;
		}
	}

	public void RefreshItemPrice()
	{
		// Walks the current scroll view's direct children, each expected to carry
		// OneBuyItemmessageControl; scrollView stays null until Start has built a grid.
		for(int i=0;i<scrollView.transform.childCount;i++)

		{

			scrollView.transform.GetChild(i).GetComponent<OneBuyItemmessageControl>().RefreshTheItemPrice();

		}
	}
	public void RefreshBuyBtnMessage()
	{
		for(int i=0;i<scrollView.transform.childCount;i++)
			
		{
			
			scrollView.transform.GetChild(i).GetComponent<OneBuyItemmessageControl>().RefreshBuyBtnMessage();
			
		}
	}

	private void ControlEachClassMessage()
	{
		string [] strList;
		strList = myGameManager.LocalBusiness.BusinessList [0].GoodsType.Split ('|');
		
		// The last '|' segment is skipped, so "Food|Tools|" labels tabs 1 and 2 and leaves the
		// empty tail unused.
		for(int i=0;i<strList.Length-1;i++)
		{
			btnLabel[i].text = strList[i];
		}
	}
	
	private void ContentClickBtnState() 
	{
		for (int i=0; i<btnSprite.Length; i++) {
			if (i == clickNum-1) {
				// The active tab gets one sprite and every other tab gets the other.
				btnSprite[i].spriteName = "achieve wall_btn_lv";
			}else
			{
				btnSprite[i].spriteName = "rune land_btn_cai";
			}
		}
	}
	
	private void ControlSellItem(List<GameData.OneTrade> _list)
	{
		if (scrollView != null) {
			// The previous grid is destroyed before a new scroll view is loaded, so each tab
			// switch leaves one grid under frame.
			Destroy(scrollView);
		}
		
		scrollView = LoadPrefab("Prefabs/SellSystem/BuyScroll View",frame);
		scrollView.name = "BuyScroll View";
		scrollView.transform.localPosition = Vector3.zero;
		// clipOffset is a struct, so its x is zeroed on a copy that is written back below to reset
		// the panel's scroll.
		Vector2 offset =scrollView.GetComponent<UIPanel>().clipOffset;
		offset.x = 0;
		scrollView.transform.localPosition = new Vector3(0,scrollView.transform.localPosition.y,0);
		
		scrollView.GetComponent<UIPanel>().clipOffset = offset;
		for (int i=0; i<_list.Count; i++) {
			// Items fill two rows column by column: even indexes go to y 87 and odd ones to y -87,
			// and the column is i/2 in integer math, spaced 190 apart from x -200. For i = 3,
			// column (3-1)/2 = 1 gives (-10, -87); i = 4 gives (180, 87).
			if(i%2==0)
			{
				
				GameObject topItem = LoadPrefab("Prefabs/SellSystem/BuyItem",scrollView.transform);

				topItem.transform.localPosition = new Vector3(-200+i/2*190,87,0.0f);
				
				topItem.GetComponent<OneBuyItemmessageControl>().myTrade = _list[i];
				
			}else
			{
				GameObject bottomItem = LoadPrefab("Prefabs/SellSystem/BuyItem",scrollView.transform);
				bottomItem.transform.localPosition = new Vector3(-200+(i-1)/2*190,-87,0.0f);
				
				bottomItem.GetComponent<OneBuyItemmessageControl>().myTrade = _list[i];
				
			}
		}
	}
}
