/*
 * Runs the match. Goal contacts on this object raise static score flags, and Update turns each
 * flag into a counted goal and a scoreboard texture. A two-second coroutine then resets the
 * paddles and positions and reopens scoring, so goals are processed one at a time. When a count
 * reaches seven, Update ends the match, disables paddle control and shows the result, while OnGUI
 * handles touches on the quit, pause and resume textures and sets Time.timeScale.
 */
using UnityEngine;
using System.Collections;
public class ScoreMaintain : MonoBehaviour {
	
	public int CGOAL;
	public int PGOAL;
	public Light light1;
	public Light light2;
	public Transform  puck;
	public Transform scoreGUI;
	public Transform menuGUI;
	public Transform pausemenu;
	public Transform quitmenu;
	float time_variable;
	public Texture[] Computer_score;
    public GUITexture Computer_GOAL;
    public GUITexture Player_Goal;
	public Transform UserPaddle;
	public Transform CpuPaddle;
	public Transform player_1;
	public Transform player_2;
	/// <summary>
	/// Static, so these pending-goal flags are shared by every instance and stay set until Update
	/// consumes them, even across a goal still being processed.
	/// </summary>
	static bool pscore;
    static bool cscore;
    public bool phitgoal;
    public bool chitgoal;
	Vector3 previousPos;
	public GUITexture  Goal_texture;
	public GUITexture loose;
	public GUITexture  won;
	public GUITexture  quit;
	public static bool First_player;
	public GUITexture player2;
	public GUITexture paused;
	public GameObject pause_gobject;
	public GUITexture resume;
	public GUITexture quit_P;
	public Transform playerChoice;
	public Transform rotatingCam;
	public Transform mainCam;
	/// <summary>
	/// True while a new goal may be counted; cleared when one is counted and set again by wait.
	/// </summary>
	bool scoreA;
	bool isSinglePlayer;
	private AudioSource thisSource;
	bool gameover;
	bool istwoplayer;
	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip goalSound;
	public AudioClip menuSound;
	/// <summary>
	/// True while play runs; false while the pause menu is up, which turns on the resume and
	/// quit-from-pause checks in OnGUI.
	/// </summary>
	public static bool PAUSE_HIT;
	
	
	
	
	public ScoreMaintain ()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
		light1.enabled = true; 
		light2.enabled = true;	
	time_variable=0.0f;
	Screen.orientation=ScreenOrientation.Portrait; 
	CGOAL=0;
	PGOAL=0;
	pscore=false;
	cscore=false;
	phitgoal=false;
	chitgoal=false;	
	scoreA = true;
	PAUSE_HIT =true;
	thisSource = this.GetComponent<AudioSource>();
	First_player=true;
	SetActiveStatus(pausemenu.gameObject,false);
	SetActiveStatus(quitmenu.gameObject,true);
	Goal_texture.guiTexture.enabled=false;
	won.guiTexture.enabled=false;
	loose.guiTexture.enabled=false;
	quit.guiTexture.enabled=false;
	gameover= false;
	thisSource.volume = PlayerPrefs.GetInt("sound",1);
	
	Screen.orientation=ScreenOrientation.Portrait; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (gameover)
			return;
		
		
	// Counts are checked before new goals are added, so the seventh goal shows its score texture
	// in one frame and the match ends on the next.
	if(CGOAL==7)
    {
        CGOAL=0;
		gameover = true;
		
		if(thisSource==null) {
            thisSource = this.GetComponent<AudioSource>();
        }
		
		// An enabled CPU script means single player; its side reaching seven plays the loss sound
		// here, and otherwise the win sound for player two.
		if(CpuPaddle.GetComponent<NewCpuAI>().enabled) {
			CpuPaddle.GetComponent<NewCpuAI>().enabled = false;
			istwoplayer = false;
			thisSource.PlayOneShot(loseSound); 
		}
		else
		{
			istwoplayer = true;
			player_2.GetComponent<PaddleTouch>().enabled = false;
			player_2.GetComponent<Player_TwoLimitation>().enabled = false;
			thisSource.PlayOneShot(winSound);
		}
		SetActiveStatus(quitmenu.gameObject,true);
		SetActiveStatus(pausemenu.gameObject,false);
		First_player=false;
		player_1.GetComponent<PaddleTouch>().enabled=false;
		loose.guiTexture.enabled=true;
		Goal_texture.guiTexture.enabled=false;
		// GUITexture positions are viewport fractions, so x 0.5 centres the loss texture and y
		// 0.25 puts it low; the player-win branch gives this spot to the win texture and moves the
		// loss texture up to 0.7.
		loose.guiTexture.transform.position = new Vector3(0.5f, 0.25f, 0.7f);
		quit.guiTexture.enabled=true;
		paused.guiTexture.enabled=false;
		StartCoroutine(wait_Win());
		light1.enabled = false;
    }
    if(PGOAL==7)
    {
        PGOAL=0;
		gameover = true;
		First_player = false;
		
		if(thisSource==null) {
        thisSource = this.GetComponent<AudioSource>();
		}
		
		if(CpuPaddle.GetComponent<NewCpuAI>().enabled) {
			CpuPaddle.GetComponent<NewCpuAI>().enabled = false;
			istwoplayer = false;
			
		}
		else
		{
			istwoplayer = true;
			player_2.GetComponent<PaddleTouch>().enabled = false;
			player_2.GetComponent<Player_TwoLimitation>().enabled = false;
		}

		thisSource.PlayOneShot(winSound);
		player_1.GetComponent<PaddleTouch>().enabled = false;
		SetActiveStatus(quitmenu.gameObject,true);
		SetActiveStatus(pausemenu.gameObject,false);
		player_1.GetComponent<PaddleTouch>().enabled=false;
		StartCoroutine(wait_Win());
		won.guiTexture.enabled=true;
		Goal_texture.guiTexture.enabled=false;
		loose.guiTexture.transform.position = new Vector3(0.5f, 0.7f, 0.7f);
		won.guiTexture.transform.position =  new Vector3(0.5f, 0.25f, 0.7f);
		SetActiveStatus(quitmenu.gameObject,true);
		quit.guiTexture.enabled=true;
		paused.guiTexture.enabled=false;
		wait_Win();
		light1.enabled = false;
    }
        // Example: PGOAL at 3 with a pending player goal becomes 4, the scoreboard shows
        // Computer_score[4], and scoreA stays false until wait runs. Counts reach 7 before reset,
        // so Computer_score needs at least eight entries.
        if ((pscore)&&(scoreA))
        {
            PGOAL++;
			thisSource.PlayOneShot(goalSound); 
            pscore=false;
            transform.position=new Vector3(-0.2317226f, 0.0000f, 0.03526261f);
            Player_Goal.guiTexture.texture= Computer_score[PGOAL];
            phitgoal=true;
            scoreA=false;
            Goal_texture.guiTexture.enabled=true;
			Goal_texture.guiTexture.transform.position = new Vector3(0.5f, 0.25f, 0.7f);
			
        }
        // A CPU-side goal plays the loss sound in single player and the plain goal sound in
        // two-player mode.
        if ((cscore)&&(scoreA))
        {
            CGOAL++;
			
			if(CpuPaddle.GetComponent<NewCpuAI>().enabled) {
				thisSource.PlayOneShot(loseSound);
			}
			else
			{
				thisSource.PlayOneShot(goalSound);
			}
            cscore=false;
            Computer_GOAL.guiTexture.texture=Computer_score[CGOAL];
            chitgoal=true;
            scoreA=false;
            Goal_texture.guiTexture.enabled=true;
			Goal_texture.guiTexture.transform.position = new Vector3(0.5f, 0.7f, 0.7f);
        }
	}
	
	void SetActiveStatus(GameObject gameObj,bool status){
  		gameObj.SetActive(status);
  		foreach(Transform child in gameObj.transform){
    			SetActiveStatus(child.gameObject,status);
  		}
	}
	
	/// <summary>
	/// OnGUI can be called several times per frame, so an ended touch may reach these checks more
	/// than once in a frame.
	/// </summary>
	void OnGUI()
	{
		
	for(int i=0;i<Input.touchCount;i++)
	{
	
		
	if(Input.GetTouch(i).phase==TouchPhase.Ended)
	{
			if(Input.GetTouch(i).phase!= TouchPhase.Canceled)
		{
			if(quit.enabled)
			{
	            if(quit.HitTest(Input.GetTouch(i).position))
				{
					PlayerPrefs.SetInt("video",1);
					Application.LoadLevel(0);
				}
					
			}
			if(paused.gameObject.activeSelf)      //If button is visible
			{
				if(paused.HitTest(Input.GetTouch(i).position))
				{	
				thisSource.PlayOneShot(menuSound);
				SetActiveStatus(pausemenu.gameObject,true);
				// A time scale of zero halts physics and scaled-time waits such as wait until
				// resume sets it back to 1.
				Time.timeScale=0;
				PAUSE_HIT=false;
				paused.guiTexture.enabled=false;
			}} 
		if(PAUSE_HIT==false)
		{
			if(resume.HitTest(Input.GetTouch(i).position))
			{
				thisSource.PlayOneShot(menuSound);
				Time.timeScale=1;
				SetActiveStatus(pause_gobject,false);
				PAUSE_HIT =true;
				paused.guiTexture.enabled=true;
			} 
			if(quit_P.HitTest(Input.GetTouch(i).position))
			{
				PlayerPrefs.SetInt("video",1);
				Time.timeScale=1;
				Application.LoadLevel(0);
				thisSource.PlayOneShot(menuSound);
			}
		}
		
		}	
		}		
	}		
}


	void OnCollisionEnter(Collision clsn)
	{
		// Contact with the "pgoal" object credits the CPU side and "cgoal" credits the player;
		// each contact starts its own two-second wait and zeroes the puck's velocity.
		if (clsn.gameObject.tag=="pgoal")
		{
			rigidbody.isKinematic = false;
			cscore=true;
			StartCoroutine(wait());
			puck.rigidbody.velocity = Vector3.zero;
            transform.position=new Vector3(-0.2317226f, 0.0000f, 0.03526261f);
		} 
		if (clsn.gameObject.tag=="cgoal")
		{
			rigidbody.isKinematic = false;
			pscore=true;
			StartCoroutine(wait());
			puck.rigidbody.velocity = Vector3.zero;
			transform.position=new Vector3(0.06076907f, 0.0000f, 0.03526261f);
		}
		
	}
	
	
	
	/// <summary>
	/// Two seconds after the contact, this acts only if Update has already set phitgoal or chitgoal
	/// for that goal: it hides the goal banner, repositions the paddles and this object, and
	/// reopens scoring.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2);
        if(phitgoal)
		{
			Goal_texture.guiTexture.enabled=false;
			paddleset();
			transform.position=new Vector3(0.0346303f, 0.2231879f, 0.01265764f);
            phitgoal = false;
			scoreA = true;
		}
		if(chitgoal)
		{
			Goal_texture.guiTexture.enabled=false;
			paddleset();
			transform.position=new Vector3(-0.2182098f, 0.2231879f, 0.01265764f);
            chitgoal = false;
			scoreA = true;
		}
		
	}
	
	/// <summary>
	/// Four seconds after a match ends, hides the win and loss textures and turns off the second
	/// light.
	/// </summary>
	IEnumerator  wait_Win()
	{
		yield return new WaitForSeconds(4);
		loose.guiTexture.enabled=false;
		won.guiTexture.enabled=false;
		light2.enabled = false;
		loose.guiTexture.enabled=false;
		won.guiTexture.enabled=false;
	}
	
	/// <summary>
	/// Both branches put the paddles at the same starting points, so the result does not depend on
	/// which side scored.
	/// </summary>
	void paddleset()
	{
		if(phitgoal)
		{


        CpuPaddle.transform.position=new Vector3(0.2034501f, 0.24f, -0.02144605f);
		UserPaddle.transform.position=new Vector3(-0.3989713f, 0.24f, -0.005896036f);
		}
		if(chitgoal)
		{
        UserPaddle.transform.position=new Vector3(-0.3989713f, 0.24f, -0.005896036f);
        CpuPaddle.transform.position=new Vector3(0.2034501f, 0.24f, -0.02144605f);
		}
	
	}
	
}
