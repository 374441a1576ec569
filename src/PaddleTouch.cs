/*
 * Moves a paddle to where a touch's ray meets this object's BoxCollider, but only while
 * ScoreMaintain.PAUSE_HIT is true. A hit places the paddle at the hit's x and z and lets physics
 * act on it. A touch that misses, or no touch at all, makes it kinematic, and contact with the
 * puck makes it non-kinematic again.
 */
using UnityEngine;

public class PaddleTouch : MonoBehaviour {
	
	public static bool start_game;
	public Transform paddle;
	public Transform puck;
    public LayerMask layermsk;
	
	BoxCollider thisCollider ;
	
	
	public Camera cam;
	
	
	void Start () {
		
		start_game = true;
		
		thisCollider = GetComponent<BoxCollider>() ;
	}
	
	void Update () 
	{
		if(ScoreMaintain.PAUSE_HIT)
		{

			
			// start_game is static and set true in Start, so it is shared by every PaddleTouch.
			if(!start_game)
				return;


			if(Input.touchCount == 0)
			{
				paddle.rigidbody.isKinematic = true;
			}


		foreach(Touch touch in Input.touches) {
			
			
			Vector2 touchPos = touch.position ;
			
			Ray ray = cam.ScreenPointToRay(touchPos);
			RaycastHit hit;
			// Collider.Raycast tests only this collider, out to 15 units.
			if (thisCollider.Raycast (ray, out hit,15.0f)) {
					Debug.DrawLine(ray.origin, hit.point);
                    paddle.transform.position = new Vector3(hit.point.x, paddle.transform.position.y, hit.point.z);
					paddle.rigidbody.isKinematic = false ;
				} else {
                    paddle.rigidbody.isKinematic = true;
						paddle.position = new Vector3(paddle.position.x, paddle.position.y,paddle.position.z);
				 
				}	
			
		}
	}
	}
	
	void OnCollisionStay(Collision clsn)
	{
		if(clsn.gameObject.tag == "Puck")
		{
            paddle.rigidbody.isKinematic = false;
		}
		
	}
	
	
}
