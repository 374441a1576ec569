using UnityEngine;

public class back : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Locks the settings scene to portrait.
		Screen.orientation=ScreenOrientation.Portrait; 
		PlayerPrefs.SetInt("video", 1);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount == 0) 
		{
			return;
		} 
		else 
		{
			for (int i = 0; i < Input.touchCount; i++) {	
				// Any active touch on this texture returns to the menu scene.
				if (guiTexture.HitTest (Input.GetTouch (i).position)) {
					Application.LoadLevel (0);
				}
			}
		}
	}
}
