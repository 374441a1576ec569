/*
 * Builds a scene for Engine.Load from level numbers: Table for 0, Settings for 1, About for
 * anything else. Body creates every object, and Gui and Art add screen textures and named blank
 * art on top of it. Table creates objects first, then attaches scripts and sets their references,
 * and calls Fill last. Fill uses reflection to fill only the public fields that are still null, so
 * the hand-set references must come before it. Objects are found by name through Engine.objects,
 * so a name must exist before anything looks it up.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's three scenes from the scripts in src/, as the engine loads them: 0 the menu and the
/// table, 1 the settings, 2 the about screen. GUITextures are placed in screen fractions.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Any number other than 0 or 1, including negative ones, builds the About screen.
	/// </summary>
	public static void Build (int level) {
		if (level == 0)
			Table ();
		else if (level == 1)
			Settings ();
		else
			About ();
	}

	static void Table () {
		// Art names the textures with a prefix and an index, for example tables0 to tables2 and
		// pucks0 to pucks3.
		Texture2D[] tables = Art ("tables", 3), paddles = Art ("paddles", 3), pucks = Art ("pucks", 4);
		Material tableMat = new Material { name = "tableMat" }, paddlePlayerOne = new Material { name = "paddlePlayerOne" };
		Material paddlePlayerTwo = new Material { name = "paddlePlayerTwo" }, puck = new Material { name = "puck" };

		// Game has no size and no look, so it carries only its Transform, MyGUI and an
		// AudioSource. Both paddles are its children, so deactivating Game also takes them out of
		// activeInHierarchy.
		MyGUI menu = Body ("Game", null, 0, 0, 0, 0, 0, 0, 0, null).AddComponent<MyGUI> ();
		menu.gameObject.AddComponent<AudioSource> ();
		// Layers 8 and 9 make Body give each paddle a kinematic Rigidbody.
		GameObject players = Body ("Players", menu.transform, -0.3989713f, 0.24f, -0.005896036f, 0.08f, 0.04f, 0.08f, 8, paddlePlayerOne);
		GameObject players_2 = Body ("Players_2", menu.transform, 0.2034501f, 0.24f, -0.02144605f, 0.08f, 0.04f, 0.08f, 9, paddlePlayerTwo);
		// The puck is on layer 0 but has the name Puck, so it gets a Rigidbody that is not
		// kinematic; the engine moves it by its velocity every frame.
		GameObject puckBody = Body ("Puck", null, -0.11f, 0.2231879f, 0, 0.06f, 0.06f, 0.06f, 0, puck);
		puckBody.AddComponent<AudioSource> ();
		Body ("Table", null, -0.11f, 0.1f, 0, 0.9f, 0.2f, 0.5f, 0, tableMat);
		// Walls use layer 10 and goals layer 11. The boundary and cpu side pieces stay on layer 0
		// and get no Rigidbody.
		Body ("LeftWall", null, -0.11f, 0.25f, 0.245f, 0.9f, 0.1f, 0.02f, 10, null);
		Body ("RightWall", null, -0.11f, 0.25f, -0.245f, 0.9f, 0.1f, 0.02f, 10, null);
		Body ("pgoal", null, -0.555f, 0.25f, 0, 0.02f, 0.1f, 0.14f, 11, null);
		Body ("cgoal", null, 0.335f, 0.25f, 0, 0.02f, 0.1f, 0.14f, 11, null);
		Body ("LeftBoundary", null, -0.555f, 0.25f, 0.165f, 0.02f, 0.1f, 0.14f, 0, null);
		Body ("RightBoundary", null, -0.555f, 0.25f, -0.165f, 0.02f, 0.1f, 0.14f, 0, null);
		Body ("cpul", null, 0.335f, 0.25f, 0.165f, 0.02f, 0.1f, 0.14f, 0, null);
		Body ("cpur", null, 0.335f, 0.25f, -0.165f, 0.02f, 0.1f, 0.14f, 0, null);

		GameObject mainCamera = Body ("Main Camera", null, -0.9f, 0.7f, 0, 0, 0, 0, 0, null);
		mainCamera.transform.eulerAngles = new Vector3 (35, 90, 0);
		Camera cam = mainCamera.AddComponent<Camera> ();
		Transform gameView = Body ("Game View", null, -0.11f, 1.1f, 0, 0, 0, 0, 0, null).transform;
		gameView.eulerAngles = new Vector3 (90, 90, 0);
		mainCamera.AddComponent<CameraAcceleration> ().cam = gameView;
		// The main camera starts inactive, so at first the rotating camera is the one Show and the
		// scripts see as enabled. The paddles' PaddleTouch still holds a reference to this camera.
		mainCamera.SetActive (false);
		GameObject rotatingCamera = Body ("Rotating Camera", null, -0.11f, 0.9f, -0.9f, 0, 0, 0, 0, null);
		rotatingCamera.transform.eulerAngles = new Vector3 (38, 0, 0);
		rotatingCamera.AddComponent<Camera> ();
		// Table is looked up by name, so it must already be created above.
		rotatingCamera.AddComponent<CameraRotate> ().target = GameObject ("Table").transform;
		Body ("light1", null, 0, 2, 0, 0, 0, 0, 0, null).AddComponent<Light> ();
		Body ("light2", null, 0, 2, 0, 0, 0, 0, 0, null).AddComponent<Light> ();

		foreach (GameObject paddle in new[] { players, players_2 }) {
			PaddleTouch touch = paddle.AddComponent<PaddleTouch> ();
			touch.paddle = paddle.transform;
			touch.puck = puckBody.transform;
			touch.cam = cam;
		}
		players.AddComponent<PaddleRaycast> ().puck = puckBody.transform;
		players_2.AddComponent<Player_TwoLimitation> ();
		players_2.AddComponent<NewCpuAI> ().puck = puckBody.transform;
		Fill (puckBody.AddComponent<PuckMove> ());
		puckBody.AddComponent<PuckLimitations> ();
		ScoreMaintain score = puckBody.AddComponent<ScoreMaintain> ();

		Transform menuGUI = Body ("menuGUI", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		// The title animation gets three frames, named title0 to title2.
		Gui ("title", menuGUI, 0.5f, 0.86f, 0.8f, 0.14f).gameObject.AddComponent<TtileAnimation> ().animationImages = Art ("title", 3);
		string[] buttons = { "singlePlayer", "twoPlayer", "settings", "about", "moreApps" };
		for (int i = 0; i < buttons.Length; i++)
			Gui (buttons[i], menuGUI, 0.5f, 0.62f - 0.1f * i, 0.5f, 0.08f);
		Gui ("player", menuGUI, 0.5f, 0.72f, 0.5f, 0.08f);
		Gui ("paddleOne", menuGUI, 0.383f, 0.5f, 0.09f, 0.08f);
		Gui ("paddleTwo", menuGUI, 0.479f, 0.5f, 0.09f, 0.08f);
		Gui ("paddleThree", menuGUI, 0.575f, 0.5f, 0.09f, 0.08f);
		Gui ("OK", menuGUI, 0.5f, 0.3f, 0.25f, 0.08f);

		Transform score_show = Body ("score_show", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		// An empty prefix names the eight digit textures "0" to "7". Both goal counters start on
		// "0".
		Texture2D[] digits = Art ("", 8);
		Gui ("Computer_GOAL", score_show, 0.08f, 0.6f, 0.1f, 0.06f).texture = digits[0];
		Gui ("Player_Goal", score_show, 0.08f, 0.4f, 0.1f, 0.06f).texture = digits[0];
		Gui ("cpuScore", score_show, 0.08f, 0.67f, 0.14f, 0.04f);
		Gui ("player2Score", score_show, 0.08f, 0.67f, 0.14f, 0.04f);
		Transform scoreGUI = Body ("scoreGUI", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		Gui ("paused", scoreGUI, 0.88f, 0.95f, 0.2f, 0.06f);
		Gui ("Goal_texture", scoreGUI, 0.5f, 0.25f, 0.6f, 0.1f);
		Gui ("won", scoreGUI, 0.5f, 0.25f, 0.6f, 0.1f);
		Gui ("loose", scoreGUI, 0.5f, 0.7f, 0.6f, 0.1f);
		// The quit button sits under quitmenu, which is itself a child of scoreGUI, so hiding
		// either parent hides quit.
		Gui ("quit", Body ("quitmenu", scoreGUI, 0, 0, 0, 0, 0, 0, 0, null).transform, 0.5f, 0.36f, 0.3f, 0.08f);
		Transform pausemenu = Body ("pausemenu", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		Gui ("resume", pausemenu, 0.5f, 0.58f, 0.4f, 0.08f);
		Gui ("quit_P", pausemenu, 0.5f, 0.46f, 0.4f, 0.08f);

		VideoClip intro = Body ("Intro", null, 0, 0, 0, 0, 0, 0, 0, null).AddComponent<VideoClip> ();
		intro.gameObject.AddComponent<AudioSource> ();
		intro.gameObject.AddComponent<AudioListener> ();
		intro.camMenu = rotatingCamera.transform;
		// The chained assignments give menu and intro the same Material and array instances, so a
		// change made through one is seen by the other and by the renderers that use those
		// materials.
		menu.tableMat = intro.tableMat = tableMat;
		menu.paddlePlayerOne = intro.paddlePlayerOne = paddlePlayerOne;
		menu.paddlePlayerTwo = intro.paddlePlayerTwo = paddlePlayerTwo;
		menu.puck = intro.puck = puck;
		menu.tables = intro.tables = tables;
		menu.paddles = intro.paddles = paddles;
		menu.pucks = intro.pucks = pucks;
		menu.mainCamera = mainCamera.transform;
		menu.rotatingCamera = rotatingCamera.transform;
		// CpuPaddle and player_2 point to the same transform, as do UserPaddle and player_1 below.
		menu.player_2Paddle = score.CpuPaddle = score.player_2 = players_2.transform;
		score.UserPaddle = score.player_1 = players.transform;
		score.puck = puckBody.transform;
		score.pause_gobject = pausemenu.gameObject;
		score.Computer_score = digits;
		// Fill runs after the hand assignments because it skips any field that is not null.
		Fill (menu);
		Fill (intro);
		Fill (score);
	}

	static void Settings () {
		SettingsGUI settings = Body ("Settings", null, 0, 0, 0, 0, 0, 0, 0, null).AddComponent<SettingsGUI> ();
		settings.gameObject.AddComponent<AudioSource> ();
		Transform pane = Body ("settingsPane", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		string[] buttons = { "paddleSelect", "puckSelect", "sound", "difficulty", "done", "back" };
		for (int i = 0; i < buttons.Length; i++)
			Gui (buttons[i], pane, 0.2f + 0.3f * (i % 3), i < 3 ? 0.88f : 0.1f, 0.28f, 0.08f);
		pane = Body ("selectionPane", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		Gui ("leftArrow", pane, 0.1f, 0.5f, 0.12f, 0.1f);
		Gui ("rightArrow", pane, 0.9f, 0.5f, 0.12f, 0.1f);
		Gui ("selectObject", pane, 0.5f, 0.5f, 0.362f, 0.215f);
		pane = Body ("difficultyPane", null, 0, 0, 0, 0, 0, 0, 0, null).transform;
		Gui ("easyLevel", pane, 0.5f, 0.65f, 0.3f, 0.08f);
		Gui ("medium", pane, 0.5f, 0.5f, 0.3f, 0.08f);
		Gui ("hard", pane, 0.5f, 0.35f, 0.3f, 0.08f);
		settings.tables = Art ("tables", 3);
		settings.paddles = Art ("paddles", 3);
		settings.pucks = Art ("pucks", 4);
		Fill (settings);
	}

	static void About () {
		Gui ("about", null, 0.5f, 0.6f, 0.8f, 0.6f);
		// About gets no Fill, so the back script keeps its own field values.
		Gui ("back", null, 0.5f, 0.1f, 0.3f, 0.08f).gameObject.AddComponent<back> ();
	}

	/// <summary>
	/// An object at a spot, tagged with its name; with a size it gets a box collider, with a look a
	/// renderer, and paddles and the puck get a rigidbody.
	/// </summary>
	static GameObject Body (string name, Transform parent, float x, float y, float z, float width, float height, float depth, int layer, Material look) {
		// The tag copies the name, so each object can be found by either one.
		GameObject body = new GameObject (name);
		body.tag = name;
		body.layer = layer;
		body.transform.parent = parent;
		body.transform.position = new Vector3 (x, y, z);
		// Objects created with zero width, which includes every Gui element, get no collider and
		// are never hit by raycasts.
		if (width > 0)
			body.AddComponent<BoxCollider> ().size = new Vector3 (width, height, depth);
		if (look != null)
			body.AddComponent<Renderer> ().material = look;
		// isKinematic is layer != 0: the paddles on 8 and 9 are moved by scripts, while the puck
		// on 0 moves by its velocity.
		if (layer == 8 || layer == 9 || name == "Puck")
			body.AddComponent<Rigidbody> ().isKinematic = layer != 0;
		return body;
	}

	static GUITexture Gui (string name, Transform parent, float x, float y, float width, float height) {
		GameObject gui = Body (name, parent, x, y, 0, 0, 0, 0, 0, null);
		// localScale carries the size in screen fractions, and the position is the centre. For
		// example, title at (0.5, 0.86) with size (0.8, 0.14) covers pixels from (32, 379.2), 256
		// wide and 67.2 high.
		gui.transform.localScale = new Vector3 (width, height, 1);
		GUITexture texture = gui.AddComponent<GUITexture> ();
		// Each GUI element starts with a blank texture named after itself, which Show prints.
		texture.texture = new Texture2D { name = name };
		return texture;
	}

	static Texture2D[] Art (string name, int count) {
		Texture2D[] art = new Texture2D[count];
		for (int i = 0; i < count; i++)
			art[i] = new Texture2D { name = name + i };
		return art;
	}

	static GameObject GameObject (string name) {
		// Returns the first object in creation order with this name, or null when there is none.
		return Engine.objects.Find (o => o.name == name);
	}

	/// <summary>
	/// Fills each empty public field of a script: from the scene object of the same name, or with
	/// blank art or a silent clip named after the field.
	/// </summary>
	static void Fill (MonoBehaviour script) {
		// Value-type fields such as enabled are never null, so they are always skipped. A
		// GameObject field is set even when no object has its name, which leaves it null. A
		// Component field takes the first matching component of the object with the same name.
		// Texture and AudioClip fields get blank placeholders named after the field.
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			GameObject found = GameObject (field.Name);
			if (field.GetValue (script) != null)
				continue;
			if (field.FieldType == typeof (GameObject))
				field.SetValue (script, found);
			else if (found != null && typeof (Component).IsAssignableFrom (field.FieldType))
				field.SetValue (script, found.components.Find (c => field.FieldType.IsInstanceOfType (c)));
			else if (typeof (Texture).IsAssignableFrom (field.FieldType))
				field.SetValue (script, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof (AudioClip))
				field.SetValue (script, new AudioClip { name = field.Name });
		}
	}
}
