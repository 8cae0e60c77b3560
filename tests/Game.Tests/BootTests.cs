/*
 * Drives the boot scene from a fresh data folder and checks two things: the channel the SDK
 * reports and the one-second hand-off to UIMain, and that Globe.loadScene goes through the
 * "loading" scene, whose progress bar fills, before it reaches the target level.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BootTests
	{
		[Fact]
		public void J1_TheBootSceneAsksTheChannelAndLoadsTheMainMenuAfterASecond()
		{
			Game.Fresh();
			// Set to 0 first, so a 2 can only come from the boot scene's query.
			GamePid.gamePid = 0;
			Scenes.Start();
			PlayerLoop.LoadScene("Loading1");
			Assert.Equal(2, GamePid.gamePid);
			Player.Wait(0.9f);
			Assert.Equal("Loading1", Application.loadedLevelName);
			Player.Wait(0.2f);
			Assert.Equal("UIMain", Application.loadedLevelName);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J2_LoadSceneGoesThroughTheLoadingScreenToTheTarget()
		{
			Game.Fresh();
			GameData.inst().DataClear();
			Scenes.Start();
			PlayerLoop.LoadScene("Loading1");
			Globe.loadScene("leve_1");
			PlayerLoop.Frame();
			Assert.Equal("loading", Application.loadedLevelName);
			Player.Wait(0.5f);
			Assert.True(Scene.Get<UISprite>("UI Root/Camera/Panel/jindutiao").fillAmount > 0);
			Player.Wait(0.6f);
			Assert.Equal("leve_1", Application.loadedLevelName);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
