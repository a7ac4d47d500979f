/*
 * Swings an object about its z axis by 8 degrees each fixed step, reversing at two preset angles
 * whose values and order depend on right.
 */
using UnityEngine;

public class Mavanie : MonoBehaviour {

	private Vector3 rot1;
	private Vector3 rot2;

	public bool right=true;
	private bool direction=true;

	// Use this for initialization
	void Start () {
	rot1=transform.rotation.eulerAngles;

	// With right set it swings from 120 up to 220 degrees, otherwise from 260 down to 160.
	if(right) {rot1=new Vector3(0.0f,0.0f,120.0f);rot2=new Vector3(0.0f,0.0f,220.0f);}
	else
	{rot1=new Vector3(0.0f,0.0f,260.0f);rot2=new Vector3(0.0f,0.0f,160.0f);}
		}

	void FixedUpdate () {

		if(right)
		{
			if(direction)
			{
				transform.Rotate(new Vector3(0.0f,0.0f,8.0f));
				// DeltaAngle goes negative once z passes rot2, so at 224 it gives -4 and the swing
				// reverses.
				if(Mathf.DeltaAngle(transform.rotation.eulerAngles.z,rot2.z)<0) direction=!direction;
					
			}
			else
			{
				transform.Rotate(new Vector3(0.0f,0.0f,-8.0f));
				if(Mathf.DeltaAngle(transform.rotation.eulerAngles.z,rot1.z)>0) direction=!direction;
			}

		}
		else if(!right)
		{
			if(direction)
			{
				transform.Rotate(new Vector3(0.0f,0.0f,-8.0f));
				if(Mathf.DeltaAngle(transform.rotation.eulerAngles.z,rot2.z)>0) direction=!direction;
		
			}
			else
			{
				transform.Rotate(new Vector3(0.0f,0.0f,8.0f));
				if(Mathf.DeltaAngle(transform.rotation.eulerAngles.z,rot1.z)<0) direction=!direction;
			}
		}



}
}
