using UnityEngine;

/// <summary>
/// Places power-ups (tagged "Dubblescore" or "CoinPuller") on the road; the rider picks them up.
/// </summary>
public class PowerUpManager : MonoBehaviour {

	public GameObject[] _powerUps;

	// Called by each traffic group with one of its power-up points.
	public void CreatePowerUp(Transform point)
	{
		if(_powerUps == null || _powerUps.Length == 0)
			return;
		GameObject o = _powerUps[Random.Range(0, _powerUps.Length)];
		Instantiate(o, point.position, o.transform.rotation);
	}

	// Removes the power-ups left in the scene.
	public void InIt()
	{
		DestroyTagged("Dubblescore");
		DestroyTagged("CoinPuller");
	}

	void DestroyTagged(string tag)
	{
		GameObject[] lstGameObject = GameObject.FindGameObjectsWithTag(tag);
		for(int i = 0; i < lstGameObject.Length; i++)
			Destroy(lstGameObject[i]);
	}
}
