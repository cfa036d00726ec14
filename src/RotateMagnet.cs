using UnityEngine;

public class RotateMagnet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 2 degrees per frame, so the speed follows the frame rate. At 60 fps that is 120
		// degrees per second.
		transform.Rotate(0,2,0,Space.Self);

	}
}
