/*
 * Drives a runner that moves forward along z under physics and slides sideways between lanes 4
 * units apart. Input reaches OnUserInput from the arrow keys in CheckLaneShift or from other
 * callers such as PlayerControl. The first input only switches the runner from LookAround to
 * Running. After that, FixedUpdate sets the forward velocity and moves x toward the chosen lane.
 * Side sensors report through OnSensor and block shifts toward an occupied side, and the camera
 * target keeps the offset it had from the player at Start.
 */
using UnityEngine;

public class CControlDelegate : MonoBehaviour
{
	public virtual void OnControlReceived (int pControlId) {}
}

public class Player : CControlDelegate
{
	public enum ePlayerState {
		LookAround = 0,
		Running = 1,
		MoveLeft = 2,
		MoveRight = 3
	}
	
	public enum ePlayerState2 {
		Normal = 0,
		MoveLeft = 1,
		MoveRight =2
	}
	public static Player _Instance;
	public int _PlayerLife; 
	//the target the camera is following for.
	public Transform _CameraTarget;
	Transform mTransform;
	
	Animation mAnimation;
	public ePlayerState meState = ePlayerState.LookAround;
	ePlayerState2 meState2 = ePlayerState2.Normal;
	
	/// <summary>
	/// Lane index, held between -1 and 2 by the guards in OnUserInput. The lane's x is mPosIndex *
	/// mPosOffSet, so -4, 0, 4 or 8.
	/// </summary>
	public int mPosIndex = 0;
	private float mAnimationCompletion = 0.0f;
	private float mAnimationCompletion2 = 0.0f;
	private float mfTargetStartPosX;
	private float mfTargetEndPosX;

	private float mJumpValueAngle = 0.0f;
	private float mJumpValue = 0.0f;

	public bool mbSensorRight = false;
	public bool mbSensorLeft = false;
	public SideWaySensor[] _Sensors;
	private Vector3 _InitialCutOff;
	public Vector3 CollisonVelocity = new Vector3(0,0,0);
	public float TotalLevelDistance;
	public float _Carstatus;
	public Vector3 CarDefaultpos;
	private float _LevelStartPos;


	public float _LaneShiftDuration = 1;
	public float _SlideDuration = 1;
	public float _TurnAroundSpeed = 50;
	public float _Speed = 2;
	
	private float mPosOffSet = 4.0f;
	public bool mbOnGround = true;
	
	public bool _isGrounded = true;
	public Vector3 _RigidBodyVelocity = new Vector3(0,0,0);
	private Vector3 _TransformPosition = new Vector3(0,0,0);

	void Start()
	{
		mTransform = transform;
		CarDefaultpos = mTransform.position;
		_LevelStartPos = CarDefaultpos.z;
		
		Application.targetFrameRate = 50;
		meState = ePlayerState.LookAround;
		_Instance = this;
		// The runner is still in LookAround here, so this call only starts running and shifts no
		// lane.
		OnUserInput(ePlayerInputType.JumpRight);
		_InitialCutOff = mTransform.position - _CameraTarget.position; 
	}
	
	void FixedUpdate()
	{
		// Fraction of the level covered. With start z 10, current z 60 and TotalLevelDistance 200,
		// this gives 0.25.
		_Carstatus = (transform.position.z - _LevelStartPos)  / TotalLevelDistance;
		
		_TransformPosition = mTransform.position;
		_RigidBodyVelocity.y = 0;
		
			switch(meState)
			{
			case ePlayerState.Running:
				_RigidBodyVelocity.Set(0, 0, _Speed);
				break;
				
			} 
			// Outside Running the field keeps its last value, which is zero until running starts,
			// and y is forced to 0 above.
			rigidbody.velocity = _RigidBodyVelocity;
			
		{
			switch(meState2)
			{
			case ePlayerState2.MoveLeft:
			case ePlayerState2.MoveRight:
				// Each step adds deltaTime / _LaneShiftDuration, so a duration of 1 finishes after
				// one second of physics steps. Progress is then clamped to 1 and the state returns
				// to Normal.
				mAnimationCompletion2 += Time.deltaTime / _LaneShiftDuration;
				if(mAnimationCompletion2 >= 1.0f)
				{
					mAnimationCompletion2 = 1.0f;
					meState2 = ePlayerState2.Normal;
				}
				// Linear blend: moving from x 4 to lane 0 (x 0), progress 0.5 gives x 2.
				_TransformPosition.x = mfTargetStartPosX + (mfTargetEndPosX - mfTargetStartPosX) * mAnimationCompletion2;
				break;
			}
		}
		
		// This uses the position from before this step's new x is written below, so the camera
		// target trails a lane shift by one physics step.
		_CameraTarget.position = mTransform.position - _InitialCutOff;
		mTransform.position = _TransformPosition;
		
	}
	
	// Key presses are read once a frame; a physics step may run zero or several times in one.
	void Update()
	{
		CheckLaneShift();
	}
	
	void CheckLaneShift()
	{
		if(Input.GetKeyDown(KeyCode.LeftArrow))
			OnUserInput(ePlayerInputType.JumpLeft);
		else if(Input.GetKeyDown(KeyCode.RightArrow))
			OnUserInput(ePlayerInputType.JumpRight);
	}
	
	public  void OnUserInput(ePlayerInputType pType)
	{
		if(meState == ePlayerState.LookAround)
		{
			StartRunning();
			return;
		}
		
		switch(pType)
		{
		case ePlayerInputType.Jump:
			break;
			
		case ePlayerInputType.Slide:
			break;
			
		case ePlayerInputType.JumpLeft:
			if(mPosIndex > -1 && mbSensorLeft == false)
			{
				// A shift starts from the current x, not the old lane centre, so a second press
				// during a shift retargets from where the runner actually is.
				mfTargetStartPosX = mTransform.position.x;
				mPosIndex --;
				mfTargetEndPosX = mPosIndex * mPosOffSet;
				meState2 = ePlayerState2.MoveLeft;
				mAnimationCompletion2 = 0;
			}
			break;
			
		case ePlayerInputType.JumpRight:
			if(mPosIndex < 2 && mbSensorRight == false)
			{
				mfTargetStartPosX = mTransform.position.x;
				mPosIndex ++;
				mfTargetEndPosX = mPosIndex * mPosOffSet;
				meState2 = ePlayerState2.MoveRight;
				mAnimationCompletion2 = 0;
			}
			break;
		}
	}
	
	public void OnSensor(eSensorType pType, bool pState)
	{
		if(pType == eSensorType.Right)
		{
			mbSensorRight = pState;
		}
		if(pType == eSensorType.Left)
		{
			mbSensorLeft = pState;
		}
	}
	
	public void StartRunning()
	{
		meState = ePlayerState.Running;
		mAnimationCompletion = 0;
	}
	
	public void Reset()
	{
		mPosIndex = 0;
	}
	
	public void Continue()
	{
	}
	public void UpdateLife(int x)
	{
	}
	public void UpdateLevelDistance()
	{
	}
}
