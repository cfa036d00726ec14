using UnityEngine;

public class InputHandler : MonoBehaviour {

	public static InputHandler instance;

	void Awake()
	{
		instance = this;
	}

	// Device tilt; x steers the bike.
	public Vector3 DeviceTild()
	{
		return Input.acceleration;
	}
}
