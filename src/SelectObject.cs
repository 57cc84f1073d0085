/*
 * Each frame casts a ray up to 200 units along the main camera's forward axis and selects a
 * collider tagged "Object" once it has been hit continuously for longer than selectDelayTime;
 * hitting nothing or another tag clears everything through reset.
 */
using UnityEngine;

public class SelectObject : MonoBehaviour {
	public float selectDelayTime = 1;
	private Vector3 center;
	private Ray ray;
	private RaycastHit hit;
	[HideInInspector]
	public GameObject selectedItem;
	private float timer;
	private GameObject previousObject;

	// Use this for initialization
	public void Start () {
		center.x = Camera.main.pixelWidth/2;
		center.y = Camera.main.pixelHeight/2;
		center.z = 0;//z-value don't concern
	}

	// Update is called once per frame
	public void Update () {
		ray = Camera.main.ScreenPointToRay (center);
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 200))
		{
			//per-frame (time)
			Debug.DrawLine (ray.origin,hit.point);

			if(hit.collider.transform.tag == "Object")
			{
				if(previousObject == hit.collider.gameObject)
				{
					timer += Time.deltaTime;
					if(timer > selectDelayTime)
					{
						selectedItem = hit.collider.gameObject;
						timer = 0;
					}
				}
				else
				{
					// A new target only starts the count; it is not selected until gazed at for
					// the full delay.
					previousObject = hit.collider.gameObject;
					timer = 0;
				}
			}		
			else
				reset();
		}
		else
		{
			//reset all the data to the beginning
			reset();
		}
	}
	
	public void reset()
	{
		timer = 0;
		previousObject = null;
		selectedItem = null;
	}
}
