/*
 * Moves one traffic car forward, pays the player once when the bike passes close, and removes the
 * car once the camera has passed it. While the game runs, Update picks the award radius and counts
 * cars passed without a coin in some missions. It plays a pass sound once and, for any non-Idle
 * state, calls AITurn. AITurn slides the car toward a lane offset and ramps its yaw up and back
 * down through the two linear-equation methods. Each removed car adds to the parent
 * AIParentDestroy's TotalChildDestroyCount.
 */
using System;
using UnityEngine;

public class AIHandler : MonoBehaviour
{
	/// <summary>
	/// Idle makes Update return before any lane change; the other values set the sideways shift: 4
	/// units for the short turns, 8 for the long ones, toward positive x for the right ones.
	/// </summary>
	public enum AICarStatus
	{
		Idle,
		RightTurn,
		LeftTurn,
		RightLongTurn,
		LeftLongTurn
	}

	/// <summary>
	/// Found in init; its running power-up decides the award radius in Update.
	/// </summary>
	public PlayerController PlayerControllervar;

	public Transform _tLeftShinningIndicator;

	public Transform _tRightShinningIndicator;

	public float _fCarSpeed;

	/// <summary>
	/// Extra lead added to _mfAiCarActiveDistence, so the blinker starts this much farther ahead of
	/// the player than the sideways move does.
	/// </summary>
	public float _fIndicatorActivationD;

	private Transform mtMytransform;

	/// <summary>
	/// World x at init; the shift target and the yaw midpoint are both measured from it.
	/// </summary>
	private float mfCarStartPos;

	public GameObject _player;

	private float _fStartCarYRotation;

	/// <summary>
	/// Peak yaw in degrees, reached halfway through a lane change; Update forces its sign to match
	/// the turn direction.
	/// </summary>
	private float _fMaxRotation = 4f;

	/// <summary>
	/// Yaw at the start and end of a lane change, 0 unless set elsewhere.
	/// </summary>
	private float _fMinRotation;

	/// <summary>
	/// Seconds between blinker flashes; each flash stays lit for 0.2 s.
	/// </summary>
	private float mfDelayTime = 0.6f;

	public float CoinCollectCarDistence;

	/// <summary>
	/// Gap ahead of the player, along z, inside which the car moves sideways.
	/// </summary>
	public float _mfAiCarActiveDistence;

	public AIParentDestroy AIParentDestroyvar;

	/// <summary>
	/// Set once the car has paid out or been counted as passed without a coin, so neither happens
	/// twice for the same car.
	/// </summary>
	public bool _IsOnceScore;

	public Transform mcam;

	public Transform _tLeftLight;

	public Transform _tRightLight;

	public int i;

	public int j;

	private float mfCurrentTime;

	public AIHandler.AICarStatus eAICarState;

	/// <summary>
	/// Latches the pass sound so it plays once per car.
	/// </summary>
	public bool _IsCrossVehicleSound;

	private void Start()
	{
		this.init();
	}

	private void Update()
	{
		// While BikeMovePause is set the car holds still; otherwise it moves at half of
		// _fCarSpeed, e.g. 20 gives 10 units per second.
		if (!GamePlayHandler.instance.BikeMovePause)
		{
			base.transform.Translate(Vector3.forward * this._fCarSpeed * 0.5f * Time.deltaTime);
		}
		else
		{
			base.transform.Translate(Vector3.forward * 0f * 0.5f * Time.deltaTime);
		}
		if (this._player != null && GamePlayHandler.instance._IsgameStart)
		{
			// The coin-pull power-up widens the award radius to 13 units. Otherwise trucks use 5.5
			// and other cars 3.5. The z lead that counts a car as passed without a coin is 9 for
			// trucks and 8 for the rest.
			if (this.PlayerControllervar.runningPowerup == PlayerController.PowerUp.CoinPuller)
			{
				if (Vector3.Distance(this.mtMytransform.position, this._player.transform.position) <= 13f && !this._IsOnceScore)
				{
					// Mission 6 adds 100 per car collected by the magnet, so three cars give 300.
					if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5)
					{
						GamePlayHandler.instance.MagnetCoinCollection += 100;
						print("magnetcoin" + GamePlayHandler.instance.MagnetCoinCollection);
					}
					this.scorePopUpGeneration();
				}
			}
			else if (base.transform.name == "Wood log truck" || base.transform.name == "Goods truck")
			{
				if (Vector3.Distance(this.mtMytransform.position, this._player.transform.position) <= 5.5f && !this._IsOnceScore)
				{
					this.scorePopUpGeneration();
				}
				else if (this._player.transform.position.z - this.mtMytransform.position.z > 9f && !this._IsOnceScore && (PlayerPrefs.GetInt("CurrentSelectedMission") == 6 || PlayerPrefs.GetInt("CurrentSelectedMission") == 7))
				{
					this.CrosscarWithOutCoin();
				}
			}
			else if (Vector3.Distance(this.mtMytransform.position, this._player.transform.position) <= 3.5f && !this._IsOnceScore)
			{
				this.scorePopUpGeneration();
			}
			else if (this._player.transform.position.z - this.mtMytransform.position.z > 8f && !this._IsOnceScore && (PlayerPrefs.GetInt("CurrentSelectedMission") == 6 || PlayerPrefs.GetInt("CurrentSelectedMission") == 7))
			{
				this.CrosscarWithOutCoin();
			}
			// Fires when the car is less than 41 units ahead of the camera along z.
			if (this.mtMytransform.position.z - this.mcam.position.z < 41f && !this._IsCrossVehicleSound)
			{
				SoundManager.instance.VehicleCrossClipRun();
				this._IsCrossVehicleSound = true;
			}
			// Object.Destroy takes effect at the end of the frame, so the turn code below still
			// runs this frame.
			if (this.mcam.position.z > this.mtMytransform.position.z)
			{
				ScoreHandler._instance.PlayerCrosscarCount();
				this.AIParentDestroyvar.TotalChildDestroyCount++;
				UnityEngine.Object.Destroy(this.mtMytransform.gameObject);
			}
			// Each turn state forces the sign of _fMaxRotation, because the yaw ramp takes its
			// direction from that sign, then passes the signed shift.
			if (this.eAICarState == AIHandler.AICarStatus.Idle)
			{
				return;
			}
			if (this.eAICarState == AIHandler.AICarStatus.RightTurn)
			{
				this._fMaxRotation = Mathf.Abs(this._fMaxRotation);
				this.AITurn(4f);
			}
			else if (this.eAICarState == AIHandler.AICarStatus.LeftTurn)
			{
				this._fMaxRotation = -Mathf.Abs(this._fMaxRotation);
				this.AITurn(-4f);
			}
			else if (this.eAICarState == AIHandler.AICarStatus.LeftLongTurn)
			{
				this._fMaxRotation = -Mathf.Abs(this._fMaxRotation);
				this.AITurn(-8f);
			}
			else if (this.eAICarState == AIHandler.AICarStatus.RightLongTurn)
			{
				this._fMaxRotation = Mathf.Abs(this._fMaxRotation);
				this.AITurn(8f);
			}
		}
	}

	private void init()
	{
		this.PlayerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
		this.mtMytransform = base.transform;
		this._player = GameObject.Find("Player");
		if (this._player == null)
		{
			return;
		}
		// Starts the blinker clock, so the first flash comes at least 0.6 s after spawn.
		this.mfCurrentTime = Time.time;
		if (this._tLeftShinningIndicator != null)
		{
			this._tLeftShinningIndicator.gameObject.SetActive(false);
		}
		if (this._tRightShinningIndicator != null)
		{
			this._tRightShinningIndicator.gameObject.SetActive(false);
		}
		this.mcam = GameObject.Find("Main Camera").transform;
		this.mfCarStartPos = this.mtMytransform.position.x;
		this._fStartCarYRotation = this.mtMytransform.eulerAngles.y;
		// May destroy this car at once if it is a truck; it runs after the position fields above
		// are set.
		this.MiniTruckUnlock();
		this._IsOnceScore = false;
	}

	/// <summary>
	/// Works in two bands ahead of the player. Inside _mfAiCarActiveDistence plus
	/// _fIndicatorActivationD the blinker flashes. Inside _mfAiCarActiveDistence alone the car also
	/// moves toward mfCarStartPos plus the shift.
	/// </summary>
	private void AITurn(float _fLaneShiftingDistence)
	{
		if (this._player != null)
		{
			if (this.mtMytransform.position.z - this._player.transform.position.z <= this._mfAiCarActiveDistence + this._fIndicatorActivationD)
			{
				this.TurnningIndicator();
			}
			if (this.mtMytransform.position.z - this._player.transform.position.z <= this._mfAiCarActiveDistence)
			{
				// Lerp by 1.2 times deltaTime covers a fixed share of the remaining gap each
				// frame, about 2% at 60 fps, so x nears the target without reaching it exactly.
				float carX = Mathf.Lerp(this.mtMytransform.position.x, this.mfCarStartPos + _fLaneShiftingDistence, Time.deltaTime * 1.2f);
				this.mtMytransform.position = new Vector3(carX, this.mtMytransform.position.y, this.mtMytransform.position.z);
				if (this.eAICarState == AIHandler.AICarStatus.RightTurn || this.eAICarState == AIHandler.AICarStatus.RightLongTurn)
				{
					// The midpoint, start plus half the shift, splits the ramp: before it yaw
					// climbs, after it yaw falls. Left turns decrease x, hence the reversed
					// comparison below.
					if (carX <= (this.mfCarStartPos + (this.mfCarStartPos + _fLaneShiftingDistence)) / 2f)
					{
						this.CarTurningLinearEquation(carX, _fLaneShiftingDistence);
					}
					else
					{
						this.BackCarTurningLinearEquation(carX, _fLaneShiftingDistence);
					}
				}
				if (this.eAICarState == AIHandler.AICarStatus.LeftTurn || this.eAICarState == AIHandler.AICarStatus.LeftLongTurn)
				{
					if (carX >= (this.mfCarStartPos + (this.mfCarStartPos + _fLaneShiftingDistence)) / 2f)
					{
						this.CarTurningLinearEquation(carX, _fLaneShiftingDistence);
					}
					else
					{
						this.BackCarTurningLinearEquation(carX, _fLaneShiftingDistence);
					}
				}
			}
		}
	}

	/// <summary>
	/// Rising half of the yaw ramp, a line through (start x, _fMinRotation) and (midpoint,
	/// _fMaxRotation). With start 0, shift 4 and max 4 the slope is 4 / 2 = 2, so x = 1 gives yaw
	/// 2. The yaw is written as an absolute angle.
	/// </summary>
	private void CarTurningLinearEquation(float CarCurrentpositionX, float movedistence)
	{
		float slope = (this._fMaxRotation - this._fMinRotation) / ((this.mfCarStartPos + movedistence + this.mfCarStartPos) / 2f - this.mfCarStartPos);
		float yaw = slope * (CarCurrentpositionX - this.mfCarStartPos);
		yaw += this._fMinRotation;
		this.mtMytransform.eulerAngles = new Vector3(this.mtMytransform.eulerAngles.x, yaw, this.mtMytransform.eulerAngles.z);
	}

	/// <summary>
	/// Falling half, from _fMaxRotation at the midpoint to _fMinRotation at start plus shift. With
	/// start 0, shift 4 and max 4 the slope is -4 / 2 = -2, so x = 3 gives yaw 2 and x = 4 gives 0.
	/// </summary>
	private void BackCarTurningLinearEquation(float CarCurrentpositionX, float movedistence)
	{
		float slope = (this._fMinRotation - this._fMaxRotation) / (this.mfCarStartPos + movedistence - (this.mfCarStartPos + movedistence + this.mfCarStartPos) / 2f);
		float yaw = slope * (CarCurrentpositionX - (this.mfCarStartPos + movedistence + this.mfCarStartPos) / 2f);
		yaw += this._fMaxRotation;
		this.mtMytransform.eulerAngles = new Vector3(this.mtMytransform.eulerAngles.x, yaw, this.mtMytransform.eulerAngles.z);
	}

	/// <summary>
	/// Right turns flash the right blinker and all others the left, at most once per mfDelayTime;
	/// the clock resets only when a flash is shown.
	/// </summary>
	private void TurnningIndicator()
	{
		if (this.eAICarState == AIHandler.AICarStatus.RightTurn || this.eAICarState == AIHandler.AICarStatus.RightLongTurn)
		{
			if (Time.time - this.mfCurrentTime > this.mfDelayTime)
			{
				if (this._tRightShinningIndicator != null)
				{
					this._tRightShinningIndicator.gameObject.SetActive(true);
					base.StartCoroutine(this.wait1());
					this.mfCurrentTime = Time.time;
				}
			}
		}
		else if (Time.time - this.mfCurrentTime > this.mfDelayTime && this._tLeftShinningIndicator != null)
		{
			this._tLeftShinningIndicator.gameObject.SetActive(true);
			base.StartCoroutine(this.wait2());
			this.mfCurrentTime = Time.time;
		}
	}

	private System.Collections.IEnumerator wait(GameObject loaded)
	{
		yield return new WaitForSeconds(0.9f);
		UnityEngine.Object.Destroy(loaded);
	}

	/// <summary>
	/// Turns the right blinker off 0.2 s after TurnningIndicator lit it.
	/// </summary>
	private System.Collections.IEnumerator wait1()
	{
		yield return new WaitForSeconds(0.2f);
		this._tRightShinningIndicator.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same for the left blinker.
	/// </summary>
	private System.Collections.IEnumerator wait2()
	{
		yield return new WaitForSeconds(0.2f);
		this._tLeftShinningIndicator.gameObject.SetActive(false);
	}

	/// <summary>
	/// If no ScoreHandler exists, _IsOnceScore stays false and Update tries again next frame.
	/// </summary>
	private void scorePopUpGeneration()
	{
		if (ScoreHandler._instance != null)
		{
			ScoreHandler._instance.CoinsScore();
			if (base.transform.gameObject.name == "Wood log truck" || base.transform.name == "Goods truck")
			{
				// Trucks add to a separate count when the saved mission value is 3.
				if (PlayerPrefs.GetInt("CurrentSelectedMission") == 3)
				{
					ScoreHandler._instance.truckcoincollect++;
					print(string.Empty + ScoreHandler._instance.truckcoincollect);
				}
			}
			// Collecting a coin in missions 7 and 8 resets the run of cars passed without coins.
			if (GamePlayHandler.instance.CrossVehicleWithOutCoin <= 10 && (PlayerPrefs.GetInt("CurrentSelectedMission") == 6 || PlayerPrefs.GetInt("CurrentSelectedMission") == 7))
			{
				// Setting _bCrossVehicleWithOutCoin makes CrosscarWithOutCoin stop counting.
				GamePlayHandler.instance.CrossVehicleWithOutCoin = 0;
				GamePlayHandler.instance._bCrossVehicleWithOutCoin = true;
				print("now coins" + GamePlayHandler.instance.CrossVehicleWithOutCoin);
			}
			this._IsOnceScore = true;
		}
	}

	/// <summary>
	/// Runs from init; in saved mission value 9 with NoTruckUnlock at 1 it marks
	/// NoTruckunlockMission once.
	/// </summary>
	private void MiniTruckUnlock()
	{
		if (PlayerPrefs.GetInt("CurrentSelectedMission") == 9 && PlayerPrefs.GetInt("NoTruckUnlock") == 1 && PlayerPrefs.GetInt("NoTruckunlockMission") == 0)
		{
			PlayerPrefs.SetInt("NoTruckunlockMission", 1);
		}
		// With NoTruckUnlock at 1 each truck removes itself at spawn and still adds to the
		// parent's tally, so the group can still free itself.
		if (base.transform.gameObject.name == "Goods truck" || base.transform.gameObject.name == "Wood log truck")
		{
			if (PlayerPrefs.GetInt("NoTruckUnlock") == 1)
			{
				this.AIParentDestroyvar.TotalChildDestroyCount++;
				UnityEngine.Object.Destroy(base.transform.gameObject);
			}
		}
	}

	/// <summary>
	/// Ignored once a coin has been taken in missions 7 and 8; 10 misses in a row save the mission as
	/// done.
	/// </summary>
	private void CrosscarWithOutCoin()
	{
		if (!GamePlayHandler.instance._bCrossVehicleWithOutCoin)
		{
			GamePlayHandler.instance.CrossVehicleWithOutCoin++;
			if (GamePlayHandler.instance.CrossVehicleWithOutCoin >= 10)
			{
				PlayerPrefs.SetInt("CrossVehicleWithOutCoin", 1);
				print("complete the mission");
			}
			print("coin not collected" + GamePlayHandler.instance.CrossVehicleWithOutCoin);
			// Marking the car stops it adding to the run twice; when the flag above is set, this
			// method keeps being called each frame to no effect.
			this._IsOnceScore = true;
		}
	}
}
