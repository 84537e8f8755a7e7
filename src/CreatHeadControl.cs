/*
 * Drives one selectable head icon. CreatHeadMessage stores an id and picks the sprite name from
 * it. A click plays a sound and, only when that id differs from the user's current icon, calls
 * LoadNetWork and sends the set-head request carrying the id. Destruction drops the manager
 * reference and unloads unused assets.
 */
using UnityEngine;

public class CreatHeadControl : GameBehaviour {

	private int headid;
	GameManager myGameManager;

	void Start () {
				InitGameManager (GameManager.Instance);
				UIEventListener.Get (this.gameObject).onClick = ClickButtonEffect;	
	}

	void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	void OnDestroy()
	{
		XTool.XDebug.Log ("Clear unused asset");
		ClearAll ();
		Resources.UnloadUnusedAssets ();
	}

	void ClearAll()
	{
		  
		myGameManager = null;
	}

	void ClickButtonEffect(GameObject Button)
	{
				
				string buttonName = Button.name;
				myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
				switch (buttonName)
				{
				case "Head(Clone)":
						if (headid != myGameManager.UserInfo.icon) {
								LoadNetWork ();
								myGameManager.NetworkManager.SendSetUserInfoReq (lolprotocol.CS_CMD.CS_REQ_CMD_SET_HEADRESOURCE, headid);		
						} 
						break;
				default:
						break;
				}
	}

	public void CreatHeadMessage(int id)
	{
				headid = id;
				this.gameObject.GetComponent<UISprite> ().spriteName = "changehead_icon_p" + id.ToString();
	}
}
