/*
 * While rotating is set, turns the object about local z in 2.25-degree steps every 0.005 seconds
 * and stops after 36 degrees, then reads currentNumber from the y Euler angle; the roll sound
 * starts when rotating switches on.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class NumRollInfo : MonoBehaviour
{
	public AudioClip roll;
	[HideInInspector]
	public int currentNumber;
	[HideInInspector]
	public bool rotating;
	
	private float angleCounter = 0;
	private float timer = 0;
	private float timeToRotate = 0.005f;
	private float rotateSpeed = 2.25f;
	
	private bool previousRotating;
	
	// Use this for initialization
	public void Start () 
	{
		audio.clip = roll;
		previousRotating = false;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (rotating)
		{
			timer += Time.deltaTime;
			while (rotating && timer >= timeToRotate)
			{
				Quaternion rotation = transform.localRotation;
				Vector3 euler = rotation.eulerAngles;
				euler.z -= rotateSpeed;
				rotation.eulerAngles = euler;
				transform.localRotation = rotation;
				angleCounter += rotateSpeed;
				timer -= timeToRotate;
				// Sixteen steps of 2.25 reach 36 degrees, one tenth of a turn.
				if (angleCounter >= 36)
				{
					// For example, a y angle of 108 gives 3, and 10 minus 3 gives 7; an angle
					// below 36 gives 0.
					currentNumber = (int)(transform.localRotation.eulerAngles.y / 36);
					if (currentNumber > 0)
						currentNumber = 10 - currentNumber;
					rotating = false;
					angleCounter = 0;
					timer = 0;
				}
			}
		}
		
		// Plays only on the frame rotating becomes true, not on every frame of the roll.
		if (!previousRotating && rotating)
			audio.Play();
		
		previousRotating = rotating;
	}
}
