/*
 * Once isActive is set, linearly blends the renderer's material colour from its starting value to
 * endColor over duration seconds, then removes only this component.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {

	public bool isActive = false;
	public float duration = 5.0f;
	public Color endColor;
	private Color startColor;

	private float timer = 0;

	public void Start ()
	{
		startColor = gameObject.renderer.material.color;
	}

	public void Update ()
	{
		if (isActive)
		{
			if (timer < duration){
				// For example, with duration 5 and timer 2.5 the colour sits halfway between start
				// and endColor.
				gameObject.renderer.material.color = startColor + ((endColor - startColor)*(timer/duration));
				timer += Time.deltaTime;
			}
			else {
				gameObject.renderer.material.color = endColor;
				Destroy(this);
			}
		}
	}

}
