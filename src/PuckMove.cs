/*
 * Plays an impact sound on this object's AudioSource on each collision, picking the clip by the
 * other object's layer: wall, either player, or goal. Start fixes those layers as 8 to 11, sets
 * the volume from the stored "sound" preference and locks the screen to portrait.
 */
using UnityEngine;

public class PuckMove : MonoBehaviour {
public Transform padle;
	int wallLayer;
	int player1layer;
	int player2Layer;
    int goalLayer;
	public AudioClip Puck_Pad;
    public AudioClip Puck_Wall;
    public AudioClip Puck_Goal;
	private AudioSource thisSource; 


	// Use this for initialization
	void Start () {
		thisSource = GetComponent<AudioSource>();
		player1layer = 8;
		player2Layer = 9;
		wallLayer = 10;
		goalLayer = 11;
		
		// GetInt returns a whole number with a default of 1, so a stored 0 mutes the source and 1
		// gives full volume.
		thisSource.volume = PlayerPrefs.GetInt("sound",1);
		Screen.orientation=ScreenOrientation.Portrait; 
	}
	
	// Update is called once per frame
	void Update () {

	}
	
		void SetActiveStatus(GameObject gameObj,bool status){
  		gameObj.SetActive(status);
  		foreach(Transform child in gameObj.transform){
    			SetActiveStatus(child.gameObject,status);
  		}
	}
	
	void OnCollisionEnter(Collision clsn) 
	{
		int layer = clsn.gameObject.layer; 
		if(thisSource == null) {
            thisSource = this.GetComponent<AudioSource>();
        }   
       // A collision with any other layer plays no sound.
       if (layer==wallLayer)
		{  
			thisSource.Stop();
			thisSource.PlayOneShot(Puck_Wall); 
		}
		
		else if (layer==player1layer || layer ==player2Layer)
		{
			thisSource.Stop();
			thisSource.PlayOneShot(Puck_Pad); 
		}	
		else if (layer==goalLayer)
		{
			thisSource.Stop();
			thisSource.PlayOneShot(Puck_Goal);
		}
		
	}
}
