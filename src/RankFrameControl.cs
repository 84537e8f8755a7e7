/*
 * Drives a ranking window with five class buttons. Awake caches the GameManager. Start finds the
 * labels under fixed scene paths, names the buttons from the first business entry's TreasureType,
 * highlights the current type and builds the list from GameManager.SellRankInfo. Clicking a
 * different class records that type and sends a rank request for it. ControlRankItem and
 * ContentClickBtnState are public and read SellRankInfo and currentType as they stand when called,
 * so they can redraw the list and the highlight later.
 */
using UnityEngine;
using XTool;
using GameData;
using Common.Audio;
using lolprotocol;

/// <summary>
/// Rank frame control.
/// </summary>
public class RankFrameControl : GameBehaviour {
	
    /// <summary>
    /// the class button path.
    /// </summary>
    private string class_btn_path = "RankFrame(Clone)/Frame2/Class";
	
    /// <summary>
    /// the my rank label.
    /// </summary>
    private UILabel myRankLabel;
	
    /// <summary>
    /// the name of my label.
    /// </summary>
    private UILabel myNameLabel;
	
    /// <summary>
    /// my pro per ty label.
    /// </summary>
    private UILabel myProPertyLabel;
	
    /// <summary>
    /// my total rank label.
    /// </summary>
    private UILabel myTotalRankLabel;
	
    /// <summary>
    /// the scroll view.
    /// </summary>
    private GameObject scrollView;
	
    /// <summary>
    /// The frame path.
    /// </summary>
    private string frame_path = "RankFrame(Clone)/Frame1";
	
    /// <summary>
    /// The my rank path.
    /// </summary>
    private string myRank_path = "RankFrame(Clone)/Frame1/MyRank";
	
    /// <summary>
    /// the sprite of button.
    /// </summary>
    private UISprite[] btnSprite = new UISprite[5];
	
    /// <summary>
    /// the label of button.
    /// </summary>
    private UILabel[] btnLabel = new UILabel[5];
	
    /// <summary>
    /// index of.
    /// </summary>
    private int index = -1;
	
    /// <summary>
    /// My rank user.
    /// </summary>
    private GameObject myrank;
	
    /// <summary>
    /// The frame.
    /// </summary>
    private Transform frame;
	
    /// <summary>
    /// The current type.
    /// </summary>
    private int currentType = 1;
	
    /// <summary>
    /// my game manager.
    /// </summary>
    private GameManager myGameManager;

    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start, so myGameManager is ready for everything Start calls.
        InitGameManager(GameManager.Instance);
    }
	
    // Use this for initialization
    void Start ()
    {
	
        // These lookups need the "RankFrame(Clone)" hierarchy to be active. GameObject.Find
        // returns null for a missing or inactive object, and the next member access then throws.
        frame = GameObject.Find(frame_path).transform;
		
        myrank = GameObject.Find(myRank_path);		
		
        myRankLabel = GameObject.Find(myRank_path + "/Rank").GetComponent<UILabel>();
		
        myNameLabel = GameObject.Find(myRank_path + "/Name").GetComponent<UILabel>();
		
        myProPertyLabel = GameObject.Find(myRank_path + "/Property").GetComponent<UILabel>();
		
        myTotalRankLabel = GameObject.Find(myRank_path + "/RankTotal").GetComponent<UILabel>();
		
        // Start always shows type 1 as selected, so clicking Class1 first only plays the second
        // sound and sends no request.
        currentType = 1;
		
        //Class Button
        for(int i = 1 ; i < 6 ; i++){ 
			
            // Buttons named Class1 to Class5 fill array slots 0 to 4; for example, Class3 goes to
            // index 2. All five must exist.
            GameObject classBtn = GameObject.Find(class_btn_path + i.ToString());
			
            btnLabel[i-1] = classBtn.GetComponentInChildren<UILabel>();
            btnSprite[i-1] = classBtn.GetComponentInChildren<UISprite>();
			
            UIEventListener.Get(classBtn).onClick = (UIEventListener.VoidDelegate)ClickButtonEffect;
			
        }

        // This has to run after the loop, because it writes into btnLabel and btnSprite.
        ControlEachClassMessage();
		
        // ControlRankItem uses the myrank and frame objects found above, so it must run after
        // them.
        ControlRankItem();
    }

    // Update is called once per frame
    void Update ()
    {
		
    }
	
    /// <summary>
    /// Inits the game manager.
    /// </summary>
    /// <param name='manager'>
    /// Manager.
    /// </param>
    private void InitGameManager(GameManager manager)
    {
		
        myGameManager = manager;
    }
	
    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy() { 
		
        // OnDestroy logs, releases the cached references and then unloads assets that nothing
        // references any more.
        XDebug.Log("Clear unused asset");
		
        ClearAll();

        Resources.UnloadUnusedAssets();	
		
    }
	
    /// <summary>
    /// Clears all.
    /// </summary>
    void ClearAll() { 
		
        // After these fields are cleared, the public methods of this component can no longer be
        // used.
        btnSprite = null;
        btnLabel = null;
        myRankLabel = null;
        myNameLabel = null;
        myProPertyLabel = null;
        myTotalRankLabel = null;
        scrollView = null;
        myrank = null;
        frame = null;
        myGameManager = null;
    }
	
    /// <summary>
    /// Clicks the button effect.
    /// </summary>
    /// <param name='Button'>
    /// Button.
    /// </param>
    private void ClickButtonEffect(GameObject Button)
    {
		
        string BtnName = Button.name;
		
        // Matched on the exact button name. The five cases differ only in their number, and any
        // other name is ignored.
        switch(BtnName)
        {
            case "Class1":
			
                // A click on the type already selected plays the second sound and sends nothing.
                // Otherwise currentType changes at once, before any reply, and the highlight only
                // moves when ContentClickBtnState is next called.
                if(currentType != 1){
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    currentType = 1;

                    LoadNetWork();

                    // The type number is passed straight to the rank request; each case sends its
                    // own number from 1 to 5.
                    myGameManager.NetworkManager.SendDragSellRankReq(CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, 1);
					
                } else {
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
			
                break;
		
            case "Class2":
			
                if(currentType != 2){
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    currentType = 2;

                    LoadNetWork();

                    myGameManager.NetworkManager.SendDragSellRankReq(CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, 2);

                } else {
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
			
                break;
		
            case "Class3":
			
                if(currentType != 3){
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    currentType = 3;

                    LoadNetWork();

                    myGameManager.NetworkManager.SendDragSellRankReq(CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, 3);

                } else {
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
			
                break;
		
            case "Class4":
			
                if(currentType != 4){
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    currentType = 4;

                    LoadNetWork();

                    myGameManager.NetworkManager.SendDragSellRankReq(CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, 4);

                } else {
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
			
                break;
		
            case "Class5":
			
                if(currentType != 5){
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);

                    currentType = 5;

                    LoadNetWork();

                    myGameManager.NetworkManager.SendDragSellRankReq(CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, 5);

                } else {
				
                    myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji2);
                }
			
                break;
		
            default:
			
                break;
        }
    }
	
    /// <summary>
    /// Controls the each class message.
    /// </summary>
    private void ControlEachClassMessage()
    {
		
        // The loop stops one short of the split length, so the last part is skipped. For example,
        // "A|B|C|D|E|" gives six parts and labels slots 0 to 4. More than six parts would index
        // past the five-slot btnLabel array, and fewer leave the remaining labels as they were.
        string[] className = myGameManager.LocalBusiness.BusinessList[0].TreasureType.Split('|');
		
        for(int i = 0; i < className.Length - 1 ; i++){
            btnLabel[i].text = className[i];
        }

        ContentClickBtnState();
    }
	
    /// <summary>
    /// set the btn state
    /// </summary>
    public void ContentClickBtnState()
    {
        // Slot currentType - 1 gets the highlight sprite and every other slot the normal one. For
        // example, with currentType 3, index 2 is highlighted.
        for (int i = 0; i < btnSprite.Length; i++)
        {
            if (i == currentType - 1)
            {
                btnSprite[i].spriteName = "achieve wall_btn_lv";
            }
            else
            {
                btnSprite[i].spriteName = "rune land_btn_cai";
            }
        }
    }
	
    /// <summary>
    /// Determines whether this instance is contain player.
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is contain player; otherwise, <c>false</c>.
    /// </returns>
    private bool isContainPlayer(){ 
		
        // A linear scan by user id. As a side effect it stores the first matching position in
        // index, or -1 when there is no match, and ControlRankItem reads that value.
        for(int i = 0 ; i < myGameManager.SellRankInfo.onerank.Count ; i ++){

            if(myGameManager.SellRankInfo.onerank[i].uin == myGameManager.UserInfo.uid){

                index = i;
				
                return true;
            }
			
        }

        index = -1;
		
        return false;
    }
	
    /// <summary>
    /// Controls the rank item.
    /// </summary>
    public void ControlRankItem(){ 
		
        // Any previous scroll view is destroyed before the new one is loaded; Unity's Destroy
        // takes effect later in the frame.
        if(scrollView != null){ 
			
            Destroy(scrollView);
        }

        // The player's presence picks which scroll view prefab is loaded and whether the personal
        // MyRank row is shown.
        if(isContainPlayer()){
			
            scrollView = LoadPrefab("Prefabs/SellSystem/RankScroll View1",frame);
			
            myrank.SetActive(true);
			
            // index is valid here because isContainPlayer just returned true and set it.
            myRankLabel.text = myGameManager.SellRankInfo.onerank[index].graderank.ToString();
			
            myNameLabel.text = myGameManager.SellRankInfo.onerank[index].name;

            CommonFunctionControl.ShowPropertyMessage(myProPertyLabel,myGameManager.SellRankInfo.onerank[index].totalcash);

            myTotalRankLabel.text = myGameManager.SellRankInfo.onerank[index].rank.ToString();			
            
        } else {
			
            scrollView = LoadPrefab("Prefabs/SellSystem/RankScroll View2",frame);
			
            myrank.SetActive(false);
        }
		
        // The rename and the resets below give each rebuilt list the same name and a horizontal
        // scroll of zero. The position's x and the panel's clip offset x both go to 0, and y is
        // kept.
        scrollView.name = "Scroll View";
		
        scrollView.transform.localPosition = Vector3.zero;
		
        Vector2 offset = scrollView.GetComponent<UIPanel>().clipOffset;
        offset.x = 0;
        scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y,0);
        scrollView.GetComponent<UIPanel>().clipOffset = offset;

        // Builds at most 10 rows; for example, 25 entries give rows 0 to 9.
        for(	int i = 0 ; i < myGameManager.SellRankInfo.onerank.Count && i < 10 ; i ++) {
			
            GameObject rankItem = LoadPrefab("Prefabs/SellSystem/RankItem", scrollView.transform);
			
            // The first three rows get their own tint and badge sprite. Every later row loses its
            // "Base" badge child.
            if(i == 0){ 
				
                rankItem.GetComponent<UISprite>().color = new Color(1, 0.92941177f, 0.4117647f, 1);
                rankItem.transform.FindChild("Rank").FindChild("Base").GetComponent<UISprite>().spriteName = "achieve wall_icon_4huang";
				
            } else if(i == 1){
				
                rankItem.GetComponent<UISprite>().color = new Color(0.627451f, 0.28627452f, 1, 1);
                rankItem.transform.FindChild("Rank").FindChild("Base").GetComponent<UISprite>().spriteName = "achieve wall_icon_4lan";
				
            } else if(i == 2){ 
				
                rankItem.GetComponent<UISprite>().color = new Color(0.16470589f, 0.3137255f, 0.49411765f);
                rankItem.transform.FindChild("Rank").FindChild("Base").GetComponent<UISprite>().spriteName = "achieve wall_icon_4lv";
				
            } else {
				
                rankItem.GetComponent<UISprite>().color = new Color(0.1764706f, 0.41960785f, 0.5019608f, 1);
                Destroy(rankItem.transform.FindChild("Rank").FindChild("Base").gameObject);
            } 
			
            // Rows step down by 53 units from y = 113: row 0 sits at 113 and row 9 at 113 - 477 =
            // -364.
            rankItem.transform.localPosition = new Vector3(0, 113 - 53 * i, 0);
			
            // The row's "Rank" label shows graderank, while the "RankTotal" label below shows the
            // separate rank field, just as the MyRank row does.
            rankItem.transform.FindChild("Rank").GetComponent<UILabel>().text = myGameManager.SellRankInfo.onerank[i].graderank.ToString();
			
            rankItem.transform.FindChild("Name").GetComponent<UILabel>().text = myGameManager.SellRankInfo.onerank[i].name.ToString();
			
            CommonFunctionControl.ShowPropertyMessage(rankItem.transform.FindChild("Property").GetComponent<UILabel>(),myGameManager.SellRankInfo.onerank[i].totalcash);
			
            rankItem.transform.FindChild("RankTotal").GetComponent<UILabel>().text = myGameManager.SellRankInfo.onerank[i].rank.ToString();
        }
    }
}
