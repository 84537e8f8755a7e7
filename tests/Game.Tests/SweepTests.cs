using GameData;
using lolprotocol;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The bag's chests and the hub's functions, as a player past the tutorial opens them.</summary>
	[Collection("Engine")]
	public class SweepTests : StandInPlayerTests
	{
		static void Click(string path) { Host.Program.Command("click " + path); }

		// Bag: a keyed chest with no key asks to buy the key; the prompt's Ok, which its script finds from the top, opens the shop at the key.
		[Fact]
		public void AChestWithoutItsKeyOffersTheKeyInTheShop()
		{
			Connect();
			Give(1400011, 1);
			gm.PropInfo.PropList.Add(new PBUserPropList { ID = 1400011, Number = 1 });
			GameObject anchor = new GameObject("Anchor");
			anchor.transform.parent = GameObject.Find("UI Root/Camera").transform;
			new GameObject("UIPanel").transform.parent = anchor.transform;
			GameTool.Tool.LoadPrefab("Prefabs/PropPage/PropPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<PropPageControl>().mainObject = new GameObject("HeroPanel");
			EngineHost.RunSeconds(1);
			Click("1400011/Use");
			EngineHost.Frame();
			Click("BotttomPanel/Ok");
			EngineHost.Frame();

			Assert.Equal(1400012, GameObject.Find("ShopPanel(Clone)").GetComponent<ShopPageControl>().buyPropid);
		}

		// Skills: the base tab of a player with no base skill shows its prompt on the page's BGPanel, which it finds from the top.
		[Fact]
		public void NoBaseSkillIsPromptedOnTheSkillPage()
		{
			Connect();
			gm.LocalSkill = Table<PBSkill>("PBSkill");
			GameTool.Tool.LoadPrefab("Prefabs/SkillSystem/SkillPanel", GameObject.Find("UI Root/Camera").transform).GetComponent<SkillPageControl>().mainObject = new GameObject("HeroPanel(Clone)");
			EngineHost.Frame();
			Click("SkillPanel(Clone)/FramePanel/Frame/BaseSkill");

			Assert.Equal("SkillPanel(Clone)", GameObject.Find("ErrorPrompt(Clone)").transform.parent.parent.name);
		}

		// Heroes: the advance frame, not open yet, says so on its BGPanel, which it finds from the top.
		[Fact]
		public void AdvanceNotOpenIsPromptedOnItsFrame()
		{
			Connect();
			GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/AdvanceFramePanel", "AdvanceFramePanel");
			EngineHost.Frame();
			Click("AdvanceFramePanel/FramePanel/AdvanceFrame/Advance");

			Assert.Equal("AdvanceFramePanel", GameObject.Find("ErrorPrompt(Clone)").transform.parent.parent.name);
		}
	}
}
