using UnityEngine;

public class CameraRotate : MonoBehaviour {
public Transform target;
public  Camera cam;
public int degree = 360;
	// Use this for initialization
	void Start (){
		
	}
	
	// Update is called once per frame
	void Update (){
		// Orbits the target about world up; at 360 that is one full turn per second.
		transform.RotateAround (target.position, Vector3.up, degree * Time.deltaTime);
		

	
	}

}
