/*
 * Runs a timed mini-game in which coins and gems spawn at random columns along the top of the
 * frame while the player drags the hero left and right along its row. Awake caches the scene
 * objects and starts spawning every 0.6 s. Start begins a one-second countdown from 60; at zero,
 * or when Return is pressed, both repeating calls stop, the totals go to the server and isStop
 * locks input. Update copies coinsNum and gemNum into the labels each frame and steers the hero
 * toward the pointer. The server reply callbacks then apply the result to the user info and open a
 * reminder page.
 */
using UnityEngine;

public class GetGemAndCoinsControl : GameBehaviour {
    private string hero_path = "FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/p1004";
    private string timeLabel_path = "FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/Time";
    private string getLabel_path = "FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/GetNum";
    private string gemLabel_path = "FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/Gem";
    private string coinsLabel_path = "FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/Coins";
    private string return_btn_path = "FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/Return";

    /// <summary>
    /// Seconds left. CountDownTime decrements before displaying, so the label first shows 59 and
    /// the game stops on the 60th tick.
    /// </summary>
    private int timeCD = 60;
    /// <summary>
    /// Totals sent to the server and credited on success. This class only reads them, and Update
    /// copies them into the labels every frame.
    /// </summary>
    public int coinsNum;
    public int gemNum;
    /// <summary>
    /// Copy of the user's gameNum shown in the GetNum label; the fail callback increments both so
    /// they stay in step.
    /// </summary>
    private int battleNum;
    /// <summary>
    /// Running spawn counts used to name spawned objects. creatGemNum also caps gems at 30, after
    /// which every spawn is a coin.
    /// </summary>
    private int creatGemNum;
    private int creatCoinsNum;
    private GameObject Hero;
    private UILabel timeLabel;
    private UILabel gemLabel;
    private UILabel coinsLabel;
    private UILabel getLabel;
    private GameObject frame;

    private bool isMove;
    private float moveSpeed = 0.8f;
    /// <summary>
    /// Marker placed at the pointer's x on the hero's row; the hero stops walking when it comes
    /// within 5 units of it.
    /// </summary>
    private GameObject empty;
    private Camera myCamera;
    /// <summary>
    /// Column of the previous spawn. Starting at -1 means the first random column, 0–10, never
    /// counts as a repeat.
    /// </summary>
    private int last_x = -1;
    private Vector3 direction = new Vector3();
    /// <summary>
    /// Set once the round ends; it blocks new pointer input and hero movement while the reminder
    /// page is up.
    /// </summary>
    public bool isStop;
    //上一个界面
    public GameObject lastPage;
    //GameManager对象
    private GameManager myGameManager;
    void Awake() {
        Hero = GameObject.Find(hero_path);
        myCamera = GameObject.Find("Camera").GetComponent<Camera>();
        frame = GameObject.Find("FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame");
        gemLabel = GameObject.Find(gemLabel_path).GetComponent<UILabel>();
        coinsLabel = GameObject.Find(coinsLabel_path).GetComponent<UILabel>();
        getLabel = GameObject.Find(getLabel_path).GetComponent<UILabel>();
        empty = GameObject.Find("FindCoinsAndGemsPagePanel(Clone)/FramePanel/Frame/Empty");
       
        timeLabel = GameObject.Find(timeLabel_path).GetComponent<UILabel>();
        
        InitGameManager(GameManager.Instance);
        
        // Read after InitGameManager, since myGameManager is null until that call.
        battleNum = myGameManager.UserInfo.gameNum;

        // Spawning starts here in Awake, so objects appear immediately, before Start has wired the
        // Return button or begun the countdown.
        InvokeRepeating("CreatCoinsOrGem", 0f, 0.6f);
    }
	// Use this for initialization
	void Start () {
        Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "stand", true);

        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
        
        getLabel.text = battleNum.ToString();
        InvokeRepeating("CountDownTime", 0f, 1f);
    }

    #region 初始化
    //初始化GameManager对象
    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }
    #endregion

    #region 内存管理
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    //清空所有对象
    private void ClearAll()
    {
        Hero = null;
        timeLabel = null;
        gemLabel = null;
        coinsLabel = null;
        getLabel = null;
        frame = null;
        isMove = false;
        empty = null;
        myCamera = null;
        myGameManager = null;
    }

    #endregion

    #region 倒计时

    private void CountDownTime()
    {
        timeCD--;
        timeLabel.text = timeCD.ToString();
        // Only an exact 0 triggers the stop, and StopTheGame cancels this repeating call, so the
        // count never runs below zero.
        if (timeCD == 0) {
            StopTheGame();
        }
    }

    /// <summary>
    /// Ends the round: sends coinsNum and gemNum to the server (the SMALL_GAME_ADD cases of the
    /// callbacks below handle the reply), cancels the timer and the spawner so nothing more
    /// appears, sets isStop and loops the win animation. Both the timer and the Return button reach
    /// it.
    /// </summary>
    private void StopTheGame()
    {
        LoadNetWork();
        //向服务发送获得硬币信息
        myGameManager.NetworkManager.SendSmallGameAddCoinsAndGemsReq(coinsNum, gemNum);

        CancelInvoke("CountDownTime");
        CancelInvoke("CreatCoinsOrGem");
        isStop = true;
        Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "win", true);
    }

    #endregion

    #region 按键行为
    private void ClickButtonEffect(GameObject Button)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        // Only the Return button is handled. It ends the round early with the current totals
        // rather than closing the page.
        switch (Button.name)
        {
            case "Return":
                StopTheGame();
                break;
        }
    }
    #endregion

    #region 处理服务器返回结果
    //网络消息成功回调
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SMALL_GAME_ADD:
                {
                    // On success the collected amounts are added to gold and diamond, and this
                    // page's colliders are switched off so it takes no clicks under the reminder.
                    // The reminder is created under the Camera at the origin with unit scale and
                    // is given the totals and a win flag.
                    myGameManager.UserInfo.gold += coinsNum;
                    myGameManager.UserInfo.diamond += gemNum;
                    SetBoxColliderActive(gameObject.name, false);
                    GameObject obj = LoadPrefab("Prefabs/GetCoinsAndGems/GetCoinsAndGemReminder", GameObject.Find("Camera").transform);
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.GetComponent<GetCoinsAndGemReminderControl>().lastPage = gameObject;
                    obj.GetComponent<GetCoinsAndGemReminderControl>().isWin = true;
                    obj.GetComponent<GetCoinsAndGemReminderControl>().coinNum = coinsNum;
                    obj.GetComponent<GetCoinsAndGemReminderControl>().gemNum = gemNum;
                    break;
                }
            default:
                {
                    Debug.LogError("消息回调失败: 没有对应消息名");
                    break;
                }
        }
    }

    //网络消息失败回调
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {

        switch (name)
        {
            case NET_MSG_NAME.SMALL_GAME_ADD:
                {
                    // On failure nothing is credited. gameNum and the displayed battleNum both
                    // rise by one, and the reminder opens with isWin false and no totals.
                    myGameManager.UserInfo.gameNum++;
                    battleNum++;
                    getLabel.text = battleNum.ToString();
                    SetBoxColliderActive(gameObject.name, false);
                    GameObject obj = LoadPrefab("Prefabs/GetCoinsAndGems/GetCoinsAndGemReminder", GameObject.Find("Camera").transform);
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.GetComponent<GetCoinsAndGemReminderControl>().lastPage = gameObject;
                    obj.GetComponent<GetCoinsAndGemReminderControl>().isWin = false;
                    break;
                }
            default:
                {
                    Debug.LogError("消息回调失败: 没有对应消息名");
                    break;
                }
        }
    }
    #endregion

    /// <summary>
    /// Picks a random column and spawns one object under the frame: a gem when type is 5 (1 chance
    /// in 10) and fewer than 30 gems have been made, otherwise a coin. Each gets a
    /// CoinAndGemMoveControl.
    /// </summary>
    private void CreatCoinsOrGem()
    {
        int type = Random.Range(0, 10);
        int x = Random.Range(0, 11);
        // A repeat of the previous column is shifted one step (10 becomes 9, any other column
        // becomes the next one), so two spawns in a row never share a column.
        if (x == last_x)
        {
            if (last_x == 10)
            {
                last_x = 9;
            }
            else
            {
                last_x++;
            }
        }
        else
        {
            last_x = x;
        }
        if (type == 5 && creatGemNum<30)
        {
            GameObject coin = LoadPrefab("Prefabs/GetCoinsAndGems/Gem", frame.transform);
            creatGemNum++;
            coin.name = "Gem" + creatGemNum.ToString();
            // Columns 0–10 map to x from -350 to 350 in steps of 70; for example, column 3 gives
            // -140. Every spawn starts at height 300.
            coin.transform.localPosition = new Vector3(-350 + last_x * 70, 300, 0);
            coin.transform.localScale = Vector3.one;
            coin.AddComponent("CoinAndGemMoveControl");
        }
        else
        {
            GameObject coin = LoadPrefab("Prefabs/GetCoinsAndGems/Coin", frame.transform);
            creatCoinsNum++;
            coin.name="Coin" + creatCoinsNum.ToString();
            coin.transform.localPosition = new Vector3(-350 + last_x * 70, 300, 0);
            coin.transform.localScale = Vector3.one;
            coin.AddComponent("CoinAndGemMoveControl");
        }

    }
    // Update is called once per frame
    void Update () {
        coinsLabel.text = coinsNum.ToString();
        gemLabel.text = gemNum.ToString();
        if (Application.platform == RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer)
        {	
		    if(Input.touchCount > 0) {
			    if(Input.GetTouch(0).phase == TouchPhase.Moved) {
					isMove = true;
					
					float r = 0;
					Vector3 p = myCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).deltaPosition.x, 
					    				Input.GetTouch(0).deltaPosition.y,r));
					empty.transform.position = new Vector3(Input.GetTouch(0).deltaPosition.x, Hero.transform.position.y, 0);
					
			        Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "walk", true);
					if(Input.GetTouch(0).deltaPosition.x > Hero.transform.position.x) 
					{
						Hero.transform.localScale=new Vector3(20,20,20);
						direction = Vector3.right;
					}
					else
					{
						Hero.transform.localScale=new Vector3(-20,20,20);
						direction = Vector3.left;
					}
			    }
            }
        }
        else if (Input.GetMouseButton (0)&&!isStop) {
			
			isMove = true;
			
			// The pointer is converted to world space and only its x is used; the marker is placed
			// there at the hero's height.
			Vector3 p = myCamera.ScreenToWorldPoint(Input.mousePosition);

			empty.transform.position = new Vector3(p.x, Hero.transform.position.y, 0);
			Hero.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "walk", true);
			// Facing is set by the sign of the x scale (20 faces right, -20 faces left), and
			// direction follows, so the hero walks toward the pointer's side.
			if( p.x> Hero.transform.position.x) 
			{
				Hero.transform.localScale=new Vector3(20,20,20);
				direction = Vector3.right;
			}
			else
			{
				Hero.transform.localScale=new Vector3(-20,20,20);
				direction = Vector3.left;
			}
		}
		
		if(isMove&&!isStop) 
		{
			// Moves 0.8 units per second while isMove holds; the checks below are what stop it.
			Hero.transform.Translate(direction * moveSpeed * Time.deltaTime , Space.Self);
		}
		
		// Walking ends within 5 units of the marker, or once the hero's local x goes beyond ±480.
		if(Vector3.Distance(empty.transform.localPosition, Hero.transform.localPosition)<=5 && isMove) 
		{
            onTrackFinish();
        }
		if(Hero.transform.localPosition.x>480 && isMove) 
		{
			onTrackFinish();
		}
		else if(Hero.transform.localPosition.x<-480 && isMove) 
		{
			onTrackFinish();
		}
	}
	
	/// <summary>
	/// Returns the hero to the looping stand animation and clears isMove, so Translate stops on the
	/// next frame.
	/// </summary>
	private void onTrackFinish() {
		Hero.GetComponent<SkeletonAnimation> ().state.SetAnimation (1, "stand", true);
		isMove = false;
	}

	void OnTriggerEnter(Collider other)
	{

	}
}
