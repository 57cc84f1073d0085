/*
 * Once at start, makes the GUITexture a square whose side is the main camera's larger pixel
 * dimension.
 */
using UnityEngine;

public class FixSize : MonoBehaviour {
	
	// Use this for initialization
	public void Start () 
	{
		// For example, a 1024 by 768 view gives a 1024 by 1024 inset.
		int width = ((int)Camera.main.pixelWidth);
		if (Camera.main.pixelHeight > Camera.main.pixelWidth)
			width = (int)(Camera.main.pixelHeight);
		Rect inset = guiTexture.pixelInset;
		inset.width = width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = width;
		guiTexture.pixelInset = inset;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
	}
}
