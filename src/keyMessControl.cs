/*
 * Confirmation dialog for one-tap strengthening. Return closes it and clears the strengthen
 * panel's sending flag. Ok sends a key-strong request for the selected equipment. The reply
 * rebuilds GameManager.Instance.KeyStrong.keystrong from its steps, plays a sound, loads
 * KeyStrongtEffect, which applies those steps to the strengthen page, and then closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.Audio;
public class keyMessControl : EquipCommonFunctions
{
	private string closeBut = "KeyStrongtBox/FramePanel/Frame/Return";
	private string OKBut = "KeyStrongtBox/FramePanel/Frame/Ok";

	/// <summary>
	/// Set when Ok sends and cleared on any reply or failure; while it is true, both buttons are
	/// ignored.
	/// </summary>
	private bool issendMesage = false;
	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get(GameObject.Find(closeBut)).onClick = ButEventControl;
		UIEventListener.Get(GameObject.Find(OKBut)).onClick = ButEventControl;
	}
	
	void OnDestroy()
	{
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		
	}

	static Dictionary<string,int> ry;
	void ButEventControl(GameObject but)
	{
		if (!issendMesage)
		{
			switch (but.name)
			{
			case "Return":
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				GameObject.Find("StrengtPanel").GetComponent<StrengtClickButEvent>().issendMessage = false;
				Destroy(gameObject);
				break;
			case "Ok":
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
				issendMesage = true;
				GameManager.Instance.NetworkManager.SendEquipOpReq(GameManager.Instance.UserInfo.equipOutStruct,
				                                                   GetExcelLocalStruct.GetItemIdByID(GameManager.Instance.UserInfo.equipOutStruct,IDType.equipID),
				                                                   lolprotocol.CS_CMD.CS_REQ_CMD_EQUIP_KEY_STRONG);
				break;
			}
		}
	}
	
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet) {
		switch (name) {
		case NET_MSG_NAME.EQUIP_KEY_STRENGT:

			// The list is emptied first so it holds only this reply's steps.
			if (GameManager.Instance.KeyStrong.keystrong.Count != 0) {
				GameManager.Instance.KeyStrong.keystrong.Clear();
			}
			for(int i=0;i<packet.body.equipKeyStrong.strong.Count;i++){
				GameData.PBKeyStrongStruct strong = new GameData.PBKeyStrongStruct();
				//不会超过玩家等级的三倍
				if(packet.body.equipKeyStrong.strong[i].lv > GameManager.Instance.UserInfo.lv * 3){
					strong.lv = GameManager.Instance.UserInfo.lv * 3;
				}else{
					strong.lv = packet.body.equipKeyStrong.strong[i].lv;
				}
				strong.coin = packet.body.equipKeyStrong.strong[i].coin;
				GameManager.Instance.KeyStrong.keystrong.Add(strong);
			}
			//声音
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.qianghua);
			GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/KeyStrongtEffect","KeyStrongtEffect");
			issendMesage = false;
			Destroy(gameObject);
			break;
		default:
			issendMesage = false;
			Debug.Log("消息回调失败: 没有对应消息名");
			break;
		}
	}
	
	protected override void onMessageFailCallback(NET_MSG_NAME name) {
		// Any failure re-enables the buttons, so Ok can be pressed again.
		issendMesage = false;
		switch (name) {
		case NET_MSG_NAME.EQUIP_KEY_STRENGT:
			break;
		default:
			Debug.Log("消息回调失败: 没有对应消息名");
			break;
		}
	}
}
