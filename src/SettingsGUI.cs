/*
 * Runs a settings screen with three panes: a selection pane, a settings pane of tab and option
 * buttons, and a difficulty pane. In the selection pane the arrows step through board, paddle or
 * puck previews shown in the single selectObject texture. Start loads the saved table, paddle,
 * puck, difficulty and sound values from PlayerPrefs. OnGUI highlights buttons on Began, acts on
 * Ended and restores normal textures on Canceled. The selection value and isDifficulty decide
 * which handlers run, and SetEnabled swaps panes. Board, paddle, puck and difficulty choices are
 * stored only when Done is tapped, while sound is stored on each toggle.
 */
using UnityEngine;
public class SettingsGUI : MonoBehaviour
{
	/// <summary>
	/// Decides which index and texture array the arrow buttons step through.
	/// </summary>
	private enum CurrentSelection
	{
		BoardSelection,
		PaddleSelection,
		PuckSelection
	}
	public Transform difficultyPane;
	public Transform settingsPane;
	public Transform selectionPane;

	//Navigation
	public GUITexture leftArrow;
	public GUITexture rightArrow;
	public GUITexture paddleSelect;
	public GUITexture puckSelect;
	public GUITexture sound;
	public GUITexture difficulty;
	public GUITexture done;
	public GUITexture back;

	//DifficultySelection
	public GUITexture easyLevel;
	public GUITexture medium;
	public GUITexture hard;
	public Texture2D easyLevelNormal;
	public Texture2D mediumNormal;
	public Texture2D hardNormal;

	public Texture2D easyLevelEffect;
	public Texture2D mediumEffect;
	public Texture2D hardEffect;

	//Tab Switch Buttons
	public Texture2D paddleSelectNormal;
	public Texture2D puckSelectNormal;
	public Texture2D soundNormal;

	public Texture2D paddleSelectEffect;
	public Texture2D puckSelectEffect;
	public Texture2D soundEffect;

	public GUITexture selectObject;

	public AudioClip OkBackSound;
	public AudioClip menuSound;
	public AudioClip selectSound;

	public Texture2D[] tables;
	public Texture2D[] paddles;
	public Texture2D[] pucks;

	private AudioSource thisSource;

	private int tableIndex;
	private int paddleIndex;
	private int puckIndex;

	  
	/// <summary>
	/// Mirrors the "sound" preference, where 1 means on.
	/// </summary>
	private bool isSoundOn;  
	private bool isDifficulty;
	

	/// <summary>
	/// 0 for easy, 1 for medium, 2 for hard, as set by the difficulty buttons.
	/// </summary>
	private int diffLevel;
	/// <summary>
	/// Updated on each Ended touch and used to ignore touches that follow too closely.
	/// </summary>
	private float lastTouchTime;

	private int unlockedPucks;
	private int unlockedTables;

	//Set default selection
	private SettingsGUI.CurrentSelection selection = SettingsGUI.CurrentSelection.BoardSelection; 

#region Unity
	private void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	private void Start()
	{
		// Every sound here goes through this AudioSource, so the object must carry one.
		thisSource = GetComponent<AudioSource>();

		// GetInt without a default returns 0 for a missing key, so a first run starts on the first
		// texture of each array.
		tableIndex = PlayerPrefs.GetInt("table");
		paddleIndex = PlayerPrefs.GetInt("paddle");
		puckIndex = PlayerPrefs.GetInt("puck");
		diffLevel = PlayerPrefs.GetInt("difficulty");

		// Defaults to 1, so sound counts as on until it has been turned off once.
		isSoundOn = PlayerPrefs.GetInt("sound",1) == 1;

       
        if (isSoundOn)
        {
            sound.texture = soundNormal;
			// Sound is muted only through volume, so PlayOneShot calls still run but are silent
			// when off.
			thisSource.volume = 1;
			thisSource.pitch =1;
        }
        else
        {
            sound.texture = soundEffect;
			thisSource.volume = 0;
        }


		// Only the difficulty pane is hidden here; the settings and selection panes stay as set in
		// the scene.
		SetEnabled(difficultyPane.gameObject,false);
		selectObject.texture = tables[tableIndex];

		unlockedPucks = PlayerPrefs.GetInt("unlockPuck",0);
		unlockedPucks = 1;

		unlockedTables = PlayerPrefs.GetInt("unlockTable",0);
		unlockedTables = 1;
	}
	private void OnGUI()
	{
        float currentTime = Time.time;
		// All touches are skipped for 0.03 s after the last Ended touch.
		if (currentTime -lastTouchTime < 0.03f)
			return; 

		foreach(Touch touch in Input.touches)
		{
			switch(touch.phase)
			{
				case TouchPhase.Began:

					Vector2 tStart = touch.position;
					if(thisSource.isPlaying)
						thisSource.Stop();
						
					if(isDifficulty)
					{
						if(easyLevel.HitTest(tStart))
							easyLevel.texture = easyLevelEffect;
						else if(medium.HitTest(tStart))
							medium.texture = mediumEffect;
						else if(hard.HitTest(tStart))
							hard.texture = hardEffect;
						// return leaves OnGUI, so any remaining touches in this frame are skipped.
						return;
					}
					else
					{
						if(paddleSelect.HitTest(tStart))
							paddleSelect.texture = paddleSelectEffect;
						else if(puckSelect.HitTest(tStart))
							puckSelect.texture = puckSelectEffect;
					}
   				break;
				case TouchPhase.Ended :
					Vector2 tEnd = touch.position;
					lastTouchTime = currentTime;

					if(thisSource.isPlaying)
						thisSource.Stop();

					// Setting "video" to 1 makes VideoClip skip the movie in scene 0, and
					// disabling this component stops further touch handling before the load.
					if(back.HitTest(tEnd))
					{
						thisSource.PlayOneShot(menuSound);
						PlayerPrefs.SetInt("video",1);
						Application.LoadLevel(0);							
						enabled = false;
						
					}
					else if(done.HitTest(tEnd))
					{
						// In difficulty mode Done saves the level and swaps the panes back;
						// "table" is read again so the preview shows the saved board rather than
						// an unsaved step.
						if(isDifficulty)
						{
						 	PlayerPrefs.SetInt("difficulty",diffLevel);
							SetEnabled(difficultyPane.gameObject,false);
							SetEnabled(settingsPane.gameObject,true);
							SetEnabled(selectionPane.gameObject,true);
							tableIndex = PlayerPrefs.GetInt("table");
							selectObject.texture = tables[tableIndex];
							selection  = SettingsGUI.CurrentSelection.BoardSelection;
							selectObject.transform.localScale = new Vector3(0.362f ,0.215f ,0);
							isDifficulty = false;
						}
						else
						{
							PlayerPrefs.SetInt("table",tableIndex);
							PlayerPrefs.SetInt("paddle",paddleIndex);
							PlayerPrefs.SetInt("puck",puckIndex);
							selectObject.texture = tables[tableIndex];
							selection  = SettingsGUI.CurrentSelection.BoardSelection;
							selectObject.transform.localScale = new Vector3(0.362f ,0.215f ,0);
						}
						thisSource.PlayOneShot(menuSound);
					}

					if(isDifficulty)
					{
						if(easyLevel.HitTest(tEnd))
						{
							thisSource.PlayOneShot(menuSound);
							// Each level button resets only the other two textures, so the tapped
							// one keeps the highlight set on Began.
							diffLevel = 0;
							medium.texture = mediumNormal;
							hard.texture = hardNormal;
						}
						else if(medium.HitTest(tEnd))
						{
							thisSource.PlayOneShot(menuSound);
							diffLevel = 1;
							easyLevel.texture = easyLevelNormal;
							hard.texture = hardNormal;
						}
						else if(hard.HitTest(tEnd))
						{
							thisSource.PlayOneShot(menuSound);
							diffLevel = 2;
							easyLevel.texture = easyLevelNormal;
							medium.texture = mediumNormal;
						}
						return;
					}				
					else
					{
						if(leftArrow.HitTest(tEnd))
						{
							if(selection == SettingsGUI.CurrentSelection.BoardSelection)
							{
								// The field is decremented before Clamp: 0 becomes -1, then is
								// clamped to 0, so the preview stays on the first board.
								tableIndex = Mathf.Clamp(tableIndex-=1,0,2);
								selectObject.texture = tables[tableIndex];
							}
							else if ( selection == SettingsGUI.CurrentSelection.PaddleSelection)
							{
								paddleIndex = Mathf.Clamp(paddleIndex-=1,0,2);
								selectObject.texture = paddles[ paddleIndex];
							}
							else 
							{
								// Pucks clamp to 0..3, four entries, while tables and paddles
								// clamp to 0..2.
								puckIndex = Mathf.Clamp(puckIndex-=1,0,3);
								selectObject.texture = pucks[ puckIndex];
							}

							thisSource.PlayOneShot(selectSound);
						}
						else if(rightArrow.HitTest(tEnd))
						{
							if(selection == SettingsGUI.CurrentSelection.BoardSelection)
							{
								tableIndex = Mathf.Clamp(tableIndex+=1,0,2);
								selectObject.texture = tables[tableIndex];
							}
							else if ( selection == SettingsGUI.CurrentSelection.PaddleSelection)
							{
								paddleIndex = Mathf.Clamp(paddleIndex+=1,0,2);
								selectObject.texture = paddles[ paddleIndex];
							}	
							else 
							{
								puckIndex = Mathf.Clamp(puckIndex+=1,0,3);
								selectObject.texture = pucks[ puckIndex];
							}
							thisSource.PlayOneShot(selectSound);
						}
						else if(paddleSelect.HitTest(tEnd))
						{
							thisSource.PlayOneShot(menuSound);
							selection  = SettingsGUI.CurrentSelection.PaddleSelection;

							// Switching tab reloads the saved index, so unsaved arrow steps in
							// that tab are discarded.
							paddleIndex = PlayerPrefs.GetInt("paddle");
							selectObject.texture = paddles[paddleIndex];
							paddleSelect.texture = paddleSelectNormal;
							// The paddle and puck previews use a narrower scale than the board's
							// 0.362 width.
							selectObject.transform.localScale = new Vector3(0.192f ,0.215f ,0);
						}
						else if(puckSelect.HitTest(tEnd))
						{
							thisSource.PlayOneShot(menuSound);
							puckIndex = PlayerPrefs.GetInt("puck");
							selection  = SettingsGUI.CurrentSelection.PuckSelection;
							selectObject.texture = pucks[puckIndex];
							puckSelect.texture = puckSelectNormal;
							selectObject.transform.localScale = new Vector3(0.192f ,0.215f ,0);
						}
						else if(difficulty.HitTest(tEnd))
						{
							thisSource.PlayOneShot(menuSound);
							
							isDifficulty = true;
							// Reloaded from PlayerPrefs, so a level picked earlier without Done is
							// dropped.
							diffLevel = PlayerPrefs.GetInt("difficulty");
							SetEnabled(settingsPane.gameObject,false);
							SetEnabled(selectionPane.gameObject,false);
							SetEnabled(difficultyPane.gameObject,true);
						}
					    
						else if(sound.HitTest(tEnd))
						{
							isSoundOn = !isSoundOn;
							if(isSoundOn)
							{
								 sound.texture = soundNormal;
								 PlayerPrefs.SetInt("sound",1);
								thisSource.volume = 1;
								thisSource.pitch =1;
								thisSource.PlayOneShot(menuSound);
							     
							}
							else
							{
								 sound.texture = soundEffect;
								 PlayerPrefs.SetInt("sound",0);
								thisSource.volume = 0;
							}
						
						}
					}
				
				break;

				case TouchPhase.Canceled:
				// A cancelled touch clears any Began highlight, since no Ended handler will run
				// for it.
				if(isDifficulty)
				{
					easyLevel.texture = easyLevelNormal;
						medium.texture = mediumNormal;
						hard.texture = hardNormal;
						return;
				}
				else
				{
						paddleSelect.texture = paddleSelectNormal;
						puckSelect.texture = puckSelectNormal;
				}
				break;
			}
		}
	}

#endregion Unity

	/// <summary>
	/// Calls SetActive on the object and, recursively, on every descendant, so each child's own
	/// active state matches the pane.
	/// </summary>
	private void SetEnabled(GameObject gameObj,bool isEnabled)
	{
		gameObj.SetActive(isEnabled);

		foreach(Transform child in gameObj.transform)
		{			
			SetEnabled(child.gameObject,isEnabled);
		}
	}

#region Notifcations
	private void OnPurchase(string identifier)
	{
	}

#endregion Notifcations

}
