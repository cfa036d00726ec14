/*
 * Component whose Start is empty, so attaching it adds no behaviour.
 */
using UnityEngine;

public class handler : MonoBehaviour {

	void Start () {
	
	}
}
