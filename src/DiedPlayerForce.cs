/*
 * Throws the object forward and upward with a spin about X. On its first contact with a "RoadBase"
 * collider it plays a fall sound, spawns BloodEffect and stops moving.
 */
using UnityEngine;

public class DiedPlayerForce : MonoBehaviour {

	// Use this for initialization
	void Start () {
		rigidbody.velocity = (Vector3.forward + Vector3.up)*30;
		rigidbody.angularVelocity = Vector3.right*10;
	}

	public GameObject BloodEffect;
	bool Iscollided;
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.tag == "RoadBase" && Iscollided == false) {
			SoundManager.instance.GameOverPlayerFall();
			Instantiate (BloodEffect, transform.position+(-(transform.up*0.7f))+(transform.forward*1.2f), Quaternion.identity);
			rigidbody.velocity = Vector3.zero;
			Iscollided = true;
		}
	}
}
