/*
 * These tests check the menu scene: which of its three screens it reopens on, the options overlay,
 * back and quit, unlocked level entries and the loading screen, each starting from saved
 * PlayerPrefs lines. The screen in view is told by the height of the Screens object: 0, 2.15 and
 * 4.85 for screens one to three.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuReopensOnTheSavedScreenWithTheSavedOptionsAndOnlyUnlockedEntries()
	{
		Start("currentScreen=3\naudioActive=1");
		Run("frames 1");
		Assert.Equal(4.85f, ScreensY, 3);
		// With audioActive=1 the listener's volume is 0, and an unset unlock reads as 1, so only
		// Level 1 has an entry.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
		Assert.NotNull(GameObject.Find("Level 1"));
		Assert.Null(GameObject.Find("Level 2"));
		Assert.Null(GameObject.Find("Area 2"));
	}

	[Fact]
	public void EntriesMoveTheScreensAndBackGoesUpToScreenOneThenQuits()
	{
		Start();
		Run("tap 312 540");
		Assert.Equal(2.15f, ScreensY, 3);
		Run("tap 636 540");
		Assert.Equal(4.85f, ScreensY, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("currentScreen"));
		Run("back");
		Assert.Equal(2.15f, ScreensY, 3);
		Run("back");
		Assert.Equal(0, ScreensY, 3);
		Assert.False(Host.Quit);
		Run("back");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void QuitEntryQuits()
	{
		Start("currentScreen=1");
		Run("tap 1608 540");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void OptionsOverlaySavesTheThrowStartAndAudioAndShowsTheBannerWhileOpen()
	{
		Start("currentScreen=1");
		Run("tap 960 540", "frames 1");
		Assert.True(Shows("Throw Starts") && Shows("ad banner"));
		Run("tap 312 540");
		Assert.Equal(0, ScreensY, 3);
		Run("tap 1300 410", "tap 1300 610");
		Assert.Equal(1, PlayerPrefs.GetInt("staticPos"));
		Run("tap 1130 570");
		Assert.Equal((1, 0f), (PlayerPrefs.GetInt("audioActive"), AudioListener.volume));
		Run("tap 1130 570");
		Assert.Equal((0, 1f), (PlayerPrefs.GetInt("audioActive"), AudioListener.volume));
		Run("tap 960 830", "frames 1");
		Assert.False(Shows("Throw Starts") || Shows("ad banner"));
		Run("tap 960 540", "back", "frames 1");
		Assert.False(Shows("Throw Starts"));
	}

	[Fact]
	public void UnlockedLevelIsSavedAndLoadsItsSceneUnderTheLoadingScreen()
	{
		Start("currentScreen=3\nunlock=5");
		// The level loads on the touch itself and the loading screen stays up until the finger
		// lifts; level 3 is saved and scene 2 loads.
		Run("touch began 960 540");
		Assert.True(Shows("loadingBackground"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal("scene 2 loaded", Host.Lines.Last());
		Run("touch ended 960 540");
		Assert.False(Shows("loadingBackground"));
	}

	[Fact]
	public void OneLoadingScreenLivesOnAcrossScenes()
	{
		Start();
		var loading = GameObject.Find("LoadingBackground");
		ToLevel1();
		// The LoadingBackground found in the menu is the only one in play once the level has
		// loaded.
		Assert.Equal(new[] { loading }, Host.InPlay.Where(g => g.name == "LoadingBackground"));
	}
}
