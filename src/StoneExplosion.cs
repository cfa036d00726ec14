using UnityEngine;

public class StoneExplosion : MonoBehaviour {
	public Collider[] colliders;
	public float power;
	public GameObject camera ;
	private float startTime;
	
	/// <summary>
	/// Seconds after Start before the object destroys itself; Update checks elapsed Time.time
	/// against this every frame.
	/// </summary>
	public float destroyTime = 5;
	
	void Start () {
		Instantiate( camera );
		startTime = Time.time;
		// Force is applied once, at Start, to the colliders assigned beforehand.
		Explosion ();
	}
	
	void Update () {
		if (Time.time - startTime >= destroyTime) {
			Destroy(gameObject);
		}
	}	
	void Explosion(){
		foreach (Collider hit in colliders){
			// Only colliders with an attached rigidbody tagged StarEffect are pushed; others are
			// skipped.
			if( hit.rigidbody && hit.rigidbody.transform.tag == "StarEffect"){
				print("Inside the explosion");
				// The stars are thrown out from the object's own position.
				hit.rigidbody.AddExplosionForce(power, transform.position, 0.05f, 0.05f);
			}
		}
	}
}
