/*
 * Builds and runs the achievement wall page. On Awake it resizes the shared occupancy grid
 * GetExcelLocalStruct.gridarray to three rows for each group of nine achievements. On Start it
 * creates one wall group for each nine entries and one item for each entry. Entries placed before
 * reuse the position, tilt and color saved in their AchieveWallStruct, while new ones get a random
 * free grid cell, tilt and color that are then written back. Clicking an item enlarges it onto a
 * dark panel, and the backdrop or a second click shrinks it back after a 0.25 s animation; the
 * owner's own item shows a change button that sends a user-info request and, on success, opens a
 * message page. isSendMesage, achieveStateTwo and the saved transform fields are state shared by
 * the click handler, the coroutines and the network callbacks.
 */
using lolprotocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common.Audio;


public class AchieveWallPageControl : GameBehaviour
{
    
    public RuntimeAnimatorController wallchange;
    /// <summary>
    /// Assigned to an item's Animator when it is enlarged, and wallBigToSmall when it shrinks back;
    /// each coroutine waits 0.25 s for the animation.
    /// </summary>
    public RuntimeAnimatorController wallSmallTobig;
    public RuntimeAnimatorController wallBigToSmall;

    /// <summary>
    /// Every item object created for the wall; used to switch all item colliders off and on
    /// together and destroyed in ClearAll.
    /// </summary>
    public List<GameObject> wallItems = new List<GameObject>();
    

    /// <summary>
    /// wallColor, changeBtnBack, iconstring and fontColors are parallel tables indexed by an
    /// entry's itemColor, 0 to 3, so all four must keep the same length.
    /// </summary>
    [System.NonSerialized]
    public Color[] wallColor = new Color[]{ new Color(255f/255f,148f/255f,109f/255f,255f/255f),
                                     new Color(255f/255f,203f/255f,124f/255f,255f/255f),
                                     new Color(120f/255f,204f/255f,255f/255f,255f/255f),
                                     new Color(177f/255f,255f/255f,146f/255f,255f/255f)};
    [System.NonSerialized]
    public Color[] changeBtnBack = new Color[]{ new Color(255f/255f,148f/255f,109f/255f,255f/255f),
                                         new Color(255f/255f,203f/255f,124f/255f,255f/255f),
                                         new Color(0f/255f,194f/255f,255f/255f,255f/255f),
                                         new Color(216f/255f,255f/255f,81f/255f,255f/255f)};
    [System.NonSerialized]
    public string[] iconstring = new string[]{ "achieve wall_icon_4bai",
                                        "achieve wall_icon_4huang",
                                        "achieve wall_icon_4lan",
                                        "achieve wall_icon_4lv"};
    /// <summary>
    /// Channels on a 0–255 scale; label colors are built from them through
    /// HeroCommonFunctions.GetColorByV4.
    /// </summary>
    [System.NonSerialized]
    public Vector4[] fontColors = new Vector4[]{ new Vector4(120f,0,0,255),
                                          new Vector4(157,96,0,255),
                                          new Vector4(0, 42, 147,255),
                                          new Vector4(10, 109, 0,255)};

    private GameObject achieveStateTwo;
    private GameObject achieveItemPre;
    public GameObject wallgroupPre;
    private GameObject returnBtn;

    /// <summary>
    /// Cell cursor into gridarray: Rowindex counts rows across all groups (three per group) and
    /// Rankindex is the column 0 to 2; GetCorrentXY starts from the values left by the previous
    /// pick.
    /// </summary>
    public int Rowindex;
    public int Rankindex;


    private GameObject darkPage;


    private string commonPath = "AchieveWall/FramePanel/Frame/";
    public GameObject achieveParent;

    /// <summary>
    /// True while a user-info request is pending; HandleBtnEvent ignores every click until a
    /// callback clears it.
    /// </summary>
    public bool isSendMesage = false;
	/// <summary>
	/// Keeps whatever occupancy the shared grid already holds while growing it to fit the current
	/// wall, so cells taken on earlier visits stay taken.
	/// </summary>
	void Awake()
	{
		ChannelManager.Instance.profilerTool.ModelObserve(ProfilerTools.ModelName.Monument);
		// Copies the first three columns of each existing row aside, because the grid is replaced
		// by a fresh array below.
		int[,] beidongarray = null;
		if(GetExcelLocalStruct.gridarray != null)
		{
			beidongarray = new int[GetExcelLocalStruct.gridarray.GetLength(0),3];
			for(int i = 0; i <beidongarray.GetLength(0);++i)
			{
				for(int j = 0; j < 3; ++j)
				{
					beidongarray[i,j] = GetExcelLocalStruct.gridarray[i,j];
				}
			}
		}
		
		// Three grid rows for each group of nine items, rounded up, with a minimum of three: 9
		// items give 3 rows, 10 give 6, 20 give (2+1)*3 = 9, and an empty wall still gets 3.
		int wallColheight = 0;
		
		if(GameManager.Instance.AchieveWall.achieveWall.Count <= 9)
		{
			wallColheight = 3;
		}
		else if(GameManager.Instance.AchieveWall.achieveWall.Count > 9)
		{
			int zhenghsu = GameManager.Instance.AchieveWall.achieveWall.Count/9;
			if(GameManager.Instance.AchieveWall.achieveWall.Count%9 == 0)
			{
				wallColheight = zhenghsu*3;
			}
			else
			{
				wallColheight = (zhenghsu+1)*3;
			}
		}
		GetExcelLocalStruct.gridarray = new int[wallColheight,3];
		
		// Old rows are copied back in place, and the rows added by the growth start at zero, which
		// means free.
		if(beidongarray != null)
		{
			for(int i = 0; i <beidongarray.GetLength(0);++i)
			{
				for(int j = 0; j < 3; ++j)
				{
					GetExcelLocalStruct.gridarray[i,j] = beidongarray[i,j];
				}
			}
			
			if(GetExcelLocalStruct.gridarray.GetLength(0) > beidongarray.GetLength(0))
			{
				for(int i = beidongarray.GetLength(0);i <GetExcelLocalStruct.gridarray.GetLength(0);++i)
				{
					for(int j = 0; j < 3; ++j)
					{
						GetExcelLocalStruct.gridarray[i,j] = 0;
					}
				}
			}
		}
		else
		{
			// With no earlier grid, every cell starts free.
			for(int i = 0; i <GetExcelLocalStruct.gridarray.GetLength(0);++i)
			{
				for(int j = 0; j < 3; ++j)
				{
					GetExcelLocalStruct.gridarray[i,j] = 0;
				}
			}
		}
	}  
	/// <summary>
	/// Local position and rotation the enlarged item had on the wall, saved on enlarge and restored
	/// by the shrink coroutines.
	/// </summary>
	private Vector3 currentObjectPos = new Vector3();
	private Quaternion currentRation = new Quaternion();

    // Use this for initialization
    void Start()
    {
		// The scroll view must be found and both prefabs loaded before CreateListGroup, which
		// parents groups under achieveParent and instantiates wallgroupPre and achieveItemPre.
		achieveParent = GameObject.Find(commonPath + "Scroll View");
        wallgroupPre = Resources.Load("Prefabs/Achieve/wallGroup") as GameObject;
        achieveItemPre = Resources.Load("Prefabs/Achieve/achieveItem") as GameObject;
        CreateListGroup(GameManager.Instance.AchieveWall);

        returnBtn = GameObject.Find(commonPath + "Return");
        UIEventListener.Get(returnBtn).onClick = HandleBtnEvent;

        GameObject.Find(commonPath + "Scroll Bar").GetComponent<UIScrollBar>().value = 0f;
    }
	
	private void OnDestroy()
	{
		// Destroys the created items and groups and drops the prefab references first, so
		// UnloadUnusedAssets can release the loaded prefabs.
		Debug.Log("Clear unused asset");
		ClearAll();
		Resources.UnloadUnusedAssets ();
	}
	private void ClearAll()
	{
		wallchange = null;
		wallSmallTobig = null;
		wallBigToSmall = null;
		foreach(var we in wallItems)
		{
			GameObject.DestroyImmediate(we);
		}
		wallItems.Clear();
		achieveStateTwo = null;
		achieveItemPre = null;
		returnBtn = null;
		wallgroupPre = null;
		foreach(var we in wallGroupByName.Values)
		{
			GameObject.DestroyImmediate(we);
		}
		wallGroupByName.Clear();
		foreach(var we in achieveStructByObject.Keys)
		{
			GameObject.DestroyImmediate(we);
		}
		achieveStructByObject.Clear();
		darkPage = null;
		achieveParent = null;

		wallPushItem = null;
	}
    /// <summary>
    /// Maps each item object back to its entry for click handling and callbacks; the entries are
    /// the same objects held in GameManager's list, so changes to state or placement reach that
    /// list.
    /// </summary>
    public Dictionary<GameObject, GameData.AchieveWallStruct> achieveStructByObject = new Dictionary<GameObject, GameData.AchieveWallStruct>();
    /// <summary>
    /// Wall group objects keyed by their index as a string, used to reparent items back to their
    /// group.
    /// </summary>
    public Dictionary<string, GameObject> wallGroupByName = new Dictionary<string, GameObject>();
    private void CreateListGroup(GameData.AchieveWallList list)
    {
        // Clears the lookups so a rebuild starts empty.
        wallGroupByName.Clear();
        achieveStructByObject.Clear();
        wallItems.Clear();

        // One wall group for each nine achievements, rounded up: 20 entries give 20/9+1 = 3
        // groups, and 0 entries give no groups and therefore no items.
        int wallColheight = 0;
        if (list.achieveWall.Count % 9 == 0)
        {
            wallColheight = list.achieveWall.Count / 9;
        }
        else
        {
            wallColheight = list.achieveWall.Count / 9 + 1;
        }

        for(int wr = 0; wr < wallColheight; wr ++)//3 个 行
        {
            GameObject tempWG = Instantiate(wallgroupPre) as GameObject;
            tempWG.transform.parent = achieveParent.transform;
            tempWG.transform.localScale = Vector3.one;
            // Groups stack 480 units apart along y and are named by their index, which
            // CreatListItem parses to find item ranges, grid rows and depths.
            tempWG.transform.localPosition = new Vector3(0, 0 + wr * 480, 0);
            tempWG.name = wr.ToString();

            wallGroupByName.Add(tempWG.name, tempWG);

            // Moves the cell cursor to the group's first row; after the loop it is left on the
            // last group's first row, and GetCorrentXY redraws it when it lies past the band it is
            // asked about.
            Rowindex = wr * 3;
            Rankindex = 0;


            // Outside BattleScene, a push-mode page puts its objects on the Player layer; the same
            // check recurs for each item, the dark panel and the message page.
            if(Application.loadedLevelName != "BattleScene" && isPush)
            {
                GetExcelLocalStruct.SetLayer(tempWG, LayerMask.NameToLayer("Player"));
            }
        }

        foreach (GameObject wg in wallGroupByName.Values)
        {
            CreatListItem(list, wg);
        }

        
		achieveParent.transform.parent.Find ("Scroll Bar").GetComponent<UIScrollBar> ().value = 0f;
    }

    /// <summary>
    /// Creates the items of one group, which are the existing entries from group*9 to group*9+8; a
    /// wall with a single entry is handled apart and placed on the center cell of the first block.
    /// </summary>
    private void CreatListItem(GameData.AchieveWallList list, GameObject parent)
    {
        if (list.achieveWall.Count != 0)
        {
            if (list.achieveWall.Count == 1)
            {
                GameObject achieveItem = Instantiate(achieveItemPre) as GameObject;

                // A non-empty itemParentName means the entry was placed before, so its saved
                // group, position and tilt are reused and the grid is not touched.
                if (list.achieveWall[0].itemParentName != string.Empty)
                {
                    achieveItem.transform.parent = wallGroupByName[list.achieveWall[0].itemParentName].transform;
                    achieveItem.transform.localPosition = new Vector3(list.achieveWall[0].itemX, list.achieveWall[0].itemY, 0);
                    achieveItem.transform.localRotation = Quaternion.Euler(Vector3.forward * list.achieveWall[0].itemRation);
                }
                else
                {
                    // Random.Range with ints excludes the max, so the tilt is a whole number from
                    // -15 to 14 degrees and the color an index from 0 to 3.
                    float itemRation = Random.Range(-15, 15);
                    int itemColor = Random.Range(0, 4);

                    achieveItem.transform.parent =  parent.transform; 
                    achieveItem.transform.localPosition = Vector3.up * -10f;
                    achieveItem.transform.localRotation = Quaternion.Euler(Vector3.forward * itemRation);

                    // Marks row 1, column 1, the center of the first 3x3 block, which matches the
                    // (0,-10) position.
                    GetExcelLocalStruct.gridarray[1, 1]++;
                    //保存属性*******************************************************
                    list.achieveWall[0].itemParentName = parent.name;
                    // Written back into the shared entry so the next build restores this placement
                    // instead of drawing a new one.
                    list.achieveWall[0].itemX = 0;
                    list.achieveWall[0].itemY = -10;
                    list.achieveWall[0].itemRation = itemRation;
                    list.achieveWall[0].itemColor = itemColor;
                }

                //统一设置
                achieveItem.transform.localScale = Vector3.one * 0.5f;
                // An item's name is its index in achieveWall; later code divides it by 9 to find
                // its group and uses it for depth.
                achieveItem.name = "0";
                achieveStructByObject.Add(achieveItem, list.achieveWall[0]);
                UIEventListener.Get(achieveItem).onClick = HandleBtnEvent;
                SetAchieveItemInfo(achieveItem, list.achieveWall[0]);

                wallItems.Add(achieveItem);


                if (Application.loadedLevelName != "BattleScene" && isPush)
                {
                    GetExcelLocalStruct.SetLayer(achieveItem, LayerMask.NameToLayer("Player"));
                }

            }
            else
            {
                // For the group named "2" this walks indices 18 to 26 and skips any past the end
                // of the list.
                for (int i = int.Parse(parent.name) * 9; i < int.Parse(parent.name) * 9 + 9; i++)
                {
                    if (i < list.achieveWall.Count)
                    {
                        GameObject achieveItem = Instantiate(achieveItemPre) as GameObject;
                        string tempParentName = list.achieveWall[i].itemParentName;
                        if (tempParentName != string.Empty)
                        {
                            achieveItem.transform.parent = wallGroupByName[tempParentName].transform;
                            achieveItem.transform.localPosition = new Vector3(list.achieveWall[i].itemX, list.achieveWall[i].itemY, 0);
                            achieveItem.transform.localRotation = Quaternion.Euler(Vector3.forward * (list.achieveWall[i].itemRation));
                        }
                        else
                        {
                            float itemRation = Random.Range(-15, 15);
                            int itemColor = Random.Range(0, 4);


                            achieveItem.transform.parent = parent.transform;

                            // Picks a cell in this group's three rows (centerRow = group*3+1) and
                            // leaves it in Rowindex and Rankindex.
                            GetCorrentXY(int.Parse(parent.name) * 3 + 1);
                            // Column 0, 1, 2 maps to x = -250, 0, 250 and the row within the group
                            // maps to y = 120, 0, -120; group 1 with Rowindex 4 and Rankindex 2
                            // gives (250, 0).
                            achieveItem.transform.localPosition = new Vector3(-250 + Rankindex * 250, 120 - (Rowindex - int.Parse(parent.name) * 3) * 120, 0);
                            // Counts the cell as taken so later picks avoid it.
                            GetExcelLocalStruct.gridarray[Rowindex, Rankindex]++;

                            achieveItem.transform.localRotation = Quaternion.Euler(Vector3.forward * itemRation);

                            //保存属性*******************************************************
                            list.achieveWall[i].itemParentName = parent.name;
                            list.achieveWall[i].itemX =(int) achieveItem.transform.localPosition.x;
                            list.achieveWall[i].itemY =(int) achieveItem.transform.localPosition.y;
                            list.achieveWall[i].itemRation = itemRation;
                            list.achieveWall[i].itemColor = itemColor;
                        }

                        achieveItem.transform.localScale = Vector3.one * 0.5f;
                        achieveItem.name = i.ToString();
                        // Registers the item for clicks under its entry, fills its widgets and
                        // adds it to wallItems for the collider toggles.
                        achieveStructByObject.Add(achieveItem, list.achieveWall[i]);
                        UIEventListener.Get(achieveItem).onClick = HandleBtnEvent;
                        SetAchieveItemInfo(achieveItem, list.achieveWall[i]);

                        wallItems.Add(achieveItem);

                        if (Application.loadedLevelName != "BattleScene" && isPush)
                        {
                            GetExcelLocalStruct.SetLayer(achieveItem, LayerMask.NameToLayer("Player"));
                        }
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Looks for a free cell in grid rows centerRow-1 to centerRow+1 by random retries, starting
	/// from the current Rowindex and Rankindex.
	/// </summary>
	public void GetCorrentXY(int centerRow)
	{
		// Sum of the nine counts in the band; at 9 or more the band is treated as full and the
		// cursor is left as it is.
		int count = 0;
		for(int i = centerRow - 1; i <= centerRow + 1; ++i)
		{
			for(int j = 0; j < 3; ++j)
			{
				count += GetExcelLocalStruct.gridarray[i,j];
			}
		}
		
		if(count < 9)
		{
			// Keeps drawing while the cursor is on a cell marked 1 or past the band's last row;
			// the exclusive max of Random.Range gives rows centerRow-1 to centerRow+1 and columns
			// 0 to 2.
			while(GetExcelLocalStruct.gridarray[Rowindex,Rankindex] == 1 || Rowindex >= centerRow + 2 || Rankindex == 3)
			{
				int rr = Random.Range(centerRow - 1, centerRow + 2);
				int cc = Random.Range(0,3);
				
				Rowindex = rr;
				Rankindex = cc;
			}
		}
	}

    /// <summary>
    /// Fills an item's labels and sprites from its entry and from the achievement table row for its
    /// questid, colored by the entry's itemColor.
    /// </summary>
    public void SetAchieveItemInfo(GameObject item, GameData.AchieveWallStruct achieveStruct)
    {  

        GameData.PBAchievementProperty data = GetExcelLocalStruct.GetAchieveProperty(achieveStruct.questid);

        int colorIndex = achieveStruct.itemColor;

        //改变颜色和内容
        UILabel txtLable = item.transform.FindChild("usertxt").GetComponent<UILabel>();
        txtLable.text = achieveStruct.txt;
        txtLable.color = HeroCommonFunctions.GetColorByV4(fontColors[colorIndex]); 

        UISprite backGround = item.transform.FindChild("wallBack").GetComponent<UISprite>();
        backGround.color = wallColor[colorIndex];

        UILabel achieveName = item.transform.FindChild("achieveName").GetComponent<UILabel>();
        achieveName.text = data.Txt;
        achieveName.color = HeroCommonFunctions.GetColorByV4(fontColors[colorIndex]);
        item.transform.FindChild("itemname").GetComponent<UILabel>().text = data.Name;

        item.transform.FindChild("qualityIcon").GetComponent<UISprite>().spriteName = iconstring[colorIndex];

        
        // The change button starts hidden and cannot be clicked; WaitTimeSmallToBig shows it only
        // on the owner's enlarged item.
        GameObject changeBtn = item.transform.FindChild("ChangeBtn").gameObject;
        UISprite btnBackGround = changeBtn.transform.FindChild("Background").GetComponent<UISprite>();
        btnBackGround.color = changeBtnBack[colorIndex];
        btnBackGround.enabled = false;
        UILabel changeLabel = changeBtn.transform.FindChild("Label").GetComponent<UILabel>();
        changeLabel.enabled = false;
        changeBtn.GetComponent<BoxCollider>().enabled = false;
      
        UILabel player = item.transform.FindChild("UserName").GetComponent<UILabel>();
        player.text = "—— " + achieveStruct.name;
        player.color = fontColors[colorIndex];

        // Base depth is the item's slot within its group times 8: item 13 in group 1 gets (13-9)*8
        // = 32, which leaves room for its widgets above the background.
        SetObjectChildsDepth(item, (int.Parse(item.name) - 9 * int.Parse(item.transform.parent.name)) * 8);
        // Resets the running offset used by SetObjectChildsDepth so the next item's widgets also
        // count up from 1.
        a = 1;
        // In push mode the entry matching WallPushNum[0] is recorded, relabeled with the current
        // user's name and hidden, and its color index is handed to the WallPushPage object, which
        // must exist in the scene.
        if (isPush && GetExcelLocalStruct.WallPushNum[0] == achieveStruct.questid)
        {
            wallPushItem = item;
            player.text = "—— " + GameManager.Instance.UserInfo.name;
            GameObject.Find("WallPushPage").GetComponent<WallPushPageControl>().colorIndex = colorIndex;

            item.SetActive(false);
        }
    }

	/// <summary>
	/// When true, objects outside BattleScene go on the Player layer and the entry matching
	/// WallPushNum[0] is hidden.
	/// </summary>
	public bool isPush = false;
    public GameObject wallPushItem;

    /// <summary>
    /// Running depth offset shared across the recursive calls of SetObjectChildsDepth.
    /// </summary>
    int a = 1;
    /// <summary>
    /// Walks the item's hierarchy recursively: the wallBack sprite takes startDepth, and every
    /// other sprite or label takes startDepth plus the shared counter a, which rises after each
    /// widget, so widgets stack above the background in hierarchy order.
    /// </summary>
    public void SetObjectChildsDepth(GameObject father, int startDepth)
    {
        for (int i = 0; i < father.transform.childCount; ++i)
        {
            if (father.transform.GetChild(i).name == "wallBack")
            {
                father.transform.GetChild(i).GetComponent<UISprite>().depth = startDepth;
                a++;
            }
            else if (father.transform.GetChild(i).GetComponent<UISprite>() != null)
            {
                father.transform.GetChild(i).GetComponent<UISprite>().depth = startDepth + a;
                a++;
            }
            else if (father.transform.GetChild(i).GetComponent<UILabel>() != null)
            {
                father.transform.GetChild(i).GetComponent<UILabel>().depth = startDepth + a;
                a++;
            }

            if (father.transform.GetChild(i).childCount > 0)
            {
                SetObjectChildsDepth(father.transform.GetChild(i).gameObject, startDepth);
            }
        }
    }

    /// <summary>
    /// 收到消息回调后  修改页面的状态
    /// </summary>
    public void ChangeMessageByCost(string txt)
    {
        // An empty string keeps the current text, while the name line is always refreshed;
        // achieveStateTwo must be set when this runs.
        if (txt != string.Empty)
        {
            achieveStateTwo.transform.FindChild("usertxt").GetComponent<UILabel>().text = txt;
        }
        achieveStateTwo.transform.FindChild("UserName").GetComponent<UILabel>().text = "-" + achieveStructByObject[achieveStateTwo].name;
        
        // Clearing the flag lets HandleBtnEvent accept clicks again.
        isSendMesage = false;
    }

    /// <summary>
    /// One click handler for wall items (tagged "wall"), the change button, the Return button and
    /// the dark panel's backdrop.
    /// </summary>
    public void HandleBtnEvent(GameObject btn)
    {
        if (!isSendMesage)
        {
            if (btn.tag == "wall")
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                GameData.AchieveWallStruct achieve = achieveStructByObject[btn];

                // Return stays disabled until a shrink coroutine turns it back on, so the page
                // cannot be left while an item is enlarged or animating.
                returnBtn.GetComponent<BoxCollider>().enabled = false;
                // state 0 means the item is on the wall and 2 means it is enlarged; the coroutines
                // set it after the animation.
                if (achieve.state == 0)
                {
                    //克隆到最上 使称为第一
                    btn.SetActive(false);
                    // Depth 50 puts the dark panel above the wall; the message page uses 55 to sit
                    // above it.
                    darkPage = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/WallDarkPanel", "WallDarkPanel");
                    darkPage.GetComponent<UIPanel>().depth = 50;
                    UIEventListener.Get(darkPage.transform.FindChild("BackBround").gameObject).onClick = HandleBtnEvent;

                    if (Application.loadedLevelName != "BattleScene" && isPush)
                    {
                        GetExcelLocalStruct.SetLayer(darkPage, LayerMask.NameToLayer("Player"));
                    }
                    // Saves the item's wall transform so the shrink coroutines can put it back
                    // exactly.
                    currentObjectPos = btn.transform.localPosition;
                    currentRation = btn.transform.localRotation;
                    btn.transform.parent = darkPage.transform;
                    btn.transform.localPosition = Vector3.one;
                    btn.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    btn.GetComponent<Animator>().enabled = true;
                    btn.GetComponent<Animator>().runtimeAnimatorController = wallSmallTobig;
                    btn.SetActive(true);

                    // All items lose their colliders so no other item can be opened while one is
                    // enlarged.
                    foreach (var we in wallItems)
                    {
                        we.GetComponent<BoxCollider>().enabled = false;
                    }

                    StartCoroutine(WaitTimeSmallToBig(btn, achieve));
                }
                else if (achieve.state == 2)
                {
                    btn.GetComponent<Animator>().enabled = true;
                    btn.GetComponent<Animator>().runtimeAnimatorController = wallBigToSmall;
                    StartCoroutine(WaitTimeBigToSmall(btn, achieve));
                }
            }
            else
            {
                switch (btn.name)
                {
                    case "ChangeBtn":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 256, 0, 0);
                        // isSendMesage blocks further clicks until onMessageFailCallback or
                        // ChangeMessageByCost clears it.
                        isSendMesage = true;
                        break;
                    case "Return":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
						// Push mode only resets the push flag; otherwise it reactivates the
						// recorded main page, or builds the hero panel when none is recorded. In
						// every case it then destroys this page.
						if(isPush)
						{
							GetExcelLocalStruct.iswallpushGetUser = false;
						}
						else if (GetExcelLocalStruct.currrentMainObject == null)
						{
							GameObject heroTemp = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
							if (heroTemp.GetComponent<HeroPageControl>() == null)
							{
								heroTemp.AddComponent<HeroPageControl>();
							}
							else if (!heroTemp.GetComponent<HeroPageControl>().enabled)
							{
								heroTemp.GetComponent<HeroPageControl>().enabled = true;
							}
						}
						else
						{
							GetExcelLocalStruct.currrentMainObject.SetActive(true);
						}
						Destroy(gameObject);
						GetExcelLocalStruct.iswallpushGetUser = false;
                        break;
                    case "BackBround":
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                        // The backdrop acts only while an item is enlarged.
                        if (achieveStateTwo != null)
                        {
                            achieveStateTwo.GetComponent<Animator>().enabled = true;
                            achieveStateTwo.GetComponent<Animator>().runtimeAnimatorController = wallBigToSmall;
                            StartCoroutine(WaitTimeTexBigToSmall(btn));
                        }

                        break;
                }

            }
        }
    }


    /// <summary>
    /// On a user-info reply, copies each returned count into setTimes of the first entry with the
    /// same questid, then opens the message page for the enlarged item; achieveStateTwo is set
    /// because the change button only works on an enlarged item.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.USER_INFO:
				if(packet.body.actorList.baseInfo.annsetnum.Count > 0)
                {
                	for(int i = 0; i < packet.body.actorList.baseInfo.annsetnum.Count;++i)
					{
						for(int j = 0;j < GameManager.Instance.AchieveWall.achieveWall.Count;++j)
						{
							if(packet.body.actorList.baseInfo.annsetnum[i].questid == GameManager.Instance.AchieveWall.achieveWall[j].questid)
							{
								GameManager.Instance.AchieveWall.achieveWall[j].setTimes = packet.body.actorList.baseInfo.annsetnum[i].annsetnum;
								break;
							}
						}
					}
                }
                
                GameData.AchieveWallStruct temp = achieveStructByObject[achieveStateTwo];
                GameObject tempe = GetExcelLocalStruct.LoadPage("Prefabs/Achieve/MessageCase", "MessageCase");
				
				if(Application.loadedLevelName != "BattleScene" && isPush)
				{
					GetExcelLocalStruct.SetLayer(tempe, LayerMask.NameToLayer("Player"));
				}
                
                // Depth 55 keeps the message page above the dark panel at 50.
                tempe.GetComponent<UIPanel>().depth = 55;
                tempe.GetComponent<MessageChangePageControl>().initData(temp.questid, temp,this,isPush);
                break;
        }
    }

    /// <summary>
    /// Any failure, for any message, clears the pending flag so clicks work again.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.USER_INFO:
                isSendMesage = false;
                break;
            default:
                isSendMesage = false;
                break;
        }
    }


    /// <summary>
    /// Runs the 0.25 s enlarge: the item cannot be clicked during the animation, then it is marked
    /// enlarged and recorded as achieveStateTwo.
    /// </summary>
    IEnumerator WaitTimeSmallToBig(GameObject btn, GameData.AchieveWallStruct achieve)
    {
        //设置大墙不能滑动 且本身不能遇上BX
        btn.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(0.25f);

        btn.GetComponent<BoxCollider>().enabled = true;
        // Full scale once enlarged, against 0.5 on the wall.
        btn.transform.localScale = Vector3.one;
        achieve.state = 2;
        achieveStateTwo = btn;


        
        
        // Only the current user's own entry gets a working change button.
        if(achieve.uinid == GameManager.Instance.UserInfo.uid)
        {
            GameObject btnChangeBtn = btn.transform.FindChild("ChangeBtn").gameObject;
            btnChangeBtn.GetComponent<BoxCollider>().enabled = true;
            UIEventListener.Get(btnChangeBtn).onClick = HandleBtnEvent;

            btnChangeBtn.transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
            btnChangeBtn.transform.FindChild("Label").GetComponent<UILabel>().enabled = true;
        }
 
    }

    /// <summary>
    /// Shrinks an enlarged item clicked a second time. It blocks the item and the backdrop for 0.25
    /// s, then returns the item to its group (index/9, so "13" goes back to "1") with its saved
    /// transform, and undoes every lock set on enlarge.
    /// </summary>
    IEnumerator WaitTimeBigToSmall(GameObject btn, GameData.AchieveWallStruct achieve)
    {
        btn.GetComponent<BoxCollider>().enabled = false;
        darkPage.transform.FindChild("BackBround").GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(0.25f);

        darkPage.transform.FindChild("BackBround").GetComponent<BoxCollider>().enabled = true;
        btn.GetComponent<BoxCollider>().enabled = true;
        btn.SetActive(false);
        btn.transform.parent = wallGroupByName[(int.Parse(btn.name) / 9).ToString()].transform;
        btn.SetActive(true);
        btn.transform.localPosition = currentObjectPos;
        btn.transform.localScale = Vector3.one * 0.5f;
        btn.transform.localRotation = currentRation;
        // The item was reparented out of the dark panel above, so destroying the panel leaves it
        // intact.
        Destroy(darkPage);

        achieve.state = 0;
        if (achieve.uinid == GameManager.Instance.UserInfo.uid)
        {
            GameObject btnChangeBtn = achieveStateTwo.transform.FindChild("ChangeBtn").gameObject;
            btnChangeBtn.GetComponent<BoxCollider>().enabled = false;
            btnChangeBtn.transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
            btnChangeBtn.transform.FindChild("Label").GetComponent<UILabel>().enabled = false;
        }
		// Points the item's drag handler back at the wall's scroll view so dragging it scrolls the
		// wall again.
		btn.GetComponent<UIDragScrollView>().scrollView = achieveParent.GetComponent<UIScrollView>();
        achieveStateTwo = null;
        // Clears the saved transform so no stale value is left for the next enlarge.
        currentObjectPos = new Vector3();
        currentRation = new Quaternion();
        returnBtn.GetComponent<BoxCollider>().enabled = true;
        btn.GetComponent<Animator>().enabled = false;

        foreach(var we in wallItems)
        {
            we.GetComponent<BoxCollider>().enabled = true;
        }
    }

    
    /// <summary>
    /// Same restore as WaitTimeBigToSmall but started from the backdrop, so btn is the backdrop and
    /// the item restored is achieveStateTwo.
    /// </summary>
    IEnumerator WaitTimeTexBigToSmall(GameObject btn)
    {
        btn.GetComponent<BoxCollider>().enabled = false;
        achieveStateTwo.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(0.25f);

        btn.GetComponent<BoxCollider>().enabled = true;
        achieveStateTwo.GetComponent<BoxCollider>().enabled = true;
        achieveStateTwo.transform.parent = wallGroupByName[(int.Parse(achieveStateTwo.name) / 9).ToString()].transform;
        achieveStateTwo.transform.localPosition = currentObjectPos;
        achieveStateTwo.transform.localRotation = currentRation;
        achieveStateTwo.transform.localScale = Vector3.one * 0.5f;
        // Marks the entry as back on the wall through the object lookup.
        achieveStructByObject[achieveStateTwo].state = 0;
        achieveStateTwo.GetComponent<Animator>().enabled = false;
        foreach (var temp in wallItems)
        {
            temp.GetComponent<BoxCollider>().enabled = true;
        }
		achieveStateTwo.GetComponent<UIDragScrollView>().scrollView = achieveParent.GetComponent<UIScrollView>();
        if (achieveStructByObject[achieveStateTwo].uinid == GameManager.Instance.UserInfo.uid)
        {
            GameObject btnChangeBtn = achieveStateTwo.transform.FindChild("ChangeBtn").gameObject;
            btnChangeBtn.GetComponent<BoxCollider>().enabled = false;
            btnChangeBtn.transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
            btnChangeBtn.transform.FindChild("Label").GetComponent<UILabel>().enabled = false;
        }
        // Cleared only after its last use above, and before the dark panel holding nothing of the
        // wall is destroyed.
        achieveStateTwo = null;
        currentObjectPos = new Vector3();
        currentRation = new Quaternion();
        returnBtn.GetComponent<BoxCollider>().enabled = true;
        Destroy(darkPage);
    }

}

/// <summary>
/// Pairs a private grid position with a private count; the class declares nothing else.
/// </summary>
public class GridStruct
{
    private Vector3 gridPos;

    private int num;
}
