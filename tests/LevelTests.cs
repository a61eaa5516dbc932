/*
 * These tests play levels through Play's command runner and check what a level sets up and what
 * its pause, options, tutorial and finish screens do. They read output lines, drawn texts,
 * PlayerPrefs and the camera's LevelAction and SwipeDetector. Starting with info=1 skips the level
 * 1 tutorial, which the fourth test shows on a fresh start.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsWithItsAmmoItsTouristGroupTheHudAndMusicKeptUntilTheMenu()
	{
		Start("info=1");
		ToLevel1();
		Assert.Contains("scene 1 loaded", Host.Lines);
		// Level 1 starts with five of type 0, two of type 1 and one each of the other three types.
		Assert.Equal(new[] { 5, 2, 1, 1, 1 }, Level.poopVars);
		Assert.Equal((0, 5), (Swipe.activePoop, Swipe.turds[1]));
		Assert.Equal(new[] { "Tourists2" }, Enumerable.Range(1, 5).Select(i => "Tourists" + i).Where(n => GameObject.Find(n) != null));
		Assert.True(Shows("Tourists: 0/3") && Shows("X5") && Shows("X2"));
		// Pause, then Retry: the level scene loads again and the swing sound is still heard only
		// once, as levelMusic lives on; Menu from the pause screen removes it.
		Run("tap 1840 80", "tap 960 510", "frames 1");
		Assert.Contains("scene 2 loaded", Host.Lines);
		Assert.Single(Host.Lines, "sound swing (volume 1)");
		Assert.NotNull(GameObject.Find("levelMusic"));
		Run("tap 1840 80", "tap 960 830", "frames 1");
		Assert.Null(GameObject.Find("levelMusic"));
	}

	[Fact]
	public void PauseStopsPlayAndOffersUnpauseRetryAndMenuWithTheBannerUp()
	{
		Start("info=1");
		ToLevel1();
		Run("tap 1840 80", "frames 1");
		Assert.True(Swipe.paused && Shows("Unpause") && Shows("ad banner"));
		Run("tap 960 350", "frames 1");
		Assert.False(Swipe.paused || Shows("Unpause") || Shows("ad banner"));
		Run("back", "tap 960 830");
		Assert.Equal(new[] { "ad: interstitial", "scene 0 loaded" }, Host.Lines.TakeLast(2));
	}

	[Fact]
	public void ThrowStartPickedInTheLevelOptionsAppliesAtOnce()
	{
		Start("info=1");
		ToLevel1();
		Run("tap 1840 80", "tap 960 670", "tap 1300 410", "tap 1300 610");
		Assert.Equal((1, 1), (Swipe.staticPos, PlayerPrefs.GetInt("staticPos")));
		Run("tap 960 830", "frames 1");
		Assert.True(Shows("Unpause"));
		// Back closes options as the Back button does, back to the pause screen.
		Run("tap 960 670", "back", "frames 1");
		Assert.True(Shows("Unpause") && Swipe.paused);
		Run("tap 960 350", "frames 1");
		Assert.True(Shows("pointer"));
	}

	[Fact]
	public void TutorialShowsOnceAndRankUpComesBeforeTheFinishOfLevel24()
	{
		Start();
		ToLevel1();
		Run("frames 1");
		Assert.True(Shows("INFO") && Swipe.paused);
		Run("tap 955 784", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("info"));
		Assert.False(Shows("INFO") || Swipe.paused);
		Run("tap 1840 80", "tap 960 510", "frames 1");
		Assert.False(Shows("INFO"));

		PlayerPrefs.SetInt("level", 24);
		PlayerPrefs.SetInt("info", 7);
		Application.LoadLevel(6);
		Run("frames 2");
		// Every tourist is downed at once to reach level 24's target.
		foreach (var tourist in Host.InPlay.Where(g => g.CompareTag("Tourist")).ToList()) tourist.SendMessage("OnDamage");
		Run("frames 80");
		// After 80 frames, which is 1.6 s, RANK UP! is up and the finish waits behind it until the
		// tap.
		Assert.True(Shows("RANK UP!") && !Shows("Flinging Complete!"));
		Run("tap 955 784", "frames 1");
		Assert.True(Shows("Flinging Complete!"));
	}
}
