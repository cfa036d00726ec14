using UnityEngine;

/// <summary>
/// Holds only a death prefab reference and does no work.
/// </summary>
public class PlayerStatusHandler : MonoBehaviour {

	public GameObject _loadedDiedPlayer;

	// Use this for initialization
	void Start () {
	
	}
}
