/*
 * Each frame reads the selected item from the SelectObject component; when it changes to the
 * object named Start, it fades in the Blank overlay, plays loadAudio and loads TheRoom a second
 * later, while Exit quits the application.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class Menu : MonoBehaviour {

	public AudioClip loadAudio;

	private GameObject currentObject;
	private GameObject previousObject;

	// Use this for initialization
	public void Start () {
		currentObject = ((SelectObject)GetComponent("SelectObject")).selectedItem;
		previousObject = null;
	}
	
	// Update is called once per frame
	public void Update () {
		currentObject = ((SelectObject)GetComponent("SelectObject")).selectedItem;
		// Acting only on a change stops a held selection from starting the coroutine again every
		// frame.
		if (SelectionChange())
		{
			if (currentObject != null)
			{
				if (currentObject.name == "Start")
				{
					((ChangeColor_GUITexture)GameObject.Find("Blank").GetComponent("ChangeColor_GUITexture")).isActive = true;
					GameObject.Find("Blank").guiTexture.enabled = true;
					StartCoroutine(LoadLevel());
				}
				else if (currentObject.name == "Exit")
					Application.Quit();
			}
		}
	}

	/// <summary>
	/// Compares with the selection seen on the previous call and records the current one, so it
	/// returns true only once per change; a second call in the same frame would return false.
	/// </summary>
	public bool SelectionChange()
	{
		bool changed = false;
		if (currentObject != previousObject)
			changed = true;
		else
			changed = false;
		previousObject = currentObject;
		return changed;
	}

	public IEnumerator LoadLevel ()
	{
		audio.clip = loadAudio;
		audio.Play();
		// The one-second wait lets the sound and the Blank fade play before the scene is replaced.
		yield return new WaitForSeconds (1);
		Application.LoadLevel("TheRoom");
	}
}
