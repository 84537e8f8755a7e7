/*
 * Runs a popup for taking a sign off a hero in one of two ways. Start loads the sign for
 * selectedID, counts the owned prop 1400037 into nieziNum, fills the labels and hooks the three
 * buttons. DirectPick sends a take-off request with mode 1. NoDirectPick sends mode 2 if that prop
 * is owned and otherwise opens a prop window for it, after which BuySucceedEffect reloads the
 * count and button look. Either request tells SignContents which mode was used and closes the
 * popup.
 */
using UnityEngine;

public class PickSignPageSeting : HeroCommonFunctions
{
		private string commonPath="PickSignPage/contentCase/back/";
		public int selectedID;
		public int SelectedPos ;	
		private GameData.PBSignStruct PickSign=new GameData.PBSignStruct();
		/// <summary>
		/// Stays 0 when prop 1400037 is absent from the player's prop list; then SetBtnState shows
		/// the zero-count sprite, and a NoDirectPick click opens the prop window instead of sending
		/// a request.
		/// </summary>
		private int nieziNum=0;
		/// <summary>
		/// Set once a request is sent, after which ButEventControl ignores further clicks.
		/// </summary>
		private bool issendMessage=false;
		public GameObject HeroCommonPanelPage;

		void Start()
		{
				CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject,CommonFunctionControl.SurfaceType.Middle_small_page);
				PickSign=GetExcelLocalStruct.GetSignStruct(selectedID);
				for(int i=0;i<GameManager.Instance.PropInfo.PropList.Count;i++){
						if(GameManager.Instance.PropInfo.PropList[i].ID==1400037){
							nieziNum=GameManager.Instance.PropInfo.PropList[i].Number;
							break;
						}
				}
				ShowPageUI();
				UIEventListener.Get(FindObjectWithPath(commonPath+"DirectPick")).onClick =ButEventControl;	
				UIEventListener.Get(FindObjectWithPath(commonPath+"NoDirectPick")).onClick =ButEventControl;
				UIEventListener.Get(FindObjectWithPath(commonPath+"close")).onClick =ButEventControl;	
				SetBtnState();
		}
		private void OnDestroy(){
			ClearAll ();
			Resources.UnloadUnusedAssets ();
		}
		private void ClearAll(){
			PickSign = null;
			HeroCommonPanelPage = null;
		}
		private void SetBtnState(){
				if(nieziNum<=0){
					GameObject.Find(commonPath+"NoDirectPick/Background").GetComponent<UISprite>().spriteName="strengt_btn_anniuhui";
				}else{
					GameObject.Find(commonPath+"NoDirectPick/Background").GetComponent<UISprite>().spriteName="landing_btn_shuang";
				}
		}
		private void ShowPageUI(){
				GameData.PBSignProperty tempPro = GetExcelLocalStruct.GetSignItem (PickSign.itemid);
				UILabel titleLabel=GetObjectLable("PickSignPage/contentCase/Name");
				titleLabel.text=tempPro.Name;
				// Quality must be at least 1, because Quality - 1 indexes the colour tables here
				// and at the frame colour below.
				titleLabel.gradientBottom = GetColorByV4 (equipfontcolor [tempPro.Quality - 1]);	
				GetObjectSprite(commonPath+"iconFrame/icon").spriteName=tempPro.Icon.ToString();
				GetObjectSprite(commonPath+"iconFrame/icon/frame").color=RuneCommonFunc.signIconColorFrame[tempPro.Quality-1];
				GetObjectLable(commonPath+"iconFrame/icon/grade").text=PickSign.lv.ToString();
				GetObjectLable(commonPath+"NoDirectPick/propIcon/value").text=nieziNum.ToString();
		}
	//购买成功激活pannel面板
   public void BuySucceedEffect(){
		// Relies on HeroCommonPanelPage having been found by the NoDirectPick branch before the
		// prop window opened; the count is read again because the purchase changed it.
		HeroCommonPanelPage.SetActive (true);
		 for(int i=0;i<GameManager.Instance.PropInfo.PropList.Count;i++){
					if(GameManager.Instance.PropInfo.PropList[i].ID==1400037){
					    	nieziNum=GameManager.Instance.PropInfo.PropList[i].Number;
							break;
		    		}
		 }
		GetObjectLable(commonPath+"NoDirectPick/propIcon/value").text=nieziNum.ToString();
		SetBtnState ();
   }
    //改变红点显示状态
	private void ChageRedPoint(){
		int currentState=SelectedPos;
		switch(currentState){
			case 1:
				break;
		}
	}
		//点击触发
		private void ButEventControl(GameObject btn){
			if(!issendMessage){
				// Whichever button was hit, true is passed to SetButBoxClidder for the sign page's
				// buttons and the common panel's buttons before the click is handled.
				GetExcelLocalStruct.SetButBoxClidder (GameObject.Find ("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents> ().buts, true);
			GetExcelLocalStruct.SetButBoxClidder (FindObjectWithPath("HeroCommonPanel").GetComponent<HeroCommonPannelSet> ().commonBtns, true);
			switch(btn.name){
				  case "close":
					     GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
				         GameObject.Destroy(this.gameObject);
						 break;
				  case "DirectPick":
						issendMessage=true;
		                GameManager.Instance.NetworkManager.SendSignOpReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_TAKE_OFF,GameManager.Instance.UserInfo.HeroConOutHeroStruct,2,PickSign,SelectedPos,1,selectedID);
						// removeType is set before the popup is destroyed, so SignContents knows
						// which mode the pending request used.
						GameObject.Find("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().removeType=1;
						GameObject.Destroy(this.gameObject);
					    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
						break;
				  case "NoDirectPick":
						if(nieziNum>0){
							issendMessage=true;
							GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
			                GameManager.Instance.NetworkManager.SendSignOpReq(lolprotocol.CS_CMD.CS_REQ_CMD_SIGN_TAKE_OFF,GameManager.Instance.UserInfo.HeroConOutHeroStruct,2,PickSign,SelectedPos,2,selectedID);
			                GameObject.Find("HeroCommonPanel/HeroTeamContents/SignContents").GetComponent<SignContents>().removeType=2;
							GameObject.Destroy(this.gameObject);
						}else{
							GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
							HeroCommonPanelPage=GameObject.Find("HeroCommonPanel");
							// Position of prop 1400037 in the local item table, handed to the prop
							// window; it stays 0 if the item is not found.
							int index=0;
							for(int i=0;i<GameManager.Instance.LocalItem.itemProperty.Count;i++){
							if(GameManager.Instance.LocalItem.itemProperty[i].ID==1400037){
									index=i;
									break;
								}
							}
							CannotOpenThirdPropPage thirdprop=LoadPrefab ("Prefabs/PropPage/PropWindowPanel3", GameObject.Find ("UI Root/Camera/Anchor/UIPanel").transform).GetComponent<CannotOpenThirdPropPage> ();
							// The window's root is set here, and every descendant is set through
							// SetEffectLayer, so the whole window ends up on layer 9.
							thirdprop.gameObject.layer=9;
							SetEffectLayer(thirdprop.transform);
							thirdprop.SetLabelContent (index);
							// lastPage links the window back to this popup.
							thirdprop.lastPage=this.gameObject;
						}
						break;
		}
	}
 	}
		/// <summary>
		/// Recurses depth first, so children at every depth get layer 9, but the transform passed
		/// in is left unchanged.
		/// </summary>
		private void SetEffectLayer(Transform _effect){
				for(int i=0;i<_effect.childCount;i++){
					_effect.GetChild(i).gameObject.layer=9;
					SetEffectLayer(_effect.GetChild(i));
				}
		}
}
