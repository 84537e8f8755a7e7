using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The start: the host's scenes run by the engine stand-in, and its commands on the login page.</summary>
	[Collection("Engine")]
	public class LaunchTests
	{
		static void Launch()
		{
			EngineHost.Reset();
			Host.Scenes.Register();
			Application.LoadLevel("Launch");
			EngineHost.Frame();
		}

		[Fact]
		public void LaunchSceneShowsTheLogosThenLoadsLogIn()
		{
			Launch();
			Assert.Equal("Launch", Application.loadedLevelName);
			// Stops as soon as LogIn is loaded, before its scripts start the network.
			for (int i = 0; i < 150 && Application.loadedLevelName == "Launch"; i++) EngineHost.Frame();
			Assert.Equal("LogIn", Application.loadedLevelName);
		}

		[Fact]
		public void TypedShortAccountShowsTheLengthPrompt()
		{
			Launch();
			Host.Scenes.SetServer("127.0.0.1", 1);
			EngineHost.RunSeconds(2);
			TextWriter old = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Host.Program.Command("type LogInPanel(Clone)/FramePanel/Frame1/IdInput abc");
				Host.Program.Command("click LogInPanel(Clone)/FramePanel/Frame1/LogInButton");
				Host.Program.Command("show ErrorPrompt(Clone)");
			}
			finally { Console.SetOut(old); }
			Assert.Contains("ErrorPrompt(Clone): 账号长度必须不小于7", output.ToString());
		}
	}
}
