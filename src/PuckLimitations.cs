/*
 * Logs when this object's z passes either of two fixed limits, and teleports it to a fixed point
 * chosen by the tag of whatever it hits.
 */
using UnityEngine;

public class PuckLimitations : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.position.z<-0.2208375f)
			Debug.Log("1 This Condition should be work here...");
		if (transform.position.z>0.2342902f)
			Debug.Log("2 This Condition should be work here...");
		
	}
	
	
	void OnCollisionEnter(Collision clsn)
	{
		if (clsn.gameObject.tag=="LeftBoundary")
		{
		// A GameObject has one tag, so at most one placement runs per contact; velocity is left as
		// it was.
		transform.position = new Vector3(-0.470404f,0.2231879f,0.2010011f);
		}
		if (clsn.gameObject.tag=="RightBoundary")
		{
		transform.position = new Vector3(-0.470404f,0.2231879f,-0.1768564f);
		}
		if (clsn.gameObject.tag=="cpul")
		{
		transform.position = new Vector3(0.1950718f,0.2231879f,0.202805f);
		}
		if (clsn.gameObject.tag=="cpur")
		{
		transform.position = new Vector3(0.1950718f,0.2231879f,-0.1768564f);
		
		}
		
	}
}
