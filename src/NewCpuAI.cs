/*
 * Moves the CPU paddle toward points taken from the puck's position. Start picks two speed factors
 * from the "difficulty" pref and sets the global time scale. FixedUpdate recomputes most target
 * points and clamps the paddle into a fixed box. Update then pulls the paddle toward those targets
 * with a chain of Lerp calls chosen by the puck's x and z, and nudges it with Translate when short
 * raycasts find the puck.
 */
using UnityEngine;

public class NewCpuAI : MonoBehaviour {

	 public  Transform puck;
	private float smooth;
	/// <summary>
	/// Compared as a square: the follow branch runs while the squared puck distance is under 4.2 *
	/// 4.2 = 17.64.
	/// </summary>
	private float distance = 4.2f;  
	private float smooth1;
	
	public static bool dynamic;
	private Vector3 resetpos;
	private Vector3 newpos,newpos1,Dynamic;
	private Vector3 puckLeft;
	private Vector3 puckRight;
	private float start_x;
	private float start_z;
	private	float end_x;
	private	float end_z;

	void Start () 
	{
		resetpos = new Vector3(0.165194f,0.24f,-0.0002382249f);
		// Values other than 0, 1 and 2 leave smooth and smooth1 at 0, so the Lerp steps and the
		// two diagonal nudges do not move the paddle.
		int pvalue = PlayerPrefs.GetInt("difficulty");
		
		if(pvalue == 0)//easy
		{
			smooth = 1.4f;
			smooth1 =1.8f;
		}
		else if(pvalue == 1)//medium
		{
			smooth = 1.8f;
			smooth1 = 2.5f;
		}
		else if(pvalue == 2)//hard
		{
			smooth = 2.0f;
			smooth1 =4.0f;
		}
		// Time.timeScale is global and slows physics and every scaled deltaTime in the game.
		// Example: on hard at 60 fps, deltaTime is about 0.6 / 60 = 0.01, so each Lerp covers
		// about 4 * 0.01 = 4% of the gap.
		Time.timeScale=0.6f;//cpu speed

	}
	
	// Update is called once per frame
	void Update () {
		puckLeft = new Vector3(puck.transform.position.x,0.24f,puck.transform.position.z-0.001f);
		if(puck.transform.position.x>-0.05154319f)
		{
			
			Vector3 _disFromPlayer = puck.position - transform.position;		
			float dis = _disFromPlayer.sqrMagnitude;		
			if (dis < (distance*distance))
			{
				// Both z branches lerp toward newpos1, 0.3 ahead of the puck in x; when the two z
				// values are exactly equal, neither runs.
				if(puck.transform.position.z<transform.position.z)
				{
					transform.position = Vector3.Lerp(transform.position,newpos1,smooth1 * Time.deltaTime); 
	
				}
				if(puck.transform.position.z>transform.position.z)
				{
					transform.position = Vector3.Lerp(transform.position,newpos1,smooth1 * Time.deltaTime); 
	
				}
			}
		}
		if(puck.transform.position.x<-0.09995936)
		{
			transform.position = Vector3.Lerp(transform.position,resetpos,smooth1 * Time.deltaTime);
		}
	    
		
		// A puck below z 0 pulls the paddle toward puckRight, and one above 0 pulls it toward
		// puckLeft.
		if(puck.transform.position.x>=-0.04804452)
		{
		if(puck.transform.position.z<0)
		{
			
			transform.position = Vector3.Lerp(transform.position,puckRight,smooth1 * Time.deltaTime);
	
			
		}
			if(puck.transform.position.z>0)
			{
				transform.position = Vector3.Lerp(transform.position,puckLeft,smooth1 * Time.deltaTime); 
			}
		}
		if(puck.transform.position.x>=-0.06657556)
		{
			transform.position = Vector3.Lerp(transform.position,newpos,smooth1 * Time.deltaTime);
		}

		
		// The Lerps stack: each one starts from the position the earlier ones left in this frame.
		if(puck.transform.position.x>transform.position.x)
		{
			transform.position = Vector3.Lerp(transform.position,newpos1,smooth1 * Time.deltaTime);
		}
		
			RaycastHit hit;
			// Local directions turned into world space; forward1 and forward2 lean 1.5 units to
			// either side in z for each unit along -x.
			Vector3 forward = transform.TransformDirection(Vector3.left);
			Vector3 forward1 = transform.TransformDirection(new Vector3(-1f,0,1.5f));
		Vector3 forward2 = transform.TransformDirection(new Vector3(-1f,0,-1.5f));
			//setting the direction and length of the collision detector
			
			if(puck.transform.position.x >=-0.06657556)
			{
				// The rays reach 0.2 (0.25 for the straight one) and count only a hit tagged Puck.
				if(Physics.Raycast(transform.position,forward1,out hit,0.2f)&& hit.transform.gameObject.tag == "Puck")
				{
					Debug.DrawRay(transform.position, forward1,Color.yellow);
		//translating the paddle a little to block the pucl
					transform.Translate(puck.transform.position.x*smooth*Time.deltaTime,0,puck.transform.position.z*smooth*Time.deltaTime);
				}
			
		
			
				if(Physics.Raycast(transform.position,forward2,out hit,0.2f)&& hit.transform.gameObject.tag == "Puck")
				{
				Debug.DrawRay(transform.position, forward2,Color.green);
				//translating the paddle a little to block the pucl
				transform.Translate(puck.transform.position.x*smooth*Time.deltaTime,0,puck.transform.position.z*smooth*Time.deltaTime);
				}
			
			
				
				if(Physics.Raycast(transform.position,forward,out hit,0.25f)&& hit.transform.gameObject.tag == "Puck")
				{
					Debug.DrawRay(transform.position, forward,Color.white);
					transform.Translate(new Vector3(((puck.transform.position.x*0.043f)-0.5f)*Time.deltaTime,0,puck.transform.position.z*Time.deltaTime));
				}
			}

	
	}

	void FixedUpdate(){
		// Targets: newpos sits 0.1 behind the puck in x, newpos1 0.3 ahead, puckRight 0.03 lower
		// in z.
		newpos = new Vector3(puck.transform.position.x-0.1f,0.24f,puck.transform.position.z);
		newpos1 = new Vector3(puck.transform.position.x+0.3f,0.24f,puck.transform.position.z);
		puckRight = new Vector3(puck.transform.position.x,0.24f,puck.transform.position.z-0.03f);

		Dynamic = new Vector3(start_x,0.24f,start_z);


		// Clamps x to [-0.03282058, 0.2872969] and z to [-0.1990504, 0.2093817]; the low-x clamp
		// also resets y to 0.24.
		if (transform.position.x > 0.2872969) {
			transform.position = new Vector3(0.2872969f,transform.position.y,transform.position.z);
		}
		if (transform.position.x < -0.03282058) {
			transform.position = new Vector3(-0.03282058f,0.24f,transform.position.z);
		}
		if (transform.position.z < -0.1990504) {
			transform.position = new Vector3(transform.position.x,transform.position.y,-0.1990504f);
		}
		if (transform.position.z > 0.2093817) {
			transform.position = new Vector3(transform.position.x,transform.position.y,0.2093817f);
		}
		
			
	}

	


	void OnCollisionExit(Collision clsn)
	{
				if(clsn.gameObject.tag == "LeftWall" || clsn.gameObject.tag == "RightWall")
						{
									// Once contact with a side wall ends, physics moves the paddle
									// again.
									rigidbody.isKinematic = false;
						}
	}

	
	
}
