// The engine's part and no more: registers the scenes, points Config at the server, runs frames and reads commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	/// <summary>The scenes as the editor saved them: only the objects and scripts that the code shows each one holds,
	/// with the inspector values of a shipped build. Scripts are added by name, so a script that is not in the build
	/// yet is skipped with a warning.</summary>
	public static class Scenes
	{
		static Assembly game;
		static Assembly Game { get { return game ?? (game = Assembly.Load("Game")); } }

		public static void Register()
		{
			EngineHost.RegisterScene("Launch", Launch);
			EngineHost.RegisterScene("LogIn", LogIn);
			EngineHost.RegisterScene("UI", UI);
			EngineHost.RegisterScene("BattleScene", Battle);
			// The prefabs that the code opens without asking for their script (GetExcelLocalStruct.LoadPage,
			// HeroCommonFunctions.CreateChildPanel), with the scripts that the code fetches from them.
			foreach (string[] p in new[] {
				new[] { "Prefabs/EquipPage/EquipPanel", "EquipPageSetting", "EquipClickButEvent" },
				new[] { "Prefabs/EquipPage/StrengtPanel", "StrengtPageSetting", "StrengtClickButEvent" },
				new[] { "Prefabs/EquipPage/StrengtForgePanel", "ForgePageSetting", "ForgeClickButEvent", "StrengtClickButEvent" },
				new[] { "Prefabs/EquipPage/KeyStrongtBox", "keyMessControl" },
				new[] { "Prefabs/EquipPage/KeyStrongtEffect", "keyStrongEffectControl" },
				new[] { "Prefabs/EquipPage/ForgeEffect", "ForgeEffect" },
				new[] { "Prefabs/RuneSystem/RunePanel", "RuneSortPageSeting" },
				new[] { "Prefabs/RuneSystem/RuneFuse/RuneFusePanel", "RuneFusePageSeting" },
				new[] { "Prefabs/RuneSystem/RuneSmelt/RuneSmeltPanel", "RuneSmeltPageSeting" },
				new[] { "Prefabs/HeroContersPage/HeroContainerPanel", "HeroConPageSetting" },
				new[] { "Prefabs/HeroContersPage/Heroteam/HeroCommonPanel", "HeroCommonPannelSet" },
				new[] { "Prefabs/HeroContersPage/Heroteam/TeamContents", "TeamContents" },
				new[] { "Prefabs/HeroContersPage/HeroSkill/SkillContents", "SkillContents" },
				new[] { "Prefabs/HeroContersPage/HeroStar/StarContents", "StarContents" },
				new[] { "Prefabs/HeroContersPage/HeroSign/SignContents", "SignContents" },
				new[] { "Prefabs/HeroContersPage/HeroCoreEquipRes/HeroCoreEquipPanel", "HeroCoreEquipPageSetting" },
				new[] { "Prefabs/HeroContersPage/HeroCoreSkill/HeroCoreSkillPanel", "HeroCoreSkillSeting" },
				new[] { "Prefabs/HeroContersPage/HeroAccess/AccessPanel", "HeroAccessPageSetting" },
				new[] { "Prefabs/HeroContersPage/AdvanceFramePanel", "HeroAdvanceFrameControl" },
				new[] { "Prefabs/HeroContersPage/HeroFate/FatePanel", "HeroFateSeting" },
				new[] { "Prefabs/SkillSystem/SkillPanel", "SkillPageControl" },
				new[] { "Prefabs/Achieve/AchievePage", "AchievePageControl" },
				new[] { "Prefabs/Achieve/AchieveWall", "AchieveWallPageControl" },
				new[] { "Prefabs/ActivitySystem/InLand/InLandMainPanel", "InLandMainUIControl" },
				new[] { "Prefabs/ActivitySystem/Sky/SkyPanel", "SkyPageSeting" },
				new[] { "Prefabs/Doinj/DoinjPage", "DoinjPageControl" },
				new[] { "Prefabs/NewlbeLead/NewLeadTips", "NewLeadTipsControl" },
				new[] { "Prefabs/NewlbeLead/NewbleGetHero", "newlbeGetHero" },
				new[] { "Prefabs/CheckPointPage/CheckPointPanel", "CheckPointPageControl" },
				new[] { "Prefabs/DropPage/DropPanel", "DropPageControl" },
				new[] { "Prefabs/ActivitySystem/GradeBoss/GradeBossFrame", "GradeBossFrameControl" },
				new[] { "Prefabs/ArenaSystem/EverydayGiftPromptBox", "EverydayGiftPageControl" },
				new[] { "Prefabs/ArenaSystem/ArenaPagePanel", "ArenaPageMessageControl" },
				new[] { "Prefabs/ArenaSystem/PlayerMessagePromptBox", "PlayerMessageControl" },
				new[] { "Prefabs/HeroPage/ChangeHeadPage", "ChangeHeadPageControl" },
				new[] { "Prefabs/AltarSystem/AltarPanel", "AltarPageControl" },
				new[] { "Prefabs/SellSystem/BuyFrame", "BuyFrameControl" },
				new[] { "Prefabs/SellSystem/SellFrame", "SellFrameMessageControl" },
				new[] { "Prefabs/SellSystem/RankFrame", "RankFrameControl" },
				new[] { "Prefabs/SellSystem/SellWindow1", "ExchangeCoinsPageControl" },
				new[] { "Prefabs/NewlbeLead/PlayOpenFucPanel", "PlayerOpenStartPageControl" },
				new[] { "Prefabs/RuneLandSystem/RuneLandPanel", "RuneLandPageControl" },
				new[] { "Prefabs/ChipPage/ChipCombinePanel", "ChipCombineUIControl" },
				new[] { "Prefabs/ChipPage/ChipRobPanel", "ChipRobUIControl" },
				new[] { "Prefabs/ActivitySystem/InLand/LandSuccess", "LandSuccessUIControl" },
				new[] { "Prefabs/ActivitySystem/InLand/LandFail", "LandFailUIControl" } })
				EngineHost.RegisterPrefab(p[0], p.Skip(1).ToArray());
			// Pages live on their own prefabs: a prefab holds no reference to another page, which its opener sets.
			EngineHost.PageBase = Game.GetType("GameBehaviour");
			// Prefab parts that the code walks by their names (a bag cell, a hero soul), finds from the top (the pause
			// panel's buttons, the page's BGPanel that an error prompt goes on, effects' parts), or reads as the prefab's values.
			foreach (string[] p in new[] {
				new[] { "Prefabs/PropPage/Prop", "PropName", "Icon/Picture", "Icon/PropGrade", "Icon/Base", "PropDescribe", "PropNum", "Use" },
				new[] { "Prefabs/SkillSystem/Skill", "PropName", "SkillGrade", "Icon/Picture", "Icon/PropGrade", "Icon/Base", "AbilityNum", "BattleNum", "Adorn", "Upgrade" },
				new[] { "Prefabs/AltarSystem/heroSoulItem", "SoulSp", "SoulName", "HeroQualityColor", "Describe", "Num", "Advance", "Lock" },
				new[] { "Prefabs/BattleScene/UI/PausePanel", "PauseContainer/BtnContainer/resumeButton", "PauseContainer/BtnContainer/exitButton" },
				new[] { "Prefabs/ShopSystem/ShopPanel", "BGPanel" },
				new[] { "Prefabs/SellSystem/SellPagePanel", "BGPanel" },
				new[] { "Prefabs/RuneLandSystem/RuneLandPanel", "BGPanel" },
				new[] { "Prefabs/PropPage/OpenGainItemShowPage", "FramePanel/Frame/Waiting" },
				new[] { "Prefabs/Treasure/t_baoxiangkaiqi_01", "t_baoxiangkaiqi_01/kaiqi1" },
				new[] { "Prefabs/WishSystem/t_xuyuanshu_05_02", "qqqq" },
				new[] { "Prefabs/WishSystem/t_xuyuanshu_05_03", "qqqq" },
				new[] { "Prefabs/WishSystem/t_xuyuanshu_05_04", "qqqq" },
				new[] { "Prefabs/WishSystem/t_xuyuanshu_05_05", "qqqq" },
				new[] { "Prefabs/HeroPage/HeroPanel", "CenterPanel/CenterScrollView/Ground1", "BGPanel/MiddleBG/Point" },
				new[] { "Prefabs/CheckPointPage/CheckPointPanel", "BG" },
				new[] { "Prefabs/ActivitySystem/InLand/InLandMainPanel", "FramePanel/Frame/centerContents/heroItemNews1/DareBtn",
					"FramePanel/Frame/centerContents/heroItemNews2/DareBtn", "FramePanel/Frame/centerContents/heroItemNews3/DareBtn" },
				new[] { "Prefabs/HeroPage/PromptBox", "FramePanel/Frame/Content", "FramePanel/Frame/Return", "FramePanel/Frame/Ok" },
				new[] { "Prefabs/PropPage/PropWindowPanel3", "FramePanel/Frame/ReturnProp", "FramePanel/Frame/Base/Label", "BotttomPanel/Ok" },
				new[] { "Prefabs/SkillSystem/SkillPanel", "BGPanel" },
				new[] { "Prefabs/HeroContersPage/AdvanceFramePanel", "BGPanel" },
				new[] { "Prefabs/BattleScene/Hero", "Frame", "Grade", "Slider", "ExpNum", "Text" } })
				Parts(p[0], p.Skip(1).ToArray());
			// The formation page's inspector references: its buttons carry the names that its control's click switch tests.
			EngineHost.RegisterPrefab("Prefabs/DoubtfulPage/TeamPanel", team =>
			{
				string frame = "FramePanel/Frame/";
				Script(team, "UIHeroPartyView", "tgFront", Ref(team, frame + "FrontHero", "UISprite"), "tgMiddle", Ref(team, frame + "MiddleHero", "UISprite"),
					"tgBehind", Ref(team, frame + "BehindHero", "UISprite"), "btnQuick", Ref(team, frame + "Quick", null),
					"btnBattle", Ref(team, frame + "GoToBattleButton", null), "btnHelp", Ref(team, frame + "Help", null), "btnClose", Ref(team, frame + "Return", null));
			});
			// The coin and gem mini-game: the falling coins and gems and the hero that catches them carry boxes that meet
			// (their trigger colliders), in the UI's pixels; the hero stands at the bottom.
			foreach (string item in new[] { "Coin", "Gem" })
				EngineHost.RegisterPrefab("Prefabs/GetCoinsAndGems/" + item, go => go.AddComponent<BoxCollider>().size = new Vector3(60, 60, 1));
			EngineHost.RegisterPrefab("Prefabs/GetCoinsAndGems/FindCoinsAndGemsPagePanel", page =>
			{
				Transform hero = page.transform.Find("FramePanel/Frame/p1004");
				hero.localPosition = new Vector3(0, -250, 0);
				hero.localScale = new Vector3(20, 20, 20);
				hero.gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 6, 1);
				page.transform.Find("FramePanel/Frame/Empty").localPosition = hero.localPosition;
			});
			// Rows whose scripts walk their parts by name, and a tap on which selects the row (its button message): the time
			// tavern's reward, the inherit page's hero to consume, the skill upgrade page's skill to consume, the rune land's mine.
			foreach (string[] p in new[] {
				new[] { "Prefabs/TimeTavernSystem/HeroItem", "Icon", "IconFrame", "QualityBase", "HeroName", "Base" },
				new[] { "Prefabs/HeroCarry/HeroItem", "Icon", "IconFrame", "IconGrade", "QualityBase", "HeroName", "Battle", "Base" },
				new[] { "Prefabs/SkillSystem/SkillItem", "Icon", "IconFrame", "IconGrade", "QualityBase", "SkillName", "Property" },
				new[] { "Prefabs/RuneLandSystem/Mine", "redPoint", "Grade" } })
				EngineHost.RegisterPrefab(p[0], row =>
				{
					foreach (string part in p.Skip(1)) row.transform.Find(part);
					Script(row, "UIButtonMessage", "target", row, "functionName", "ClickButtonEffect");
				});
			Value("Prefabs/ChatSystem/ChatPanel", "Container/FramePanel/Frame/Send/Label", "UILabel", "text", "发送");
			Value("Prefabs/ShopSystem/ShopGoods", "Buy/Background", "UISprite", "spriteName", "landing_btn_slv");
			// The rune land's exploit button: its sprite, which the page sets and tests as the button's first, is its Background's.
			string exploit = "FramePanel/Frame/MineFrame/Frame3/Exploit/Background";
			Ref(Parts("Prefabs/RuneLandSystem/RuneLandPanel", exploit), exploit, "UISprite");
		}

		// A prefab part's value that the code reads: a label's text, a sprite's name.
		static void Value(string path, string part, string typeName, string member, object value)
		{
			object c = Ref(Parts(path, part), part, typeName);
			PropertyInfo p = c.GetType().GetProperty(member);
			if (p != null) p.SetValue(c, value); else Set(c, member, value);
		}

		/// <summary>The inspector values that pick another start (the host's options): the channel, the resource address
		/// that turns hot update on (null: off), the game mode.</summary>
		public static string Channel = "Internal", ChannelID = "iphone", ResourcesIP, GameMode = "OfficialNetworkMode";

		// The first scene: channel and hot-update settings, and the logos before the login scene. The channel's object
		// also takes the HuaWei SDK's messages (HuaWeiMain), in every scene.
		static void Launch()
		{
			GameObject channel = new GameObject("ChannelManager");
			Script(channel, "HuaWeiMain");
			Script(channel, "ChannelManager", "channelType", Channel, "channelID", ChannelID,
				"platform", 1, "versionBigCode", 1, "versionSmallCode", 0, "networkIP", "ExternalIP");
			Component hot = Script(new GameObject("HotUpdataManager"), "HotUpdata.HotUpdataManager", "openHotUpdata", ResourcesIP != null, "enableDebugLog", false);
			if (ResourcesIP != null) Set(hot, "resourcesIP", ResourcesIP);
			Script(Make("LogoPanel/Logo", UiRoot()), "UITexture");
			var logos = new List<Texture2D> { new Texture2D(2, 2) { name = "logo1" }, new Texture2D(2, 2) { name = "logo2" } };
			Script(new GameObject("LaunchManager"), "LaunchManager", "logoList", logos);
		}

		// The login panels wait inactive until the channel shows them. GameManager goes last: its Awake starts the
		// login setup, which reaches the panels' manager and the version label.
		static void LogIn()
		{
			GameObject cam = UiRoot();
			GameObject version = Make("Version", cam);
			Script(version, "UILabel");
			Script(version, "VersionUI");
			GameObject login = Part("LogInPanel(Clone)", cam), area = Part("ChangeAreaPanel(Clone)", cam);
			GameObject register = Part("RegisterPanel(Clone)", cam), bind = Part("BindUserPanel", cam);
			Script(login, "LogInPageControl");
			// The server page's inspector references point at its parts (named here after what they hold) and the row prefab.
			GameObject select = Ref(area, "SelectAreaPanel", null) as GameObject;
			Ref(area, "SelectAreaPanel/ScrollView", "UIScrollView");
			Script(area, "ChangeAreaPageControl", "_ServerLabel", Ref(area, "BottomPanel/ServerName", "UILabel"),
				"_ServerState", Ref(area, "BottomPanel/ServerState", "UILabel"), "selectAreaPanel", select,
				"uiGrid", Ref(area, "SelectAreaPanel/ScrollView/Grid", "UIGrid"), "serverItem", ServerItem(),
				"BGPanel", Ref(area, "BGPanel", "BoxCollider"));
			select.SetActive(false);
			Script(register, "RegiaterPageControl");
			Script(bind, "BindUserPage");
			// The panels change by the buttons' UIPlayAnimation components: one hides the panel it leaves, one shows the
			// next. The login, register and bind buttons' are off (the channel plays them once the account is in);
			// the register and quick login links' play on their click (quick login always goes on, with a new account).
			Switch(login.transform.Find("FramePanel/Frame1/LogInButton").gameObject, false, login, area);
			Switch(login.transform.Find("FramePanel/Frame1/RegisterButton").gameObject, true, login, register);
			Switch(login.transform.Find("FramePanel/Frame1/QuickLogInButton").gameObject, true, login, area);
			Switch(register.transform.Find("BottomPanel/RegisterButton").gameObject, false, register, area);
			Switch(bind.transform.Find("BottomPanel/RegisterButton").gameObject, false, bind, area);
			// The register page's BGPanel goes back to the login page, the bind page's (skip) on to the server page.
			Switch(register.transform.Find("BGPanel").gameObject, true, register, login);
			Switch(bind.transform.Find("BGPanel").gameObject, true, bind, area);
			foreach (GameObject panel in new[] { login, area, register, bind }) panel.SetActive(false);
			Script(cam.transform.parent.gameObject, "LogInPanelMgr", "LogInPanel", login, "ChangeAreaPanel", area, "registerPanel", register, "bindUserPanel", bind);
			// The debug build's camera, under which the debug mode opens its panel; the panel's parts that its script
			// finds from the top.
			if (GameMode == "DebugMode")
			{
				new GameObject("DebugCamera").AddComponent<Camera>();
				Parts("Prefabs/Debug/DebugPanel", "ChangeLabelContainer");
			}
			Script(new GameObject("GameManager"), "GameManager", "_gameMode", GameMode);
		}

		static void Switch(GameObject button, bool onClick, GameObject leave, GameObject next)
		{
			foreach (Component c in new[] {
				Script(button, "UIPlayAnimation", "target", leave.GetComponent<Animation>(), "disableWhenFinished", "DisableAfterForward"),
				Script(button, "UIPlayAnimation", "target", next.GetComponent<Animation>(), "ifDisabledOnPlay", "EnableThenPlay") })
				if (c != null) ((Behaviour)c).enabled = onClick;
		}

		// The server row prefab: its script's references to its two labels.
		static GameObject ServerItem()
		{
			var row = (GameObject)Resources.Load("ServerItem");
			if (row.transform.childCount == 0) Script(row, "ServerNameItem", "serverName", Ref(row, "ServerName", "UILabel"), "serverState", Ref(row, "ServerState", "UILabel"));
			return row;
		}

		static void UI()
		{
			GameObject cam = UiRoot();
			Script(Make("Anchor/UIPanel", cam), "UIPanel");
			new GameObject("EffectCamera").AddComponent<Camera>();
			// The camera that draws heroes into a page's frame: its viewport is fitted between two corners the page names.
			GameObject player = new GameObject("PlayerCamera");
			player.AddComponent<Camera>();
			Script(player, "UIViewport");
			new GameObject("NGUI2Camera").AddComponent<Camera>();
			// A tap on the stage tile selects it: its button message calls the tile's own handler. Its Battle button holds
			// the tries left (Num) and its word (Battle).
			var tile = (GameObject)Resources.Load("Prefabs/DropPage/BoutItem");
			if (tile.transform.childCount == 0)
				Script(Parts("Prefabs/DropPage/BoutItem", "Lock", "Photo", "Base", "Scenery", "Star1", "Star2", "Star3", "BoutNum", "BoutName", "Battle/Num", "Battle/Battle", "WipeOut"),
					"UIButtonMessage", "target", tile, "functionName", "ClickButtonEffect");
			// The GM window that testers give items with: GMBtn opens it, a tap on an item's toggle picks it, btnOK gives the
			// count typed in Input. Its buttons are named as its click handler's switch.
			GameObject gm = Make("GM", cam), window = Make("Window", gm);
			Script(gm, "GMSystem.GMManager", "input", Script(Make("Input", window), "UIInput"), "grid", Script(Make("Grid", window), "UIGrid"),
				"itemPrefab", GMItem(), "windowPanel", window, "btnOk", Make("btnOK", window), "btnClose", Make("btnReturn", window),
				"btnStart", Make("GMBtn", gm), "btnClear", Make("btnClear", window));
			Script(cam.transform.parent.gameObject, "SummonerSystemControl");
		}

		// The GM window's item row: its script's references to its parts, its toggle one of a group (one item is picked).
		static GameObject GMItem()
		{
			var item = (GameObject)Resources.Load("GMItem");
			if (item.transform.childCount == 0) Script(item, "GMSystem.ItemMgr", "toggle", Script(Make("toggle", item), "UIToggle", "group", 1));
			return item;
		}

		// The battle's panels are not here: a placeholder, with the parts that the code finds by a path from the top, the
		// actors' places, and BattleUIControl's inspector references. Battle, whose Start builds the battle, on the root.
		static void Battle()
		{
			GameObject cam = UiRoot();
			GameObject scene = Part("BattleScene", cam);
			Transform places = scene.transform.Find("ForegroundPanel/ActorPosition");
			for (int i = 1; i <= 5; i++)
			{
				places.Find("heroes/h" + i).localPosition = new Vector3(-100 * i, 0, 0);
				places.Find("enemies/e" + i).localPosition = new Vector3(100 * i, 0, 0);
			}
			places.Find("EndPostion").localPosition = new Vector3(600, 0, 0);
			places.Find("Track5Pos").localPosition = new Vector3(300, 0, 0);
			foreach (string part in new[] { "ForegroundPanel/CenterBottomPanel/heroIconParent", "ForegroundPanel/RightBottomPanel/animation", "BackgroundPanel/bg_Sprite" })
				scene.transform.Find(part);
			string fg = "ForegroundPanel/", top = fg + "LeftTopPanel/", auto = fg + "LeftBottomPanel/btn_autoAttack", fire = fg + "RightBottomPanel/btn_fire";
			Script(scene, "BattleUIControl", "_darkObject", Ref(scene, "DarkPanel", null), "_dark_bg", Ref(scene, "DarkPanel", "UISprite"),
				"_nextButton", Ref(scene, fg + "NextButtonPanel/btn_next", null), "_autoATKBtn", Ref(scene, auto, null), "_fireBtn", Ref(scene, fire, null),
				"_pauseBtn", Ref(scene, top + "btn_pause", null), "_firePanel", Ref(scene, fg + "RightBottomPanel", null),
				"_autoAtk_Effect", Ref(scene, auto + "/effect", null), "_fire_Effect", Ref(scene, fire + "/effect", null),
				"_foregroundPanel", Ref(scene, "ForegroundPanel", null), "_timeCounterLabel", Ref(scene, top + "TimeLabel", "UILabel"),
				"_goldNumberLabel", Ref(scene, top + "GoldLabel", "UILabel"), "_levelNumberLabel", Ref(scene, top + "LevelLabel", "UILabel"));
			Script(cam.transform.parent.gameObject, "BattleSystem.Battle");
			// Panels the battle loads, with the references whose names their click handlers test: the first battle's
			// dialogue steps on a tap on the panel itself, the defeat panel goes on by its GoOnBtn.
			var intro = (GameObject)Resources.Load("Prefabs/BattleScene/IntroducePanel");
			if (intro.transform.childCount == 0) Script(intro, "SpeakUIBaseControl", "_clickButton", intro);
			var fail = (GameObject)Resources.Load("Prefabs/BattleScene/SettlementFailPanel");
			if (fail.transform.childCount == 0) Script(fail, "BattleFailControl", "_goOnBtn", Ref(fail, "FramePanel/Frame/GoOnBtn", null));
		}

		// A prefab whose script takes its parts by the children's names (the stage tile, a hero on the result panel).
		static GameObject Parts(string path, params string[] names)
		{
			var prefab = (GameObject)Resources.Load(path);
			foreach (string name in names) prefab.transform.Find(name);
			return prefab;
		}

		// NGUI's root and camera, which every scene has.
		static GameObject UiRoot()
		{
			var root = new GameObject("UI Root") { layer = LayerMask.NameToLayer("NGUI") };
			Script(root, "UIRoot");
			GameObject cam = Make("Camera", root);
			cam.AddComponent<Camera>();
			Script(cam, "UICamera");
			return cam;
		}
		static GameObject Make(string path, GameObject parent)
		{
			foreach (string name in path.Split('/'))
			{
				Transform t = parent.transform.Find(name);
				GameObject g = t != null ? t.gameObject : new GameObject(name) { layer = parent.layer };
				g.transform.SetParent(parent.transform, false);
				parent = g;
			}
			return parent;
		}
		// A prefab instance whose prefab is not here: a placeholder, so lookups under it make its parts.
		static GameObject Part(string name, GameObject parent)
		{
			var g = (GameObject)Object.Instantiate(Resources.Load(name.Replace("(Clone)", "")));
			g.name = name;
			g.transform.SetParent(parent.transform, false);
			return g;
		}

		/// <summary>A part of a placeholder (made by the lookup), or the component named typeName on it.</summary>
		static object Ref(GameObject part, string path, string typeName)
		{
			GameObject g = part.transform.Find(path).gameObject;
			Type t = typeName == null ? null : ScriptType(typeName);
			return typeName == null ? g : t == null ? null : (object)g.GetComponent(t);
		}

		/// <summary>A script of the game, or a component of the engine, by name.</summary>
		internal static Type ScriptType(string name) { return Game.GetType(name) ?? typeof(Object).Assembly.GetType("UnityEngine." + name); }

		/// <summary>Adds the script named typeName and sets its inspector fields (name, value pairs).</summary>
		static Component Script(GameObject go, string typeName, params object[] fields)
		{
			Type t = ScriptType(typeName);
			if (t == null)
			{
				Console.Error.WriteLine("host: " + Application.loadedLevelName + ": script " + typeName + " is not in the build; '" + go.name + "' goes without it");
				return null;
			}
			Component c = go.AddComponent(t);
			for (int i = 0; c != null && i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
			return c;
		}
		static void Set(object target, string field, object value)
		{
			Type type = target as Type ?? target.GetType();
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if (f == null) continue;
				f.SetValue(f.IsStatic ? null : target, value is string && f.FieldType.IsEnum ? Enum.Parse(f.FieldType, (string)value) : value);
				return;
			}
			Console.Error.WriteLine("host: " + type.Name + " has no field " + field + "; not set");
		}

		/// <summary>Config's login address and port. Config's static fields read ChannelManager.Instance when first
		/// touched, so this runs once the Launch scene is awake and before the LogIn scene.</summary>
		public static void SetServer(string host, int port)
		{
			Type config = Game.GetType("Config");
			if (config == null) { Console.Error.WriteLine("host: Config is not in the build; server address not set"); return; }
			Set(config, "IP_Extranet_Login", host);
			Set(config, "Port_Login", port);
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			string server = "127.0.0.1:12001";
			for (int i = 0; i + 1 < args.Length; i++)
				switch (args[i])
				{
					case "--server": server = args[i + 1]; break;
					case "--channel": Scenes.Channel = args[i + 1]; break;
					case "--channel-id": Scenes.ChannelID = args[i + 1]; break;
					case "--mode": Scenes.GameMode = args[i + 1]; break;
					// A folder on this machine (read over file://) or a URL.
					case "--hot-update": Scenes.ResourcesIP = args[i + 1].Contains("://") ? args[i + 1] : "file://" + System.IO.Path.GetFullPath(args[i + 1]); break;
				}
			int colon = server.LastIndexOf(':');
			Scenes.Register();
			Application.LoadLevel("Launch");
			EngineHost.Frame();
			Scenes.SetServer(server.Substring(0, colon), int.Parse(server.Substring(colon + 1)));

			var lines = new BlockingCollection<string>();
			new Thread(() => { string l; while ((l = Console.In.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
			while (!EngineHost.QuitRequested)
			{
				string line;
				if (lines.TryTake(out line, (int)(EngineHost.FrameStep * 1000)))
				{
					try { if (!Command(line.Trim())) break; }
					catch (Exception e) { Console.WriteLine(line + ": " + e.Message); }
				}
				else if (lines.IsCompleted) break;
				else EngineHost.Frame();
			}
			Environment.Exit(0); // the game's network threads do not hold the process
			return 0;
		}

		/// <summary>Runs one command line; false on quit.</summary>
		public static bool Command(string line)
		{
			int sp = line.IndexOf(' ');
			string verb = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			GameObject go;
			switch (verb)
			{
				case "": return true;
				case "quit": return false;
				case "wait":
					// In real time, so that the server's replies arrive while the frames run.
					var clock = System.Diagnostics.Stopwatch.StartNew();
					int frames = (int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / EngineHost.FrameStep - 0.001);
					for (int i = 1; i <= frames && !EngineHost.QuitRequested; i++)
					{
						EngineHost.Frame();
						Thread.Sleep(Math.Max(0, (int)(i * EngineHost.FrameStep * 1000 - clock.ElapsedMilliseconds)));
					}
					return true;
				case "tree":
					foreach (Transform t in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) Tree(t, 0);
					return true;
				case "click":
					// click PATH; a path whose name ends in a space (the hub's "ExercisRoom ") goes in double quotes.
					if ((go = Find(rest.Trim('"'))) == null) return true;
					MethodInfo notify = Type("UICamera")?.GetMethod("Notify", new[] { typeof(GameObject), typeof(string), typeof(object) });
					if (notify != null) notify.Invoke(null, new object[] { go, "OnClick", null });
					else go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
					EngineHost.Frame(); // the frame the tap happens in
					return true;
				case "type":
					// type PATH TEXT; a path with spaces goes in double quotes.
					int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : rest.IndexOf(' ');
					string path = end < 0 ? rest : rest.Substring(0, end).Trim('"');
					Component input = (go = Find(path)) == null || Type("UIInput") == null ? null : go.GetComponent(Type("UIInput"));
					if (input != null) input.GetType().GetProperty("value").SetValue(input, end < 0 ? "" : rest.Substring(end + 1).Trim());
					else if (go != null) Console.WriteLine("no UIInput on " + path);
					EngineHost.Frame();
					return true;
				case "hold":
					// hold X Y: the pointer held down at that screen point (pixels from the bottom left) until release.
					float[] at = rest.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
					EngineHost.Hold(at[0], at[1]);
					EngineHost.Frame();
					return true;
				case "release":
					EngineHost.Release();
					EngineHost.Frame();
					return true;
				case "show":
					if ((go = Find(rest)) != null)
						foreach (Component label in Labels(go)) Console.WriteLine(label.name + ": " + Text(label));
					return true;
				default: Console.WriteLine("commands: click PATH | type PATH TEXT | hold X Y | release | wait SECONDS | show PATH | tree | quit"); return true;
			}
		}

		static Type Type(string name) { return Scenes.ScriptType(name); }
		static GameObject Find(string path)
		{
			GameObject go = path.Contains('#') ? Walk(Object.FindObjectsOfType<Transform>().OrderBy(t => t.parent != null), path.Split('/'), 0) : GameObject.Find(path);
			if (go == null) Console.WriteLine("no active object " + path);
			return go;
		}
		// A path whose segments may pick the n-th active object of a name, from 1: "Grid/Head(Clone)#2". The first segment is
		// looked for as GameObject.Find does (top-level objects first); a segment without a number takes the first match.
		static GameObject Walk(IEnumerable<Transform> candidates, string[] path, int i)
		{
			string name = path[i];
			int hash = name.LastIndexOf('#'), n;
			if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out n)) n = 0;
			else name = name.Substring(0, hash);
			List<Transform> named = candidates.Where(t => t != null && t.name == name && t.gameObject.activeInHierarchy).ToList();
			if (n > 0) named = named.Skip(n - 1).Take(1).ToList();
			foreach (Transform t in named)
			{
				if (i == path.Length - 1) return t.gameObject;
				// A plain name is looked up as Transform.Find does (a placeholder makes its part), a numbered one among the children.
				GameObject found = Walk(path[i + 1].Contains('#') ? t.Cast<Transform>() : new[] { t.Find(path[i + 1]) }, path, i + 1);
				if (found != null) return found;
			}
			return null;
		}
		static IEnumerable<Component> Labels(GameObject go)
		{
			Type label = Type("UILabel");
			return label == null ? new Component[0] : go.GetComponentsInChildren<Component>().Where(c => label.IsInstanceOfType(c));
		}
		static string Text(Component label) { return (string)label.GetType().GetProperty("text").GetValue(label); }
		static void Tree(Transform t, int depth)
		{
			if (!t.gameObject.activeSelf) return;
			Component label = Labels(t.gameObject).FirstOrDefault(c => c.gameObject == t.gameObject);
			Console.WriteLine(new string(' ', depth * 2) + t.name + (label != null ? " \"" + Text(label) + "\"" : ""));
			for (int i = 0; i < t.childCount; i++) Tree(t.GetChild(i), depth + 1);
		}
	}
}
