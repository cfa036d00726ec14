using UnityEngine;

public class DiedPlayerScript : MonoBehaviour {

	void Awake()
	{

	}
	// Use this for initialization
	void Start () {
		// Turns the body 90 degrees about z so it lies on its side.
		transform.Rotate (0, 0, 90f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
