using UnityEngine;

public class tyreRotation : MonoBehaviour {

	public float rotationSpeed;
	Transform myTransform;
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second about local x; 90 turns a quarter per second.
		myTransform.Rotate(-Vector3.right*rotationSpeed*Time.deltaTime);
	}
}
