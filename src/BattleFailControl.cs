/*
 * Builds the defeat settlement panel and sends the player back out of it. Start runs once. It
 * reports the failed bout when running in BattleScene, then fills either the arena rank row or the
 * plain level row, depending on where the battle was launched from. It also hooks click handlers,
 * spawns one card per battle hero and sets the player's head frame. Every click goes through
 * ClickButtonEffect, which either sets static CommonFunctionControl flags and loads the UI scene
 * or calls ReturnTargetPage. OnDestroy drops references and unloads unused assets.
 */
using UnityEngine;
using lolprotocol;
using System.Collections.Generic;
using XTool;
using JalbeRex;
using JalbeRex.UI;

public class BattleFailControl : GameBehaviour
{
		private GameObject LeadPage;
		/// <summary>
		/// Start reads this, so it must be set before Start runs. In arena mode a positive value
		/// shows as a loss (15 gives "-15"), while zero or less shows "+0".
		/// </summary>
		public int costExp;

		/// <summary>
		/// Set in the inspector; if it is null, initButton skips it.
		/// </summary>
		[SerializeField] private GameObject _goOnBtn;

		private GameManager myGameManager;
		/// <summary>
		/// These are scene-wide GameObject.Find paths that depend on the panel keeping the
		/// "(Clone)" name that Instantiate gives it, so renaming the panel or any node on a path
		/// breaks the lookup.
		/// </summary>
		private string equipStrengthen_btn_path = "SettlementFailPanel(Clone)/FramePanel/Frame/Equip";
		private string skillUpgrade_btn_path = "SettlementFailPanel(Clone)/FramePanel/Frame/Skill";
		private string heroUpgrade_btn_path = "SettlementFailPanel(Clone)/FramePanel/Frame/Hero";
		private string continue_btn_path = "SettlementFailPanel(Clone)/FramePanel/Frame";

		private string lv_btn_path = "SettlementFailPanel(Clone)/FramePanel/Frame/Lv";
		private string exp_btn_path = "SettlementFailPanel(Clone)/FramePanel/Frame/ExpNum";
		private string headBase_path = "SettlementFailPanel(Clone)/FramePanel/Frame/Frame1/HeadBase";
		private string head_path = "SettlementFailPanel(Clone)/FramePanel/Frame/Frame1/Head";
		private static Dictionary<string, int> ww;

		private void Start ()
		{
				InitGameManager (GameManager.Instance);
				if (Application.loadedLevelName == "BattleScene") {
						ChannelManager.Instance.profilerTool.FailLevel (myGameManager.battleBoutId.ToString ());
				}

				if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ArenaPage) {
						// Arena mode destroys the plain labels and fills the variants with a "1"
						// suffix; for example, exp_btn_path + 1 finds ".../ExpNum1".
						Destroy (GameObject.Find (exp_btn_path));

						Destroy (GameObject.Find (lv_btn_path));

						if (this.costExp > 0) {
								GameObject.Find (exp_btn_path + 1).GetComponent<UILabel> ().text = "-" + this.costExp.ToString ();
						} else {
								GameObject.Find (exp_btn_path + 1).GetComponent<UILabel> ().text = "+0";
						}

						// Linear search for the rank entry whose ID equals the user's section. If
						// none matches, the rank icon and name keep their prefab values.
						for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++) {
								if (myGameManager.LocalSportLv.SportLvList [i].ID == myGameManager.UserInfo.section) {
										GameObject.Find (exp_btn_path + 1).GetComponentInChildren<UISprite> ().spriteName = myGameManager.LocalSportLv.SportLvList [i].Icon.ToString ();

										GameObject.Find (lv_btn_path + 1).GetComponent<UILabel> ().text = myGameManager.LocalSportLv.SportLvList [i].Name;

										break;
								}
						}
				} else {
						// This mirrors the arena branch: it removes the suffixed variants and
						// fills the plain labels, with experience fixed at "+0".
						Destroy (GameObject.Find (exp_btn_path + 1));

						Destroy (GameObject.Find (lv_btn_path + 1));

						GameObject.Find (exp_btn_path).GetComponent<UILabel> ().text = "+0";

						GameObject.Find (lv_btn_path).GetComponent<UILabel> ().text = myGameManager.UserInfo.lv.ToString ();
				}


				myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.shibai);
				// Both calls assign onClick with '=', so a button reached by both of them ends up
				// with one handler, not two.
				this.AddAllButton ();
				this.initButton ();


				for (int i = 0; i < GameManager.Instance.BattleHeroInfo.BattleHeroList.Count; i++) {
						GameObject _go = LoadPrefab ("Prefabs/BattleScene/Hero", GameObject.Find (continue_btn_path).transform);

						// Cards sit 110 units apart starting at x = -220, so five heroes land at
						// -220, -110, 0, 110 and 220. Each card gets addExp 0.
						_go.transform.localPosition = new Vector3 (-220 + 110 * i, -110, 0);

						_go.GetComponent<EachBattleHeroControl> ().heroId = myGameManager.BattleHeroInfo.BattleHeroList [i].ID;

						_go.GetComponent<EachBattleHeroControl> ().addExp = 0;
				}

				CommonFunctionControl.LoadNGUIEffect ("Common/ui_2/t_dietu_08",
						GameObject.Find (continue_btn_path).transform, 8000).transform.localPosition = new Vector3 (0, -40, 0);

				setPlayerHeadMessage ();
		}

		private void setPlayerHeadMessage ()
		{
				// The icon sprite name is built from the user's icon id, so icon 3 gives
				// "hero_icon_p3".
				GameObject.Find (head_path).GetComponent<UISprite> ().spriteName = "hero_icon_p" + myGameManager.UserInfo.icon.ToString ();
				// Suffix 1 finds the back frame sprite and suffix 2 finds the front overlay.
				UISprite headBase = GameObject.Find (headBase_path + 1).GetComponent<UISprite> ();
				UISprite headBaseFront = GameObject.Find (headBase_path + 2).GetComponent<UISprite> ();
				// VIP tiers: 0 gives frame 01 with the overlay hidden, 1–4 give 02, 5–9 give 03,
				// 10–14 give 04, and any other value gives 05. For example, vip 7 selects "..._03"
				// with overlay "..._003".
				if (myGameManager.UserInfo.vip == 0) {
						headBase.spriteName = "hero_icon_yingxiongkuan_01";
						headBaseFront.gameObject.SetActive (false);
				} else if (myGameManager.UserInfo.vip > 0 && myGameManager.UserInfo.vip < 5) {
						headBase.spriteName = "hero_icon_yingxiongkuan_02";
						headBaseFront.gameObject.SetActive (true);
						headBaseFront.spriteName = "hero_icon_yingxiongkuan_002";
				} else if (myGameManager.UserInfo.vip > 4 && myGameManager.UserInfo.vip < 10) {
						headBase.spriteName = "hero_icon_yingxiongkuan_03";
						headBaseFront.gameObject.SetActive (true);
						headBaseFront.spriteName = "hero_icon_yingxiongkuan_003";
				} else if (myGameManager.UserInfo.vip > 9 && myGameManager.UserInfo.vip < 15) {
						headBase.spriteName = "hero_icon_yingxiongkuan_04";
						headBaseFront.gameObject.SetActive (true);
						headBaseFront.spriteName = "hero_icon_yingxiongkuan_004";
				} else {
						headBase.spriteName = "hero_icon_yingxiongkuan_05";
						headBaseFront.gameObject.SetActive (true);
						headBaseFront.spriteName = "hero_icon_yingxiongkuan_005";
				}
		}


		private void initButton ()
		{
				if (this._goOnBtn != null) {
						UIEventListener.Get (_goOnBtn).onClick = ClickButtonEffect;
				}
		}

		private void InitGameManager (GameManager manager)
		{
				myGameManager = manager;
		}

		private void OnDestroy ()
		{
				// References are dropped first so that UnloadUnusedAssets can free whatever they
				// alone held.
				XDebug.Log ("Clear unused asset");
				ClearAll ();
				Resources.UnloadUnusedAssets ();

		}

		private void ClearAll ()
		{
				LeadPage = null;
				_goOnBtn = null;
				myGameManager = null;
		}

		/// <summary>
		/// Clicks the button effect.
		/// </summary>
		/// <param name="Button">Button.</param>
		private void ClickButtonEffect (GameObject Button)
		{
				// Dispatch is by GameObject name, so each case must match the last segment of its
				// button path. Any other name, such as "Frame" from continue_btn_path, falls to
				// default and only plays the click sound.
				string name = Button.name;
				myGameManager.AudioManager.PlaySoundEffect (Common.Audio.AudioName.dianji1);
				switch (name) {
				case "Equip":
						// The static flags carry the chosen destination across the scene load,
						// because this panel is destroyed before the UI scene reads them.
						CommonFunctionControl.isBattleFail = true;
						CommonFunctionControl.myClick = CommonFunctionControl.FailClickButtonName.Equip;

						Destroy (this.gameObject);
						SceneLoadingComponent.LoadScene (SceneName.UI);

						break;
				case "Skill":
						CommonFunctionControl.isBattleFail = true;
						CommonFunctionControl.isFailLead = false;
						CommonFunctionControl.myClick = CommonFunctionControl.FailClickButtonName.Skill;
						Destroy (this.gameObject);
						SceneLoadingComponent.LoadScene (SceneName.UI);

						break;
				case "Hero":
						CommonFunctionControl.isBattleFail = true;
						CommonFunctionControl.isFailLead = false;
						CommonFunctionControl.myClick = CommonFunctionControl.FailClickButtonName.Hero;

						Destroy (this.gameObject);
						SceneLoadingComponent.LoadScene (SceneName.UI);

						break;

				case "GoOnBtn":
						CommonFunctionControl.isFailLead = false;

						this.ReturnTargetPage ();
						break;

				default:
						break;
				}
		}


		/// <summary>
		/// Sets isBattleEnd to 2 for Arena and to 1 for RuneLand and the fallback pages. ChipRob
		/// loads the UI scene without setting isBattleEnd and without destroying this panel.
		/// </summary>
		public void ReturnTargetPage ()
		{
				if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.RuneLandPage) {
						myGameManager.isBattleEnd = 1;
						Destroy (this.gameObject);
						SceneLoadingComponent.LoadScene (SceneName.UI);
				} else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ArenaPage) {
						myGameManager.isBattleEnd = 2;
						Destroy (this.gameObject);
						SceneLoadingComponent.LoadScene (SceneName.UI);
				} else if (myGameManager.myBattleSourcePage == GameManager.BattleSourcePage.ChipRobPage) {
						SceneLoadingComponent.LoadScene (SceneName.UI);
				}
				else {
						// The fallback branch sends the same FailLevel report that Start sent,
						// whenever the loaded level is still BattleScene.
						if (Application.loadedLevelName == "BattleScene") {
								ChannelManager.Instance.profilerTool.FailLevel (myGameManager.battleBoutId.ToString ());
						}

						myGameManager.isBattleEnd = 1;
						Destroy (this.gameObject);
						SceneLoadingComponent.LoadScene (SceneName.UI);
				}
		}


		#region Override

		/// <summary>
		/// 消息回调成功
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="packet">Packet.</param>
		protected override void onMessageSuccessCallback (NET_MSG_NAME name, lolprotocol.SCPackage packet)
		{
				// No message names are handled, so every success callback only logs an error.
				switch (name) {
				default:
						Debug.LogError ("消息回调失败: 没有对应消息名");
						break;
				}
		}

		/// <summary>
		/// 消息回调失败
		/// </summary>
		/// <param name="name">Name.</param>
		protected override void onMessageFailCallback (NET_MSG_NAME name)
		{
				switch (name) {
				default:
						Debug.LogError ("消息回调失败: 没有对应消息名");
						break;
				}
		}


		#endregion
		/// <summary>
		/// Finds the section whose AddExp band contains exp. For thresholds 100, 300 and 600 with
		/// IDs 1, 2 and 3, exp 50 gives 1, 150 gives 2, 450 gives 3 and 700 gives 3. An empty list
		/// returns 0.
		/// </summary>
		private int GetPlayerSectionByExp (int exp)
		{
				for (int i = 0; i < myGameManager.LocalSportLv.SportLvList.Count; i++) {
						if (i == 0 && exp < myGameManager.LocalSportLv.SportLvList [i].AddExp) {
								return myGameManager.LocalSportLv.SportLvList [i].ID;
						}
						if (i == myGameManager.LocalSportLv.SportLvList.Count - 1 && exp > myGameManager.LocalSportLv.SportLvList [i].AddExp) {
								return myGameManager.LocalSportLv.SportLvList [i].ID;
						}
						if (i > 0 && exp >= myGameManager.LocalSportLv.SportLvList [i - 1].AddExp && exp < myGameManager.LocalSportLv.SportLvList [i].AddExp) {
								return myGameManager.LocalSportLv.SportLvList [i].ID;
						}
				}
				return 0;
		}

		private void AddAllButton ()
		{
				AddButton (equipStrengthen_btn_path);
				AddButton (skillUpgrade_btn_path);
				AddButton (heroUpgrade_btn_path);
				AddButton (continue_btn_path);
		}

		private void AddButton (string path)
		{
				// Paths that find nothing are skipped silently, so a missing button gets no
				// handler and raises no error.
				if (GameObject.Find (path) != null) {
						GameObject btn = GameObject.Find (path);
						UIEventListener.Get (btn).onClick = ClickButtonEffect;
				}
		}
}
