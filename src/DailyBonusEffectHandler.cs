using UnityEngine;

/// <summary>
/// Shows a short collect effect: spawns a copy of mcam, then removes it and itself after Delaytime
/// seconds.
/// </summary>
public class DailyBonusEffectHandler : MonoBehaviour {
	
	public GameObject mcam;
	public float StartTime;
	
	public float Delaytime;

	// Use this for initialization
	void Start () {
		StartTime = Time.time;
		Instantiate(mcam);
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - StartTime>=Delaytime)
		{
			
			// Found by its clone name, so the mcam prefab must be named "Camera 1".
			Destroy(GameObject.Find("Camera 1(Clone)"));
			Destroy(transform.gameObject);
		}
	}
}
