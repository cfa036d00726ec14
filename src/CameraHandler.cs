using UnityEngine;

/// <summary>
/// Follows the rider from behind: distance units back along z, height units above. Any shake
/// from a CameraShakeManager on the same object is added on top.
/// </summary>
public class CameraHandler : MonoBehaviour {

	public Transform target;
	public float distance = 12f;
	public float height = 5f;

	Vector3 mvStartPos;
	CameraShakeManager mShake;

	void Start()
	{
		mvStartPos = transform.position;
		mShake = GetComponent<CameraShakeManager>();
		if(target == null && GameObject.Find("Player") != null)
			target = GameObject.Find("Player").transform;
	}

	void LateUpdate()
	{
		if(target == null)
			return;
		Vector3 vPos = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
		if(mShake != null)
			vPos += mShake._vShakeOffset;
		transform.position = vPos;
	}

	public void init()
	{
		transform.position = mvStartPos;
	}
}
