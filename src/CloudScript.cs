/*
 * Scrolls a cloud left each fixed step by 1/320 of its rendered width, and wraps it to x=20 once
 * it passes x=-5.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate () {

		transform.position-=new Vector3(GetComponent<Renderer>().bounds.size.x/320.0f,0.0f,0.0f);
		if(transform.position.x<-5) transform.position=new Vector3(20.0f,transform.position.y,transform.position.z);
	}
}
