/*
 * Drives the computer paddle across the table from the puck's position. The paddle acts only while
 * the puck's x is at or below 0.3934955. It then lerps toward the puck when the puck's x is at
 * least -0.06657556, or drifts slowly to a fixed point otherwise. After moving, it is clamped to a
 * box and casts short rays, one of which can make the puck's rigidbody non-kinematic. Setting the
 * public static moveright flag rolls new random start and end values. Contact with a "Puck"-tagged
 * object makes this paddle's own rigidbody non-kinematic.
 */
using UnityEngine;

public class CpuAIScript : MonoBehaviour {


	private float start_x,start_z,end_x,end_z;
	Vector3 movingR,detectback,newpos;
	Vector3 pos2;
	public bool puckback;
	private float smooth=10f;
	private float smooth1	=5f;
	private float smooth2 =1f;
	public static bool moveright;
	public float Puck_X;
	public Transform puck;
	bool flag;
	public bool work;
	public float timer;
	public bool Raycast_Limit;


	void Start () {

		work = false;
		puckback = false;
		moveright = false;
	
		Raycast_Limit = false;
		// start_x takes the z coordinate and start_z takes the x coordinate of the starting
		// position.
		start_x = this.transform.position.z;		
		start_z = this.transform.position.x;				
		// Float Random.Range includes both ends, so end_x lies in [-0.03182051, 0.26] and end_z in
		// [-0.21, 0.21].
		end_x = Random.Range (-0.03182051f, 0.26f);
		end_z = Random.Range (-0.21f, 0.21f);


	

}

	void Update () {

		// work is recomputed every frame, so while the puck is past x = 0.3934955 all movement,
		// clamping and raycasts stop until the puck comes back.
		if(puck.transform.position.x > 0.3934955f)
		{
			work = false;
		}
		else
		{
			work = true;
		}


		//puck position
if (work) {
	// The target keeps the puck's x and z but fixes y at 0.24, the same height used by newpos and
	// the clamps.
	pos2 = new Vector3 (puck.transform.position.x, 0.24f, puck.transform.position.z);
			//new position
			newpos = new Vector3 (0.1566534f, 0.24f, 0.02781814f);
	

			movingR = new Vector3 (start_x, 0.24f, start_z);
			detectback = new Vector3 (puck.transform.position.x, 0.24f, puck.transform.position.z * smooth1);
			
		
			

			// puckback and Raycast_Limit are always set together, both true once the puck's x
			// reaches -0.06657556.
			if (puck.transform.position.x >= -0.06657556f) {
				puckback = true;
				Raycast_Limit = true;
			} else {
				puckback=false;
				Raycast_Limit = false;
			}
			if (puckback == true) {
				// With smooth1 = 5 at 60 fps, each frame covers about 0.083 of the remaining
				// distance to the puck.
				this.transform.position = Vector3.Lerp( this.transform.position, pos2, smooth1 * Time.deltaTime);
			}
			
			
			
			if (puckback == false) {
				Debug.Log ("PuckBack is False....");
			
				
				// smooth2 = 1 makes this return much slower, about 1.7% of the gap per frame at 60
				// fps.
				this.transform.position = Vector3.Lerp(this.transform.position,newpos,smooth2 * Time.deltaTime);
				
				
				
			}
			
			

			

			// The current end values become the start values and a new end pair is drawn. Clearing
			// the flag makes this happen once per request.
			if (CpuAIScript.moveright == true) {
			
			
				
				start_x = end_x;
				start_z = end_z;
				
				
				
				end_x = Random.Range (-0.03182051f, 0.26f);
				end_z = Random.Range (-0.21f, 0.21f);
			
				
		
				CpuAIScript.moveright=false;
				
				
			}



			// A paddle past x 0.29 with z between -0.08 and 0.1 snaps to z 0.0003757682. The x
			// clamp below then lowers x to 0.2872969 in the same frame.
			if (this.transform.position.x > 0.29f  ) {
				
				
				if(this.transform.position.z < 0.1f){
					
					if(this.transform.position.z > -0.08f){
						
						this.transform.position = new Vector3 (0.29f, 0.24f,0.0003757682f);

						
						
						
				}
					
			}
				
			
			}

			// Together these clamps keep x in [-0.03282058, 0.2872969] and z in [-0.2613954,
			// 0.2584257]. Only the lower-x clamp also resets y to 0.24.
			if (this.transform.position.x > 0.2872969f) {
				this.transform.position = new Vector3 (0.2872969f, this.transform.position.y, this.transform.position.z);
			}

			if (this.transform.position.x < -0.03282058f) {
				this.transform.position = new Vector3 (-0.03282058f, 0.24f, this.transform.position.z);
			} 

			
			if (this.transform.position.z < -0.2613954f) {
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y,- 0.2613954f);
			} 
			if (this.transform.position.z > 0.2584257f) {
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 0.2584257f);
			} 


			//RAYCAST......
			Vector3 forward = transform.TransformDirection(new Vector3(1,0,-0.5f));
			// Each direction is a local vector that TransformDirection turns into world space, so
			// the fan of rays rotates with the paddle.
			Vector3 right = transform.TransformDirection(new Vector3(1,0,0.5f));
			Vector3 right1 = transform.TransformDirection(new Vector3(1,0,1.1f));
			Vector3 left = transform.TransformDirection(new Vector3(1,0,-1.1f));
			Vector3 forward1 = transform.TransformDirection(new Vector3(1,0,0)); 
			Vector3 backward = transform.TransformDirection(new Vector3(1,0,-1.5f));
			Vector3 right2 = transform.TransformDirection(new Vector3(1,0,1.5f));
			Vector3 forward2 = transform.TransformDirection(new Vector3(-1,0,0)); 
			Vector3 left1 = transform.TransformDirection(new Vector3(-1,0,1.5f));
			Vector3 left2 = transform.TransformDirection(new Vector3(-1,0,-1.5f));
			Vector3 forward3 = transform.TransformDirection(new Vector3(0,0,1)); 
			Vector3 right3 = transform.TransformDirection(new Vector3(0,0,-1)); 
			
			
			
			
			// Rays are cast only while Raycast_Limit is true. Most hits on the puck just draw a
			// debug ray in the Scene view.
			if (Raycast_Limit == true) {

			
				RaycastHit hit;
				
				if (Physics.Raycast (transform.position, forward, out hit, 0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, forward, Color.white);
						
					}
				}

			
			
			
				
				if (Physics.Raycast (transform.position, right, out hit,0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, right, Color.white);
						
					}
				}
				
				
				
				
				
				if (Physics.Raycast (transform.position, right1, out hit, 0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, right1, Color.white);
						
					}
				}
				
				
				
				
				
				if (Physics.Raycast (transform.position, left, out hit, 0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, left, Color.black);
						
					}
				}
				
				
				
				if (Physics.Raycast (transform.position, left1, out hit, 0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, left1, Color.yellow);
						
					}
				}	
				
				
				if (Physics.Raycast (transform.position, left2, out hit, 0.3f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, left2, Color.green);
						
					}
				}	
				
				
				
				
				if (Physics.Raycast (transform.position, backward, out hit, 0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, backward, Color.white);
						
					}
				}
				
				
				
				
				if (Physics.Raycast (transform.position, right2, out hit, 0.2f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, right2, Color.red);
						
					}
				}
				
				if (Physics.Raycast (transform.position, forward1, out hit, 0.4f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, forward1, Color.black);
						
					}
				}	

				// forward2 points along local -x with reach 0.35. A puck hit here is the only ray
				// that changes state: it turns the puck's rigidbody non-kinematic so physics can
				// move it.
				if (Physics.Raycast (transform.position, forward2, out hit, 0.35f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						puck.transform.rigidbody.isKinematic = false; 
						
						Debug.DrawRay (transform.position, forward2, Color.white);
						
					}
				}	
				
				
				
				if (Physics.Raycast (transform.position, forward3, out hit, 0.5f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, forward3, Color.white);
						
					}
				}
				
				if (Physics.Raycast (transform.position, right3, out hit, 0.5f)) {
					if (hit.transform.gameObject.tag == "Puck") {
						
						Debug.DrawRay (transform.position, right3, Color.grey);
						
					}
				}
				
				
				
				
				
				
			}
			
			
		}
	
}

void FixedUpdate(){
	
		}
	
	



/// <summary>
/// Both first contact and continued contact with the puck set this paddle's rigidbody to
/// non-kinematic.
/// </summary>
void OnCollisionEnter(Collision clsn){

	if(clsn.gameObject.tag=="Puck")
		{
			rigidbody.isKinematic= false;
		
				
		}

	}


	void OnCollisionStay(Collision clsn){
		if(clsn.gameObject.tag=="Puck")
		{
			rigidbody.isKinematic= false;
			
			
		}
		
	}
}
