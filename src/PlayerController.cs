/*
 * Drives the player's bike each frame while GamePlayHandler reports the game started. It moves the
 * transform forward at base plus boost plus head-start speed and sideways by device tilt, leans
 * and yaws the bike model, counts down the active power-up and ends the run past either side
 * limit. Trigger contacts either collect power-ups or end the run through PlayerDying, which hides
 * the rider, spawns crash prefabs and stops the game. InIt restores the start state, while
 * ResetPlayerPosition also keeps the speed at death so that Update can ramp back to it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Distance in world units from the recorded start position at which a head start (500) or mega
	/// head start (1000) ends.
	/// </summary>
	private int HeadDistence=500;
	private int megaHeadDistence=1000;
	public static PlayerController instance;

	public GameObject _mCamera;
	public GameObject PlayerShadow;
	public bool IsHeadStart,IsMegaHeadStart;
	/// <summary>
	/// Extra forward speed added in AddPlayerVelocity: 120 during either head start, 0 otherwise.
	/// </summary>
	private int headStartSpeed=0;

	public Vector3 headStartPlayerPos;
	public Vector3 headMegaStartPlayerPos;
	public Transform mTBikegameObject;
	private Transform mtPlayerMytransform;
	public float _fRightLimit,_fLeftLimit;
	/// <summary>
	/// Seconds of play between each +10 forward speed step.
	/// </summary>
	float mFSpeedIncrementTimeInterval=20;
	private float _fPlayerForwardMaxSpeed= 110f;
	public float _fPlayerForwardSpeed = 60f;
	public float _fboostSpeed = 0f;
	public float _fPlayerturnSpeed = 32f;
	/// <summary>
	/// Tilt values with a magnitude at or below this count as no steering, giving a small dead zone
	/// around level.
	/// </summary>
	float mfTildAccelaration=0.003f;
	/// <summary>
	/// Tilt offset that maps onto the full angle ranges: 0.5 past the dead zone reaches 30 degrees
	/// of lean and 10 of yaw.
	/// </summary>
	float mfMaxAccelarationRange= 0.5f;
	float mfTiltingMaxAngle=30f;
	float mfTurningMaxAngle=10f;
	float mfTiltingMinAngle=0f;
	float mfTurningMinAngle=0f;
	float mfAddAccelaration=0f;
	float mfMinAccelarationRange=0f;
	public float _PlayerDisplaySpeed;
	public float _fSmooth=0;
	public float GameStartTime=0f;
	public bool IsgameStop=false;
	public bool isResurrect=false;
	public bool oncedestroy=false;
	public bool _bAnimationOneTimeCall=false;
	public bool _bAnimationSecondTimeCall=false;
	public CameraHandler CameraHandlervar;

	public GameObject _loadedDiedPlayer,_loadedDiedPlayerGirl;
	public GameObject _loadedBikeDiedPlayer;
	private Vector3 mPlayerStartPos;
	/// <summary>
	/// Speed to climb back to after a resurrection; while it is zero the ramp in Update never runs.
	/// </summary>
	float ResurrectSroringSpeed=0f;
	public bool _bisMobile=false;
	public bool _bIshaveBoost=false;
	public CameraShakeManager CameraShakeManagerVar;

	public enum PowerUp 
	{
		None,
		DoubbleScore,
		CoinPuller
	}
	public PowerUp runningPowerup;
	public GameObject DoubbleScore, CoinPuller;
	public int DoubbleScoreTimer, CoinPullerTimer;
	public int defaultDoubbleScoreTimer, defaultCoinPullerTimer;
	/// <summary>
	/// Seconds left on the running power-up; PowerUpCheck counts it down and clears the power-up
	/// once it reaches zero.
	/// </summary>
	private float runningPowerTimer;
	public GameObject powerUpTimer;
	private GameObject powerUptimerInScene;

	public GameObject ActivategirlRacer;
	public GameObject ActivateBoyRacer;
	public GameObject SpeedUpPopUp;
	public GameObject BustedPopUp;
	public GameObject EvadePersuitPopUp;
	public BoostController BoostControllerVar;
	public GameObject PoliceChessEffect;
	public GameObject CoinPullerMagnetEffect;
	public GameObject PopUpReference,EffectPopUpReference;
	public GameObject[] GamePlayEffect;

	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
		CharacterSelection ();
		defaultDoubbleScoreTimer = 5;
		defaultCoinPullerTimer = 5;
		runningPowerTimer = 0f;
		runningPowerup = PowerUp.None;
		// A saved duration of zero is replaced by the default, which is then passed to SaveData
		// with false.
		DoubbleScoreTimer = GamePlayHandler.SaveData (" DoubbleScore", DoubbleScoreTimer, true);
		if (DoubbleScoreTimer == 0) {
			DoubbleScoreTimer = defaultDoubbleScoreTimer;
			GamePlayHandler.SaveData (" DoubbleScore", DoubbleScoreTimer, false);
		}
		CoinPullerTimer = GamePlayHandler.SaveData (" CoinPuller", CoinPullerTimer, true);
		if (CoinPullerTimer == 0) {
			CoinPullerTimer = defaultDoubbleScoreTimer;
			GamePlayHandler.SaveData (" CoinPuller", CoinPullerTimer, false);
		}
		// The start position is cached so that InIt and ResetPlayerPosition can return the player
		// to it.
		mtPlayerMytransform = transform;
		mPlayerStartPos = mtPlayerMytransform.position;
		headStartPlayerPos = transform.position;
		headMegaStartPlayerPos = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// While the game is stopped, the rigidbody velocity is zeroed every frame, so only the
		// Translate in AddPlayerVelocity moves the player.
		if (GamePlayHandler.instance._IsgameStart == true) {
			if(TutorialManager.instance.CheckTutorial==1){
				// Example: after 20 seconds at 60 the speed steps to 70; five steps reach 110 and
				// then stop.
				GameStartTime+=Time.deltaTime;
				if(GameStartTime>=mFSpeedIncrementTimeInterval)
				{
					playerSpeedHandler();
					GameStartTime=0;
				}
			}
			// Ramps at 15 units per second toward the pre-death speed; going from 60 back to 90
			// takes two seconds and then snaps to exactly 90.
			if(_fPlayerForwardSpeed<ResurrectSroringSpeed)
			{
				_fPlayerForwardSpeed+=Time.deltaTime*15;
				if(_fPlayerForwardSpeed>=ResurrectSroringSpeed)
				{
					_fPlayerForwardSpeed=ResurrectSroringSpeed;
				}	
			}
			// Each frame of a head start keeps boost at zero, disables BoostController and shakes
			// the camera; at 500 units from headStartPlayerPos all three are restored and the flag
			// is cleared.
			if (IsHeadStart == true) {
				print ("Playerpos"+headStartPlayerPos);
				_fboostSpeed=0;
				CameraShakeManagerVar._bShaking=true;
				float  midDistance = (transform.position-headStartPlayerPos).magnitude;
				headStartSpeed = 120;
				BoostControllerVar.enabled= false;
				if (midDistance>=	HeadDistence) {
					headStartSpeed = 0;
					BoostControllerVar.enabled= true;
					CameraShakeManagerVar._bShaking=false;
					IsHeadStart = false;
				}
			}
			// Same as the head start, but it ends at 1000 units from headMegaStartPlayerPos.
			if (IsMegaHeadStart == true) {
				float  midDistance = (transform.position-headMegaStartPlayerPos).magnitude;
				headStartSpeed = 120;
				CameraShakeManagerVar._bShaking=true;
				_fboostSpeed=0f;
				BoostControllerVar.enabled= false;
				if (midDistance>=	megaHeadDistence) {
					headStartSpeed = 0;
					CameraShakeManagerVar._bShaking=false;
					BoostControllerVar.enabled= true;
					IsMegaHeadStart = false;
				}
			}
			// Movement runs before the boundary check, so a frame that crosses a limit ends the
			// run in that same frame.
			AddPlayerVelocity();
			PowerUpCheck();
			checkBoundryConstraint();
		} else {
			CameraShakeManagerVar._bShaking=false;
			rigidbody.velocity = Vector3.zero;
		}
	}




	/// <summary>
	/// Full restart: puts the player back at the cached start and re-enables the collider,
	/// children, wheels and boost. It resets speed to 60 and time scale to 1, and clears power-ups
	/// and head starts. ResurrectSroringSpeed is zeroed so that no ramp follows.
	/// </summary>
	public void InIt()
	{
		PlayerShadow.transform.gameObject.SetActive (true);
		PoliceChessEffect.guiTexture.color = new Color (128, 128, 128,0);
		transform.collider.enabled = true;
		transform.position = mPlayerStartPos;
		transform.rotation =Quaternion.identity;
		// Places the shadow 2.5 units below the player with small x and z offsets, matching the
		// per-frame update in AddPlayerVelocity.
		PlayerShadow.transform.position = new Vector3 (transform.position.x  +0.1f, transform.position.y -2.5f, transform.position.z + 0.1f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		// Runs again so the animation reference matches the character currently saved.
		CharacterSelection();
		GameObject.Find ("Back wheel").GetComponent<tyreRotation> ().enabled = true;
		GameObject.Find ("Front wheel").GetComponent<tyreRotation> ().enabled = true;
		_fPlayerForwardSpeed=60;
		Time.timeScale = 1f;
		runningPowerTimer = 0f;
		runningPowerup = PowerUp.None;
		DestroyPowerUp();
		IsHeadStart = false;
		IsMegaHeadStart = false;
		headStartSpeed=0;
		isResurrect=false;
		BoostControllerVar.enabled= true;
		headMegaStartPlayerPos = transform.position;
		headStartPlayerPos = transform.position;
		CameraShakeManagerVar._bShaking=false;
		ResurrectSroringSpeed=0;
		GameStartTime=0;
		CoinPullerMagnetEffect.SetActive (false);
	}
	void AddPlayerVelocity()
	{
		if (Mathf.Abs(InputHandler.instance.DeviceTild().x) > mfTildAccelaration ) {
			mfAddAccelaration = InputHandler.instance.DeviceTild().x;		
		} else {
			mfAddAccelaration = 0;
		}
		// The displayed speed leaves out the head-start bonus and is rounded up.
		_PlayerDisplaySpeed =Mathf.Ceil(_fPlayerForwardSpeed+_fboostSpeed);
		// Example: speed 60, boost 0, head start 120 and a 0.02 s frame give 3.6 units forward;
		// tilt 0.1 with turn speed 32 gives 0.064 units right.
		transform.Translate (
			Vector3.forward*(_fPlayerForwardSpeed +_fboostSpeed +headStartSpeed ) * Time.deltaTime
			+Vector3.right*Time.deltaTime *mfAddAccelaration *_fPlayerturnSpeed);
		PlayerShadow.transform.position = new Vector3 (transform.position.x +0.1f, transform.position.y -2.5f, transform.position.z + 0.1f);
		// The two flags make each direction's turn animation start once per change of direction
		// rather than every frame.
		if (mfAddAccelaration >= mfTildAccelaration) {
			_bAnimationSecondTimeCall=false;
			if(_bAnimationOneTimeCall==false)
			{
				PlayerAnimationHandler.instance.RightTurnAnimation();
				_bAnimationOneTimeCall=true;
			}
			// The dead zone is subtracted so that lean and yaw start from zero just past it.
			PlayerTilting (mfMinAccelarationRange, mfMaxAccelarationRange, mfTiltingMinAngle, mfTiltingMaxAngle, mfAddAccelaration - mfTildAccelaration);
			playerTurning (mfMinAccelarationRange, mfMaxAccelarationRange, mfTurningMinAngle, mfTurningMaxAngle, mfAddAccelaration - mfTildAccelaration);
		}else if (mfAddAccelaration <= -mfTildAccelaration) {
			_bAnimationOneTimeCall=false;
			if(_bAnimationSecondTimeCall==false)
			{
				PlayerAnimationHandler.instance.LeftTurnAnimation();
				_bAnimationSecondTimeCall=true;
			}
			// For left tilt the ranges and angles are negated, so the rate stays 60 degrees per
			// unit and a negative offset gives a negative angle.
			PlayerTilting (mfMinAccelarationRange, -mfMaxAccelarationRange, mfTiltingMinAngle, -mfTiltingMaxAngle, mfAddAccelaration + mfTildAccelaration);
			playerTurning (mfMinAccelarationRange, -mfMaxAccelarationRange, mfTurningMinAngle, -mfTurningMaxAngle, mfAddAccelaration + mfTildAccelaration);
		}else{
			
		}
	}
	/// <summary>
	/// Maps tilt linearly from the input range onto the angle range for the bike's z lean, clamps
	/// it to ±30, and eases toward it at _fSmooth per second. Example: an offset of 0.1 on 0..0.5
	/// mapped to 0..30 gives 6 degrees. An offset of 0.2 gives 12, which passes the 7-degree
	/// threshold below.
	/// </summary>
	private void PlayerTilting (float tMinAccelarationRange, float tMaxAccelarationRange, float tMinBikeRotation, float tMaxBikeRoataion, float tCurrentAccelaration)
	{
		float proportionRateOfTilting = (tMaxBikeRoataion - tMinBikeRotation) / (tMaxAccelarationRange - tMinAccelarationRange );
		float CurrentBikeFrame = proportionRateOfTilting * (tCurrentAccelaration - tMinAccelarationRange );
		CurrentBikeFrame = CurrentBikeFrame + tMinBikeRotation;
		// A tilt past the range leans no further than the maximum angle.
		CurrentBikeFrame = Mathf.Clamp (CurrentBikeFrame, -mfTiltingMaxAngle, mfTiltingMaxAngle);

		// A lean of 7 degrees or more in either direction runs TiltTutorialCheck and, if that
		// direction's animation isn't already running, starts it.
		if (CurrentBikeFrame >= 7) {
			TiltTutorialCheck();
			if(_bAnimationOneTimeCall==false)
			{
				_bAnimationSecondTimeCall=false;
				PlayerAnimationHandler.instance.RightTurnAnimation();
				_bAnimationOneTimeCall=true;
			}
		}
		if (CurrentBikeFrame <= -7) {
			TiltTutorialCheck();
			if(_bAnimationSecondTimeCall==false)
			{
				_bAnimationOneTimeCall=false;
				PlayerAnimationHandler.instance.LeftTurnAnimation();
				_bAnimationSecondTimeCall=true;
			}
		}
		mTBikegameObject.rotation = Quaternion.Slerp (mTBikegameObject.rotation, Quaternion.Euler (
			new Vector3 (mTBikegameObject.eulerAngles.x, mTBikegameObject.eulerAngles.y, CurrentBikeFrame)), Time.deltaTime * _fSmooth);
	}
	/// <summary>
	/// Applies the same linear mapping to the yaw, clamped to ±10 degrees and added to a 180-degree
	/// base. Example: an offset of 0.1 gives 2 degrees, so the target yaw is 182.
	/// </summary>
	private void playerTurning (float tMinAccelarationRange1, float tMaxAccelarationRange1, float tMinBikeRotation1, float tMaxBikeRoataion1, float tCurrentAccelaration1)
	{
		float proportionRateOfTilting1 = (tMaxBikeRoataion1 - tMinBikeRotation1) / (tMaxAccelarationRange1 - tMinAccelarationRange1 );
		float CurrentBikeFrame1 = proportionRateOfTilting1 * (tCurrentAccelaration1 - tMinAccelarationRange1 );
		CurrentBikeFrame1 = CurrentBikeFrame1 + tMinBikeRotation1;
		CurrentBikeFrame1 = Mathf.Clamp (CurrentBikeFrame1, -mfTurningMaxAngle, mfTurningMaxAngle);
		mTBikegameObject.rotation = Quaternion.Slerp (mTBikegameObject.rotation, Quaternion.Euler (
			new Vector3 (mTBikegameObject.eulerAngles.x, CurrentBikeFrame1+180, mTBikegameObject.eulerAngles.z)), Time.deltaTime * _fSmooth);
	}
	void FreezePlayerXRotation()
	{
		mTBikegameObject.eulerAngles = new Vector3 (
			0,mTBikegameObject.eulerAngles.y,  mTBikegameObject.eulerAngles.z);
	}
	/// <summary>
	/// Reaching either x limit ends the run; when CheckTutorial is 0, screen input is disabled
	/// first.
	/// </summary>
	void checkBoundryConstraint()
	{
		if (mtPlayerMytransform.position.x >= _fRightLimit) {
			if(TutorialManager.instance.CheckTutorial == 0)
			{
				GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
			}
			PlayerDying();
		}
		if (mtPlayerMytransform.position.x <= _fLeftLimit) {
			if(TutorialManager.instance.CheckTutorial == 0)
			{
				GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
			}
			PlayerDying();
		}
	}
	void playerSpeedHandler()
	{	if (  _fPlayerForwardSpeed  <_fPlayerForwardMaxSpeed)
		{
			PopUP("SpeedUpPopUp");
			_fPlayerForwardSpeed += 10;
		}
	}

	/// <summary>
	/// A power-up pickup is ignored while another power-up is running, and the pickup stays in the
	/// scene. Hazard tags end the run unless a head start is active; in that case the hazard's
	/// collider becomes a trigger and the bike passes through. Disabling the player's collider
	/// before PlayerDying stops the same crash from raising further triggers.
	/// </summary>
	void OnTriggerEnter (Collider collision)
	{
		if (collision.collider.tag == "Dubblescore") {
			if (runningPowerup == PowerUp.None) {
				Destroy(collision.gameObject);
				CollectableEffect(0);
				SoundManager.instance.CollectDoubbleScorePowerSound();
				Debug.Log ("i collided with Doubblepowerup");
				runningPowerup = PowerUp.DoubbleScore;
				// Uses the saved duration in seconds, which PowerUpCheck counts down.
				runningPowerTimer = DoubbleScoreTimer;
				powerUptimerInScene = Instantiate(powerUpTimer) as GameObject;
			}
		}
		if (collision.collider.tag == "CoinPuller") {
			if (runningPowerup == PowerUp.None) {
				Destroy(collision.gameObject);
				CollectableEffect(2);
				SoundManager.instance.CollecMagnetPowerPlaySound();
				Debug.Log ("i collided with coinpullerpowerup");
				runningPowerup = PowerUp.CoinPuller;
				runningPowerTimer = CoinPullerTimer;
				powerUptimerInScene = Instantiate(powerUpTimer) as GameObject;
				CoinPullerMagnetEffect.SetActive(true);
			}
		}
		if (collision.collider.tag == "AI") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
		}
		if (collision.collider.tag == "TutorialCar") {
			if(GameObject.Find("GameplayTutorialManager(Clone)") != null)
			{
				GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
				GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			}
			transform.collider.enabled = false;
			PlayerDying ();
		}
		if (collision.collider.tag == "SideWall") {
			transform.collider.enabled = false;
			PlayerDying ();
		}
		if (collision.collider.tag == "PoliceCar") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			 // In mission 5 a police crash is recorded on ScoreHandler before the run ends.
			 if(PlayerPrefs.GetInt("CurrentSelectedMission")==5)
			{
				ScoreHandler._instance.IsCaughtByPolice=true;
			}
			transform.collider.enabled=false;
			PlayerDying ();
			}
		}
		if (collision.collider.tag == "MiddleRight") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
		}
		if (collision.collider.tag == "MiddleLeft") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
			
		}
		if (collision.collider.tag == "RightAiCar") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
			
		}
		
		if (collision.collider.tag == "RightMiddleAiCar") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
			
		}
		if (collision.collider.tag == "LeftMiddleAiCar") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
			
		}
		if (collision.collider.tag == "LeftAiCar") {
			if(IsHeadStart || IsMegaHeadStart)
			{
				collision.collider.isTrigger = true;
			}else{
			CheckTruckCollision(collision.gameObject);
			transform.collider.enabled = false;
			PlayerDying ();
			}
		}
	}
	/// <summary>
	/// Hides the shadow and the first three children. Spawns a crash rider chosen by
	/// CurrentCharacter (0 uses _loadedDiedPlayer, any other value _loadedDiedPlayerGirl) and a
	/// crash bike moving forward at 3 units per second, then stops the game.
	/// </summary>
	public void PlayerDying()
	{
		SoundManager.instance.GameOverSoundRun(1);
		SetObjectsAfterPlayerDie ();
		// Slows the whole game for the crash; InIt and ResetPlayerPosition restore time scale.
		Time.timeScale = 0.75f;
		PlayerShadow.transform.gameObject.SetActive (false);
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (false);
		if(PlayerPrefs.GetInt("CurrentCharacter")==0){
			Instantiate (_loadedDiedPlayer, transform.position, transform.rotation);
		}
		else{
			Instantiate (_loadedDiedPlayerGirl, transform.position, transform.rotation);
		}
		GameObject _loadedBikeDiedPlayerClone = Instantiate (_loadedBikeDiedPlayer, transform.position, _loadedBikeDiedPlayer.transform.rotation) as GameObject;
		_loadedBikeDiedPlayerClone.rigidbody.velocity =  Vector3.forward *3;
		GamePlayHandler.instance.StopGame ();
	}
	/// <summary>
	/// Spawns GamePlayEffect[i] at x 0, 10 units above the player, and parents it to the camera so
	/// it moves with the view. Nothing spawns while the previous effect still exists, and indexes
	/// other than 0 to 2 do nothing.
	/// </summary>
	public void CollectableEffect(int i)
	{
		switch (i) 
		{
		case 0 : 
			if(EffectPopUpReference == null)
			{
				EffectPopUpReference =  Instantiate(GamePlayEffect[0],new Vector3(0,mtPlayerMytransform.position.y+10,mtPlayerMytransform.position.z),GamePlayEffect[0].transform.rotation) as GameObject;
				EffectPopUpReference.transform.parent= _mCamera.transform;
			}
			break;
		case 1 : 
			if(EffectPopUpReference == null)
			{
				EffectPopUpReference =  Instantiate(GamePlayEffect[1],new Vector3(0,mtPlayerMytransform.position.y+10,mtPlayerMytransform.position.z),GamePlayEffect[1].transform.rotation) as GameObject;
				EffectPopUpReference.transform.parent= _mCamera.transform;
			}
			break;
		case 2 : 
			if(EffectPopUpReference == null)
			{
				EffectPopUpReference =  Instantiate(GamePlayEffect[2],new Vector3(0,mtPlayerMytransform.position.y+10,mtPlayerMytransform.position.z),GamePlayEffect[2].transform.rotation) as GameObject;
				EffectPopUpReference.transform.parent= _mCamera.transform;
			}
			break;
		}
	}
	/// <summary>
	/// Unknown names create nothing. Each call overwrites PopUpReference, so DestroySpeedPopUp
	/// removes only the newest popup.
	/// </summary>
	public void PopUP(string CurrentSting)
	{
		switch (CurrentSting) {
		case "SpeedUpPopUp" : 
				PopUpReference = Instantiate(SpeedUpPopUp) as GameObject;
			break;
		case "Busted" : 
			PopUpReference = Instantiate(BustedPopUp) as GameObject;
			print ("Busted condition has called");
			if(PlayerPrefs.GetInt("CurrentSelectedMission")==5)
			{
				PlayerPrefs.SetInt("IsCaughtByePolice",1);
			}
			break;
		case "EvadePersuit" : 
			PopUpReference = Instantiate(EvadePersuitPopUp) as GameObject;
			break;
		}

	}
	/// <summary>
	/// While time remains, the active power-up's timer drops by the frame time; a 5 s timer at 0.02
	/// s frames lasts 250 frames. At zero or below, the power-up, magnet effect and timer object
	/// are cleared once. After that runningPowerup is None and neither branch runs.
	/// </summary>
	void PowerUpCheck()
	{
		if (runningPowerTimer > 0) {
			switch (runningPowerup) {
			case PowerUp.DoubbleScore:
				runningPowerTimer -= Time.deltaTime;
				break;
				
			case PowerUp.CoinPuller:
				runningPowerTimer -= Time.deltaTime;
				break;
			}
		}
		else if (runningPowerup != PowerUp.None)
		{
			runningPowerTimer = 0;
			runningPowerup = PowerUp.None;
			CoinPullerMagnetEffect.SetActive(false);
			DestroyPowerUp();
		}
	}
	public void DestroyPowerUp()
	{
		if (powerUptimerInScene != null) {
			Destroy (powerUptimerInScene);
		} 
	}
	/// <summary>
	/// CurrentCharacter 1 shows the girl rider and any other value shows the boy, and
	/// PlayerAnimationHandler is pointed at the matching Animation. This relies on
	/// PlayerAnimationHandler.instance, which that class sets in Awake.
	/// </summary>
	public void CharacterSelection()
	{
		if(PlayerPrefs.GetInt("CurrentCharacter")== 1)
		{
			ActivateBoyRacer.SetActive(false);
			ActivategirlRacer.SetActive(true);
			PlayerAnimationHandler.instance.PlayerAnimation = PlayerAnimationHandler.instance.PlayerAnimationGirl;
		}else{
			ActivateBoyRacer.SetActive(true);
			ActivategirlRacer.SetActive(false);
			PlayerAnimationHandler.instance.PlayerAnimation = PlayerAnimationHandler.instance.PlayerAnimationBoy;
		}
	}
	/// <summary>
	/// Resurrection: restarts at speed 60 so that Update ramps back to the speed at death. Places
	/// the player at the start x and y but at the camera's z plus its distance. Unlike InIt, it
	/// leaves CharacterSelection and the wheel scripts untouched and ends by restarting the game.
	/// </summary>
	public void ResetPlayerPosition()
	{
		// This must run before speed is reset to 60, or the ramp target would be lost.
		ResurrectSroringSpeed =_fPlayerForwardSpeed;
		_fPlayerForwardSpeed=60;
		Time.timeScale = 1f;
		GameStartTime=0;
		PoliceChessEffect.guiTexture.color = new Color (128, 128, 128,0);
		runningPowerTimer = 0f;
		runningPowerup = PowerUp.None;
		DestroyPowerUp();
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		PlayerShadow.transform.gameObject.SetActive (true);
		transform.position = mPlayerStartPos;
		transform.rotation =Quaternion.identity;
		transform.position = new Vector3 (transform.position.x,transform.position.y,CameraHandlervar.transform.position.z+CameraHandlervar.distance);
		transform.collider.enabled = true;
		GamePlayHandler.instance.oncedestroy = false;
		CoinPullerMagnetEffect.SetActive (false);
		IsHeadStart = false;
		IsMegaHeadStart = false;
		headStartSpeed=0;
		BoostControllerVar.enabled= true;
		headMegaStartPlayerPos = transform.position;
		headStartPlayerPos = transform.position;
		CameraShakeManagerVar._bShaking=false;
		GamePlayHandler.instance.ISGameStart ();

	}
	/// <summary>
	/// Only in mission 8: hitting an object named Wood log truck or Goods truck sets CrassedTruck
	/// to 1 if it is still 0.
	/// </summary>
	void CheckTruckCollision(GameObject CollideObject)
	{
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") == 8) {
			if (CollideObject.name == "Wood log truck" || CollideObject.name== "Goods truck") {
					if(PlayerPrefs.GetInt("CrassedTruck")==0)
					{
						PlayerPrefs.SetInt("CrassedTruck",1);
					}		
			}
		}

	}
	/// <summary>
	/// Advances the tutorial once: when CheckTutorial is 0, Tutorial1Finished is false and
	/// _AnimationCompleted is true, it marks tutorial 1 finished and calls TutorialHandler.
	/// </summary>
	void TiltTutorialCheck()
	{
		if (TutorialManager.instance.CheckTutorial == 0)
		{
			if(TutorialManager.instance.Tutorial1Finished == false)
			{
				if(TutorialManager.instance._AnimationCompleted == true)
				{
					TutorialManager.instance.Tutorial1Finished = true;
					TutorialManager.instance.TutorialHandler();
				}
			}
		}
	}
	public void DestroySpeedPopUp()
	{
		if(PopUpReference != null)
		{
			Destroy(PopUpReference);
		}
	}
	/// <summary>
	/// Clears CopUnlock and NoTruckUnlock on every death and starts the game-over camera shake. In
	/// mission 6, a crash while BoostController's _bistouch is false sets CrassWithBoost to 1.
	/// </summary>
	public void SetObjectsAfterPlayerDie()
	{
		PlayerPrefs.SetInt("CopUnlock",0);
		PlayerPrefs.SetInt("NoTruckUnlock",0);
		CoinPullerMagnetEffect.SetActive(false);
		CameraShakeManagerVar._bGameOverCameraShaking=true;
		if (PlayerPrefs.GetInt("CurrentSelectedMission") == 6 && BoostControllerVar._bistouch==false && PlayerPrefs.GetInt("CrassWithBoost")==0) {
			PlayerPrefs.SetInt("CrassWithBoost",1);
			}
	}
}
