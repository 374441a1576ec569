/*
 * Moves this object each frame toward either the pose of cam or its own pose at load, depending on
 * device tilt. Awake records the starting position and angles before any frame runs, so the return
 * target is the pose the object had when the scene loaded.
 */
using UnityEngine;

public class CameraAcceleration : MonoBehaviour {
	
	
public Transform cam;
public Transform cam2;
Vector3 camAngles,camPosition;
Vector3 startPosition;
Vector3 startAngles;
float smooth;
float smooth2;
float smooth3;

void Awake(){
	startPosition = new Vector3 (this.transform.position.x,this.transform.position.y,this.transform.position.z);
	startAngles = new Vector3 (this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z);



}

void  Start (){
	smooth=12f;
	smooth3 = 15;
}

void Update (){
	Vector3 accel = Vector3.zero;
	accel.x = Input.acceleration.y;
	
	camPosition = new Vector3(cam.transform.position.x,cam.transform.position.y,cam.transform.position.z);
	camAngles = new Vector3(cam.rotation.eulerAngles.x,cam.rotation.eulerAngles.y,cam.rotation.eulerAngles.z);


	// Input.acceleration.y above -0.67 follows cam and below it returns home. At exactly -0.67
	// neither branch runs, so the object keeps its pose.
	if (accel.x > -0.67)
	{
		// With smooth = 12 at 60 fps, each frame covers about 12*0.0167 ≈ 0.2 of the remaining
		// gap.
		this.transform.position = Vector3.Lerp(this.transform.position,camPosition,smooth*Time.deltaTime);
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(camAngles), smooth * Time.deltaTime);
	}

	
	
	if(accel.x < -0.67){
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(startAngles), smooth3 * Time.deltaTime);
		this.transform.position = Vector3.Lerp(this.transform.position,startPosition,smooth*Time.deltaTime);
	}
}
}
