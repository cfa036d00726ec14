using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns a random traffic group each time the point ahead of the bike has moved _fSpacing
/// further along z, and now and then sends a police car from behind.
/// </summary>
public class ObstacleCreation : MonoBehaviour {

	public GameObject[] _trafficGroups;
	public GameObject _policeCar;
	public float _fSpacing = 100f;
	// Chance per spawned group that the police come, while "CopUnlock" is 0 and none is chasing.
	public float _fPoliceChance = 0.1f;
	// How far behind the bike the police car starts.
	public float _fPoliceDistance = 60f;

	bool mbSpawned;
	float mfLastSpawnZ;
	List<GameObject> mlstGroups = new List<GameObject>();

	public void CreateObstacles(Vector3 point)
	{
		if(_trafficGroups == null || _trafficGroups.Length == 0)
			return;
		if(mbSpawned && point.z < mfLastSpawnZ + _fSpacing)
			return;
		mbSpawned = true;
		mfLastSpawnZ = point.z;
		GameObject prefab = _trafficGroups[Random.Range(0, _trafficGroups.Length)];
		GameObject group = Instantiate(prefab, point, prefab.transform.rotation) as GameObject;
		mlstGroups.RemoveAll(o => o == null);
		mlstGroups.Add(group);
		if(_policeCar != null && PlayerPrefs.GetInt("CopUnlock") == 0 && Random.Range(0f, 1f) < _fPoliceChance)
			SendPolice(group);
	}

	void SendPolice(GameObject group)
	{
		// A crash removes the police car but leaves the flag set; no car means no chase.
		if(GamePlayHandler.instance._bIsPoliceActive && GameObject.Find("PoliceCar(Clone)") == null)
			GamePlayHandler.instance._bIsPoliceActive = false;
		if(GamePlayHandler.instance._bIsPoliceActive || GameObject.Find("PoliceCar(Clone)") != null)
			return;
		Vector3 vPos = new Vector3(_policeCar.transform.position.x, _policeCar.transform.position.y,
			PlayerController.instance.transform.position.z - _fPoliceDistance);
		GameObject police = Instantiate(_policeCar, vPos, _policeCar.transform.rotation) as GameObject;
		// The car reports its evade to the group it joins; the group counts it as a child (its
		// Start has not run yet), so the group lives until the chase is over.
		AIParentDestroy parent = group.GetComponent<AIParentDestroy>();
		if(parent != null)
		{
			police.transform.parent = group.transform;
			police.GetComponent<PoliceCarAi>().AIParentDestroyvar = parent;
		}
		GamePlayHandler.instance._bIsPoliceActive = true;
	}

	// Starts over: forgets the last spawn point and removes the traffic spawned so far.
	public void init()
	{
		mbSpawned = false;
		mfLastSpawnZ = 0f;
		for(int i = 0; i < mlstGroups.Count; i++)
			if(mlstGroups[i] != null)
				Destroy(mlstGroups[i]);
		mlstGroups.Clear();
		GamePlayHandler.instance._bIsPoliceActive = false;
	}
}
