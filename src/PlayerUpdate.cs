/*
 * Runs a first-person puzzle room as a per-frame state machine. While activate is set, each frame
 * reads the item chosen by the SelectObject component on the same object and, only when that
 * choice changes, acts on it according to the current Status. Picking an item up clones it under
 * the main camera, hides the scene copy and sets a PICK_ state. Using it on the matching target
 * starts a coroutine that plays a clip, animates the target and makes the next item clickable.
 * Selecting the safe opens a six-roll lock panel checked every frame in SET_PASSWORD, and looking
 * almost straight down for over a second drops whatever is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class PlayerUpdate : MonoBehaviour
{
	public GUIText description;
	public GUITexture textBG;
	public AudioClip key;
	public AudioClip paintSplite;
	public AudioClip paper;
	public AudioClip door;
	public AudioClip drawer;
	public AudioClip safe;
	/// <summary>
	/// Update does nothing while this is false, not even fading the description text.
	/// </summary>
	[HideInInspector]
	public bool activate = false;
	/// <summary>
	/// Opacity shared by the description text and its background; ShowDescription sets it to 4 and
	/// Update subtracts one per second, so it reaches 0 four seconds later and keeps falling below
	/// 0 afterwards.
	/// </summary>
	float alpha = 0.0f;
	/// <summary>
	/// Camera forward captured when the safe is selected; ShowSafeLock faces the lock panel against
	/// it and CheckPassword closes the panel once the view strays more than 30 degrees from it.
	/// </summary>
	Vector3 discardVector;
	Vector3 downVector;
	/// <summary>
	/// Seconds the camera has continuously pointed within 15 degrees of downVector; any frame
	/// outside that cone resets it to 0.
	/// </summary>
	float discardCounter = 0.0f;
	Status state = Status.IDLE;
	GameObject currentObject;
	/// <summary>
	/// Used only by SelectionChange, so holding the same selection for many frames triggers one
	/// action instead of one per frame.
	/// </summary>
	GameObject previousObject;
	/// <summary>
	/// Indexed by IntObject values and filled in Start by exact scene names; a renamed or missing
	/// object leaves a null slot that fails on first use.
	/// </summary>
	GameObject[] allObject;
	/// <summary>
	/// Camera-parented clone of the item being carried; it is destroyed when used on its target, or
	/// given DiscardObject when dropped.
	/// </summary>
	GameObject holdingObject;
    /// <summary>
    /// Compared against the six roll digits concatenated in roll order 0 to 5.
    /// </summary>
    string password = "496334";
	
	public virtual void Start()
	{
		downVector.x = 0;
		downVector.y = -1;
		downVector.z = 0;
		currentObject = (GetComponent("SelectObject") as SelectObject).selectedItem;
		previousObject = null;
		// Sized by the enum's TOTAL_OBJECT member, so every other IntObject value used below must
		// be smaller than it.
		allObject = new GameObject[(int)IntObject.TOTAL_OBJECT];
		allObject[(int)IntObject.DOOR] = GameObject.Find("Door");
		allObject[(int)IntObject.DOORKEY] = GameObject.Find("Door Key");
		allObject[(int)IntObject.DRAWER] = GameObject.Find("Drawer");
		allObject[(int)IntObject.DRAWERKEY] = GameObject.Find("Drawer Key");
		allObject[(int)IntObject.PAPER] = GameObject.Find("Paper");
		allObject[(int)IntObject.PAINT] = GameObject.Find("Paint");
		allObject[(int)IntObject.PAINTSPLITE] = GameObject.Find("Paint Splite");
		allObject[(int)IntObject.SAFE] = GameObject.Find("Safe");
		allObject[(int)IntObject.BLOODTEXT] = GameObject.Find("Blood Text");
		allObject[(int)IntObject.WALL] = GameObject.Find("Wall");
		allObject[(int)IntObject.SAFELOCK] = GameObject.Find("Safe Lock");
		// Starting layout of the puzzle: paint particles off, blood text hidden, paper and door
		// key unclickable until the drawer and safe open, rolls unclickable and lock panel hidden.
		allObject[(int)IntObject.PAINTSPLITE].particleEmitter.emit = false;
		allObject[(int)IntObject.BLOODTEXT].SetActive(false);
		allObject[(int)IntObject.PAPER].collider.enabled = false;
		allObject[(int)IntObject.DOORKEY].collider.enabled = false;
		// Rolls are found by concatenating the index onto "NumberRoll ", giving the names
		// "NumberRoll 0" through "NumberRoll 5".
		for (int count = 0; count < 6; count++)
		{
			GameObject.Find((RuntimeServices.op_Addition("NumberRoll ", count))).collider.enabled = false;
		}
		allObject[(int)IntObject.SAFELOCK].SetActive(false);
	}
	
	public virtual void Update()
	{
		if (activate)
		{
			// Re-read every frame. The initial read in Start has no effect here, because
			// previousObject starts as null.
			currentObject = (GetComponent("SelectObject") as SelectObject).selectedItem;
			// A cleared selection never acts, but it still counts as a change. Selecting A, then
			// nothing, then A again therefore triggers A a second time.
			if (SelectionChange() && currentObject != null)
			{
				if (state == Status.IDLE)
				{
					UpdateIdle();
				}
				else
				{
					// While the drawer key is held, only the Drawer consumes it and returns to
					// IDLE. Door and Safe show a hint and leave the key held, and other objects
					// are ignored.
					if (state == Status.PICK_DRAWERKEY)
					{
						if (currentObject.name == "Drawer")
						{
							StartCoroutine(OpenDrawer());
							state = Status.IDLE;
							ShowDescription("It worked!!");
						}
						else
						{
							if (currentObject.name == "Door")
							{
								ShowDescription("Nope.. it cant unlock it...");
							}
							else
							{
								if (currentObject.name == "Safe")
								{
									ShowDescription("It only can be unlock with password...");
								}
							}
						}
					}
					else
					{
						// While paint is held, only the Wall consumes it; any other non-null
						// selection shows a placeholder text.
						if (state == Status.PICK_PAINT)
						{
							if (currentObject.name == "Wall")
							{
								StartCoroutine(ActivateBloodText());
								state = Status.IDLE;
							}
							else
							{
								ShowDescription("//paint");
							}
						}
						else
						{
							// While the door key is held, only the Door consumes it, which also
							// schedules the scene change in OpenDoor.
							if (state == Status.PICK_DOORKEY)
							{
								if (currentObject.name == "Door")
								{
									StartCoroutine(OpenDoor());
									state = Status.IDLE;
								}
								else
								{
									ShowDescription("This must be the door key");
								}
							}
						}
					}
				}
			}
			// Runs every frame, not only on selection changes, because both the roll clicks and
			// the view-angle test need continuous polling.
			if (state == Status.SET_PASSWORD)
			{
				CheckPassword();
			}
			CheckDiscard();
			// Fades text and background together, so any hint disappears about four seconds after
			// its ShowDescription call.
			alpha -= Time.deltaTime;
			Color descriptionColor = description.material.color;
			descriptionColor.a = alpha;
			description.material.color = descriptionColor;
			Color backgroundColor = textBG.guiTexture.color;
			backgroundColor.a = alpha;
			textBG.guiTexture.color = backgroundColor;
		}
	}
	
	/// <summary>
	/// Also updates previousObject, so a second call in the same frame always returns false; Update
	/// calls it once per frame.
	/// </summary>
	public virtual bool SelectionChange()
	{
		bool hasChange = false;
		if (currentObject != previousObject)
		{
			hasChange = true;
		}
		else
		{
			hasChange = false;
		}
		previousObject = currentObject;
		return hasChange;
	}
	
	public virtual void ShowDescription(string text)
	{
		description.text = text;
		// 4 rather than 1 so the fade in Update takes four seconds to reach zero.
		alpha = 4;
	}
	
	/// <summary>
	/// Returns the angle in degrees from the arccosine of the dot product over the product of the
	/// lengths. For example, (0,-1,0) against (0,0,1) gives a dot of 0 and so 90. Equal vectors
	/// return 0 directly, where rounding could push the ratio just above 1, which Acos turns into
	/// NaN.
	/// </summary>
	public virtual float Angle(Vector3 v1, Vector3 v2)
	{
		if (v1 == v2)
		{
			return 0;
		}
		return Mathf.Acos((v1.x * v2.x + v1.y * v2.y + v1.z * v2.z) / (v1.magnitude * v2.magnitude)) * 180 / Mathf.PI;
	}
	
	/// <summary>
	/// Dispatches on the selected object's exact name while nothing is held. The four pickable
	/// items start their pick coroutines and the Safe opens the lock panel. Door, Drawer, Wall and
	/// Blood Text only show hints, and any other name does nothing.
	/// </summary>
	public virtual void UpdateIdle()
	{
		if (currentObject.name == "Drawer Key")
		{
			StartCoroutine(GetDrawerKey());
		}
		else
		{
			if (currentObject.name == "Paint")
			{
				StartCoroutine(GetPaintCan());
			}
			else
			{
				if (currentObject.name == "Door Key")
				{
					StartCoroutine(GetDoorKey());
				}
				else
				{
					if (currentObject.name == "Paper")
					{
						StartCoroutine(GetPaper());
					}
					else
					{
						if (currentObject.name == "Safe")
						{
							ShowDescription("A safe!!! I need some password to unlock it...");
							// Stored before ShowSafeLock starts, because that coroutine uses it at
							// once to orient the panel. State stays IDLE until the panel has fully
							// grown.
							discardVector = Camera.main.transform.forward;
							StartCoroutine(ShowSafeLock());
						}
						else
						{
							if (currentObject.name == "Door")
							{
								ShowDescription("This door is locked, I need to find the key to unlock it");
							}
							else
							{
								if (currentObject.name == "Drawer")
								{
									ShowDescription("Its locked, the key to unlock it got to be around...");
								}
								else
								{
									if (currentObject.name == "Wall")
									{
										ShowDescription("This side of wall seem to be abit odd...");
									}
									else
									{
										if (currentObject.name == "Blood Text")
										{
											ShowDescription("Theres some number appear on the wall...");
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Builds the entered code by reading the six rolls in order and appending each currentNumber
	/// as text. Rolls showing 1, 2, 3, 4, 5 and 6 give "123456", which is compared with password as
	/// a string.
	/// </summary>
	public virtual void CheckPassword()
	{
		string realPassword = null;
		for (int count = 0; count < 6; count++)
		{
			realPassword = RuntimeServices.op_Addition(realPassword, System.Convert.ToString(((NumRollInfo)(GameObject.Find((RuntimeServices.op_Addition("NumberRoll ", count))).GetComponent(typeof(NumRollInfo)))).currentNumber));
		}
		if (realPassword == password)
		{
			ShowDescription("Yes!!! The password combination is correct!!!");
			StartCoroutine(OpenSafe());
		}
		else
		{
			// On a mismatch, a clicked roll that is not already rotating is set rotating. The
			// shared selection is then cleared, so the roll is not triggered again on the
			// following frames while it stays selected.
			if (currentObject != null)
			{
				for (int count = 0; count < 6; count++)
				{
					if (currentObject.name == (RuntimeServices.op_Addition("NumberRoll ", count)) && (!((NumRollInfo)(currentObject.GetComponent(typeof(NumRollInfo)))).rotating))
					{
						((NumRollInfo)(currentObject.GetComponent(typeof(NumRollInfo)))).rotating = true;
						(GetComponent("SelectObject") as SelectObject).selectedItem = null;
					}
				}
			}
		}
		// Turning more than 30 degrees away from the direction held when the safe was selected
		// closes the panel and leaves SET_PASSWORD without opening the safe.
		if (!(Angle(Camera.main.transform.forward, discardVector) <= 30))
		{
			StartCoroutine(DiscardSafeLock());
			state = Status.IDLE;
		}
	}
	
	/// <summary>
	/// Uses up the held paint clone and plays the splash clip with particles. After 0.2 seconds it
	/// reveals the blood text and makes the wall unclickable. It then restores the scene paint can
	/// as an unclickable prop with its "Surface" child removed.
	/// </summary>
	public virtual IEnumerator ActivateBloodText()
	{
		Destroy(holdingObject);
		audio.clip = paintSplite;
		audio.Play();
		allObject[(int)IntObject.PAINTSPLITE].particleEmitter.emit = true;
		yield return new WaitForSeconds(0.2f);
		allObject[(int)IntObject.BLOODTEXT].SetActive(true);
		allObject[(int)IntObject.WALL].collider.enabled = false;
		allObject[(int)IntObject.PAINT].SetActive(true);
		allObject[(int)IntObject.PAINT].collider.enabled = false;
		Destroy(allObject[(int)IntObject.PAINT].transform.FindChild("Surface").gameObject);
	}
	
	public virtual IEnumerator OpenDrawer()
	{
		Destroy(holdingObject);
		audio.clip = drawer;
		audio.Play();
		// Slides the drawer along negative z at one unit per second until z is at most 1.9. From z
		// 2.4 this takes about half a second.
		while (allObject[(int)IntObject.DRAWER].transform.position.z > 1.9f)
		{
			Vector3 newLoc = allObject[(int)IntObject.DRAWER].transform.position;
			newLoc.z = allObject[(int)IntObject.DRAWER].transform.position.z - Time.deltaTime;
			allObject[(int)IntObject.DRAWER].transform.position = newLoc;
			yield return null;
		}
		// The paper inside only becomes clickable after the drawer has finished opening.
		allObject[(int)IntObject.PAPER].collider.enabled = true;
		allObject[(int)IntObject.DRAWER].collider.enabled = false;
	}
	
	public virtual IEnumerator OpenDoor()
	{
		Destroy(holdingObject);
		audio.clip = door;
		audio.Play();
		// Starts the five-second delayed load of "Menu" before the door animation, so the scene
		// changes whether or not the rotation has finished.
		StartCoroutine(LoadLevel("Menu"));
		(GameObject.Find("Blank").GetComponent("ChangeColor") as ChangeColor).isActive = true;
		(GameObject.Find("White").GetComponent("ChangeColor") as ChangeColor).isActive = true;
		// Swings the door at 30 degrees per second until its y Euler angle, reported in the range
		// 0 to 360, is at most 180. Starting from 270, this takes about three seconds.
		while (allObject[(int)IntObject.DOOR].transform.eulerAngles.y > 180)
		{
			Vector3 newRot = allObject[(int)IntObject.DOOR].transform.eulerAngles;
			newRot.y = allObject[(int)IntObject.DOOR].transform.eulerAngles.y - (Time.deltaTime * 30);
			allObject[(int)IntObject.DOOR].transform.eulerAngles = newRot;
			yield return null;
		}
	}
	
	public virtual IEnumerator OpenSafe()
	{
		// Set first so CheckPassword stops running on the next frame once the code has matched.
		state = Status.IDLE;
		audio.clip = safe;
		audio.Play();
		StartCoroutine(DiscardSafeLock());
		// Rotates the safe at 90 degrees per second until its y Euler angle is at most 270. From
		// 359 this takes about one second.
		while (allObject[(int)IntObject.SAFE].transform.eulerAngles.y > 270)
		{
			Vector3 newRot = allObject[(int)IntObject.SAFE].transform.eulerAngles;
			newRot.y = allObject[(int)IntObject.SAFE].transform.eulerAngles.y - (Time.deltaTime * 90);
			allObject[(int)IntObject.SAFE].transform.eulerAngles = newRot;
			yield return null;
		}
		// Once open, the safe no longer reacts to clicks, and the door key inside becomes
		// clickable.
		allObject[(int)IntObject.SAFE].collider.enabled = false;
		allObject[(int)IntObject.DOORKEY].collider.enabled = true;
	}
	
	public virtual void CheckDiscard()
	{
		// Accumulates time only while the camera points within 15 degrees of straight down. At 60
		// frames per second, a drop happens after about 61 consecutive frames.
		if (!(Angle(Camera.main.transform.forward, downVector) >= 15))
		{
			discardCounter += Time.deltaTime;
		}
		else
		{
			discardCounter = 0;
		}
		// Once past one second, the held item is dropped: the hidden scene original is re-enabled,
		// state returns to IDLE, and the clone gets DiscardObject. The counter is not reset, but
		// the IDLE state stops further drops; in IDLE or SET_PASSWORD nothing happens.
		if (discardCounter > 1)
		{
			if (state == Status.PICK_DRAWERKEY)
			{
				audio.clip = key;
				audio.Play();
				allObject[(int)IntObject.DRAWERKEY].SetActive(true);
				state = Status.IDLE;
				holdingObject.AddComponent("DiscardObject");
			}
			else
			{
				if (state == Status.PICK_DOCUMENT)
				{
					audio.clip = paper;
					audio.Play();
					allObject[(int)IntObject.PAPER].SetActive(true);
					state = Status.IDLE;
					holdingObject.AddComponent("DiscardObject");
				}
				else
				{
					// Paint is the only drop that plays no clip.
					if (state == Status.PICK_PAINT)
					{
						allObject[(int)IntObject.PAINT].SetActive(true);
						state = Status.IDLE;
						holdingObject.AddComponent("DiscardObject");
					}
					else
					{
						if (state == Status.PICK_DOORKEY)
						{
							audio.clip = key;
							audio.Play();
							allObject[(int)IntObject.DOORKEY].SetActive(true);
							state = Status.IDLE;
							holdingObject.AddComponent("DiscardObject");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Clones the drawer key, parents the clone to the camera and hides the original. The clone's
	/// tag is cleared and its collider is disabled. Over half a second it then eases the clone from
	/// its current camera-relative pose to a fixed pose in front of the view.
	/// </summary>
	public virtual IEnumerator GetDrawerKey()
	{
		Vector3 translate = new Vector3();
		Vector3 finalPosition = new Vector3();
		Vector3 rotate = new Vector3();
		Vector3 finalRotation = new Vector3();
		float timer = 1;
		audio.clip = key;
		audio.Play();
		holdingObject = (GameObject)Instantiate(allObject[(int)IntObject.DRAWERKEY]);
		holdingObject.tag = "Untagged";
		holdingObject.collider.enabled = false;
		holdingObject.transform.parent = Camera.main.transform;
		holdingObject.name = allObject[(int)IntObject.DRAWERKEY].name;
		allObject[(int)IntObject.DRAWERKEY].SetActive(false);
		state = Status.PICK_DRAWERKEY;
		ShowDescription("A key!!! lets see what it can unlock...");
		finalPosition = new Vector3(0, -0.05f, 1);
		finalRotation = new Vector3(270, 270, 0);
		// Offsets are taken after parenting, so they are camera-relative. Euler angles lie in 0 to
		// 360, so a rotation from 10 to 270 turns +260 degrees rather than -100.
		translate = finalPosition - holdingObject.transform.localPosition;
		rotate = finalRotation - holdingObject.transform.localRotation.eulerAngles;
		// Each frame sets the pose to the final value minus timer times the offset, with timer
		// falling from 1 at two per second. The loop exits before applying a value at or below 0,
		// so the pose stops up to one frame's step short of final.
		while (timer > 0)
		{
			Vector3 newLoc = holdingObject.transform.localPosition;
			newLoc.x = finalPosition.x - (translate.x * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.y = finalPosition.y - (translate.y * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.z = finalPosition.z - (translate.z * timer);
			holdingObject.transform.localPosition = newLoc;
			Quaternion newRot = holdingObject.transform.localRotation;
			Vector3 newEuler = newRot.eulerAngles;
			newEuler.x = finalRotation.x - (rotate.x * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			newRot = holdingObject.transform.localRotation;
			newEuler = newRot.eulerAngles;
			newEuler.y = finalRotation.y - (rotate.y * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			newRot = holdingObject.transform.localRotation;
			newEuler = newRot.eulerAngles;
			newEuler.z = finalRotation.z - (rotate.z * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			timer -= (Time.deltaTime * 2);
			yield return null;
		}
	}
	
	/// <summary>
	/// Same carry animation as the keys, but position only. The clone gets FixRotation instead of a
	/// scripted rotation, and no clip is played.
	/// </summary>
	public virtual IEnumerator GetPaintCan()
	{
		Vector3 translate = new Vector3();
		Vector3 finalPosition = new Vector3();
		float timer = 1;
		holdingObject = (GameObject)Instantiate(allObject[(int)IntObject.PAINT], allObject[(int)IntObject.PAINT].transform.position, allObject[(int)IntObject.PAINT].transform.rotation);
		holdingObject.tag = "Untagged";
		holdingObject.collider.enabled = false;
		holdingObject.transform.parent = Camera.main.transform;
		holdingObject.name = allObject[(int)IntObject.PAINT].name;
		holdingObject.AddComponent("FixRotation");
		allObject[(int)IntObject.PAINT].SetActive(false);
		state = Status.PICK_PAINT;
		ShowDescription("A can of paint... what can i do with it...");
		finalPosition = new Vector3(-0.2f, -0.25f, 1);
		translate = finalPosition - holdingObject.transform.localPosition;
		while (timer > 0)
		{
			Vector3 newLoc = holdingObject.transform.localPosition;
			newLoc.x = finalPosition.x - (translate.x * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.y = finalPosition.y - (translate.y * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.z = finalPosition.z - (translate.z * timer);
			holdingObject.transform.localPosition = newLoc;
			timer -= (Time.deltaTime * 2);
			yield return null;
		}
	}
	
	/// <summary>
	/// Brings the paper close in front of the camera at 0.3 units and turned 180 degrees about y.
	/// While held, the paper's state is PICK_DOCUMENT, which CheckDiscard handles as a drop.
	/// </summary>
	public virtual IEnumerator GetPaper()
	{
		Vector3 translate = new Vector3();
		Vector3 finalPosition = new Vector3();
		Vector3 rotate = new Vector3();
		Vector3 finalRotation = new Vector3();
		float timer = 1;
		audio.clip = paper;
		audio.Play();
		holdingObject = (GameObject)Instantiate(allObject[(int)IntObject.PAPER], allObject[(int)IntObject.PAPER].transform.position, allObject[(int)IntObject.PAPER].transform.rotation);
		holdingObject.tag = "Untagged";
		holdingObject.collider.enabled = false;
		holdingObject.transform.parent = Camera.main.transform;
		holdingObject.name = allObject[(int)IntObject.PAPER].name;
		allObject[(int)IntObject.PAPER].SetActive(false);
		state = Status.PICK_DOCUMENT;
		ShowDescription("Its a series of number...what does it mean?");
		finalPosition = new Vector3(0, 0, 0.3f);
		finalRotation = new Vector3(0, 180, 0);
		translate = finalPosition - holdingObject.transform.localPosition;
		rotate = finalRotation - holdingObject.transform.localRotation.eulerAngles;
		while (timer > 0)
		{
			Vector3 newLoc = holdingObject.transform.localPosition;
			newLoc.x = finalPosition.x - (translate.x * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.y = finalPosition.y - (translate.y * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.z = finalPosition.z - (translate.z * timer);
			holdingObject.transform.localPosition = newLoc;
			Quaternion newRot = holdingObject.transform.localRotation;
			Vector3 newEuler = newRot.eulerAngles;
			newEuler.x = finalRotation.x - (rotate.x * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			newRot = holdingObject.transform.localRotation;
			newEuler = newRot.eulerAngles;
			newEuler.y = finalRotation.y - (rotate.y * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			newRot = holdingObject.transform.localRotation;
			newEuler = newRot.eulerAngles;
			newEuler.z = finalRotation.z - (rotate.z * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			timer -= (Time.deltaTime * 2);
			yield return null;
		}
	}

	/// <summary>
	/// Same animation as GetDrawerKey with a different final y rotation. It sets PICK_DOORKEY,
	/// which only the Door accepts.
	/// </summary>
	public virtual IEnumerator GetDoorKey()
	{
		Vector3 translate = new Vector3();
		Vector3 finalPosition = new Vector3();
		Vector3 rotate = new Vector3();
		Vector3 finalRotation = new Vector3();
		float timer = 1;
		audio.clip = key;
		audio.Play();
		holdingObject = (GameObject)Instantiate(allObject[(int)IntObject.DOORKEY], allObject[(int)IntObject.DOORKEY].transform.position, allObject[(int)IntObject.DOORKEY].transform.rotation);
		holdingObject.tag = "Untagged";
		holdingObject.collider.enabled = false;
		holdingObject.transform.parent = Camera.main.transform;
		holdingObject.name = allObject[(int)IntObject.DOORKEY].name;
		allObject[(int)IntObject.DOORKEY].SetActive(false);
		state = Status.PICK_DOORKEY;
		ShowDescription("Another key... is it the one that could set me free?");
		finalPosition = new Vector3(0, -0.05f, 1);
		finalRotation = new Vector3(270, 90, 0);
		translate = finalPosition - holdingObject.transform.localPosition;
		rotate = finalRotation - holdingObject.transform.localRotation.eulerAngles;
		while (timer > 0)
		{
			Vector3 newLoc = holdingObject.transform.localPosition;
			newLoc.x = finalPosition.x - (translate.x * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.y = finalPosition.y - (translate.y * timer);
			holdingObject.transform.localPosition = newLoc;
			newLoc = holdingObject.transform.localPosition;
			newLoc.z = finalPosition.z - (translate.z * timer);
			holdingObject.transform.localPosition = newLoc;
			Quaternion newRot = holdingObject.transform.localRotation;
			Vector3 newEuler = newRot.eulerAngles;
			newEuler.x = finalRotation.x - (rotate.x * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			newRot = holdingObject.transform.localRotation;
			newEuler = newRot.eulerAngles;
			newEuler.y = finalRotation.y - (rotate.y * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			newRot = holdingObject.transform.localRotation;
			newEuler = newRot.eulerAngles;
			newEuler.z = finalRotation.z - (rotate.z * timer);
			newRot.eulerAngles = newEuler;
			holdingObject.transform.localRotation = newRot;
			timer -= (Time.deltaTime * 2);
			yield return null;
		}
	}
	
	/// <summary>
	/// Places the lock panel 1.5 units ahead of the camera, facing back along discardVector, then
	/// applies a fixed local rotation. It grows the panel from zero scale at two units per second
	/// per axis.
	/// </summary>
	public virtual IEnumerator ShowSafeLock()
	{
		allObject[(int)IntObject.SAFELOCK].SetActive(true);
		allObject[(int)IntObject.SAFELOCK].transform.position = Camera.main.transform.position + Camera.main.transform.forward * 1.5f;
		allObject[(int)IntObject.SAFELOCK].transform.forward = -discardVector;
		allObject[(int)IntObject.SAFELOCK].transform.Rotate(180, 0, 270);
		Vector3 localScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
		localScale.x = 0;
		allObject[(int)IntObject.SAFELOCK].transform.localScale = localScale;
		localScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
		localScale.y = 0;
		allObject[(int)IntObject.SAFELOCK].transform.localScale = localScale;
		localScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
		localScale.z = 0;
		allObject[(int)IntObject.SAFELOCK].transform.localScale = localScale;
		// Stops once x reaches 1, about half a second. The last step can overshoot slightly, for
		// example 0.98 plus 0.033 gives 1.013.
		while (allObject[(int)IntObject.SAFELOCK].transform.localScale.x < 1)
		{
			Vector3 newScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
			newScale.x = allObject[(int)IntObject.SAFELOCK].transform.localScale.x + (2 * Time.deltaTime);
			allObject[(int)IntObject.SAFELOCK].transform.localScale = newScale;
			newScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
			newScale.y = allObject[(int)IntObject.SAFELOCK].transform.localScale.y + (2 * Time.deltaTime);
			allObject[(int)IntObject.SAFELOCK].transform.localScale = newScale;
			newScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
			newScale.z = allObject[(int)IntObject.SAFELOCK].transform.localScale.z + (2 * Time.deltaTime);
			allObject[(int)IntObject.SAFELOCK].transform.localScale = newScale;
			yield return null;
		}
		// Rolls become clickable and SET_PASSWORD starts only after the panel is fully grown.
		for (int count = 0; count < 6; count++)
		{
			GameObject.Find((RuntimeServices.op_Addition("NumberRoll ", count))).collider.enabled = true;
		}
		state = Status.SET_PASSWORD;
	}
	
	public virtual IEnumerator DiscardSafeLock()
	{
		// Shrinks at two units per second until x is at most 0, possibly ending slightly negative.
		// ShowSafeLock zeroes the scale before growing, so leftovers do not carry over.
		while (allObject[(int)IntObject.SAFELOCK].transform.localScale.x > 0)
		{
			Vector3 newScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
			newScale.x = allObject[(int)IntObject.SAFELOCK].transform.localScale.x - (2 * Time.deltaTime);
			allObject[(int)IntObject.SAFELOCK].transform.localScale = newScale;
			newScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
			newScale.y = allObject[(int)IntObject.SAFELOCK].transform.localScale.y - (2 * Time.deltaTime);
			allObject[(int)IntObject.SAFELOCK].transform.localScale = newScale;
			newScale = allObject[(int)IntObject.SAFELOCK].transform.localScale;
			newScale.z = allObject[(int)IntObject.SAFELOCK].transform.localScale.z - (2 * Time.deltaTime);
			allObject[(int)IntObject.SAFELOCK].transform.localScale = newScale;
			yield return null;
		}
		// Rolls are made unclickable again and the panel hidden only after the shrink completes.
		for (int count = 0; count < 6; count++)
		{
			GameObject.Find((RuntimeServices.op_Addition("NumberRoll ", count))).collider.enabled = false;
		}
		allObject[(int)IntObject.SAFELOCK].SetActive(false);
	}
	
	public virtual IEnumerator LoadLevel(string level)
	{
		// Fixed five-second delay before loading the named level.
		yield return new WaitForSeconds(5);
		Application.LoadLevel(level);
	}
	
}
