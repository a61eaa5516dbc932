/*
 * These tests play level 1 with swipes and taps and check throwing, ammo counts, hits, misses,
 * tourists' walking, the finish, failure and random sounds. InLevel1 starts with the tutorial
 * marked seen and runs one frame; Fling is the basic throw, and Count and Sounds count objects in
 * play and sound lines of output.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class PlayTests : Play
{
	/// <summary>Level 1 with its tutorial already seen.</summary>
	void InLevel1(string savedPrefs = "")
	{
		Start("info=1\n" + savedPrefs);
		ToLevel1();
		Run("frames 1");
	}

	/// <summary>An upward swipe of 400 pixels in 0.1 s from (x, 1000); from x 960 it hits the middle tourist.</summary>
	static void Fling(int x, int frames = 60) => Run($"touch began {x} 1000", "frames 4", $"touch ended {x} 600", $"frames {frames}");

	static int Count(string name) => Host.InPlay.Count(g => g.name == name);

	/// <summary>
	/// AudioSource.Play writes each sound as a "sound name (volume v)" line, so this counts plays
	/// of clips whose names start with prefix.
	/// </summary>
	static int Sounds(string prefix) => Host.Lines.Count(l => l.StartsWith("sound " + prefix));

	[Fact]
	public void UpwardSwipeThrowsTheSelectedTypeFromTheFingerOrTheCentre()
	{
		InLevel1();
		Fling(1363, 0);
		Assert.Equal(1, Count("Poop(Clone)"));
		// The throw point follows the finger: 1363 / 1920 is about 0.710, less 0.5 gives 0.210,
		// and 0.8 times that gives about 0.168.
		Assert.Equal(0.8f * (1363f / 1920 - 0.5f), Swipe.throwPoint.position.x, 4);
		// The ammo of type 0 and turds[1] both fall from 5 to 4.
		Assert.Equal((4, 4), (Swipe.turds[1], Level.poopVars[0]));
		Run("frames 1");
		Assert.True(Shows("X4") && !Shows("pointer"));
		// A finger moves on its way up: the moved samples keep the swipe.
		Run("touch began 960 1000", "frames 1", "touch moved 960 800", "frames 1", "touch ended 960 600");
		Assert.Equal(3, Swipe.turds[1]);

		InLevel1("staticPos=1");
		// With staticPos=1 the throw starts from x 0 whatever the finger does, and the pointer
		// stays shown.
		Fling(1363, 1);
		Assert.Equal((0f, 4), (Swipe.throwPoint.position.x, Swipe.turds[1]));
		Assert.True(Shows("pointer"));
	}

	[Fact]
	public void ShortWeakOrDownwardSwipesThrowNothing()
	{
		// A swipe slower than 2 s is also too weak on this screen.
		InLevel1();
		// Thirty pixels up in four frames, then a hundred in nine, then a downward swipe: ammo
		// stays at 5 and no Poop is made.
		Run("touch began 960 1000", "frames 4", "touch ended 960 970", "frames 5");
		Run("touch began 960 1000", "frames 9", "touch ended 960 900", "frames 5");
		Run("touch began 960 600", "frames 4", "touch ended 960 1000", "frames 5");
		Assert.Equal((5, 0), (Swipe.turds[1], Count("Poop(Clone)")));
	}

	[Fact]
	public void SpreaderThrowsThreePiecesAndDiarrheaThreeStreamsThenSevenPieces()
	{
		InLevel1();
		Run("tap 60 480");
		Fling(960, 0);
		Assert.Equal((3, 0), (Count("Spreader(Clone)"), Swipe.spreaders[1]));
		Run("tap 60 480", "frames 60");
		Fling(960, 0);
		Assert.Equal((3, 0, 0), (Count("DiarrheaStream(Clone)"), Count("Diarrhea(Clone)"), Swipe.diarrheas[1]));
		Run("frames 10");
		Assert.Equal(7, Count("Diarrhea(Clone)"));
	}

	[Fact]
	public void TappingAnIconSelectsItsTypeAndAnEmptyTypeGivesWayToOneWithAmmo()
	{
		InLevel1();
		Run("tap 60 260");
		Assert.Equal((1, 1), (Level.activePoop, Swipe.activePoop));
		Fling(300, 40);
		Fling(300, 40);
		// Type 1 starts with two, so two throws empty it and the selection moves to a type that
		// still has ammo.
		Assert.Equal(0, Level.poopVars[1]);
		Assert.NotEqual(1, Swipe.activePoop);
		Assert.True(Level.poopVars[Swipe.activePoop] > 0);
	}

	[Fact]
	public void HitTouristYellsScoresAndGoesAndAMissLeavesASmearOnTheGround()
	{
		InLevel1();
		Fling(960);
		Assert.Equal(1, Level.score);
		Assert.Equal(2, Count("Tourist"));
		Assert.Equal((1, 1), (Sounds("splat"), Host.Lines.Count(l => l.Contains("Yell-"))));
		Fling(250);
		var smear = Host.InPlay.Single(g => g.name == "Smear(Clone)");
		Assert.Equal("Ground", smear.transform.parent.name);
		Assert.Equal(0, Count("Poop(Clone)"));
	}

	[Fact]
	public void BombSplashDownsTheTouristsAround()
	{
		InLevel1();
		Run("tap 60 370");
		Fling(1152);
		Assert.Equal(1, Count("BigSmear(Clone)"));
		// One bomb downs two of the three tourists, so the score is 2 and one tourist is left.
		Assert.Equal((1, 2, 1), (Sounds("bomb1"), Level.score, Count("Tourist")));
	}

	[Fact]
	public void DiarrheaSloshesAndStaysOneSecondAfterLanding()
	{
		InLevel1();
		Run("tap 60 590");
		Fling(250, 0);
		GameObject landed = null;
		for (var i = 0; i < 200 && landed == null; i++)
		{
			Run("frames 1");
			// The loop waits up to 200 frames, which is 4 s, for a piece to come down below y
			// 0.05.
			landed = Host.InPlay.FirstOrDefault(g => g.name == "Diarrhea(Clone)" && g.transform.position.y < 0.05f);
		}
		Assert.Equal(7, Sounds("slosh"));
		Run("frames 45");
		// After 45 frames (0.9 s) the landed piece is still there; 10 more frames make 1.1 s and
		// it is gone.
		Assert.True(landed);
		Run("frames 10");
		Assert.False(landed);
	}

	[Fact]
	public void TouristsWanderStopOnABumpAndStandStillWhilePaused()
	{
		InLevel1();
		var tourists = Host.InPlay.Where(g => g.name == "Tourist").Select(g => g.transform).ToList();
		var start = tourists.Select(t => (t.position, t.eulerAngles.y)).ToList();
		Run("frames 600");
		Assert.Contains(tourists, t => !Equals(t.position, start[tourists.IndexOf(t)].position));
		Assert.Contains(tourists, t => t.eulerAngles.y != start[tourists.IndexOf(t)].y);

		// Back pauses the level, and 300 frames later no tourist has moved; the second Back
		// unpauses it.
		Run("back");
		var paused = tourists.Select(t => t.position).ToList();
		Run("frames 300");
		Assert.Equal(paused, tourists.Select(t => t.position));

		Run("back");
		var (walker, wall) = (tourists[1], GameObject.Find("collider").transform);
		// The wall is set 0.8 up and 0.8 towards -z of the walker, which is then turned and made
		// to walk; after 100 frames the z gap has closed to between 0.75 and 0.754 and no further,
		// and lifting the wall clear does not start the walker again.
		walker.eulerAngles = new Vector3(270, 180, 0);
		wall.position = walker.position + new Vector3(0, 0.8f, -0.8f);
		walker.SendMessage("SetWalkVars");
		Run("frames 100");
		Assert.InRange(walker.position.z - wall.position.z, 0.75f, 0.754f);
		wall.position += new Vector3(0, 50, 0);
		var stopped = walker.position;
		Run("frames 20");
		Assert.Equal(stopped, walker.position);
	}

	static void DownAll()
	{
		foreach (var tourist in Host.InPlay.Where(g => g.name == "Tourist").ToList()) tourist.SendMessage("OnDamage");
	}

	[Fact]
	public void ReachingTheTargetFinishesAfterTheDelayUnlocksAndNextLevelLoadsIt()
	{
		InLevel1();
		DownAll();
		// The finish comes between 20 and 30 frames after the last tourist falls, which is 0.4 to
		// 0.6 s.
		Run("frames 20");
		Assert.False(Shows("Flinging Complete!"));
		Run("frames 10");
		Assert.True(Shows("Flinging Complete!") && Shows("ad banner"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlock"));
		Run("tap 960 350");
		Assert.Equal((2, "scene 2 loaded"), (PlayerPrefs.GetInt("level"), Host.Lines.Last()));
	}

	[Fact]
	public void NextLevelAfterLevel24GoesBackToTheMenusSecondScreen()
	{
		// PlayerPrefs.Open keeps the last line for a key, so info=8 replaces the info=1 that
		// InLevel1 puts first.
		InLevel1("info=8");
		PlayerPrefs.SetInt("level", 24);
		Application.LoadLevel(6);
		Run("frames 2");
		DownAll();
		Run("frames 80", "tap 960 350", "frames 1");
		Assert.Equal(new[] { "ad: interstitial", "scene 0 loaded" }, Host.Lines.TakeLast(2));
		Assert.Equal(2.15f, ScreensY, 3);
	}

	[Fact]
	public void LastProjectileLandingShortFailsTheLevelAndRetryOrBackLeaveIt()
	{
		InLevel1();
		// Level 1's ammo is 5 + 2 + 1 + 1 + 1 = 10, so ten misses use all of it.
		for (var i = 0; i < 10; i++) Fling(250, 40);
		Run("frames 60");
		Assert.True(Shows($"Mission Failed: {Level.score}/3 hit") && !Shows("Next Level"));
		Run("tap 960 510");
		Assert.Equal("scene 2 loaded", Host.Lines.Last());
		Run("frames 1");
		for (var i = 0; i < 10; i++) Fling(250, 40);
		Run("frames 60", "back");
		Assert.Equal("scene 0 loaded", Host.Lines.Last());
	}

	[Fact]
	public void AFartSoundPlaysNowAndThenInPlay()
	{
		InLevel1();
		// The loop tries up to 100 runs of 100 frames, 200 s of play, for a fart sound.
		for (var i = 0; i < 100 && Sounds("fart-") == 0; i++) Run("frames 100");
		Assert.Matches("^sound fart-[0-9] ", Host.Lines.First(l => l.Contains("fart")));
	}
}
