/*
 * Makes an object sink 2 units per second in local y and destroys it after one second, so it drops
 * about 2 units.
 */
using UnityEngine;

public class DiscardObject : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		Destroy(gameObject, 1);
	}
	
	// Update is called once per frame
	public void Update () {
		Vector3 position = transform.localPosition;
		position.y -= Time.deltaTime * 2;
		transform.localPosition = position;
	}
}
