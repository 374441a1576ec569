/*
 * Turns the first touch's drag into a push on the puck for a physics-driven paddle. Update stores
 * the last Moved delta as a direction, tracks per-move slide fractions of the screen, and clamps
 * the paddle into a fixed box. On contact, the puck gets a force along that direction; touching a
 * wall or a back edge makes the paddle kinematic.
 */
using UnityEngine;

public class PaddleRaycast : MonoBehaviour {
	
	private Vector3 dir = new Vector3(0,0,0);
	
	private Vector2 LeftFingerPos = new Vector2(0,0);
	private Vector2 LeftFingerMoveBy = new Vector2(0,0);
	
	public float slideMagnitudeX = 0;		
	public float slideMagnitudeY = 0;
	
	public bool flag;
	public Transform puck;
	public float speed = 0.1f;

	public float X;
	public float Y;
	
	
	void Start () {
	
		X = 0;
		Y = 0;

					
	}
	 	
	
	// Update is called once per frame
	void Update () 
	{

		
		
		
		
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{	
				X = 0;
				Y = 0;
				
			}
		}
		
		
		
		
		
		
		
		
		
		
		
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{	
				Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
				X = deltaPos.x;
				Y = deltaPos.y;
				
										
				// Screen y becomes world x and screen x becomes world z; dir keeps its last value
				// after the finger lifts.
				dir = new Vector3(Y,0,X);
				
			}
		}





		if(Input.touchCount == 1)
		{
			
			
			Touch OneTouch = Input.GetTouch(0);
			
			if(OneTouch.phase == TouchPhase.Began)
			{
				slideMagnitudeX = 0;
				slideMagnitudeY = 0;
				LeftFingerPos = OneTouch.position;
				
			}
			else if(OneTouch.phase == TouchPhase.Moved)
			{
				LeftFingerMoveBy = OneTouch.position-LeftFingerPos;
				LeftFingerPos = OneTouch.position;
				
				// Moves are measured as screen fractions: 54 px across a 1080 px width is 0.05. Y
				// uses three quarters of the height, which is 1440 px on a 1920 px screen.
				slideMagnitudeX = (LeftFingerMoveBy.x/Screen.width);
				slideMagnitudeY = (LeftFingerMoveBy.y/(Screen.height-Screen.height/4));
			}
			else if(OneTouch.phase == TouchPhase.Stationary)
			{
				LeftFingerPos = OneTouch.position;
				slideMagnitudeX = 0;
				slideMagnitudeY = 0;
			}
			else if(OneTouch.phase== TouchPhase.Ended || OneTouch.phase == TouchPhase.Canceled)
			{
				slideMagnitudeX = 0;
				slideMagnitudeY = 0;				
			}
		}
		
		// Clamps z to [-0.1927494, 0.1962182] and x to [-0.502023, -0.1382691].
		if(transform.position.z>0.1962182)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,0.1962182f);
		}
		if(transform.position.z<-0.1927494)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,-0.1927494f);
		}
		
		
		if(transform.position.x<-0.502023)
		{
			transform.position = new Vector3(-0.502023f,transform.position.y,transform.position.z);
		}
		if(transform.position.x>-0.1382691)
		{
			transform.position = new Vector3(-0.1382691f,transform.position.y,transform.position.z);
		}
		
	}
	

	
	void OnCollisionEnter(Collision clsn)
	{
		if(clsn.gameObject.tag == "Puck")
		{
			rigidbody.isKinematic = false;
			// The force is dir times speed times deltaTime: with dir (20, 0, 10), speed 0.1 and
			// deltaTime 0.02, the puck gets (0.04, 0, 0.02).
			puck.rigidbody.AddForce((dir * speed) * Time.deltaTime);

			

		}
		
		if(clsn.gameObject.tag == "LeftWall"|| clsn.gameObject.tag== "RightWall" ||
			clsn.gameObject.tag == "userback1" || clsn.gameObject.tag =="userback2")
		{
		
			rigidbody.isKinematic = true;
		}
	}
	
}
