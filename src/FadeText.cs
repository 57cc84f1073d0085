/*
 * ChangeText starts a two-phase fade: Update lowers the text alpha by elapsed time until it
 * reaches 0.1, swaps in newText, then raises alpha back to 1 and clears fading, which other
 * scripts read so they can wait.
 */
using UnityEngine;

public class FadeText : MonoBehaviour {

	public string newText;
	[HideInInspector]
	public bool fading = false;
	private bool growing = false;

	// Use this for initialization
	public void Start () {}
	
	// Update is called once per frame
	public void Update ()
	{
		if (fading)
		{
			if (growing)
			{
				if (guiText.material.color.a < 1)
				{
					Color tempColor = guiText.material.color;
					tempColor.a += Time.deltaTime;
					guiText.material.color = tempColor;
				}
				else
				{
					fading = false;
				}
			}
			else
			{
				// Alpha falls by 1 per second, so fading from alpha 1 takes about 0.9 seconds
				// before the text is swapped.
				if (guiText.material.color.a > 0.1f)
				{
					Color tempColor = guiText.material.color;
					tempColor.a -= Time.deltaTime;
					guiText.material.color = tempColor;
				}
				else
				{
					growing = true;
					guiText.text = newText;
				}
			}
		}
	}
	
	public void ChangeText (string text)
	{
		// Resetting growing makes a new call restart from the fade-out phase, even mid-fade.
		fading = true;
		growing = false;
		newText = text;
	}
}
