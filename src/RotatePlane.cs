using UnityEngine;

public class RotatePlane : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 2 degrees per frame, so at 60 fps it turns 120 degrees per second.
		transform.Rotate(0,0,2,Space.Self);

	}
}
