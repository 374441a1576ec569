/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

	void Start () {

	
	}

	void Update () {

} 

	}
