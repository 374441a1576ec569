/*
 * Runs the touch-driven main menu and the two-player paddle picker, then hands control to
 * gameplay. Start shows the idle button art, hides the picker, loads the saved paddle picks and
 * the volume, and switches off the children's PaddleTouch and Player_TwoLimitation scripts and the
 * second paddle's NewCpuAI. OnGUI acts on touches: a Began touch shows a button's pressed art and
 * plays a sound, and an Ended touch performs the button's action. Starting either mode reveals the
 * main camera and scores, applies materials through a coroutine, enables the matching paddle
 * controllers and then disables this component so OnGUI stops.
 */
using UnityEngine;
using System.Collections;

public class MyGUI : MonoBehaviour {

	public static bool game_start;
	public Transform player_2Paddle;
	public Transform mainPuck;
	public Transform scoreGUI;
	
	public Material tableMat;
	public Material paddlePlayerOne;
	public Material paddlePlayerTwo;
	public Material puck;
	
	/// <summary>
	/// When true, the next OnGUI pass that gets past the touch gate and the menu check hides the
	/// paddle picker widgets and clears the flag.
	/// </summary>
	public bool player2menu;
	public Transform player2Score;
	public Transform cpuScore;
	public Texture[] tables;
	public Texture[] paddles;
	public Texture[] pucks;
    public GUITexture title;
	public GUITexture nenuBack;
	public GUITexture menuBackFrame;
	public Transform mainCamera;
	public Transform rotatingCamera;
	public Transform menuGUI;
	
	public GUITexture player;
	public Texture2D playerOneText;
	public Texture2D playerTwoText;
	public GUITexture paddleOne;
	public GUITexture paddleTwo;
	public GUITexture paddleThree;
	public GUITexture OK;
	public Texture2D paddleOneNormal;
	public Texture2D paddleTwoNormal;
	public Texture2D paddleThreeNormall;
	public Texture2D paddleOneEffect;
	public Texture2D paddleTwoEffect;
	public Texture2D paddleThreeEffect;
	/// <summary>
	/// Picker positions for paddleOne and paddleThree, copied in Start with only x replaced; they
	/// are applied when the picker moves on to player two.
	/// </summary>
	Vector3 pos1;
	Vector3 pos3;
	
	public GUITexture singlePlayer;
	public GUITexture twoPlayer;
	public GUITexture settings;
	public GUITexture about;
	public GUITexture moreApps;
	public Texture2D singlePlayerNormal;
	public Texture2D twoPlayerNormal;
	public Texture2D settingsNormal;
	public Texture2D aboutNormal;
	public Texture2D moreAppsNormal;
	public Texture2D singlePlayerEffect;
	public Texture2D twoPlayerEffect;
	public Texture2D settingsEffect;
	public Texture2D aboutEffect;
	public Texture2D moreAppsEffect;
	/// <summary>
	/// Time.time of the last Ended touch; OnGUI ignores all input for 0.05 s after it.
	/// </summary>
	float lastTouchTime;
	/// <summary>
	/// True while the paddle picker is shown, and decides which set of GUITextures a touch is
	/// tested against; tapping twoPlayer sets it and the second OK clears it.
	/// </summary>
	bool isTwoPlayer;
	/// <summary>
	/// Decides whose pick the paddle buttons write: 0 for player one, and 1 for player two after
	/// the first OK.
	/// </summary>
	int pvalue;
	/// <summary>
	/// Indexes into paddles, loaded from the "one" and "two" prefs and saved back when OK is
	/// pressed.
	/// </summary>
	int p1Index;
	int p2Index;
	
	public AudioClip menuTapSound;
	public AudioClip selectSound;
	public AudioClip backOKSound;
	
	AudioSource thisSource;



	public GameObject score_show;
    void Awake()
    {
        // Set in Awake so the portrait orientation is requested before Start runs.
        Screen.orientation = ScreenOrientation.Portrait;
        
    }
	void Start () {
		// Idle menu buttons show the *Effect textures and pressed ones the *Normal textures; the
		// paddle buttons use the opposite pairing.
		singlePlayer.texture = singlePlayerEffect;
		twoPlayer.texture = twoPlayerEffect;
		settings.texture = settingsEffect;
		about.texture = aboutEffect;
		moreApps.texture = moreAppsEffect;
		
		
		paddleOne.gameObject.SetActive(false);
		paddleTwo.gameObject.SetActive(false);
		paddleThree.gameObject.SetActive(false);
		OK.gameObject.SetActive (false);
		player.gameObject.SetActive (false);
		
		// Only x is replaced; y and z keep the scene positions the widgets start at.
		pos1 = paddleOne.transform.position;
		pos1.x = 0.575f;
		pos3 = paddleThree.transform.position;
		pos3.x = 0.383f;

		SetActiveStatus (score_show, false);
		
		// GetInt returns 0 for a missing key, so both players default to paddles[0].
		p1Index = PlayerPrefs.GetInt ("one");
		p2Index = PlayerPrefs.GetInt ("two");
		thisSource = this.GetComponent<AudioSource>();
		// The int pref becomes the float volume, so a stored 0 mutes the source and the default 1
		// plays at full level.
		thisSource.volume = PlayerPrefs.GetInt("sound",1);
		
		game_start = false;
		
		// Expects direct children named Players and Players_2; gameplay input and the CPU stay off
		// until a mode is picked.
		Transform Players = this.transform.FindChild ("Players");
		Transform Players_2 = this.transform.FindChild ("Players_2");
		
		Players.GetComponent<PaddleTouch> ().enabled = false;
		Players_2.GetComponent<PaddleTouch> ().enabled = false;
		Players_2.GetComponent<Player_TwoLimitation> ().enabled = false;
		player_2Paddle.GetComponent<NewCpuAI> ().enabled = false;
		
		SetActiveStatus (scoreGUI.gameObject, false);

	}
	
	/// <summary>
	/// OnGUI can run several times per frame. Example: after an Ended touch sets lastTouchTime to
	/// t, later calls in the same frame see t - lastTouchTime = 0 &lt; 0.05 and return, so one
	/// release is not acted on twice.
	/// </summary>
	void OnGUI () {
		
		// to have a more discrete tapping reaction, change the time limit here (seconds)
		float t = Time.time;
		float delay = 0.05f;
		if (t - lastTouchTime < (delay)) {
			return;
		}
		
		// Once a mode starts, the menu tree is hidden, so touches are ignored from then on.
		if(!menuGUI.gameObject.activeSelf)
			return;
		
		if (player2menu ) {
			
			paddleOne.gameObject.SetActive(false);
			paddleTwo.gameObject.SetActive(false);
			paddleThree.gameObject.SetActive(false);
			OK.gameObject.SetActive (false);
			player.gameObject.SetActive (false);
			player2menu = false;

        }
		
		foreach (Touch touch in Input.touches) {
			// just touched by the player
			if (touch.phase == TouchPhase.Began) {
				
				// retrieve finger position onscreen
				Vector2 touchPos = touch.position;
				
				
				
				// test if you hit a GUITexture
				if (isTwoPlayer) {
					// Pressed paddle buttons show *Effect art. The return ends this call after the
					// first Began touch, whether or not it hit a button, so later touches in the
					// list are not checked.
					if (paddleOne.HitTest (touchPos)) {
						paddleOne.texture = paddleOneEffect;
						thisSource.PlayOneShot (selectSound);
					} else if (paddleTwo.HitTest (touchPos)) {
						paddleTwo.texture = paddleTwoEffect;
						thisSource.PlayOneShot (selectSound);
					} else if (paddleThree.HitTest (touchPos)) {
						paddleThree.texture = paddleThreeEffect;
						thisSource.PlayOneShot (selectSound);
					}
					return;
				}
				else {
					// A Began touch here only changes the art and plays a sound; the action waits
					// for the matching Ended touch.
					if (singlePlayer.HitTest(touchPos)) {
						singlePlayer.texture = singlePlayerNormal;
						thisSource.PlayOneShot (menuTapSound);
					} else if (twoPlayer.HitTest(touchPos)) {
						twoPlayer.texture = twoPlayerNormal;
						thisSource.PlayOneShot (menuTapSound);
					} else if (settings.HitTest(touchPos)) {
						settings.texture = settingsNormal;
						thisSource.PlayOneShot (menuTapSound);
					} else if (about.HitTest(touchPos)) {
						about.texture = aboutNormal;
						thisSource.PlayOneShot (menuTapSound);
					} else if (moreApps.HitTest(touchPos)) {
						moreApps.texture = moreAppsNormal;
						thisSource.PlayOneShot (menuTapSound);
					} 
				}
				
				
			}
			else if (touch.phase == TouchPhase.Ended) {
				
				// update the last touch
				lastTouchTime = t;
				
				// retrieve touch position
				Vector2 touchPos = touch.position;
				
				if (thisSource.isPlaying) {
					thisSource.Stop();
				}
				
				
				if (isTwoPlayer){
					if (paddleOne.HitTest (touchPos)) {
						paddleOne.texture = paddleOneNormal;
						// pvalue routes the pick: with pvalue 1, releasing on paddleThree sets
						// p2Index to 2 and leaves p1Index alone.
						if (pvalue == 0) {
							p1Index = 0;
						} else {
							p2Index = 0;
						}
					} else if (paddleTwo.HitTest (touchPos)) {
						paddleTwo.texture = paddleTwoNormal;
						if (pvalue == 0) {
							p1Index = 1;
						} else {
							p2Index = 1;
						}
					} else if (paddleThree.HitTest (touchPos)) {
						paddleThree.texture = paddleThreeNormall;
						if (pvalue == 0) {
							p1Index = 2;
						} else {
							p2Index = 2;
						}
					} else if (OK.HitTest (touchPos)) {
						// The first OK saves player one's pick, relabels the prompt for player
						// two, shifts paddleOne and paddleThree to pos1 and pos3, and previews
						// both paddle textures; the second OK saves player two's pick and starts
						// the match.
						if (pvalue == 0) {
							pvalue = 1;
							player.texture = playerTwoText;
							paddleOne.transform.position = pos1;
							paddleThree.transform.position = pos3;
							PlayerPrefs.SetInt ("one", p1Index);
							// StartCoroutine runs the coroutine up to its first yield at once, so
							// the materials change during this call.
							StartCoroutine (ChangeTexturesForTwoPlayer ());
						} else {
							isTwoPlayer = false;
							SetActiveStatus (menuGUI.gameObject, false);
							SetActiveStatus (mainCamera.gameObject, true);
							SetActiveStatus (rotatingCamera.gameObject, false);
							SetActiveStatus (scoreGUI.gameObject, true);
							
							PlayerPrefs.SetInt ("two", p2Index);
							StartCoroutine (ChangeTexturesForTwoPlayer ());
							
							Transform Players = this.transform.FindChild ("Players");
							Transform Players_2 = this.transform.FindChild ("Players_2");
							
							// Both paddles are touch-driven and the CPU stays off; only the
							// player-two score display is enabled.
							Players.GetComponent<PaddleTouch> ().enabled = true;
							
							Players_2.GetComponent<PaddleTouch> ().enabled = true;
							Players_2.GetComponent<Player_TwoLimitation> ().enabled = true;
							player_2Paddle.GetComponent<NewCpuAI> ().enabled = false;
							SetActiveStatus (score_show, true);
							player2Score.guiTexture.enabled = true;
							cpuScore.guiTexture.enabled = false;
							
							// Disabling this component stops further OnGUI calls.
							this.enabled = false;
						}
						thisSource.PlayOneShot (backOKSound);
					}
					return;
				}
				else {
					// Single player: touch drives the first paddle, NewCpuAI drives
					// player_2Paddle, and the CPU score shows instead of player two's.
					if (singlePlayer.HitTest(touchPos)) {
						singlePlayer.texture = singlePlayerEffect;
						SetActiveStatus (menuGUI.gameObject, false);
						SetActiveStatus (mainCamera.gameObject, true);
						SetActiveStatus (rotatingCamera.gameObject, false);
						
						
						StartCoroutine(ChangeTexturesForSinglePlayer());
						SetActiveStatus (scoreGUI.gameObject, true);
						
						SetActiveStatus (score_show, true);
						
						Transform Players = this.transform.FindChild ("Players");
						Transform Players_2 = this.transform.FindChild ("Players_2");
						
						Players.GetComponent<PaddleTouch> ().enabled = true;
						
						Players_2.GetComponent<PaddleTouch> ().enabled = false;
						Players_2.GetComponent<Player_TwoLimitation> ().enabled = false;
						player_2Paddle.GetComponent<NewCpuAI> ().enabled = true;
						player2Score.guiTexture.enabled = false;
						cpuScore.guiTexture.enabled = true;
						
						
						this.enabled = false;
					} else if (twoPlayer.HitTest(touchPos)) {
						twoPlayer.texture = twoPlayerEffect;
						
						// Swaps the main buttons for the paddle picker; with isTwoPlayer now true,
						// later touches are tested against the picker.
						singlePlayer.gameObject.SetActive(false);
						twoPlayer.gameObject.SetActive(false);
						settings.gameObject.SetActive(false);
						about.gameObject.SetActive(false);
						moreApps.gameObject.SetActive(false);
						
						paddleOne.gameObject.SetActive(true);
						paddleTwo.gameObject.SetActive(true);
						paddleThree.gameObject.SetActive(true);
						OK.gameObject.SetActive (true);
						player.gameObject.SetActive (true);
						
						player.texture = playerOneText;
						
						isTwoPlayer = true;
					} else if (settings.HitTest(touchPos)) {
						settings.texture = settingsEffect;
						// Loads scenes by build index: 1 for settings and 2 for about.
						Application.LoadLevel(1);
					} else if (about.HitTest(touchPos)) {
						about.texture = aboutEffect;
						Application.LoadLevel(2);						
					} else if (moreApps.HitTest(touchPos)) {
						moreApps.texture = moreAppsEffect;
						Application.OpenURL("itms-apps://itunes.com/apps/exampledeveloper");
					}
				}
				
			}
			// Restores the idle art on release or cancel. In picker mode an Ended touch has
			// already returned above, so this branch there handles Canceled touches and the Ended
			// tap on twoPlayer that just set isTwoPlayer.
			if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
				
				if (isTwoPlayer) {
					paddleOne.texture = paddleOneNormal;
					paddleTwo.texture = paddleTwoNormal;
					paddleThree.texture = paddleThreeNormall;
					return;
				} else  {
					singlePlayer.texture = singlePlayerEffect;
					twoPlayer.texture = twoPlayerEffect;
					settings.texture = settingsEffect;
					about.texture = aboutEffect;
					moreApps.texture = moreAppsEffect;
				}
			}
		}
		
		return;
		
	}
	
	
	/// <summary>
	/// Applies the saved puck, table and paddle textures; each saved index must be inside its texture array
	/// or the lookup throws.
	/// </summary>
	IEnumerator ChangeTexturesForSinglePlayer() {
		int tableIndex = 0;
		int paddleIndex = 0;
		int puckIndex=0;
		
		puckIndex = PlayerPrefs.GetInt("puck");
		puck.mainTexture = pucks[puckIndex];
		
		tableIndex = PlayerPrefs.GetInt("table");
		tableMat.mainTexture = tables[tableIndex];
		
		paddleIndex = PlayerPrefs.GetInt("paddle");
		// Only player one's paddle material changes here; paddlePlayerTwo keeps whatever texture
		// it already has.
		paddlePlayerOne.mainTexture = paddles[paddleIndex];
		yield return null;
	}
	
	/// <summary>
	/// Uses the same puck and table prefs as single player, but the paddle textures come from
	/// p1Index and p2Index held in this component rather than from the "paddle" pref.
	/// </summary>
	IEnumerator ChangeTexturesForTwoPlayer() {
		int tableIndex = 0;
		int paddleIndex = 0;
		int puckIndex=0;
		
		puckIndex = PlayerPrefs.GetInt("puck");
		puck.mainTexture = pucks[puckIndex];
		
		tableIndex = PlayerPrefs.GetInt("table");
		tableMat.mainTexture = tables[tableIndex];
		
		paddlePlayerOne.mainTexture = paddles[p1Index];
		paddlePlayerTwo.mainTexture = paddles[p2Index];
		yield return null;
	}

	/// <summary>
	/// Recursively sets the flag on the object and every descendant, so children that were switched
	/// off on their own are switched back on with the parent.
	/// </summary>
	void SetActiveStatus (GameObject gameObj,bool status)
        {
                gameObj.SetActive (status);
                foreach(Transform  child in gameObj.transform)
                {
                        SetActiveStatus(child.gameObject, status);
                }
        }
}
