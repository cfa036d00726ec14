using UnityEngine;

/// <summary>
/// Works out a small random camera offset while shaking. The CameraHandler on the same object adds
/// it after following, so shake and follow never fight. Only x and y shake, so the camera's z
/// (which places the rider on resurrection) stays exact.
/// </summary>
public class CameraShakeManager : MonoBehaviour {

	public bool _bShaking;
	public bool _bGameOverCameraShaking;
	public float _fShakeAmount = 0.1f;
	public float _fGameOverShakeAmount = 0.4f;
	public float _fGameOverShakeTime = 0.5f;
	public Vector3 _vShakeOffset;

	float mfGameOverShakeTimer;

	void Update()
	{
		float fAmount = 0f;
		// The crash shake ends itself after _fGameOverShakeTime.
		if(_bGameOverCameraShaking)
		{
			mfGameOverShakeTimer += Time.deltaTime;
			if(mfGameOverShakeTimer >= _fGameOverShakeTime)
			{
				_bGameOverCameraShaking = false;
				mfGameOverShakeTimer = 0f;
			}
			else
				fAmount = _fGameOverShakeAmount;
		}
		if(_bShaking)
			fAmount = Mathf.Max(fAmount, _fShakeAmount);
		if(fAmount > 0f)
			_vShakeOffset = new Vector3(Random.Range(-fAmount, fAmount), Random.Range(-fAmount, fAmount), 0f);
		else
			_vShakeOffset = Vector3.zero;
	}

	public void init()
	{
		_bShaking = false;
		_bGameOverCameraShaking = false;
		mfGameOverShakeTimer = 0f;
		_vShakeOffset = Vector3.zero;
	}
}
