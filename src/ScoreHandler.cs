/*
 * Tracks one ride's distance, coins and score, and keeps the coin total, best score, best distance
 * and a ten-entry leaderboard in PlayerPrefs. Update adds distance only once the game has started
 * and the tutorial is done. Each pass recomputes the score from distance, coins, the stored
 * mission multiplier and a double-score factor. CoinsScore adds one pickup and its popup effect.
 * CoinsScoreManager, HighScoreManager and DeviceTotalDistenceTravelled write the ride's results to
 * PlayerPrefs, and Init clears the per-ride values for the next ride.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

	public GameObject _Player;
	public GameObject CoinCollectionEffect;
	private GameObject CoinEffectPopUp;
	Transform mMyTransform;
	public Vector3 mVPlayerStartPos;
	public float mfDistenceTravelled;
	public int _DiviceTotalDistenceTravelled;
	int mfnextspeedIncrement;
	float maddedDistence ;
	public float mfPlayerDistenceTravelled;
	public PlayerController PlayerControllervar;


	public static ScoreHandler _instance;
	public float _playerScore;
	public int Demoscore;
	public int HighScore;
	public Vector3 StartPlayerPos;
	private string[] Playername = new string[10];
	private int[] playerscore = new int[10];
	private int mCoins;
	public int TotleCoins, CrossVehicleCount, RideTotleCoin,VehicalPassCount,ResurrectPowerUsedCount,ResurrectPowerUsedCountInSingalRide;
	public int currentDoubblecscore = 1;
	public int _DeviceTotleCoin, TotleScoreIn1Ride;
	public int currentplayerscore;
	public int truckcoincollect;
	public bool IsCaughtByPolice;
	public bool OneTimeHighScoreDisplayEffect = true; 

	int MissionMultiplierValue, temp, k;
    public int _CurrentFriendScore;

	public static int ResurrectCount = 0 ;

	void Awake()
	{ 
		// Runs in Awake so the stored multiplier is non-zero before any score is computed; a
		// multiplier of 0 would make every score 0.
		GetMultiplier();

	}
	
	// Use this for initialization
	void Start () {
		
		_instance = this;
		PlayerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
		mMyTransform = _Player.transform;
		mVPlayerStartPos = mMyTransform.position;
		StartPlayerPos = mVPlayerStartPos;

	}
	
	
	void Update () {

		if (GamePlayHandler.instance._IsgameStart&&TutorialManager.instance.CheckTutorial ==1) {
			DistenceTravelled(0);

		}

	}
	
	public void DistenceTravelled(int AICrossScore)
	{
		if(PlayerControllervar.runningPowerup == PlayerController.PowerUp.DoubbleScore)
		{
			currentDoubblecscore = 2;
			// Distance is the sum of each frame's straight-line displacement, so sideways lane
			// shifts add to it too. The start point then moves to the current position so nothing
			// is counted twice.
			mfDistenceTravelled += (mMyTransform.position - mVPlayerStartPos).magnitude;
			mVPlayerStartPos = mMyTransform.position;
			
			mfPlayerDistenceTravelled = Mathf.Ceil(mfDistenceTravelled);
			
		}
		else 
		{
			currentDoubblecscore = 1;
			mfDistenceTravelled += (mMyTransform.position - mVPlayerStartPos).magnitude;
			mVPlayerStartPos = mMyTransform.position;
			mfPlayerDistenceTravelled = Mathf.Ceil(mfDistenceTravelled);
		}
        // Example: distance 120.3 rounds up to 121. With three coins (30), multiplier 1 and double
        // score on, the score is (121 + 30) * 1 * 2 = 302.
        _playerScore = (mfPlayerDistenceTravelled + TotleCoins) * PlayerPrefs.GetInt("MissionMultiPlier") * currentDoubblecscore; 

		if(OneTimeHighScoreDisplayEffect == true)
		{
			NewHighScoreCheckCondition();
		}
	}
	void NewHighScoreCheckCondition()
	{
		
		// FirstTimeHighscoreEffect becomes 1 only after HighScoreManager has saved a best score
		// once, so the very first record plays no effect. The flag below limits the effect to once
		// per ride until Init.
		if(_playerScore > PlayerPrefs.GetInt("HighScore2") && PlayerPrefs.GetInt("FirstTimeHighscoreEffect") == 1)
		{
			SoundManager.instance.HighScorePlaySound();
			PlayerControllervar.CollectableEffect(1);
			OneTimeHighScoreDisplayEffect = false;
		}
	}
		
	public void CoinsScore()
	{
		// While the tutorial runs, the first coin completes tutorial step 5 and advances the
		// tutorial.
		if(TutorialManager.instance.CheckTutorial == 0)
		{
			if(TutorialManager.instance.Tutorial5Finished == false)
			{
				TutorialManager.instance.Tutorial5Finished = true;
				TutorialManager.instance.TutorialHandler();
			}
		}
		// Each coin adds 10 to the coin value used in the score, while RideTotleCoin counts
		// pickups one by one.
		mCoins = mCoins + 10;
		TotleCoins = mCoins;
		RideTotleCoin = RideTotleCoin+1;

			// Only one popup exists at a time. An earlier one is destroyed, and the new one is
			// placed 6 units above the player and parented to it so it moves along.
			if(CoinEffectPopUp != null)
			{
			
				DestroyLoadedCoinEffect();
				CoinEffectPopUp = Instantiate(CoinCollectionEffect, _Player.transform.position + Vector3.up * 6, CoinCollectionEffect.transform.rotation) as GameObject;
	            CoinEffectPopUp.transform.parent = _Player.transform;
				 SoundManager.instance.CollecCoinsPlaySound();
			}
			else
			{
				CoinEffectPopUp = Instantiate(CoinCollectionEffect, _Player.transform.position + Vector3.up * 6, CoinCollectionEffect.transform.rotation) as GameObject;
	            CoinEffectPopUp.transform.parent = _Player.transform;
				 SoundManager.instance.CollecCoinsPlaySound();
			}
		
	}
	
	//UPDATES THE COINS IN THE DEVICE.
	public void CoinsScoreManager()
	{
        // Each call adds TotleCoins to the stored total again, so calling it twice for one ride
        // counts that ride's coins twice.
        _DeviceTotleCoin = TotleCoins + PlayerPrefs.GetInt("C1");
        PlayerPrefs.SetInt("C1", _DeviceTotleCoin);
	}
	
	public void HighScoreManager()
	{
        Debug.Log("HighScore");
        PlayerPrefs.SetInt("CurrentScore", Mathf.CeilToInt(_playerScore));

		// GetInt returns 0 for a missing key, so the first ride with any positive score becomes
		// the best.
		if(_playerScore > PlayerPrefs.GetInt("HighScore2"))
		{

			HighScore = Mathf.CeilToInt(_playerScore) ;
            PlayerPrefs.SetInt("HighScore2",HighScore);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.sendLiveTileNotify, "Your Best Score : " + HighScore, null);
			if(PlayerPrefs.GetInt("FirstTimeHighscoreEffect") == 0)
			{
				PlayerPrefs.SetInt("FirstTimeHighscoreEffect", 1);
			}
		}
	}

	public void DeviceTotalDistenceTravelled()
	{
        // Stores the longest single ride, not a sum. A distance of 120.7 against a stored 100
        // saves 120.
        if (mfPlayerDistenceTravelled > PlayerPrefs.GetInt("DeviceTotalDistence"))
		{
            _DiviceTotalDistenceTravelled = Mathf.FloorToInt(mfPlayerDistenceTravelled);
            PlayerPrefs.SetInt("DeviceTotalDistence", _DiviceTotalDistenceTravelled);
		}
	}

	public void UpdateScoreForPlayer(string CurrentPlayer , int CurrentPlayerScore)
	{
		// Slots 0 to 9 are kept in descending order under the keys User{i} and User{i}score. The
		// new entry goes into the first slot whose score it strictly beats, so a tie ranks after
		// the existing entry, and missing keys read as 0.
		for(int i=0; i<10; i++)
		{
            if (CurrentPlayerScore > PlayerPrefs.GetInt("User" + i + "score"))
			{
				// Shifts slots i to 8 down by one and drops slot 9. Example: stored scores 500 and
				// 300 and a new 350 give i = 1, so 300 moves to slot 2 and 350 is written to slot
				// 1. When i is 9, this loop is skipped and the lines below overwrite slot 9.
				for(int j=9; j > i; j--)
				{
                    PlayerPrefs.SetInt("User" + j + "score", PlayerPrefs.GetInt("User" + (j - 1) + "score"));
                    PlayerPrefs.SetString("User" + j, PlayerPrefs.GetString("User" + (j - 1)));
					
					if(j == (i + 1))
					{
                        PlayerPrefs.SetInt("User" + (j - 1) + "score", CurrentPlayerScore);
                        PlayerPrefs.SetString("User" + (j - 1).ToString(), CurrentPlayer);
						
						return;
						
					}
				}
				PlayerPrefs.SetInt("User" + i + "score", CurrentPlayerScore);
				PlayerPrefs.SetString("User" + i, CurrentPlayer);
				return;
			}
		}
	}

	public void Init()
	{
		ResurrectCount =0;
		// Restores the start point captured in Start so the next ride's first distance step does
		// not span the previous ride.
		mVPlayerStartPos = StartPlayerPos;
		mCoins = 0;
		TotleCoins = 0 ;
		mfPlayerDistenceTravelled = 0;
		mfDistenceTravelled = 0;
		_playerScore = 0;
		ResurrectPowerUsedCountInSingalRide = 0;
		TotleScoreIn1Ride = 0;
		currentDoubblecscore = 1;
		OneTimeHighScoreDisplayEffect = true;

	}

	public void PlayerCrosscarCount()
	{
		VehicalPassCount = VehicalPassCount+1;
	}

	public void GetMultiplier()
	{
		int multiplierValue = PlayerPrefs.GetInt("MissionMultiPlier");
		
		if(multiplierValue == 0)
		{
			multiplierValue = 1;
			PlayerPrefs.SetInt("MissionMultiPlier", multiplierValue);
		}
		
	}

	/// <summary>
	/// For each of the ten slots, a stored entry is loaded into the arrays. If the key is absent,
	/// the array's current entry is written instead, which is still its default until a value is
	/// loaded.
	/// </summary>
	public void SyncPlayerPrefs()
	{
		for(int i=0;i<10;i++ )
		{
           if (PlayerPrefs.HasKey("User" + i))
            {
                Playername[i] = PlayerPrefs.GetString("User" + i);
            }
            else
            {
                PlayerPrefs.SetString("User" + i, Playername[i]);
                print(PlayerPrefs.GetString("User" + i));
            }
		}
		
		for(int i=0;i<10; i++)
		{
			if(PlayerPrefs.HasKey("User" + i + "score"))
			{
                playerscore[i] = PlayerPrefs.GetInt("User" + i + "score");
			}
			else 
			{		
				PlayerPrefs.SetInt("User" + i + "score",  playerscore[i] );  
			}
		}
		
	}

	public void DestroyLoadedCoinEffect()
	{
		
		
		if( CoinEffectPopUp != null)
		{
			Destroy(CoinEffectPopUp);
		}

		
	}


}
