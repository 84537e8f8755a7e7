using UnityEngine;
using System.Collections.Generic;
using XTool;
using GameData;
using Common.Audio;

/// <summary>
/// Sell frame message control.
/// </summary>
public class SellFrameMessageControl : GameBehaviour {

				
	/// <summary>
	/// the scroll view.
	/// </summary>
	private GameObject scrollView;
	
	/// <summary>
	/// the total count.
	/// </summary>
	private int pageTotal;
	
	/// <summary>
	/// The page path.
	/// </summary>
	private string page_Path = "SellFrame(Clone)/PageLabel";
	
	/// <summary>
	/// the current page lable.
	/// </summary>
	private UILabel pageLabel;
	
	/// <summary>
	/// the buy group.
	/// </summary>
	private GameObject sellGroup;
	
	/// <summary>
	/// my game manager,
	/// </summary>
	private GameManager myGameManager;

	/// <summary>
	/// The total number.
	/// </summary>
	public int totalNum;
	
	/// <summary>
	/// The one buy item list.
	/// </summary>
  public  List<OneBuyTradeItem> buyTradeItemList = new List<OneBuyTradeItem>();

	void Awake(){ 		
		
		InitGameManager(GameManager.Instance);
		
		// The number of trade slots grows with VIP level: below 2 gives 16, 2–3 gives 24, 4–5
		// gives 32, and 6 or above gives 40.
		if(myGameManager.UserInfo.vip < 2){
			
			totalNum = 16;
			
		} else if(myGameManager.UserInfo.vip >= 2 && myGameManager.UserInfo.vip < 4){ 
			
			totalNum = 24;
			
		} else if(myGameManager.UserInfo.vip >= 4 && myGameManager.UserInfo.vip < 6){
			
			totalNum = 32;
			
		} else {
			
			totalNum = 40;
		}
	}
			
	// Use this for initialization
	void Start () {
		
		// Only the prefab asset is loaded here; the scroll control instantiates the groups from
		// it.
		sellGroup = (GameObject)Resources.Load("Prefabs/SellSystem/SellGroup",typeof(GameObject));
		
		pageLabel = GameObject.Find(page_Path).GetComponent<UILabel>();
		
		ControlSellItem();
		
		// The page label is polled every 0.1 s because dragging the list moves the scroll view
		// without raising any event here.
		InvokeRepeating("SetPageNum",0,0.1f);
	}
	
	/// <summary>
	/// Adds all button.
	/// </summary>
	private void AddAllButton(){ 
		
		
	}

	
	/// <summary>
	/// Inits the game manager.
	/// </summary>
	/// <param name='manager'>
	/// Manager.
	/// </param>
	private void InitGameManager(GameManager manager){ 
		
		myGameManager = manager;
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy() {
		
		XDebug.Log("Clear unused asset");
		
		ClearAll();
		
		Resources.UnloadUnusedAssets();
		
	}
	
	/// <summary>
	/// Clears all.
	/// </summary>
	void ClearAll() { 
		
		pageLabel = null;
		scrollView = null;
		sellGroup =null;
		myGameManager = null;
		// buyTradeItemList is set to null here, so sell items that look the list up after the
		// frame is destroyed would throw.
		buyTradeItemList = null;
	}
	
	/// <summary>
	/// Sets the page number.
	/// </summary>
	private void SetPageNum(){
		
		if(scrollView != null){
			
			// A page is 780 units wide and the view moves left as pages advance. For example, x =
			// -1600 gives page index 2, which is shown as "3/5".
			int currentIndex = (int)(-scrollView.transform.localPosition.x / 780);

			int otherIndex = (int)(-(scrollView.transform.localPosition.x - 780 / 2 ) / 780);
			
			if(Mathf.Abs((-scrollView.transform.localPosition.x ) % 780 - currentIndex) > 0.5f){
				
				if(otherIndex > currentIndex) {

					pageLabel.text = (otherIndex + 1).ToString() + "/" + pageTotal.ToString();
					
				} else { 
					
					pageLabel.text = (currentIndex + 1).ToString() + "/" + pageTotal.ToString();
				}
				
			} else { 
				
				pageLabel.text = (currentIndex + 1).ToString() + "/" + pageTotal.ToString(); 
			}
		}
	}
	
	/// <summary>
	/// Refreshs the item price.
	/// </summary>
	public void RefreshItemPrice(){ 
		
		// Each child of the scroll view is a group, and every grandchild must carry a
		// OneSellItemMessageControl or GetComponent returns null.
		for(int i = 0 ; i < scrollView.transform.childCount ; i ++){

			for(int j = 0 ; j < scrollView.transform.GetChild(i).childCount ; j ++){

				scrollView.transform.GetChild(i).GetChild(j).GetComponent<OneSellItemMessageControl>().RefreshTheItemPrice();
			}
		}
	}
			

	/// <summary>
	/// Controls the sell item.
	/// </summary>
	public void ControlSellItem(){
		
		if(scrollView != null){ 
			
			Destroy(scrollView);
		}
				
		// A fresh list is copied from SellInfo, so changes made to the sell entries here do not
		// touch the server data in GameManager.
		buyTradeItemList = new List<OneBuyTradeItem>();
		
		for(int i = 0 ; i < myGameManager.SellInfo.onebuytrade.Count ; i ++ ){
			
			OneBuyTradeItem o = new OneBuyTradeItem();
			o.id = myGameManager.SellInfo.onebuytrade[i].id;
			o.itemid = myGameManager.SellInfo.onebuytrade[i].itemid;
			o.buyprice = myGameManager.SellInfo.onebuytrade[i].buyprice;
			o.isSelled = myGameManager.SellInfo.onebuytrade[i].isSelled;
			o.flag = myGameManager.SellInfo.onebuytrade[i].flag;
			
			buyTradeItemList.Add(o);
		}		
		
		scrollView = LoadPrefab("Prefabs/SellSystem/SellScroll View",transform);
		
		scrollView.name = "SellScroll View";
		
		scrollView.transform.localPosition = Vector3.zero;
		
		Vector2 offset = scrollView.GetComponent<UIPanel>().clipOffset;
		
		offset.x = 0;
		
		scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0);
		
		scrollView.GetComponent<UIPanel>().clipOffset = offset;
		
		// The page count is fixed at 5 whatever totalNum is; the scroll control never creates a
		// page index at or beyond it.
		pageTotal = 5;

		SellFrameSortScrollViewControl mScrollView = scrollView.GetComponent<SellFrameSortScrollViewControl>();
			
		// Items left from an earlier build are forgotten so that Validate starts again from page
		// 0.
		mScrollView.itemsList.Clear();
		
		mScrollView.currentList = buyTradeItemList;
       
        mScrollView.scrollView = scrollView.GetComponent<UIScrollView>();

        mScrollView.itemParent = scrollView;

        mScrollView.itemPrefab = sellGroup;
				
		mScrollView.pageCout = pageTotal;
		
		// These fields must all be set before StartSet, because StartSet and the first Validate
		// use them straight away.
		mScrollView.StartSet();
	}
	
}
