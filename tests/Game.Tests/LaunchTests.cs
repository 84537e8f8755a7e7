using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class LaunchTests
	{
		[Fact]
		public void LaunchSceneShowsTheLogosThenLoadsLogIn()
		{
			EngineHost.Reset();
			Host.Scenes.Register();
			Application.LoadLevel("Launch");
			EngineHost.Frame();
			Assert.Equal("Launch", Application.loadedLevelName);
			// Stops as soon as LogIn is loaded, before its scripts start the network.
			for (int i = 0; i < 150 && Application.loadedLevelName == "Launch"; i++) EngineHost.Frame();
			Assert.Equal("LogIn", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("ChannelManager"));
		}
	}
}
