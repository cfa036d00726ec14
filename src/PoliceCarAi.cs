/*
 * Runs a police car that chases the bike from behind. Each frame it speeds up toward the bike's
 * speed, dodges traffic found by a raycast, and drives the chase overlay and siren. Being within
 * 200 units behind the bike for 15 s in total ends the run through the bust path and wait. Falling
 * more than 200 units behind shows the evade pop-up and removes the car. CarMove and the two
 * linear-equation methods slide the car between lanes at x -4, 0 and 4 while ramping its yaw.
 */
using System;
using UnityEngine;

public class PoliceCarAi : MonoBehaviour
{
	/// <summary>
	/// Each non-Idle value comes from a raycast tag and fixes a start and target lane, e.g.
	/// LeftPath goes from x -4 to 0 and LeftmiddlePath from -4 to 4.
	/// </summary>
	public enum PoliceCarStatus
	{
		Idle,
		LeftmiddlePath,
		RightMiddlePath,
		LeftPath,
		RightPath,
		MiddleLeftPath,
		MiddleRightPath
	}

	public GameObject PoliceChessEffect;

	/// <summary>
	/// Integer multiplier on the movement in Update; Start sets 1 and wait sets 0 to freeze the
	/// car.
	/// </summary>
	public int PoliceCarSpeed;

	/// <summary>
	/// Lane x the current dodge starts from, set on each raycast hit.
	/// </summary>
	public float mfCarStartPos;

	public GameObject _player;

	private bool policecarActivation;

	private bool PoliceCarMove;

	public GameObject RedBlinlingIndicator;

	public GameObject BlueBlinkingIndicator;

	public Material o1;

	public PoliceCarAi.PoliceCarStatus CurrentPoliceCarStaus;

	public AIParentDestroy AIParentDestroyvar;

	/// <summary>
	/// Ramps up while the bike is ahead and is zeroed on a bust.
	/// </summary>
	private float _fCarSpeed = 20f;

	/// <summary>
	/// True while the chase runs; set to false once the bust starts.
	/// </summary>
	private bool mIsChaseRunning = true;

	/// <summary>
	/// Only grows, so time in range adds up across separate stretches.
	/// </summary>
	public float PoliceRangeTime;

	public float GF;

	public Transform mcam;

	/// <summary>
	/// Peak dodge yaw in degrees, made positive for moves toward larger x.
	/// </summary>
	private float _fMaxRotation = 8f;

	private float _fMinRotation;

	/// <summary>
	/// Lets the chase pop-up show only on the first frame in range.
	/// </summary>
	public bool _bOncePopUP;

	public Transform mtMytransform;

	public GameObject EvadeFromPolicePopUp;

	private void Start()
	{
		this.PoliceChessEffect = GameObject.Find("police effect");
		this.PoliceChessEffect.guiTexture.color = new Color(128f, 128f, 128f, 0f);
		this.mtMytransform = base.transform;
		this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.Idle;
		this._player = GameObject.Find("Player");
		this.mcam = GameObject.Find("Main Camera").transform;
		this.PoliceCarSpeed = 1;
		this._bOncePopUP = true;
	}

	private void Update()
	{
		// Lights blink every frame, even while paused or after a bust.
		this.PoliceCarAiCarIndicatorBlinking();
		if (!GamePlayHandler.instance.BikeMovePause && this.mIsChaseRunning)
		{
			// In range means the bike is ahead of the car by less than 200 units along z.
			if (this._player.transform.position.z - base.transform.position.z < 200f && this._player.transform.position.z > base.transform.position.z)
			{
				if (this._bOncePopUP)
				{
					PlayerController.instance.PopUP("EvadePersuit");
					this._bOncePopUP = false;
				}
				SoundManager.instance.PoliceChessRun();
				// Overlay alpha swings between 0 and 0.5 twice a second.
				this.PoliceChessEffect.guiTexture.color = new Color(128f, 128f, 128f, Mathf.PingPong(Time.time * 2f, 0.5f));
				this.PoliceRangeTime += Time.deltaTime;
				// Runs once, because mIsChaseRunning turns false here and the outer check then
				// skips the chase; the game stops one second later in wait.
				if (this.PoliceRangeTime > 15f && this.mIsChaseRunning)
				{
					PlayerController.instance.PopUP("Busted");
					SoundManager.instance.GameOverSoundRun(2);
					GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
					GamePlayHandler.instance._bIsPoliceActive = false;
					this._fCarSpeed = 0f;
					PlayerController.instance.SetObjectsAfterPlayerDie();
					this.mIsChaseRunning = false;
					base.StartCoroutine(this.wait());
				}
			}
			else
			{
				SoundManager.instance.PoliceChessRunStop();
				this.PoliceChessEffect.guiTexture.color = new Color(128f, 128f, 128f, 0f);
			}
			if (this._player.transform.position.z - base.transform.position.z > 200f && this._player.transform.position.z > base.transform.position.z)
			{
				GamePlayHandler.instance._bIsPoliceActive = false;
				this.EvadePlayer();
				this.AIParentDestroyvar.TotalChildDestroyCount++;
				UnityEngine.Object.Destroy(base.transform.gameObject);
			}
			// While the bike is ahead, speed grows by 260 per second, capped 0.1 above the bike's
			// forward speed: with bike speed 30 the car goes from 20 to 30.1 in about 0.04 s.
			if (this._player.transform.position.z - base.transform.position.z > 0f && this._player.transform.position.z > base.transform.position.z)
			{
				this._fCarSpeed += Time.deltaTime * 260f;
				if (this._fCarSpeed >= this._player.GetComponent<PlayerController>()._fPlayerForwardSpeed)
				{
					this._fCarSpeed = this._player.GetComponent<PlayerController>()._fPlayerForwardSpeed + 0.1f;
				}
			}
			base.transform.Translate(Vector3.forward * this._fCarSpeed * this.PoliceCarSpeed * Time.deltaTime);
			// Each dodge state forces the sign of _fMaxRotation and passes its target lane; once
			// CarMove sets Idle, the later checks skip.
			if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.LeftmiddlePath)
			{
				this._fMaxRotation = Mathf.Abs(this._fMaxRotation);
				this.CarMove(4);
			}
			if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.RightMiddlePath)
			{
				this._fMaxRotation = -Mathf.Abs(this._fMaxRotation);
				this.CarMove(-4);
			}
			if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.LeftPath)
			{
				this._fMaxRotation = Mathf.Abs(this._fMaxRotation);
				this.CarMove(0);
			}
			if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.RightPath)
			{
				this._fMaxRotation = -Mathf.Abs(this._fMaxRotation);
				this.CarMove(0);
			}
			if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.MiddleLeftPath)
			{
				this._fMaxRotation = Mathf.Abs(this._fMaxRotation);
				this.CarMove(4);
			}
			if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.MiddleRightPath)
			{
				this._fMaxRotation = -Mathf.Abs(this._fMaxRotation);
				this.CarMove(-4);
			}
			RaycastHit raycastHit;
			// The 32-unit ray runs from the car along the bike's forward direction; a tagged hit
			// sets a dodge state and start lane, overwriting a dodge in progress.
			if (Physics.Raycast(new Ray(base.transform.position, this._player.transform.forward), out raycastHit, 32f))
			{
				if (raycastHit.collider.tag == "LeftAiCar")
				{
					this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.LeftPath;
					this.mfCarStartPos = -4f;
				}
				if (raycastHit.collider.tag == "LeftMiddleAiCar")
				{
					this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.LeftmiddlePath;
					this.mfCarStartPos = -4f;
				}
				if (raycastHit.collider.tag == "RightMiddleAiCar")
				{
					this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.RightMiddlePath;
					this.mfCarStartPos = 4f;
				}
				if (raycastHit.collider.tag == "RightAiCar")
				{
					this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.RightPath;
					this.mfCarStartPos = 4f;
				}
				if (raycastHit.collider.tag == "MiddleLeft")
				{
					this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.MiddleLeftPath;
					this.mfCarStartPos = 0f;
				}
				if (raycastHit.collider.tag == "MiddleRight")
				{
					this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.MiddleRightPath;
					this.mfCarStartPos = 0f;
				}
			}
		}
		else
		{
			this.PoliceChessEffect.guiTexture.color = new Color(128f, 128f, 128f, 0f);
		}
	}

	/// <summary>
	/// Moves x toward target by 3 times deltaTime of the remaining gap and splits the yaw ramp at
	/// the midpoint of mfCarStartPos and target. The yaw methods get the signed shift, target minus
	/// start: LeftmiddlePath passes 4 + 4 = 8 for -4 to 4. States moving toward smaller x compare
	/// the other way.
	/// </summary>
	private void CarMove(int target)
	{
		float carX = Mathf.Lerp(base.transform.position.x, target, Time.deltaTime * 3f);
		base.transform.position = new Vector3(carX, base.transform.position.y, base.transform.position.z);
		if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.LeftmiddlePath)
		{
			if (carX <= (this.mfCarStartPos + target) / 2f)
			{
				this.PoliceCarTurningLinearEquation(carX, target + 4f);
			}
			else
			{
				this.PoliceBackCarTurningLinearEquation(carX, target + 4f);
			}
		}
		else if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.LeftPath)
		{
			if (carX <= (this.mfCarStartPos + target) / 2f)
			{
				this.PoliceCarTurningLinearEquation(carX, target + 4f);
			}
			else
			{
				this.PoliceBackCarTurningLinearEquation(carX, target + 4f);
			}
		}
		else if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.MiddleLeftPath)
		{
			if (carX <= (this.mfCarStartPos + target) / 2f)
			{
				this.PoliceCarTurningLinearEquation(carX, target);
			}
			else
			{
				this.PoliceBackCarTurningLinearEquation(carX, target);
			}
		}
		else if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.RightPath)
		{
			if (carX >= (this.mfCarStartPos + target) / 2f)
			{
				this.PoliceCarTurningLinearEquation(carX, target - 4f);
			}
			else
			{
				this.PoliceBackCarTurningLinearEquation(carX, target - 4f);
			}
		}
		else if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.RightMiddlePath)
		{
			if (carX >= (this.mfCarStartPos + target) / 2f)
			{
				this.PoliceCarTurningLinearEquation(carX, target - 4f);
			}
			else
			{
				this.PoliceBackCarTurningLinearEquation(carX, target - 4f);
			}
		}
		else if (this.CurrentPoliceCarStaus == PoliceCarAi.PoliceCarStatus.MiddleRightPath)
		{
			if (carX >= (this.mfCarStartPos + target) / 2f)
			{
				this.PoliceCarTurningLinearEquation(carX, target);
			}
			else
			{
				this.PoliceBackCarTurningLinearEquation(carX, target);
			}
		}
		// The lerp only approaches the target, so within 0.05 the car snaps onto the lane, yaw
		// resets to 0 and the state returns to Idle.
		if (Mathf.Abs(base.transform.position.x - target) <= 0.05f)
		{
			base.transform.position = new Vector3(target, base.transform.position.y, base.transform.position.z);
			this.mtMytransform.eulerAngles = new Vector3(0f, 0f, 0f);
			this.CurrentPoliceCarStaus = PoliceCarAi.PoliceCarStatus.Idle;
		}
	}

	/// <summary>
	/// Red and blue tints pulse between 0 and 0.5 once a second.
	/// </summary>
	private void PoliceCarAiCarIndicatorBlinking()
	{
		Shader.Find("Particles/~Additive-Multiply");
		this.RedBlinlingIndicator.renderer.material.SetColor("_TintColor", new Color(Mathf.PingPong(Time.time * 2f, 1f) * 0.5f, 0f, 0f, 255f));
		this.BlueBlinkingIndicator.renderer.material.SetColor("_TintColor", new Color(0f, 0f, Mathf.PingPong(Time.time * 2f, 1f) * 0.5f, 255f));
	}

	/// <summary>
	/// Rising half of the dodge yaw ramp. For LeftPath, start -4 and shift 4 give midpoint -2 and
	/// slope 8 / 2 = 4, so x = -3 gives yaw 4.
	/// </summary>
	private void PoliceCarTurningLinearEquation(float CarCurrentpositionX, float movedistence)
	{
		float slope = (this._fMaxRotation - this._fMinRotation) / ((this.mfCarStartPos + movedistence + this.mfCarStartPos) / 2f - this.mfCarStartPos);
		float yaw = slope * (CarCurrentpositionX - this.mfCarStartPos);
		yaw += this._fMinRotation;
		this.mtMytransform.eulerAngles = new Vector3(this.mtMytransform.eulerAngles.x, yaw, this.mtMytransform.eulerAngles.z);
	}

	/// <summary>
	/// Falling half, from _fMaxRotation at the midpoint to _fMinRotation at start plus shift; for
	/// LeftPath the slope is -4, so x = -1 gives yaw 4 and x = 0 gives 0.
	/// </summary>
	private void PoliceBackCarTurningLinearEquation(float CarCurrentpositionX, float movedistence)
	{
		float slope = (this._fMinRotation - this._fMaxRotation) / (this.mfCarStartPos + movedistence - (this.mfCarStartPos + movedistence + this.mfCarStartPos) / 2f);
		float yaw = slope * (CarCurrentpositionX - (this.mfCarStartPos + movedistence + this.mfCarStartPos) / 2f);
		yaw += this._fMaxRotation;
		this.mtMytransform.eulerAngles = new Vector3(this.mtMytransform.eulerAngles.x, yaw, this.mtMytransform.eulerAngles.z);
	}

	/// <summary>
	/// In saved mission value 6 it also records the evade once.
	/// </summary>
	private void EvadePlayer()
	{
		UnityEngine.Object.Instantiate(this.EvadeFromPolicePopUp);
		if (PlayerPrefs.GetInt("EvadePersuitPlayer") == 0 && PlayerPrefs.GetInt("CurrentSelectedMission") == 6)
		{
			PlayerPrefs.SetInt("EvadePersuitPlayer", 1);
		}
	}

	/// <summary>
	/// Runs one second after a bust: clears the overlay, zeroes the movement multiplier and stops
	/// the game.
	/// </summary>
	private System.Collections.IEnumerator wait()
	{
		yield return new WaitForSeconds(1f);
		this.PoliceChessEffect.guiTexture.color = new Color(128f, 128f, 128f, 0f);
		this.PoliceCarSpeed = 0;
		GamePlayHandler.instance.StopGame();
	}
}
