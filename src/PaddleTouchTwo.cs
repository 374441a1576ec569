/*
 * Moves paddle2 by touch: it casts a camera ray through a touch point onto this object's own
 * collider and sends the paddle to the hit point in x and z. Touch 1 is handled before touch 0, so
 * with two fingers down the first touch is applied last and sets the paddle's final position and
 * kinematic state.
 */
using UnityEngine;

public class PaddleTouchTwo : MonoBehaviour
{
	public Transform paddle2;
	public Transform puck;
	public LayerMask layermsk;
	public Camera cam;
	
	public PaddleTouchTwo ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	if (Input.touchCount > 1)
	{
	Vector2 TPos = Input.GetTouch(1).position; //Grab the Input
    Ray ray = cam.ScreenPointToRay(TPos);
	    RaycastHit hit;
		
	    // On a hit the puck and paddle2 become non-kinematic so physics acts on them, and paddle2
	    // keeps its own height; a miss makes paddle2 kinematic instead.
	    if(collider.Raycast(ray,out hit, 15.0f))
	    {
			puck.rigidbody.isKinematic = false;
	       Debug.DrawLine(ray.origin,hit.point); 
	       paddle2.transform.position = new Vector3(hit.point.x, paddle2.transform.position.y, hit.point.z) ;
		   paddle2.rigidbody. isKinematic = false;
	    }	
		else{
				paddle2.rigidbody.isKinematic = true;
				paddle2.transform.position = new Vector3(paddle2.transform.position.x, paddle2.transform.position.y, paddle2.transform.position.z) ;
				
		}
	}
	
	if (Input.touchCount > 0)
	{
		Vector2 TPos = Input.GetTouch(0).position; //Grab the Input
		Ray ray1 = cam.ScreenPointToRay(TPos);
	    RaycastHit hit1;
		
	    if(collider.Raycast(ray1,out hit1, 15.0f))
	    {	
			puck.rigidbody.isKinematic = false;
	       Debug.DrawLine(ray1.origin,hit1.point); 
	       paddle2.transform.position = new Vector3(hit1.point.x, paddle2.transform.position.y, hit1.point.z) ;
		   paddle2.rigidbody. isKinematic = false;
	    }	
		else{
				paddle2.transform.position = new Vector3(paddle2.transform.position.x, paddle2.transform.position.y, paddle2.transform.position.z) ;
				paddle2.rigidbody.isKinematic=true;
			}
	}
		
	}
	
	void FixedUpdate ()
	{
		
	}
	
	void OnCollisionStay(Collision clsn)
	{
		// Touching the puck makes paddle2 non-kinematic again even if a missed ray froze it.
		if (clsn.gameObject.tag=="Puck")
			paddle2.rigidbody.isKinematic=false;
	}
}
