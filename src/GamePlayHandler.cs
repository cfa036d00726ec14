/*
 * Runs one ride's lifecycle from flag fields that other components set and that Update checks
 * every frame: a three-second countdown while the gameplay sub-screen is open, pause, resume,
 * restart and game over. Game over closes the sub-screen and records mission progress in
 * PlayerPrefs. It then loads the resurrect screen or, when TutorialManager.CheckTutorial is 0,
 * resurrects automatically after one second. GameRestart and ResurrectCondition destroy spawned
 * scene objects before re-initialising the controllers. Mission tasks are per-mission PlayerPrefs
 * flags set by MissionCheckStatus and acted on by MissionCompletionCheckStatus. Receiver applies
 * purchase results to PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class GamePlayHandler : MonoBehaviour 
{
	public GameObject BG;
	public GameObject GameplaySubScreen;
	public bool Tutorial1Finished = false;
	/// <summary>
	/// While this is true, a ride has started and CheckTutorial is 1, Update adds frame time to
	/// CountValue and closes the gameplay sub-screen once three seconds have passed.
	/// </summary>
	public bool _bCountDown = false;
	public float CountValue = 0.0f;
	public float _ISboostUsed = 0.0f;
	/// <summary>
	/// Set only when GameplaySubScreenGenerator actually creates a sub-screen; resume restarts the
	/// countdown only while this is true.
	/// </summary>
	public bool BoosterLoaded = false;
	public GameObject MissionCompleteScreenManager;
	public String PlayerName;
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static GamePlayHandler instance;
	public PlayerController PlayerControllerScriptvar;
	public ObstacleCreation ObstacleCreationScriptvar;
	public TrackLevelHandler TrackLevelHandlerScriptvar;
	public BoostController BoostControllerScriptVar;
	public CameraHandler CameraHandlerScriptvar;
	public CameraShakeManager CameraShakeManagerVar;
	public SurfaceMovement SurfaceMovementScriptvar;
	public ScreenManager ScreenManagervar;
	public PowerUpManager PowerUpManagervar;
	public GameObject player;
	/// <summary>
	/// These five flags are requests read by Update; the pause, resume, restart and game-over flags
	/// are cleared once handled, so each request runs once.
	/// </summary>
	public bool _IsgameStart = false;
	public bool _IsgameOver = false;
	public bool _IsPause = false;
	public bool _IsResume = false;
	public bool _ISRestart = false;
	/// <summary>
	/// Set by StopGame and cleared by GameRestart.
	/// </summary>
	public bool oncedestroy = false;
	public int _iAttempts;
	public bool BikeMovePause = false;
	public GameObject progressbar;
	public GameObject ScorePopUp;
	public ScoreHandler ScoreHandlervar;
	public GameObject rescurrectScreenObject;
	
	/// <summary>
	/// Incremented on each game over while CurrentSelectedMission is 3, which MissionCheckStatus
	/// treats as mission 4, whose task 2 needs 10.
	/// </summary>
	public int TotleCrassInGame = 0;
	/// <summary>
	/// Copies VehicalPassCount on each mission 5 check until it reaches 40, then stops updating, so
	/// the task stays met on later rides.
	/// </summary>
	int miCrossVehicle = 0;
	public int TotleDistenceTravelled = 0;
	public int TotleMagnetCoinCollection = 0;
	public int TotleScore = 0;
	/// <summary>
	/// Same pattern for mission 3: follows TotleCoins until it reaches 250, and is reset when that
	/// mission completes.
	/// </summary>
	int SingleRideCoinCount = 0;
	
	public bool _bIsPoliceActive =false;
	public bool bIsBoostUsed =false;
	public int MagnetCoinCollection;
	public bool _bCrashWithBoost = false;
	public bool _bMission8Task1 = false;
	public bool _bCrashedByetruck = false;
	public bool _bGirlCaught = false;
	/// <summary>
	/// Reset to 0 on every game over.
	/// </summary>
	public int CrossVehicleWithOutCoin = 0;
	public bool _bCrossVehicleWithOutCoin = false;
	public bool _IsTutorialStop = false;

	public Texture[] PurchaseStatus;
	
	// Use this for initialization
	void Awake()
	{
		DetectPlayerName();
	}
	
	void Start()
	{
		instance = this;

		// GetInt returns 0 for a missing key, so on first run TotalBoost is set to 3 and the flag
		// stops this from happening again.
		if(PlayerPrefs.GetInt("FirstTimeBoost")==0)
		{
			PlayerPrefs.SetInt("TotalBoost",3);
			PlayerPrefs.SetInt("FirstTimeBoost",1);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if(_IsgameStart && _bCountDown == true && TutorialManager.instance.CheckTutorial == 1)
		{
			// At 60 frames per second deltaTime is about 0.0167, so roughly 180 frames reach the
			// 3.0 limit.
			CountValue = CountValue + Time.deltaTime;
			if(CountValue >= 3.0f)
			{
				// The sub-screen is found by its instantiated name, because no reference to the
				// instance is kept.
				if(GameObject.Find("GameplaySubscreenManager(Clone)")!=null)
				{
					
					GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
					BoosterLoaded = false;
				}
				
				// The countdown ends even when no sub-screen exists; CountValue stays at or above
				// 3, so a resume will not restart it.
				_bCountDown = false;
			}
		}
		
		
		// Clearing _IsgameStart stops the countdown and stops ObsticleGeneration spawning;
		// CountValue returns to 0 so a later countdown starts fresh.
		if(_IsgameOver == true)
		{
			_IsgameStart = false;
			_bCountDown = false;
			CountValue = 0.0f;
			GameOver();
			BoosterLoaded = false;
		}
		
		// CountValue is kept on pause, so a resume continues the remaining time instead of
		// restarting the countdown.
		if(_IsPause == true)
		{
			SoundManager.instance.BikeStop();
			
			progressbar.SetActive(false);
			_bCountDown = false;
			GameObject wheel1 = 	GameObject.Find("Back wheel");
			
			if(wheel1 != null)
			{
				wheel1.GetComponent<tyreRotation>().enabled=false;
			}
			
			GameObject wheel2 = 	GameObject.Find("Front wheel");
			
			if(wheel2 != null)
			{
				wheel2.GetComponent<tyreRotation>().enabled=false;
			}
			_IsgameStart = false;
			_IsPause = false;
		}
		
		if(_IsResume == true)
		{
			// Example: paused at 1.2 seconds with the sub-screen loaded, resume restarts counting
			// from 1.2, and the sub-screen closes after 1.8 more seconds. The countdown only
			// advances once _IsgameStart is true again.
			if(CountValue < 3.0f && _bCountDown == false && TutorialManager.instance.CheckTutorial == 1 && BoosterLoaded == true)
			{
				_bCountDown = true;
				GameplaySubScreenGenerator();
			}
			GameObject.Find("Back wheel").GetComponent<tyreRotation>().enabled=true;
			GameObject.Find("Front wheel").GetComponent<tyreRotation>().enabled=true;
			_IsResume = false;
		}
		
		// BoosterLoaded is cleared before GameplaySubScreenGenerator, so it ends up true only if a
		// new sub-screen is created.
		if(_ISRestart == true)
		{
			GameRestart();
			
			ScreenManagervar.LoadScreen("GamePlayScreen");
			_bCountDown = true;
			CountValue =0.0f;
			BoosterLoaded = false;
			GameplaySubScreenGenerator();
			_ISRestart = false;
		}
	}
	
	void GameOver()
	{
		if(GameObject.Find("GameplaySubscreenManager(Clone)")!=null)
		{
			GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
		}
		// CurrentSelectedMission is zero-based, so 3 here is mission 4. The crash is counted
		// before MissionCheckStatus, so this crash counts toward its task 2.
		if(PlayerPrefs.GetInt("CurrentSelectedMission") == 3)
		{
			TotleCrassInGame =	TotleCrassInGame + 1;
		}
		
		MissionCheckStatus();
		CameraShakeManagerVar._bShaking = false;
		CrossVehicleWithOutCoin = 0;
		_bCrossVehicleWithOutCoin = false;
		
		// CheckTutorial 0 resurrects automatically after the one-second wait coroutine; any other
		// value lets the player choose on the resurrect screen.
		if(TutorialManager.instance.CheckTutorial == 0)
		{
			StartCoroutine(wait());
			PlayerControllerScriptvar.DestroySpeedPopUp();
		}
		else
		{
			ScreenManagervar.LoadScreen("ResurrectScreen");
			PlayerControllerScriptvar.DestroySpeedPopUp();
		}
		
		progressbar.SetActive(false);
		
		
		// Current boost is stored on every game over, even when the player later resurrects.
		SaveData("currentboost", BoostControllerScriptVar._fcurrentBoost, false);
		
		_IsgameOver = false;
	}
	
	/// <summary>
	/// Spawned objects are destroyed first, then every controller is re-initialised in turn, and
	/// bike movement is unpaused last.
	/// </summary>
	public void GameRestart()
	{
		oncedestroy = false;
		DestroyGamePlayObjectAfterGameOver();
		
		PlayerControllerScriptvar.InIt();
		
		TrackLevelHandlerScriptvar.init();
		ObstacleCreationScriptvar.init();
		CameraHandlerScriptvar.init();
		BoostControllerScriptVar.InIt();
		SurfaceMovementScriptvar.init();
		ScoreHandlervar.Init();
		
		CameraShakeManagerVar.init();
		PowerUpManagervar.InIt();
		
		BikeMovePause = false;
	}
	
	/// <summary>
	/// Must be started with StartCoroutine. It sets the flag after half a second, and Update runs
	/// GameOver on the following frame.
	/// </summary>
	public IEnumerator _ISGAMEOVERCALLING() {
		yield return new WaitForSeconds(0.5f);
		_IsgameOver =true;
	}
	
	//For returning the PlayerName 
	public void DetectPlayerName()
	{
		// Writes the default name only when none is stored. PlayerName is assigned only on this
		// path.
		if(PlayerPrefs.GetString("DevicePlayerName") == string.Empty) 
		{
			PlayerName = "Player";
			PlayerPrefs.SetString("DevicePlayerName", PlayerName);
		}
	}
	
	/*************  Reset Condition on GameOver  *******/
	public void GameOverResetCondition()
	{
		// Completion is checked before the game-over screen loads, so the mission complete screen
		// is created first. TotleAttempts grows by one per call, for example 4 becomes 5.
		MissionCompletionCheckStatus();
		
		_iAttempts= PlayerPrefs.GetInt("TotleAttempts")+1;
		PlayerPrefs.SetInt("TotleAttempts",_iAttempts);
		
		SaveData("currentboost", BoostControllerScriptVar._fcurrentBoost, false);
		

		
		ScoreHandler._instance.CoinsScoreManager();
		ScoreHandler._instance.HighScoreManager();
		ScoreHandler._instance.DeviceTotalDistenceTravelled();
		
		progressbar.SetActive(false);
		
		ScreenManagervar.LoadScreen("GameOverScreen");
		
		if(GameObject.Find("DiedPlayer(Clone)") != null)
			GameObject.Destroy(GameObject.Find("DiedPlayer(Clone)"));
		
	}
	
	
	/*************  Reset Condition on Resurrect  ***************/
	public void ResurrectCondition()
	{
		// The total counter feeds mission 3 task 2, and the single-ride counter feeds the
		// ResurrectTwice flag used by mission 9.
		ScoreHandlervar.ResurrectPowerUsedCount++;
		ScoreHandlervar.ResurrectPowerUsedCountInSingalRide++;
		if(GameObject.Find("DiedPlayer(Clone)") != null)
			GameObject.Destroy(GameObject.Find("DiedPlayer(Clone)"));
		
		CameraShakeManagerVar.init();
		
		DestroyGamePlayObjectAfterGameOver();
		
		BoostControllerScriptVar.InIt();
		
		PlayerControllerScriptvar.ResetPlayerPosition();
		ScreenManagervar.LoadScreen("GamePlayScreen");
		
	}
	
	/// <summary>
	/// Find and FindGameObjectWithTag return one object each, so each of those branches removes at
	/// most one object per call; blood effects use FindGameObjectsWithTag and are all removed.
	/// Unity performs Destroy at the end of the frame.
	/// </summary>
	public void DestroyGamePlayObjectAfterGameOver()
	{
		// Enemy Destroy Code
		if(GameObject.FindGameObjectWithTag("Enemy") != null)
		{
			GameObject.Destroy(GameObject.FindGameObjectWithTag("Enemy"));
		}
		
		//Destroye The Dynamic created Bikes	
		if(GameObject.Find("Bikes(Clone)") != null)
			GameObject.Destroy(GameObject.Find("Bikes(Clone)"));
		
		//Destroye that dynamic created died player
		if(GameObject.Find("DiedPlayer(Clone)") != null)
			GameObject.Destroy(GameObject.Find("DiedPlayer(Clone)"));
		
		if(GameObject.Find("DiedGirlRagdoll(Clone)") != null)
			GameObject.Destroy(GameObject.Find("DiedGirlRagdoll(Clone)"));
		
		//Destroye that dynamic created police car
		if(GameObject.Find("PoliceCar(Clone)") != null)
			GameObject.Destroy(GameObject.Find("PoliceCar(Clone)"));
		
		//remove Blood Effect
		GameObject[] lstGameObject = GameObject.FindGameObjectsWithTag("BlooEffectTag");
		for(int k=0; k<lstGameObject.Length;k++)
		{
			print ("destroying the object");
			GameObject.Destroy(lstGameObject[k]);
		}
		
		
		//Destroye that dynamic created CoinCollect Effect
		if(GameObject.Find("CoinCollectEffect(Clone)") !=null)
			GameObject.Destroy(GameObject.Find("CoinCollectEffect(Clone)"));
		
		ScoreHandlervar.DestroyLoadedCoinEffect();
	}
	
	//Mission Stats Bit Check
	public void MissionCheckStatus()
	{
		
		// The stored mission index is zero-based, so 1 is added to get missions 1 to 10; any other
		// value does nothing. Each case sets MissionTask1 to MissionTask3 to 1 when its condition
		// is met. Flags are never cleared here, only by ResetMissionTask.
		switch(PlayerPrefs.GetInt("CurrentSelectedMission")+1)
		{
			
			// Mission 1
		case 1:
			// The distance is rounded up, so 499.2 becomes 500 and meets the threshold.
			if(PlayerPrefs.GetInt("MissionTask1") == 0 )
				if(Mathf.CeilToInt(ScoreHandlervar.mfPlayerDistenceTravelled) >= 500)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				print ("Mission1Task1Complete");
			}
			
			if(ScoreHandlervar.RideTotleCoin >=10)
			{
				
				PlayerPrefs.SetInt("MissionTask3",1);
				print ("Mission1Task1Complete");
			}	
			if(ScoreHandlervar.VehicalPassCount >= 30)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				print ("Mission1Task1Complete");
			}
			break;
			
			// Mission 2			
		case 2:
			
			if(PlayerPrefs.GetInt("MissionTask1") == 0 )
				if(Mathf.CeilToInt(ScoreHandlervar.mfPlayerDistenceTravelled) >= 1000)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			
			if(ScoreHandlervar.VehicalPassCount >= 50)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}	
			if(ScoreHandlervar.RideTotleCoin >= 30)
			{
				
				PlayerPrefs.SetInt("MissionTask3",1);
				
			}
			break;
			
			
			// Mission3
		case 3:
			
			// Example: rides ending with 180 and then 260 coins store 180 and then 260. After that
			// the value stays at 260 and task 3 remains met.
			if(SingleRideCoinCount < 250)
			{
				SingleRideCoinCount = ScoreHandlervar.TotleCoins;
			}
			
			if(PlayerPrefs.GetInt("MissionTask1") == 0 )
				if(Mathf.CeilToInt(ScoreHandlervar.mfPlayerDistenceTravelled) >= 2000)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			
			if(ScoreHandlervar.ResurrectPowerUsedCount >= 1)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}	
			
			
			if(SingleRideCoinCount >= 250)
			{
				
				PlayerPrefs.SetInt("MissionTask3",1);
				
			}
			
			break;
			
			// Mission4
			
		case 4:
			
			if(PlayerPrefs.GetInt("MissionTask1") == 0 )
				if(Mathf.CeilToInt(ScoreHandlervar._playerScore) >= 5000)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			
			if(TotleCrassInGame >= 10)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}	
			if(ScoreHandler._instance.truckcoincollect > 0)
			{
				
				PlayerPrefs.SetInt("MissionTask3",1);
			}
			
			break;
			
			
			// Mission5
		case 5:
			
			if(miCrossVehicle < 40)
				miCrossVehicle = ScoreHandlervar.VehicalPassCount;
			
			// Distance adds up across rides: a stored 4200 plus CeilToInt(812.3) = 813 gives 5013,
			// which meets task 2's 5000.
			TotleDistenceTravelled = 	   PlayerPrefs.GetInt("TotleDistenceTravelled")+
			Mathf.CeilToInt(ScoreHandlervar.mfDistenceTravelled);
			
			
			PlayerPrefs.SetInt("TotleDistenceTravelled",TotleDistenceTravelled);
			
			if(miCrossVehicle >= 40)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}	
			
			if(PlayerPrefs.GetInt("TotleDistenceTravelled") >= 5000 )
			{
				
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}	
			
			if(BoostControllerScriptVar._bIsBoostUsed == true)
			{
				
				
				PlayerPrefs.SetInt("MissionTask3",1);
				
			}
			break;
			
			
			// Mission 6
		case 6:
			
			// Coins from each ride are added to a running PlayerPrefs total that task 2 compares
			// with 2000.
			TotleMagnetCoinCollection = 	   PlayerPrefs.GetInt("TotleMagnetCoinCollection") + 
			ScoreHandlervar.TotleCoins;
			
			PlayerPrefs.SetInt("TotleMagnetCoinCollection",TotleMagnetCoinCollection);
			
			// Task 1 is met either by the stored flag or by a police catch in the current ride.
			if(PlayerPrefs.GetInt("IsCaughtByePolice") == 1)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			
			if(ScoreHandlervar.IsCaughtByPolice == true)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}	
			
			if(PlayerPrefs.GetInt("TotleMagnetCoinCollection") >= 2000 )
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}	
			
			if(PlayerPrefs.GetInt("UseHeadStart") == 1)
			{
				
				
				PlayerPrefs.SetInt("MissionTask3",1);
				
			}
			
			break;
			
			// MissionSeven
		case 7:
			if(PlayerPrefs.GetInt("EvadePersuitPlayer") == 1)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			
			if(PlayerPrefs.GetInt("CrassWithBoost") == 1)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}
			
			if(PlayerPrefs.GetInt("CrossVehicleWithOutCoin") == 1)
			{
				
				PlayerPrefs.SetInt("MissionTask3",1);
				
			}
			break;
			
		case 8:
			
			// A game over between 1000 and 1200 distance, both ends included, sets a persistent
			// flag that task 1 reads below.
			if(ScoreHandlervar.mfDistenceTravelled >= 1000 && ScoreHandlervar.mfDistenceTravelled <= 1200)
			{
				PlayerPrefs.SetInt("CrassBtwPath",1);
				_bMission8Task1 = true;
			}
			
			// Score builds up across rides: 99,500 stored plus a ride score of 600 gives 100,100,
			// which meets task 2.
			int k=  PlayerPrefs.GetInt("TotleMission")+Mathf.CeilToInt(ScoreHandlervar._playerScore);
			PlayerPrefs.SetInt("TotleMission",k);
			
			
			
			if(PlayerPrefs.GetInt("TotleMission") >= 100000)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}
			
			if(PlayerPrefs.GetInt("CrassBtwPath") == 1)			
			{
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			if(PlayerPrefs.GetInt("CrossVehicleWithOutCoin") == 1)			
			{
				
				PlayerPrefs.SetInt("MissionTask3",1);
				
			}
			break;
			
		case 9:
			TotleDistenceTravelled = 	   PlayerPrefs.GetInt("TotleDistenceTravelled")+Mathf.CeilToInt(ScoreHandlervar.mfDistenceTravelled);
			PlayerPrefs.SetInt("TotleDistenceTravelled",TotleDistenceTravelled);
			
			// Two resurrections in one ride set a persistent flag, so task 3 stays met on later
			// rides.
			if(ScoreHandlervar.ResurrectPowerUsedCountInSingalRide >= 2)
			{
				PlayerPrefs.SetInt("ResurrectTwice",1);
			}
			
			if(PlayerPrefs.GetInt("CrassedTruck") == 1)			
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
			}
			
			
			if(PlayerPrefs.GetInt("TotleDistenceTravelled") >= 20000)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}
			
			if(PlayerPrefs.GetInt("ResurrectTwice") == 1)			
			{
				PlayerPrefs.SetInt("MissionTask3",1);
			}
			break;
			
			
			
			
		case 10:
			TotleMagnetCoinCollection = 	   PlayerPrefs.GetInt("TotleMagnetCoinCollection") + ScoreHandlervar.TotleCoins;
			PlayerPrefs.SetInt("TotleMagnetCoinCollection",TotleMagnetCoinCollection);
			
			// Task 1 uses this ride's rounded-up score only, while task 2 uses the running coin
			// total.
			int  j = Mathf.CeilToInt(ScoreHandlervar._playerScore);
			if(j >= 100000)
			{
				
				PlayerPrefs.SetInt("MissionTask1",1);
				
				
			}
			
			if(PlayerPrefs.GetInt("TotleMagnetCoinCollection") >= 10000)
			{
				
				PlayerPrefs.SetInt("MissionTask2",1);
				
			}
			
			if(PlayerPrefs.GetInt("NoTruckunlockMission") == 1)			
			{				
				PlayerPrefs.SetInt("MissionTask3",1);
			}
			
			break;
			
			
			
			
		default:
			
			break;
			
			
		}
	}
	
	//Mission Stats Bit Check
	public void MissionCompletionCheckStatus()
	{
		
		// Uses the same zero-based mapping as MissionCheckStatus. When all three task flags are 1,
		// it creates the mission complete screen and clears that mission's counter. It does not
		// clear the task flags itself.
		switch(PlayerPrefs.GetInt("CurrentSelectedMission")+1)
		{
			
			// Mission 1
		case 1:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				
				ScoreHandlervar.RideTotleCoin = 0;
				
				ScoreHandlervar.VehicalPassCount = 0;
				
			}
			break;
			
			// Mission 2			
		case 2:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				
				ScoreHandlervar.RideTotleCoin = 0;
				
				ScoreHandlervar.VehicalPassCount = 0;
			}
			break;
			
			
			
			// Mission 3			
		case 3:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				
				ScoreHandlervar.ResurrectPowerUsedCount = 0;
				
				SingleRideCoinCount = 0;
			}
			break;
			
			
			
			// Mission 4			
		case 4:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				ScoreHandler._instance.truckcoincollect = 0;
			}
			break;
			
		// Mission 5			
		case 5:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				
				PlayerPrefs.SetInt("TotleDistenceTravelled",0);
			}
			break;
			
			// Mission 6			
		case 6:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				
				PlayerPrefs.SetInt("TotleMagnetCoinCollection",0);
			}
			break;
			
			
			// Mission 7			
		case 7:
			
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				print ("Mission 7 Completed");
				Instantiate(MissionCompleteScreenManager);
				
				PlayerPrefs.SetInt("CrossVehicleWithOutCoin",0);
			}
			break;
			
			// Mission 8	
		case 8:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				PlayerPrefs.SetInt("TotleMission",0);
			}
			break;
			
			// Mission 9			
		case 9:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				PlayerPrefs.SetInt("TotleDistenceTravelled",0);
			}
			break;
			
			//Mission 10	
		case 10:
			if(PlayerPrefs.GetInt("MissionTask1") == 1 && PlayerPrefs.GetInt("MissionTask2") == 1 && PlayerPrefs.GetInt("MissionTask3") == 1)
			{
				Instantiate(MissionCompleteScreenManager);
				PlayerPrefs.SetInt("GirlCaught",0);
			}
			break;
			
			
		default:
			
			break;
			
			
		}
	}
	
	/// <summary>
	/// Clears the three task flags that MissionCheckStatus sets.
	/// </summary>
	public void ResetMissionTask()
	{
		PlayerPrefs.SetInt("MissionTask1",0);
		
		PlayerPrefs.SetInt("MissionTask2",0);
		
		PlayerPrefs.SetInt("MissionTask3",0);
	}
	
	/********* Saving the datas in the playerpreferences ************/
	
	/* This method returns the values of the key requested if the isFromDevice is true */
	public static int SaveData(string key, int data, bool isFromDevice)
	{
		// Reads when isFromDevice is true, ignoring data. Otherwise it writes data and returns 0.
		// For example, SaveData("TotleAttempts", 5, false) stores 5 and returns 0.
		if(isFromDevice == true)
		{
			return PlayerPrefs.GetInt(key);
		}
		else
		{
			PlayerPrefs.SetInt(key, data);
			return 0;
		}
	}
	
	/* This method returns the values of the key requested if the isFromDevice is true */
	public static float SaveData(string key, float data, bool isFromDevice)
	{
		// Float version: reads when isFromDevice is true, otherwise writes and returns 0.
		if(isFromDevice == true)
		{
			return PlayerPrefs.GetFloat(key);
		}
		else
		{
			PlayerPrefs.SetFloat(key, data);
			return 0;
		}
	}
	
	/* This method returns the values of the key requested if the isFromDevice is true */
	public static string SaveData(string key, string data, bool isFromDevice)
	{
		// String version: returns the stored string when reading, and an empty string after
		// writing.
		if(isFromDevice == true)
		{
			return PlayerPrefs.GetString(key);
		}
		else
		{
			PlayerPrefs.SetString(key, data);
			return string.Empty;
		}
	}
	
	public void GameplaySubScreenGenerator()
	{
		// The name check keeps only one sub-screen in the scene, so repeated calls do not stack
		// copies.
		if(GameObject.Find("GameplaySubscreenManager(Clone)") == null)
		{
			Instantiate(GameplaySubScreen);
			BoosterLoaded = true;
		}
	}
	
	IEnumerator wait()
	{
		// After one second the player is resurrected. Then a tutorial manager is created if none
		// exists, and it is sent to the CollectMoneyScreen.
		yield return new WaitForSeconds(1.0f);
		ResurrectCondition();
		
		if(GameObject.Find("GameplayTutorialManager(Clone)") == null)
		{
			TutorialManager.instance.TutorialManagerGenerator();
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CollectMoneyScreen");
		}
	}
	
	public void ISGameStart()
	{
		// The coroutine sets _IsgameStart after a short delay, then clears BikeMovePause after a
		// second delay.
		StartCoroutine(PlayerRunningGameStart());
	}
	public void ISgameStartSubScreenGenerator()
	{
		// Starts a fresh three-second countdown; the sub-screen opens only if one is not already
		// present.
		_bCountDown = true;
		CountValue = 0.0f;
		GameplaySubScreenGenerator();
	}
	
	IEnumerator PlayerRunningGameStart()
	{
		yield return new WaitForSeconds(0.01f);
		_IsgameStart = true;
		progressbar.SetActive(true);
		yield return new WaitForSeconds(0.01f);
		BikeMovePause = false;
	}
	
	/// <summary>
	/// Game over runs from Update on the next frame through the _IsgameOver flag.
	/// </summary>
	public void StopGame()
	{
		_IsgameStart= false;
		_IsgameOver = true;
		oncedestroy = true;
	}
	
	public void Receiver(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result)
	{
		Debug.Log("Received");
			
				// Only the exact string "true" is acted on; any other result is ignored.
				if(result == "true")
				{
					
					switch (eRequestType) {
					case eEXTERNAL_REQ_TYPE.InAppConsumable:
						Debug.Log("Sucess");
						// Each consumable id adds a fixed amount to the integer stored under C1
						// and refreshes the GUI text. For example, 1200 plus id "2" gives 18200.
						// Unknown ids change nothing.
						switch (strRequestedData) {
						case "1":
							
							int  i = PlayerPrefs.GetInt("C1");
							i+= 5000;
							PlayerPrefs.SetInt("C1",i);
							
							GUITextManager.instance.GUITextDisplay();
							
							Debug.Log("added 5000");
							
							break;
						case "2":
							
							int j = PlayerPrefs.GetInt("C1");
							j+= 17000;
							PlayerPrefs.SetInt("C1",j);
							GUITextManager.instance.GUITextDisplay();
							Debug.Log("added 17000");
							break;
						case "3":
							int k = PlayerPrefs.GetInt("C1");
							k+= 38500;
							PlayerPrefs.SetInt("C1",k);
							GUITextManager.instance.GUITextDisplay();
							Debug.Log("added 38500");
							break;
						case "4":
							
							int l = PlayerPrefs.GetInt("C1");
							l+= 87000;
							PlayerPrefs.SetInt("C1",l);
							GUITextManager.instance.GUITextDisplay();
							Debug.Log("added 87000");
							break;
						case "5":
							int m = PlayerPrefs.GetInt("C1");
							m+= 195000;
							PlayerPrefs.SetInt("C1",m);
							GUITextManager.instance.GUITextDisplay();
							Debug.Log("added 195000");
							break;
						}
						break;
					case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
						
						switch (strRequestedData) {
							
						case "1":
							// The flag is stored and a banner hide request is sent. If the
							// Remove_Ads object exists, it is moved to layer 16 and its
							// GUIItemButton component is removed.
							PlayerPrefs.SetInt("IsAdsRemoved",1);
							GameObject o = GameObject.Find("Remove_Ads");
							ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
							if(o!= null)
							{
								
								Debug.Log("Object is find");
								if(PlayerPrefs.GetInt("IsAdsRemoved") == 1)
								{
									o.layer = 16;
							
									Destroy(o.GetComponent<GUIItemButton>());
								}
							}
							break;
							
						}
						break;
					}
				}
	}
}
