/*
 * Every frame, forces the world rotation's x Euler angle to 270 and its z angle to 0, leaving y
 * free to change.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour {

	// Use this for initialization
	public void Start () 
	{
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.x = 270;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
		// This second pass reads the rotation back after the x change, then zeroes z.
		rotation = transform.rotation;
		euler = rotation.eulerAngles;
		euler.z = 0;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
	}
}
