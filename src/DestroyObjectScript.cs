using UnityEngine;

/// <summary>
/// Destroy object script. This script can use on any object to automaticly destroy the object.
/// To use this script is just very simple. Just attached the Destroy Object Script on your object,
/// and then input the "Delay Time" for your object to destroy it.
/// Example: delay 2 seconds for 2 for seconds before destroy.
/// </summary>
public class DestroyObjectScript : MonoBehaviour {
	//This is the timer to recored how long did the object exits.
	public float StartTime;
	//This is the number we input on the Inspector. If you want the object safe 3 seconds before destroy,
	//input 3 on "Delay Time".
	public float DelayTime;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//Destroy Timer. This timer increases by the elapsed frame time.
		StartTime = StartTime + Time.deltaTime;
		//Look at, if the object exit time exceed the delay time,.
		if(StartTime > DelayTime){
			//Destroy the object.
			Destroy(transform.gameObject);
		}
	}
}
