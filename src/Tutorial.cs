/*
 * Guides the player through the steps in Phase, which Update advances each frame. Timed steps wait
 * on timer, post the next hint through FadeText and clear the SelectObject selection; gaze steps
 * wait for selectedItem to change to the door or the key. Picking up the key runs GetDrawerKey as
 * a coroutine, and END enables PlayerUpdate and removes this component.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each plain phase waits on the timer after a hint; its numbered twin waits for a gaze at an
/// object or, for DISCARD2, a downward look.
/// </summary>
public enum Phase
{
	LOOKAROUND,
	LOOKDOOR,
	LOOKDOOR2,
	GETKEY,
	GETKEY2,
	OPENDOOR,
	OPENDOOR2,
	DISCARD,
	DISCARD2,
	END
}

[RequireComponent(typeof(AudioSource))]
public class Tutorial : MonoBehaviour {
	public GUIText description;
	public GUIText tutorialText;
	public GUITexture textBG;
	public AudioClip key;
	
	/// <summary>
	/// Set to 4 by ShowDescription, lowered by frame time each Update and used as the alpha of the
	/// description and its background.
	/// </summary>
	private float alpha = 0;
	private float timer = 0;
	private float discardCounter = 0;
	private Vector3 downVector;
	private Vector3 previousDirection;
	private float totalAngle;
	private Phase state = Phase.LOOKAROUND;
	private GameObject door;
	private GameObject drawerKey;
	private GameObject currentObject;
	private GameObject previousObject;
	private GameObject holdingObject;
	
	// Use this for initialization
	public void Start () {
		downVector.x = 0;
		downVector.y = -1;
		downVector.z = 0;
		currentObject = (GetComponent ("SelectObject") as SelectObject).selectedItem;
		previousObject = null;
		previousDirection = Camera.main.transform.forward;
		door = GameObject.Find ("Door");
		drawerKey = GameObject.Find ("Drawer Key");
		(tutorialText.GetComponent ("FadeText") as FadeText).ChangeText ("Turn your head in any direction to look around");
	}
	
	// Update is called once per frame
	public void Update () {
		currentObject = (GetComponent ("SelectObject") as SelectObject).selectedItem;
		timer += Time.deltaTime;
		//shift to each state
		if(state == Phase.LOOKAROUND)//a guideline
			LookAroundUpdate();
		else if(SelectionChange() && currentObject != null)
		{
			// SelectionChange runs first on every frame past LOOKAROUND so previousObject keeps
			// tracking; this branch fires only when the selection becomes a different non-null
			// object, so a held gaze fires once.
			if(state == Phase.LOOKDOOR2)
			{
				if(currentObject.name == "Door")
				{
					ShowDescription("This door is locked, I need to find the key to unlock it");
					tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","Speech will show at the bottom of screen\nwhen focus on object");
					timer = 0;
					state = Phase.GETKEY;
				}
			}
			else if(state == Phase.GETKEY2)
			{
				if(currentObject.name == "Drawer Key")
				{
					tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","Good job, now the key has been picked up");
					timer = 0;
					// The coroutine runs up to its first yield at once, so it sets state to
					// OPENDOOR in this same frame.
					StartCoroutine (GetDrawerKey());
				}
			}
			else if (state == Phase.OPENDOOR2)
			{
				if(currentObject.name == "Door")
				{
					ShowDescription("Nope.. it cant unlock it...");
					tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","Seem like the key is not for the door");
					timer = 0;
					state = Phase.DISCARD;
				}
			}
		}

		if(state == Phase.LOOKDOOR)
		{
			if(timer > 5)
			{
				tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","Now try to look at the door to open it");
				timer =0;
				// If the player already stares at the next target, selectedItem would equal
				// previousObject and no change would register; after the reset below the object
				// must be selected afresh, which counts as one.
				state = Phase.LOOKDOOR2;
				(GetComponent ("SelectObject") as SelectObject).reset ();
			}
		}
		else if(state == Phase.GETKEY)
		{
			if(timer > 5)
			{
				tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","You need a key to open it\nnow try to pick up the key on the table");
				timer =0;
				state = Phase.GETKEY2;
				(GetComponent ("SelectObject") as SelectObject).reset ();
			}
		}
		else if(state == Phase.OPENDOOR)
		{
			if(timer > 4)
			{
				tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","Now try to use the key on the door");
				timer =0;
				state = Phase.OPENDOOR2;
				(GetComponent ("SelectObject") as SelectObject).reset ();
			}
		}
		else if(state == Phase.DISCARD)
		{
			if(timer>4)
			{
				tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","To discard a picked up item, look downward");
				timer = 0;
				state = Phase.DISCARD2;
			}
		}
		else if(state == Phase.DISCARD2)
		{
			CheckDiscard();
		}
		else if(state == Phase.END)
		{
			EndTutorial();
		}

		//fade out
		alpha -= Time.deltaTime;
		description.material.color = new Color(description.material.color.r,description.material.color.g,description.material.color.b,alpha);
		textBG.guiTexture.color = new Color(textBG.guiTexture.color.r,textBG.guiTexture.color.g,textBG.guiTexture.color.b,alpha);
	}
	//not changing if same
	public bool SelectionChange()
	{
		bool changed = false;
		if(currentObject != previousObject)
			changed = true;
		else
			changed = false;
		
		previousObject = currentObject;
		return changed;
	}
	
	/// <summary>
	/// Dot product over both magnitudes, clamped to [-1, 1] so rounding cannot break Acos, then
	/// converted to degrees; (0,0,1) against (0,-1,0) gives a dot of 0, so 90 degrees. Identical
	/// vectors return 0.
	/// </summary>
	public float Angle(Vector3 v1, Vector3 v2)
	{
		if(v1 != v2) //for having equal vector cause reset angle to 0
        	return Mathf.Acos(Mathf.Clamp((v1.x*v2.x+v1.y*v2.y+v1.z*v2.z)/(v1.magnitude*v2.magnitude), -1f, 1f))*180/Mathf.PI;
		else
			return 0;
	}
	
	public void ShowDescription(string text)
	{
		description.text = text;
        alpha = 4;
	}

	/// <summary>
	/// Hides the table key and puts an untagged clone with its collider off under the camera, so
	/// the gaze ray cannot hit it, then eases it into place over about half a second.
	/// </summary>
	public IEnumerator	GetDrawerKey()
	{
		Vector3 translate = new Vector3();
		Vector3 finalPosition = new Vector3();
		Vector3 rotate = new Vector3();
		Vector3 finalRotation =new Vector3();
		float timer = 1;

		audio.clip = key;
		audio.Play ();

		//hide the key on the table and instantiate one to follow the player
		holdingObject = Instantiate(drawerKey) as GameObject;
		holdingObject.tag = "Untagged";
		holdingObject.collider.enabled = false;
		holdingObject.transform.parent = Camera.main.transform;
		holdingObject.name = drawerKey.name;
		drawerKey.SetActive(false);
		//animate the instiated key
		state = Phase.OPENDOOR;
		ShowDescription ("A key!!! lets see what it can unlock...");

		finalPosition = new Vector3(0,-0.05f,1);
		finalRotation = new Vector3(270,270,0);
		
		translate = finalPosition - holdingObject.transform.localPosition;
		rotate = finalRotation-holdingObject.transform.localRotation.eulerAngles;
		// Each component is final minus offset times timer: the start value at timer 1, the target
		// as timer nears 0; rotation follows per Euler axis the same way.
		while(timer >0)
		{
			holdingObject.transform.localPosition = new Vector3(finalPosition.x - translate.x*timer,holdingObject.transform.localPosition.y, holdingObject.transform.localPosition.z);
			holdingObject.transform.localPosition = new Vector3(holdingObject.transform.localPosition.x,finalPosition.y - translate.y*timer,holdingObject.transform.localPosition.z);
			holdingObject.transform.localPosition = new Vector3(holdingObject.transform.localPosition.x,holdingObject.transform.localPosition.y,finalPosition.z - translate.z*timer);
			Quaternion rotation = holdingObject.transform.localRotation;
			rotation.eulerAngles = new Vector3((finalRotation.x - rotate.x*timer),rotation.eulerAngles.y, rotation.eulerAngles.z);
			holdingObject.transform.localRotation = rotation;
			rotation = holdingObject.transform.localRotation;
			rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, (finalRotation.y - rotate.y*timer),rotation.eulerAngles.z);
			holdingObject.transform.localRotation = rotation;
			rotation = holdingObject.transform.localRotation;
			rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y, (finalRotation.z - rotate.z*timer));
			holdingObject.transform.localRotation = rotation;
			timer -= Time.deltaTime * 2;
			yield return null;
		}

	}

	public void CheckDiscard()
	{
		// Counts seconds within 15 degrees of straight down; any frame outside that cone restarts
		// the count.
		if(Angle(Camera.main.transform.forward,downVector) < 15)
		{
			discardCounter+=Time.deltaTime;
		}
		else
		{
			discardCounter = 0;
		}

		// After over a second of looking down, the table key returns, the held clone gets
		// DiscardObject and END makes the next Update call EndTutorial.
		if(discardCounter > 1)
		{
			//discard onto the table
			audio.clip = key;
			audio.Play ();
			drawerKey.SetActive(true);
			holdingObject.AddComponent ("DiscardObject");
			tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","Well Done\nnow find your way to get out of this room");
			state = Phase.END;//continue to end testing
		}
	}

	public void EndTutorial()
	{
		(GetComponent("PlayerUpdate") as PlayerUpdate).activate = true;
		(tutorialText.gameObject.GetComponent("ChangeColor_GUIText") as ChangeColor_GUIText).isActive = true;
		// Removes only this component, so its Update stops running.
		Destroy (this);
	}

	public void LookAroundUpdate()
	{
		totalAngle += Angle(Camera.main.transform.forward, previousDirection);
		previousDirection = Camera.main.transform.forward;
		// Turning counts whatever its direction, so sweeping back and forth adds up; at 2 degrees
		// a frame it takes 181 frames to exceed 360.
		if(totalAngle > 360)
		{
			state = Phase.LOOKDOOR;
			tutorialText.GetComponent ("FadeText").SendMessage("ChangeText","To pick or use item\nfocus the item on the middle of screen");
			timer = 0;
		}
	}
}
