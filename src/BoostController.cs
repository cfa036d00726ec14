/*
 * Drives a boost meter and the player's boost speed from the primary mouse button or touch, once
 * per frame while gameplay has started. Holding the button with the meter above _fminBoost raises
 * PlayerControllervar._fboostSpeed toward _fBoostmaxSpeed, drains the meter and shows both flame
 * objects. Otherwise speed falls toward _fBoostminSpeed and the meter refills. In the main path, a
 * meter that runs dry spends one "TotalBoost" from PlayerPrefs to refill, and a meter that
 * overflows banks one. A separate tutorial path works the same way on _fTutorialCurrentBoost and
 * "TutorialTotalBoost".
 */
using UnityEngine;

public class BoostController : MonoBehaviour
{
	public GameObject _gboostEffect;
	public GameObject _FireBoostRight;
	public GameObject _FireBoostLeft;

	public float _fmaxBoost = 100;
	public float _fBoostDecrement = 5;
	public float _fBoostincrement = 5;

	public float _fBoostSpeed;
	public float _fBoostminSpeed;
	public float _fBoostmaxSpeed;

	public float _fminBoost;
	public float _fcurrentBoost;

	/// <summary>
	/// Records whether the flames are shown, so the main path toggles their renderers only when the
	/// state changes.
	/// </summary>
	bool _ISBoostActive;
	public bool IsBoostDeActivate;
	/// <summary>
	/// Latches true once the meter runs out during a hold and clears only on release, so boosting
	/// cannot resume within that same hold even after a refill.
	/// </summary>
	public bool _bistouch;
	/// <summary>
	/// Static, so the rate is shared by every BoostController and is not exposed as a per-object
	/// Inspector value.
	/// </summary>
	public static float _fboostSpeedincrement=60;
	public static float _fBoostSpeedDecrement = 50;

	public bool _bisFirstTouch;

	public GUITexture BoostTexture;
	public Texture BoostPressTexture;
	public PlayerController PlayerControllervar;

	public Transform _progressbar;
	public float _fProgressBarmaxscale;
	public float _fProgressBarminscale;

	public bool _bIsBoostUsed;
	public float _fIsboostUserTimer;

	public float _fTutorialProgressBarmaxscale;
	public float _fTutorialProgressBarminscale;
	public float _fTutorialCurrentBoost;


	void Start()
	{
		_fIsboostUserTimer = 0;
		InIt ();
		this._FireBoostRight.transform.renderer.enabled = false;
		this._FireBoostLeft.transform.renderer.enabled = false;
	}

	void Update()
	{
		// CheckTutorial selects the path: 1 runs the main meter and 0 runs the tutorial meter. Any
		// other value leaves input ignored.
		if (GamePlayHandler.instance._IsgameStart && TutorialManager.instance.CheckTutorial == 1) {
			BoostDisplay ();
			if (Input.GetMouseButtonDown (0)) {
				if (_bistouch == false && _fcurrentBoost > _fminBoost) {
					if(!PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("Boost"))
					{
						PlayerAnimationHandler.instance.BoostAnimation();
					}
				}
			}
			if (Input.GetMouseButton (0)) {
				IsBoostDeActivate = false;
				if (_fcurrentBoost > _fminBoost && _bistouch == false) {
					if (_ISBoostActive == false) {
						this._FireBoostRight.transform.renderer.enabled = true;
						this._FireBoostLeft.transform.renderer.enabled = true;
						_ISBoostActive = true;
					}
					SpeedIncrement ();
					ISboostUsedCheck();
					BoostDecrement ();
					SoundManager.instance.BoostBikeRun();
				} else {
					// The idle animation plays only on the frame the latch is first set, not on
					// every frame of the hold.
					if(!_bistouch)
						PlayerAnimationHandler.instance.BoostForIdle ();
					_bistouch = true;
					if (_ISBoostActive == true) {
						this._FireBoostRight.transform.renderer.enabled = false;
						this._FireBoostLeft.transform.renderer.enabled = false;
						_ISBoostActive = false;
					}
					SpeedDecrement ();
					BoostIncrement ();
					SoundManager.instance.NorMalBikeRun();

				}
			}

			if (Input.GetMouseButtonUp (0)) {
				if(!PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("BoostIdle"))
				{
					PlayerAnimationHandler.instance.BoostForIdle();
				}
				// Releasing turns on the idle recovery below only if the meter is still above the
				// minimum.
				if (_fcurrentBoost > _fminBoost) {
					IsBoostDeActivate = true;
				}
				_bistouch=false;
				SoundManager.instance.NorMalBikeRun();
			}
			// Runs on frames without a hold while recovery is on, lowering speed and refilling the
			// meter.
			if (IsBoostDeActivate == true) {
				if (_ISBoostActive == true) {
					this._FireBoostRight.transform.renderer.enabled = false;
					this._FireBoostLeft.transform.renderer.enabled = false;
					_ISBoostActive = false;
				}
				SpeedDecrement ();
				BoostIncrement ();
			}
		} else if (GamePlayHandler.instance._IsgameStart && TutorialManager.instance.CheckTutorial == 0) {
			BoostDisplay1 ();
			if (TutorialManager.instance.Tutorial2Finished) {
				if (Input.GetMouseButtonDown (0)) {
					if (_bistouch == false && _fTutorialCurrentBoost > _fminBoost) {
						if(!PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("Boost"))
						{
							PlayerAnimationHandler.instance.BoostAnimation();
						}
					}
				}
				if (Input.GetMouseButton (0)) {
					IsBoostDeActivate = false;
					if (_fTutorialCurrentBoost > _fminBoost && _bistouch == false) {
						this._FireBoostRight.transform.renderer.enabled = true;
						this._FireBoostLeft.transform.renderer.enabled = true;
						SpeedIncrement ();
						BoostDecrement1 ();
						SoundManager.instance.BoostBikeRun();
					} else {
						if(!_bistouch)
							PlayerAnimationHandler.instance.BoostForIdle ();
						_bistouch = true;
						this._FireBoostRight.transform.renderer.enabled = false;
						this._FireBoostLeft.transform.renderer.enabled = false;
						SoundManager.instance.NorMalBikeRun();

					}
					// Tutorial step 3 completes once the tutorial meter reaches 40 or less during
					// a hold. Starting from 50, at a drain of 5 per second, that takes about 2
					// seconds.
					if (TutorialManager.instance.Tutorial3Finished == false) {
						if (_fTutorialCurrentBoost <= 40) {
							TutorialManager.instance.Tutorial3Finished = true;
							TutorialManager.instance.TutorialHandler ();
						}
					}
				}
				
				if (Input.GetMouseButtonUp (0)) {
					if(!PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("BoostIdle"))
					{
						PlayerAnimationHandler.instance.BoostForIdle();
					}
					if (_fTutorialCurrentBoost > _fminBoost) {
						IsBoostDeActivate = true;
					}
					_bistouch=false;
					SoundManager.instance.NorMalBikeRun();
				}
				// Unlike the main path, tutorial recovery only lowers speed and leaves the
				// tutorial meter where it is.
				if (IsBoostDeActivate == true) {
					this._FireBoostRight.transform.renderer.enabled = false;
					this._FireBoostLeft.transform.renderer.enabled = false;
					SpeedDecrement ();
				}
			}
		}
	}

	/// <summary>
	/// Must run before boosting starts. It resets the tutorial meter to 50, puts speed at its
	/// minimum, hides the effects and takes the main meter from GamePlayHandler.SaveData under the
	/// "currentboost" key.
	/// </summary>
	public void InIt()
	{
		_fTutorialCurrentBoost = 50;
		IsBoostDeActivate = true;
		PlayerControllervar._fboostSpeed = _fBoostminSpeed;
		_fcurrentBoost = GamePlayHandler.SaveData ("currentboost",_fcurrentBoost,true); 
		_ISBoostActive = false;
		this._FireBoostRight.transform.renderer.enabled = false;
		this._FireBoostLeft.transform.renderer.enabled = false;
		_gboostEffect.SetActive (false);

	}
	void SpeedIncrement()
	{
		// The change is scaled by frame time, so the rate is per second. At 60 fps, a rate of 60
		// adds about 1 per frame.
		PlayerControllervar._fboostSpeed += Time.deltaTime * _fboostSpeedincrement;
		if (PlayerControllervar._fboostSpeed > _fBoostmaxSpeed) {
			PlayerControllervar._fboostSpeed = _fBoostmaxSpeed;
		}
		Mathf.Clamp (PlayerControllervar._fboostSpeed, 0, _fBoostmaxSpeed);
	}
	void SpeedDecrement()
	{
		PlayerControllervar._fboostSpeed -= Time.deltaTime * _fBoostSpeedDecrement;
		if (PlayerControllervar._fboostSpeed < _fBoostminSpeed) {
			PlayerControllervar._fboostSpeed = _fBoostminSpeed;
		}
		Mathf.Clamp (PlayerControllervar._fboostSpeed, 0, _fBoostmaxSpeed);
	}
	void BoostDecrement()
	{
		_fcurrentBoost -= Time.deltaTime * _fBoostDecrement;
		// With a stock above zero the meter jumps back to _fmaxBoost. With none left it stays
		// below the minimum, and Update's greater-than-minimum checks stop boosting.
		if (_fcurrentBoost < _fminBoost) {
			if(PlayerPrefs.GetInt("TotalBoost")>0)
			{
				int _tempTotalBoost=PlayerPrefs.GetInt("TotalBoost");
				_tempTotalBoost--;
				PlayerPrefs.SetInt("TotalBoost",_tempTotalBoost);
				_fcurrentBoost=_fmaxBoost;
			}
		}
		Mathf.Clamp (_fcurrentBoost,0,_fmaxBoost);
	}

	void BoostIncrement()
	{
		_fcurrentBoost += Time.deltaTime * _fBoostincrement;
		// Crossing the maximum, for example 99.9 plus 0.2, banks one more full meter in
		// "TotalBoost" and drops the meter back to the minimum.
		if (_fcurrentBoost > _fmaxBoost) {
			int _tempTotalBoost=PlayerPrefs.GetInt("TotalBoost");
			_tempTotalBoost++;
			PlayerPrefs.SetInt("TotalBoost",_tempTotalBoost);
			_fcurrentBoost = _fminBoost;
		}
		Mathf.Clamp (_fcurrentBoost,0,_fmaxBoost);
	}

	void  BoostDisplay()
	{
		// Maps the meter linearly onto the bar's X scale. With bar scales 0 to 1 and a boost range
		// of 0 to 100, a meter of 25 gives a scale of 0.25.
		float _ftempscale=(_fProgressBarmaxscale - _fProgressBarminscale) * (_fcurrentBoost-_fminBoost)/(_fmaxBoost - _fminBoost)+_fProgressBarminscale;
		_progressbar.localScale = new Vector3 (_ftempscale, _progressbar.localScale.y, _progressbar.localScale.z);
	}

	void ISboostUsedCheck()
	{
		// Counts boosting time only while the selected mission value is 4. After 10 accumulated
		// seconds it sets _bIsBoostUsed, and the timer is reset only in Start.
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") == 4) {
			_fIsboostUserTimer += Time.deltaTime;
			if(_fIsboostUserTimer>=10)
			{
				_bIsBoostUsed=true;
			}
		}
	}
	void  BoostDisplay1()
	{
		// Uses the tutorial bar scales but the same _fminBoost to _fmaxBoost range as the main
		// bar.
		float _ftempscale=(_fTutorialProgressBarmaxscale - _fTutorialProgressBarminscale) * (_fTutorialCurrentBoost-_fminBoost)/(_fmaxBoost - _fminBoost)+_fTutorialProgressBarminscale;
		_progressbar.localScale = new Vector3 (_ftempscale, _progressbar.localScale.y, _progressbar.localScale.z);
	}
	void BoostDecrement1()
	{
		// Same drain-and-refill rule as BoostDecrement, applied to the tutorial meter and the
		// "TutorialTotalBoost" stock.
		_fTutorialCurrentBoost -= Time.deltaTime * _fBoostDecrement;
		if (_fTutorialCurrentBoost < _fminBoost) {
			if(PlayerPrefs.GetInt("TutorialTotalBoost")>0)
			{
				int _tempTotalBoost=PlayerPrefs.GetInt("TutorialTotalBoost");
				_tempTotalBoost--;
				PlayerPrefs.SetInt("TutorialTotalBoost",_tempTotalBoost);
				_fTutorialCurrentBoost=_fmaxBoost;
			}
		}
		Mathf.Clamp (_fTutorialCurrentBoost,0,_fmaxBoost);
	}
	
	void BoostIncrement1()
	{
		// Same overflow-banking rule as BoostIncrement, applied to the tutorial meter and the
		// "TutorialTotalBoost" stock.
		_fTutorialCurrentBoost += Time.deltaTime * _fBoostincrement;
		if (_fTutorialCurrentBoost > _fmaxBoost) {
			int _tempTotalBoost=PlayerPrefs.GetInt("TutorialTotalBoost");
			_tempTotalBoost++;
			PlayerPrefs.SetInt("TutorialTotalBoost",_tempTotalBoost);
			_fTutorialCurrentBoost = _fminBoost;
		}
		Mathf.Clamp (_fTutorialCurrentBoost,0,_fmaxBoost);
	}
}
