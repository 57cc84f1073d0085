/*
 * Once activated, blends a GUITexture's colour to endColor over duration seconds, snaps to
 * endColor at the end, then removes only this component.
 */
using UnityEngine;

public class ChangeColor_GUITexture : MonoBehaviour {

	
	public bool isActive = false;
	public float duration = 5.0f;
	public Color endColor;
	private Color startColor;
	
	private float timer = 0;
	
	public void Start ()
	{
		startColor = guiTexture.color;
	}
	
	public void Update ()
	{
		if (isActive)
		{
			if (timer < duration){
				guiTexture.color = startColor + ((endColor - startColor)*(timer/duration));
				timer += Time.deltaTime;
			}
			else {
				guiTexture.color = endColor;
				Destroy(this);
			}
		}
	}

}
