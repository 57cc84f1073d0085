/*
 * Runs the same timed colour blend, but on a GUIText's material, and it pauses while a FadeText on
 * the same object is fading.
 */
using UnityEngine;

public class ChangeColor_GUIText : MonoBehaviour {

	
	public bool isActive = false;
	public float duration = 5.0f;
	public Color endColor;
	private Color startColor;
	
	private float timer = 0;
	
	public void Start ()
	{
		startColor = gameObject.guiText.material.color;
	}
	
	public void Update ()
	{
		// This needs a FadeText component on the object; the timer does not advance during a fade,
		// so the blend resumes afterwards.
		if (isActive && !guiText.GetComponent<FadeText>().fading)
		{
			if (timer < duration){
				gameObject.guiText.material.color = startColor + ((endColor - startColor)*(timer/duration));
				timer += Time.deltaTime;
			}
			else{
				gameObject.guiText.material.color = endColor;
				Destroy(this);
			}
		}
	}

}
