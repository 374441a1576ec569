/*
 * Drives whole game flows through the Play helpers and checks what each one leaves behind. Every
 * test calls Start to load a scene. It then advances the game with typed commands through Do, such
 * as wait, hit, drag, tilt and puck, and presses GUI buttons with Tap. Results are read back by
 * object name through Find, At, Look, Shown and Part, and printed output through Heard. Heard also
 * empties the buffer, so a bare Heard() call throws away everything printed before it.
 * SinglePlayer and TwoPlayers wrap the menu waits and taps that start a match, so most match tests
 * call one of them right after Start(0).
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in shared/jobs.md, played from a fresh install.
/// </summary>
public class JobTests : Play {

	[Fact]
	public void IntroPlaysTheMovieThenFadesTheOverlay () {
		// The first checks run before any wait, so the movie line and the inactive orbit camera
		// describe the state straight after loading.
		Start (0);
		Assert.Contains ("movie: Final.mp4", Heard ());
		Assert.False (Find ("Rotating Camera").activeSelf);
		// After 0.1 s the orbit camera is on and one black overlay is drawn. Its alpha is checked
		// within a narrow band, not for an exact value.
		Do ("wait 0.1");
		Assert.True (Find ("Rotating Camera").activeSelf);
		// Assert.Single fails if more than one texture is on GUI.drawn, so nothing else may be
		// drawn yet.
		var drawn = Assert.Single (GUI.drawn);
		Assert.Equal ("blackTexture", drawn.texture.name);
		Assert.InRange (drawn.color.a, 0.27f, 0.29f);
		// At 1.4 s in total the Intro clip is still enabled, and by 1.6 s it is off and nothing is
		// drawn. The two waits bracket the end of the fade.
		Do ("wait 1.3");
		Assert.True (Part<VideoClip> ("Intro").enabled);
		Do ("wait 0.2");
		Assert.False (Part<VideoClip> ("Intro").enabled);
		Assert.Empty (GUI.drawn);
	}

	[Fact]
	public void TitleStepsEveryQuarterSecondWhileTheMenuCameraOrbits () {
		Start (0);
		Do ("wait 0.1");
		Vector3 first = At ("Rotating Camera");
		List<string> shown = new List<string> ();
		List<int> frames = new List<int> ();
		// Seventy steps of 0.0167 s cover about 1.17 s, which is enough for three title changes.
		// Each change is recorded with the frame where it first showed.
		for (int frame = 0; frame < 70; frame++) {
			string before = Look ("title");
			Do ("wait 0.0167");
			if (Look ("title") != before) {
				shown.Add (Look ("title"));
				frames.Add (frame);
			}
		}
		Assert.Equal (new[] { "title1", "title2", "title0" }, shown);
		// A gap of 16 frames is 16 × 0.0167 ≈ 0.27 s, which matches a quarter-second step to
		// within frame rounding.
		Assert.Equal (new[] { 16, 16 }, new[] { frames[1] - frames[0], frames[2] - frames[1] });
		Assert.NotEqual (first, At ("Rotating Camera"));
		// The squared distances to the Table are compared to four decimals, so the camera has
		// moved but stayed at the same radius.
		Assert.Equal ((first - At ("Table")).sqrMagnitude, (At ("Rotating Camera") - At ("Table")).sqrMagnitude, 4);
	}

	[Fact]
	public void SinglePlayerStartsAMatchAgainstTheCpuInTheSavedLook () {
		Start (0);
		// The prefs are set after Start but before the tap, and the values 1, 3 and 1 show up
		// below as tables1, pucks3 and paddles1.
		PlayerPrefs.SetInt ("table", 1);
		PlayerPrefs.SetInt ("puck", 3);
		PlayerPrefs.SetInt ("paddle", 1);
		SinglePlayer ();
		Assert.False (Find ("menuGUI").activeSelf);
		Assert.True (Find ("Main Camera").activeSelf);
		Assert.False (Find ("Rotating Camera").activeSelf);
		Assert.True (Shown ("Computer_GOAL"));
		Assert.True (Shown ("cpuScore"));
		Assert.False (Shown ("player2Score"));
		Assert.True (Part<NewCpuAI> ("Players_2").enabled);
		Assert.True (Part<PaddleTouch> ("Players").enabled);
		Assert.False (Part<PaddleTouch> ("Players_2").enabled);
		Assert.Equal (new[] { "tables1", "pucks3", "paddles1" }, new[] { Look ("Table"), Look ("Puck"), Look ("Players") });
		// A single-player match runs at a time scale of 0.6, while two players run at 0.85.
		Assert.Equal (0.6f, Time.timeScale);
	}

	[Fact]
	public void TwoPlayersPickTheirPaddlesInTurnThenPlay () {
		Start (0);
		// Each menu test waits two seconds after Start before its first Tap, as SinglePlayer and
		// TwoPlayers also do.
		Do ("wait 2");
		Tap ("twoPlayer");
		Assert.False (Find ("singlePlayer").activeSelf);
		Assert.True (Shown ("paddleOne"));
		Assert.Equal ("playerOneText", Look ("player"));
		// Picking paddleTwo saves "one" as 1, and paddleThree later saves "two" as 2, so the saved
		// index is one less than the button's number.
		Tap ("paddleTwo");
		Tap ("OK");
		Assert.Equal (1, PlayerPrefs.GetInt ("one"));
		Assert.Equal ("playerTwoText", Look ("player"));
		Assert.Equal (new[] { 0.575f, 0.383f }, new[] { At ("paddleOne").x, At ("paddleThree").x });
		Tap ("paddleThree");
		Tap ("OK");
		Assert.Equal (2, PlayerPrefs.GetInt ("two"));
		Assert.False (Find ("menuGUI").activeSelf);
		Assert.True (Find ("Main Camera").activeSelf);
		Assert.False (Find ("Rotating Camera").activeSelf);
		Assert.True (Part<PaddleTouch> ("Players").enabled);
		Assert.True (Part<PaddleTouch> ("Players_2").enabled);
		Assert.True (Part<Player_TwoLimitation> ("Players_2").enabled);
		Assert.False (Part<NewCpuAI> ("Players_2").enabled);
		Assert.True (Shown ("player2Score"));
		Assert.False (Shown ("cpuScore"));
		Assert.Equal (new[] { "paddles1", "paddles2" }, new[] { Look ("Players"), Look ("Players_2") });
		Assert.Equal (0.85f, Time.timeScale);
	}

	[Fact]
	public void MenuLinksOpenSettingsAboutAndTheStore () {
		// Each tuple holds a button, the scene index it loads and an object that must exist there.
		// Start(0) runs again for each tuple, so every tap begins from the menu.
		foreach (var link in new[] { ("settings", 1, "Settings"), ("about", 2, "about") }) {
			Start (0);
			Do ("wait 2");
			Tap (link.Item1);
			Assert.Equal (link.Item2, Application.loadedLevel);
			Assert.NotNull (Find (link.Item3));
		}
		Start (0);
		Do ("wait 2");
		// moreApps stays in scene 0 and only prints an open line.
		Tap ("moreApps");
		Assert.Contains ("open: itms-apps://itunes.com/apps/exampledeveloper", Heard ());
	}

	[Fact]
	public void FingersDragThePaddlesWithinTheirHalves () {
		Start (0);
		SinglePlayer ();
		float x = At ("Players").x;
		// The finger starts at the paddle's screen position and moves 40 pixels in y. The paddle's
		// world x must grow by between 0.06 and 0.1.
		Drag ("Players", 0, 40);
		Assert.InRange (At ("Players").x, x + 0.06f, x + 0.1f);
		Do ("hit Puck Players");
		Rigidbody puck = Part<Rigidbody> ("Puck");
		Assert.True (puck.velocity.x > 0 && puck.velocity.z == 0, "pushed " + puck.velocity);
		// A 300-pixel drag overshoots, so the paddle stops at a fixed x, checked exactly.
		Drag ("Players", 0, 300);
		Assert.Equal (-0.1382691f, At ("Players").x);
		Vector3 held = At ("Players");
		// This drag starts at screen point (20, 300), away from the paddle, and leaves the paddle
		// where it was.
		Do ("drag 20 300 20 350");
		Assert.Equal (held, At ("Players"));

		Start (0);
		TwoPlayers ();
		// The second paddle, dragged the other way, stops at its own fixed x.
		Drag ("Players_2", 0, -300);
		Assert.Equal (0.005852848f, At ("Players_2").x);
	}

	[Fact]
	public void CpuChasesThePuckInItsHalfAndRestsWhenItIsDeepInTheOther () {
		Start (0);
		SinglePlayer ();
		Do ("puck 0 -0.15");
		float gap = (At ("Players_2") - At ("Puck")).sqrMagnitude;
		Do ("wait 0.5");
		// A quarter of the squared gap is half the distance, so the CPU must close at least half
		// of the gap within 0.5 s.
		Assert.True ((At ("Players_2") - At ("Puck")).sqrMagnitude < gap / 4);
		Do ("puck -0.4 0", "wait 5");
		// With the puck at -0.4, the CPU paddle must settle within 0.005 of one fixed rest spot.
		Near (new Vector3 (0.165194f, 0.24f, -0.0002382249f), At ("Players_2"), 0.005f);
		Do ("puck 0.32 0.22", "wait 1");
		// The bounds allow 0.02 of slack past each of the given coordinates.
		Assert.InRange (At ("Players_2").x, 0.2f, 0.2872969f + 0.02f);
		Assert.InRange (At ("Players_2").z, 0.1f, 0.2093817f + 0.02f);
		Do ("hit Players_2 LeftWall");
		Assert.False (Part<Rigidbody> ("Players_2").isKinematic);
	}

	[Fact]
	public void PuckSoundsEachHitAndGoesToTheSpotOfABoundary () {
		Start (0);
		SinglePlayer ();
		// This call clears earlier output, so each Contains check sees only the hits made after
		// it.
		Heard ();
		Do ("hit Puck Players_2");
		Assert.Contains ("sound: Puck_Pad", Heard ());
		Assert.False (Part<Rigidbody> ("Players_2").isKinematic);
		Do ("hit Puck LeftWall");
		Assert.Contains ("sound: Puck_Wall", Heard ());
		Do ("hit Puck pgoal");
		Assert.Contains ("sound: Puck_Goal", Heard ());
		// Each boundary name maps to where the puck must be after touching it. The four spots
		// share one height and use two x and two z values.
		var spots = new Dictionary<string, Vector3> {
			{ "LeftBoundary", new Vector3 (-0.470404f, 0.2231879f, 0.2010011f) },
			{ "RightBoundary", new Vector3 (-0.470404f, 0.2231879f, -0.1768564f) },
			{ "cpul", new Vector3 (0.1950718f, 0.2231879f, 0.202805f) },
			{ "cpur", new Vector3 (0.1950718f, 0.2231879f, -0.1768564f) } };
		foreach (var spot in spots) {
			Do ("hit Puck " + spot.Key);
			Near (spot.Value, At ("Puck"));
		}
	}

	[Fact]
	public void GoalsCountToSevenWhenTheMatchEnds () {
		Start (0);
		SinglePlayer ();
		Heard ();
		// cgoal raises Player_Goal and pgoal raises Computer_GOAL.
		Do ("hit Puck cgoal");
		Assert.Equal ("1", Look ("Player_Goal"));
		Assert.True (Shown ("Goal_texture"));
		Assert.Contains ("sound: goalSound", Heard ());
		Drag ("Players", 0, 40);
		Do ("wait 3.5");
		Assert.False (Shown ("Goal_texture"));
		// After 3.5 s the banner is gone and the paddle and puck sit at fixed positions, even
		// though the paddle was dragged while the banner showed.
		Near (new Vector3 (-0.3989713f, 0.24f, -0.005896036f), At ("Players"));
		Near (new Vector3 (0.0346303f, 0.2231879f, 0.01265764f), At ("Puck"));
		// Every goal is followed by 3.5 s so that the banner clears, because a goal scored while
		// it shows is not counted.
		for (int goal = 1; goal < 7; goal++) {
			Do ("hit Puck pgoal");
			Assert.Equal (goal.ToString (), Look ("Computer_GOAL"));
			Do ("wait 3.5");
		}
		Heard ();
		// The seventh CPU goal ends the match: loseSound prints twice, winSound never prints, and
		// both paddles stop.
		Do ("hit Puck pgoal");
		string heard = Heard ();
		Assert.Equal (2, Regex.Matches (heard, "sound: loseSound").Count);
		Assert.DoesNotContain ("winSound", heard);
		Assert.True (Shown ("loose"));
		Assert.True (Shown ("quit"));
		Assert.False (Part<PaddleTouch> ("Players").enabled);
		Assert.False (Part<NewCpuAI> ("Players_2").enabled);
		Do ("hit Puck cgoal", "wait 3.5");
		// Player_Goal stays at its earlier 1, so a goal after the match ends is not counted.
		Assert.Equal ("1", Look ("Player_Goal"));
		Do ("wait 3.5");
		Assert.False (Shown ("loose"));
		Assert.False (Part<Light> ("light2").enabled);
		Tap ("quit");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown ("singlePlayer"));
		Assert.DoesNotContain ("movie", Heard ());
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndQuitsToTheMenu () {
		Start (0);
		SinglePlayer ();
		// Pausing here happens while the goal banner is up.
		Do ("hit Puck pgoal");
		Tap ("paused");
		Assert.True (Shown ("resume"));
		Assert.Equal (0f, Time.timeScale);
		Vector3 paddle = At ("Players"), cpu = At ("Players_2");
		Drag ("Players", 0, 40);
		Do ("wait 4");
		// With a time scale of 0, neither the drag nor 4 s of waiting moves either paddle, and the
		// banner stays.
		Assert.Equal (new[] { paddle, cpu }, new[] { At ("Players"), At ("Players_2") });
		Assert.True (Shown ("Goal_texture"));
		Tap ("resume");
		Assert.False (Find ("pausemenu").activeSelf);
		// After resume the scale is 1, not the 0.6 set when the match started.
		Assert.Equal (1f, Time.timeScale);
		Do ("wait 2.5");
		Assert.False (Shown ("Goal_texture"));
		Drag ("Players", 0, 40);
		Assert.NotEqual (paddle, At ("Players"));
		Tap ("paused");
		Heard ();
		Tap ("quit_P");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shown ("singlePlayer"));
		Assert.DoesNotContain ("movie", Heard ());
		// Quitting from pause resets the scale to 1, and TwoPlayers then sets 0.85 again.
		Assert.Equal (1f, Time.timeScale);
		TwoPlayers ();
		Assert.Equal (0.85f, Time.timeScale);
	}

	[Fact]
	public void TiltingUprightBringsTheGameCameraBack () {
		Start (0);
		SinglePlayer ();
		Near (At ("Game View"), At ("Main Camera"));
		// A tilt of -0.9 held for 1.5 s moves the camera to a fixed side view, and a tilt of 0
		// brings it back to Game View.
		Do ("tilt -0.9", "wait 1.5");
		Near (new Vector3 (-0.9f, 0.7f, 0), At ("Main Camera"));
		Near (new Vector3 (35, 90, 0), Find ("Main Camera").transform.eulerAngles, 0.1f);
		Do ("tilt 0", "wait 1.5");
		Near (At ("Game View"), At ("Main Camera"));
	}

	[Fact]
	public void SettingsBrowseAndSaveTheLookDifficultyAndSound () {
		// Start(1) opens the settings scene directly, with the table list shown first.
		Start (1);
		Tap ("rightArrow");
		Assert.Equal ("tables1", Look ("selectObject"));
		Tap ("paddleSelect");
		// Each tap count is what reaches the named item from that list's start.
		for (int i = 0; i < 3; i++)
			Tap ("rightArrow");
		Assert.Equal ("paddles2", Look ("selectObject"));
		Tap ("puckSelect");
		for (int i = 0; i < 4; i++)
			Tap ("rightArrow");
		Assert.Equal ("pucks3", Look ("selectObject"));
		Tap ("done");
		// A single done saves all three shown indexes.
		Assert.Equal (new[] { 1, 2, 3 }, new[] { PlayerPrefs.GetInt ("table"), PlayerPrefs.GetInt ("paddle"), PlayerPrefs.GetInt ("puck") });
		Tap ("difficulty");
		Assert.True (Shown ("hard"));
		Assert.False (Find ("selectionPane").activeSelf);
		Tap ("hard");
		Tap ("done");
		Assert.Equal (2, PlayerPrefs.GetInt ("difficulty"));
		Assert.True (Shown ("selectObject"));
		Heard ();
		Tap ("sound");
		Tap ("rightArrow");
		// With sound turned off the saved value is 0 and nothing prints, and turning it on again
		// prints menuSound.
		Assert.Equal (0, PlayerPrefs.GetInt ("sound", -1));
		Assert.Equal ("", Heard ());
		Tap ("sound");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Contains ("sound: menuSound", Heard ());
		Tap ("paddleSelect");
		Tap ("leftArrow");
		Tap ("done");
		Tap ("back");
		// The paddle choice saved as 1 shows as paddles1 on Players once back has loaded the menu.
		Assert.Equal ("paddles1", Look ("Players"));
	}

	[Fact]
	public void AboutBackReturnsToTheMenuWithoutTheIntro () {
		Start (0);
		Do ("wait 2");
		Tap ("about");
		Assert.True (Shown ("about"));
		Heard ();
		Tap ("back");
		Assert.Equal (0, Application.loadedLevel);
		// Coming back from About skips the intro: no movie line prints, the orbit camera is
		// already on and Intro is disabled.
		Assert.DoesNotContain ("movie", Heard ());
		Assert.True (Find ("Rotating Camera").activeSelf);
		Assert.False (Part<VideoClip> ("Intro").enabled);
	}
}
