/*
 * Runs a touch-driven settings screen: each ended touch is hit-tested against the Tsetting
 * buttons, the two arrow buttons and the sound toggle. The table, paddle and puck views are
 * switched by turning on one content object and setting the matching show flag. The arrow handlers
 * then read that flag to decide which index and preview texture to step. Chosen indices, the sound
 * state and a video flag go to PlayerPrefs, and difficulty is exposed through three static flags.
 * Start must run first to put the panes and flags into the table view.
 */
using UnityEngine;

public class SettingWork : MonoBehaviour
{

	private int tab_val;

	/// <summary>
	/// Start and the tab buttons keep exactly one of the three show flags true, and the arrow
	/// handlers step only the index of the view whose flag is set.
	/// </summary>
	private bool paddle_show;

	private bool table_show;

	private bool puck_show;

	/// <summary>
	/// Set by the Tsetting[6] button and not cleared in this class; while true, the paddle and puck
	/// tab buttons are not tested.
	/// </summary>
	private bool difficulty_mode;

	public GUITexture[] Tsetting;

	public Texture2D[] Tables;

	public GUITexture tableGui;

	public GUITexture paddleGui;

	public GUITexture puckGui;

	public GUITexture[] paddle;

	public Texture[] puck;

	public GameObject table_content;

	public GameObject paddle_content;

	public GameObject puck_content;

	public GameObject difficulty;

	public GameObject game_component;

	public GameObject frame;

	public Texture[] paddle_texture;

	public Texture2D[] sound_toggle;

	public GUITexture sound;

	public GUITexture[] LRButtons;

	private int i;

	/// <summary>
	/// Time of the last accepted arrow or sound tap; a tap within 0.1 s of it is dropped.
	/// </summary>
	private float settimer;

	/// <summary>
	/// The three difficulty buttons set one of these and clear the other two, and all three are
	/// false until a choice is made; being static, they are shared across instances and scene
	/// loads.
	/// </summary>
	public static bool easy;

	public static bool medium;

	public static bool hard;

	/// <summary>
	/// Indices into Tables, paddle_texture and puck; the arrow handlers clamp them to 0..2.
	/// </summary>
	private int indextable;
	private int indexpaddle;
	private int indexpuck;
	private int Sindex;
	
	private void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		indextable = 0;
		indexpaddle = 0;
		Sindex = 0;
		this.settimer = 0f;
		SettingWork.easy = false;
		SettingWork.medium = false;
		SettingWork.hard = false;
		this.table_content.SetActive(true);
		this.paddle_content.SetActive(false);
		this.puck_content.SetActive(false);
		this.difficulty.SetActive(false);
		this.game_component.SetActive(true);
		this.frame.SetActive(true);
		this.paddle_show = false;
		this.table_show = true;
		this.puck_show = false;
		this.difficulty_mode = false;
		// VideoClip.Start skips the intro movie when "video" is 1 and then resets it to 0.
		PlayerPrefs.SetInt("video", 1);
	}

	private void Update ()
	{
		
	}

	private void OnGUI ()
	{
		// Only touches in the Ended phase are acted on, so a button fires when the finger lifts.
		for (this.i = 0; this.i < Input.touchCount; this.i++) {
			if (Input.GetTouch(this.i).phase == TouchPhase.Ended) {
				if (Input.GetTouch(this.i).phase != TouchPhase.Canceled) {
					if (this.Tsetting [0].HitTest(Input.GetTouch(this.i).position)) {
						PlayerPrefs.SetInt("video", 1);
						Application.LoadLevel(0);
						
					}
					// Tsetting[5] stores the three chosen indices, which VideoClip reads to
					// texture the table, paddle and puck materials, then loads scene 0.
					if (this.Tsetting [5].HitTest(Input.GetTouch(this.i).position)) {
						PlayerPrefs.SetInt("video", 1);
						
						PlayerPrefs.SetInt("table", this.indextable);
						PlayerPrefs.SetInt("paddle", this.indexpaddle);
						PlayerPrefs.SetInt("puck", this.indexpuck);
						Application.LoadLevel(0);
						
					

					}
					if (!this.difficulty_mode) {
						if (this.Tsetting [1].HitTest(Input.GetTouch(this.i).position)) {
							this.paddle_show = true;
							this.table_show = false;
							this.puck_show = false;
							this.Tsetting [1].enabled = false;
							this.Tsetting [2].enabled = true;
							this.table_content.SetActive(false);
							this.puck_content.SetActive(false);
							this.paddle_content.SetActive(true);
						}
						if (this.Tsetting [3].HitTest(Input.GetTouch(this.i).position)) {
							this.table_show = false;
							this.paddle_show = false;
							this.puck_show = true;
							this.Tsetting [3].enabled = false;
							this.Tsetting [4].enabled = true;
							this.table_content.SetActive(false);
							this.puck_content.SetActive(true);
							this.paddle_content.SetActive(false);
						}
					}
					// Hides every selection view and the game component and frame, leaving only
					// the difficulty objects shown.
					if (this.Tsetting [6].HitTest(Input.GetTouch(this.i).position)) {
						this.difficulty_mode = true;
						this.table_content.SetActive(false);
						this.paddle_content.SetActive(false);
						this.puck_content.SetActive(false);
						this.difficulty.SetActive(true);
						this.game_component.SetActive(false);
						this.frame.SetActive(false);
					}
					if (this.Tsetting [7].HitTest(Input.GetTouch(this.i).position)) {
						SettingWork.easy = true;
						SettingWork.medium = false;
						SettingWork.hard = false;
					}
					if (this.Tsetting [8].HitTest(Input.GetTouch(this.i).position)) {
						SettingWork.easy = false;
						SettingWork.medium = true;
						SettingWork.hard = false;
					}
					if (this.Tsetting [9].HitTest(Input.GetTouch(this.i).position)) {
						SettingWork.easy = false;
						SettingWork.medium = false;
						SettingWork.hard = true;
					}
					if (this.LRButtons [0].HitTest(Input.GetTouch(this.i).position)) {
						// break leaves the whole touch loop, so any later touches in this frame
						// are ignored as well.
						if (Time.time - this.settimer < 0.1f) {
							break;
						}
						this.settimer = Time.time;
						if (this.table_show) {
							// Each view steps its own index, clamped to 0..2.
							this.indextable = Mathf.Clamp(this.indextable -= 1, 0, 2);
							this.tableGui.guiTexture.texture = this.Tables [this.indextable];
						}
						if (this.paddle_show) {
							this.indexpaddle = Mathf.Clamp(this.indexpaddle -= 1, 0, 2);
							this.paddleGui.guiTexture.texture = this.paddle_texture [this.indexpaddle];
						}
						if (this.puck_show) {
							this.indexpuck = Mathf.Clamp(this.indexpuck -= 1, 0, 2);
							this.puckGui.guiTexture.texture = this.puck [this.indexpuck];
						}
					} else if (this.LRButtons [1].HitTest(Input.GetTouch(this.i).position)) {
						if (Time.time - this.settimer < 0.1f) {
							break;
						}
						this.settimer = Time.time;
						if (this.table_show) {
							// The index is changed in place before Clamp: indextable 2 becomes 3,
							// then is clamped back to 2, so the preview stays on the last table.
							this.indextable = Mathf.Clamp(this.indextable += 1, 0, 2);
							this.tableGui.guiTexture.texture = this.Tables [this.indextable];
						}
						if (this.paddle_show) {
							this.indexpaddle = Mathf.Clamp(this.indexpaddle += 1, 0, 2);
							this.paddleGui.guiTexture.texture = this.paddle_texture [this.indexpaddle];
						}
						if (this.puck_show) {
							this.indexpuck = Mathf.Clamp(this.indexpuck += 1, 0, 2);
							this.puckGui.guiTexture.texture = this.puck [this.indexpuck];
						}
					}
					if (this.sound.HitTest(Input.GetTouch(this.i).position)) {
						if (Time.time - this.settimer < 0.1f) {
							break;
						}
						this.settimer = Time.time;
						if (this.Sindex == 0) {
							this.Sindex = 1;
						} else {
							this.Sindex = 0;
						}
						this.sound.guiTexture.texture = this.sound_toggle [this.Sindex];
						// Sindex 0 stores "sound" as 1 and Sindex 1 stores 0, and SettingsGUI
						// reads 1 as sound on.
						PlayerPrefs.SetInt("sound", this.Sindex == 0 ? 1 : 0);
					}
				}
			}
		}
	}

}
