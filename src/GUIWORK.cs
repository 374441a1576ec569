/*
 * Runs the touch menu. At start the rotating camera and menu are shown and the score is hidden.
 * Until a game starts, OnGUI hit-tests every active touch against the buttons; a hit hides one
 * texture and shows the next. Elements 2 and 4 switch to the main camera, show the score and set
 * PaddleTouch.start_game, and element 4 also sets Two_Player.
 */
using UnityEngine;

public class GUIWORK : MonoBehaviour {
	
	public Camera maincam,Rotatecam; 
	/// <summary>
	/// Indexes 0 to 9 are read, so the array needs at least ten textures.
	/// </summary>
	public GUITexture[] Tarray;
	public GameObject GUIWork; 
	public GameObject score; 
	private bool game_view; 
	public static bool Two_Player;

	
	void Start () {
			maincam.enabled= false;
			Rotatecam.enabled = true;
			GUIWork.SetActive (true);
			score.SetActive (false);
			game_view=false;
			Two_Player = false;
	}
	
	void Update () {
		
	}
	
	void OnGUI()
	{
		// Once game_view is set it never resets here, so the menu ignores touches for the rest of
		// the scene.
		if(!game_view)
		for(int i=0; i<Input.touchCount; i++)
		{

			if(Input.GetTouch(i).phase!=TouchPhase.Ended && Input.GetTouch(i).phase!=TouchPhase.Canceled){
				
				if(Tarray[0].HitTest(Input.GetTouch(i).position)){
					Tarray[0].enabled=false;
					Tarray[1].enabled=true;
				} 
				if(Tarray[2].HitTest(Input.GetTouch(i).position)){
					Tarray[2].enabled=false;
					Tarray[3].enabled=true;
					maincam.enabled=true;
					Rotatecam.enabled=false;
					GUIWork.SetActive(false);
					score.SetActive(true);
					game_view=true;
					PaddleTouch.start_game= true;
				}			
				if(Tarray[4].HitTest(Input.GetTouch(i).position)){
					Tarray[4].enabled=false;
					Tarray[5].enabled=true;
					maincam.enabled=true;
					Rotatecam.enabled=false;
					GUIWork.SetActive(false);
					score.SetActive(true);
					game_view=true;
					PaddleTouch.start_game= true;
					Two_Player=true;
				}			
				if(Tarray[6].HitTest(Input.GetTouch(i).position)){					
					Tarray[6].enabled=false;
					Tarray[7].enabled=true;
					Application.LoadLevel(1);
				}
				if(Tarray[8].HitTest(Input.GetTouch(i).position)){					
					Tarray[8].enabled=false;
					Tarray[9].enabled=true;
				}
			
				
			}
		}

		
	}

	
}
