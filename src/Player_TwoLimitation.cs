/*
 * Keeps the second player's paddle inside a box each frame. x is clamped to [0.005852848,
 * 0.2708842] and z to [-0.145645, 0.1834435], and y is left as is.
 */
using UnityEngine;

public class Player_TwoLimitation : MonoBehaviour {
	// Use this for initialization
	void Start () {
				// Time.timeScale is global, so this slows every object in the scene, not only this
				// paddle.
				Time.timeScale = 0.85f;
}
	
	// Update is called once per frame
	void Update () {
	
		//for controlling the player 2 paddle..
		if (this.transform.position.z< -0.145645f){
		
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, -0.145645f);

		}


		if (this.transform.position.z > 0.1834435f){
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 0.1834435f);
		}

	
		if (this.transform.position.x <  0.005852848f){
			this.transform.position = new Vector3 (0.005852848f, this.transform.position.y, this.transform.position.z);
		}
		if (this.transform.position.x > 0.2708842f){
			this.transform.position = new Vector3 (0.2708842f, this.transform.position.y, this.transform.position.z);
		}
	}

}
