/*
 * Checks the edge cases behind the JobTests flows with the same Play helpers: ignored menu taps, a
 * goal during the banner, CPU speed by difficulty, the win sound and the lower end of the settings
 * arrows. QuickTap writes touches straight into Input.touches and runs Engine.Step itself,
 * skipping the typed tap command.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : Play {

	// A finger down and up on a GUITexture in two frames, with no pause after it.
	static void QuickTap (string name) {
		Rect r = Part<GUITexture> (name).GetScreenRect ();
		Vector2 at = new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		// Began and then Ended, each in its own step, make up one tap.
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
			Input.touches = new[] { new Touch { position = at, phase = phase } };
			Engine.Step ();
		}
	}

	[Fact]
	public void MenuIgnoresATapOnNoButtonAndATapTooSoonAfterTheLast () {
		Start (0);
		Do ("wait 2", "tap 5 5");
		Assert.True (Shown ("singlePlayer"));
		Assert.False (Find ("paddleOne").activeSelf);
		// The second quick tap comes too soon, so paddleTwo is not picked and OK saves 0 for
		// player one.
		QuickTap ("twoPlayer");
		QuickTap ("paddleTwo");
		Tap ("OK");
		Assert.Equal (0, PlayerPrefs.GetInt ("one", -1));
	}

	[Fact]
	public void ASecondGoalIsNotCountedWhileTheGoalBannerShows () {
		Start (0);
		SinglePlayer ();
		// The second cgoal, one second later while the banner still shows, leaves the score at 1.
		Do ("hit Puck cgoal", "wait 1", "hit Puck cgoal");
		Assert.True (Shown ("Goal_texture"));
		Assert.Equal ("1", Look ("Player_Goal"));
	}

	[Fact]
	public void CpuMovesFasterOnHardThanOnEasy () {
		// The array is indexed by difficulty, so only slots 0 and 2 are filled.
		float[] moved = new float[3];
		foreach (int difficulty in new[] { 0, 2 }) {
			Start (0);
			PlayerPrefs.SetInt ("difficulty", difficulty);
			SinglePlayer ();
			Vector3 from = At ("Players_2");
			Do ("puck 0 -0.15", "wait 0.2");
			moved[difficulty] = (At ("Players_2") - from).sqrMagnitude;
		}
		// Hard must cover more than twice easy's squared distance in the same 0.2 s.
		Assert.True (moved[2] > 2 * moved[0], moved[2] + " against " + moved[0]);
	}

	[Fact]
	public void PlayerTwoReachingSevenPlaysTheWinSound () {
		Start (0);
		TwoPlayers ();
		for (int goal = 1; goal < 7; goal++)
			Do ("hit Puck pgoal", "wait 3");
		Heard ();
		// The seventh pgoal in two-player mode counts as player two's win.
		Do ("hit Puck pgoal");
		string heard = Heard ();
		Assert.Contains ("sound: goalSound", heard);
		Assert.Contains ("sound: winSound", heard);
		Assert.DoesNotContain ("loseSound", heard);
		Assert.False (Part<PaddleTouch> ("Players_2").enabled);
	}

	[Fact]
	public void SettingsArrowsStopAtTheFirstAndBackSavesNothing () {
		Start (1);
		// A left arrow at the first table stays on tables0. Back then saves nothing, so "table"
		// reads the default of -1.
		Tap ("leftArrow");
		Assert.Equal ("tables0", Look ("selectObject"));
		Tap ("rightArrow");
		Tap ("back");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (-1, PlayerPrefs.GetInt ("table", -1));
		Assert.DoesNotContain ("movie", Heard ());
	}
}
