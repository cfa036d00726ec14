/*
 * Runs a first-play tutorial as eight ordered steps kept in boolean flags. CheckTutorial, loaded
 * from the PlayerPrefs key TutorialChecKey, is 0 while the tutorial is pending and becomes 1 when
 * it completes. TutorialHandler loads the screen for the first unfinished step through the
 * ScreenManager on an object named GameplayTutorialManager(Clone). Steps 2, 4, 6, 7 and 8 arm a
 * Loading flag, and Update marks that step finished two seconds later and calls TutorialHandler
 * again. Steps without a timer are finished by other callers, such as ScoreHandler for step 5.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

	public static TutorialManager instance;
	public bool _AnimationCompleted = false;
	public GameObject TutorialCar;
	public bool Tutorial1Finished;
	public bool Tutorial2Finished;
	public bool Tutorial3Finished;
	public bool Tutorial4Finished;
	public bool Tutorial5Finished;
	public bool Tutorial6Finished;
	public bool Tutorial7Finished;
	public bool Tutorial8Finished;
	public bool TutorialFinished;
	public GameObject TutorialScreen;
	public GameObject player; 
	public  bool TutorialCompletionCheck;
	public float LoadingTime;
	public bool Loading = false;
	public bool Loading1 = false;
	public bool Loading3 = false;
	public bool Loading4 = false;
	public bool Loading2 = false;


	/// <summary>
	/// 0 while the tutorial is pending; ScoreHandler counts distance only once this is 1.
	/// </summary>
	public int CheckTutorial = 0;
	void Awake () {

		CheckTutorialCondition();
	}

    // Use this for initialization
    void Start()
    {
		player = GameObject.Find("Player");
		if(player == null)
		{
			return;
		}
		// If no object named Player exists, Start returns before this line, so instance is not set
		// from this component.
		instance = this;
		CheckTutorialCondition();
    }
    // Update is called once per frame
    void Update()
    {
		if(CheckTutorial == 0)
		{
            if (GamePlayHandler.instance._IsgameStart)
            {
                if (Tutorial4Finished  && GamePlayHandler.instance._IsgameStart && Tutorial5Finished == false)
                {
                    // Until step 5 is done, a tutorial car is placed 67 units ahead of the player
                    // at x 0 whenever no TutorialCar(Clone) object exists. This way a new car
                    // appears after the previous one is gone.
                    if (GameObject.Find("TutorialCar(Clone)") == null)
                    {
                        Vector3 Pos = new Vector3(0, 0f, player.transform.position.z + 67);

                        Instantiate(TutorialCar, Pos, TutorialCar.transform.rotation);
					
                    }
                }
				
                if (Loading == true)
                {
                    // All timed steps share LoadingTime, and it goes back to 0 when a step
                    // finishes. The step conditions in TutorialHandler exclude each other, so each
                    // call arms at most one Loading flag, and a step finishes after strictly more
                    // than 2 seconds of frame time.
                    LoadingTime = LoadingTime + Time.deltaTime;
                    if (LoadingTime > 2)
                    {
						Tutorial2Finished = true;
                        LoadingTime = 0;
                        Loading = false;
                        TutorialHandler();
                    }
                }
				
                if (Loading1 == true)
                {
                    LoadingTime = LoadingTime + Time.deltaTime;
                    if (LoadingTime > 2)
                    {
						Tutorial4Finished = true;
                        LoadingTime = 0;
                        Loading1 = false;
                        TutorialHandler();
                    }
                }
                if (Loading2 == true)
                {
                    LoadingTime = LoadingTime + Time.deltaTime;
                    if (LoadingTime > 2)
                    {
						Tutorial6Finished = true;

                        LoadingTime = 0;
                        Loading2 = false;
                        TutorialHandler();
                    }
                }
                if (Loading3 == true)
                {
                    LoadingTime = LoadingTime + Time.deltaTime;
                    if (LoadingTime > 2)
                    {
						Tutorial7Finished = true;

                        LoadingTime = 0;
                        Loading3 = false;
                        TutorialHandler();
                    }
                }


                if (Loading4 == true)
                {
                    LoadingTime = LoadingTime + Time.deltaTime;
                    if (LoadingTime > 2)
                    {
						Tutorial8Finished = true;

                        LoadingTime = 0;
                        Loading4 = false;
                        TutorialHandler();
                    }
                }
            }
		}

	}

	public void TutorialHandler()
    {
		if(CheckTutorial == 0)
		{
			// Step 1 only creates the tutorial screen object. Every later step requires an object
			// with that clone name and does nothing without it.
			if (Tutorial1Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") == null) 
			{
				TutorialManagerGenerator();
			}
			//Tutorial 2
			if(Tutorial1Finished == true && Tutorial2Finished ==false  && GameObject.Find ("GameplayTutorialManager(Clone)") != null)
			{
	
				
				{
                    GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialAwesomScreen");
				Loading = true;
					
				}
				
				
			}
			
			//Tutorial 3
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null) 
			{
                GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialTapToBoostScreen");
				
			}
			
			//Tutorial 4
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == true && Tutorial4Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null) 
			{
                GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialGoodRideScreen");
				Loading1 = true;
			}
			
			
			
			//Tutorial 5
			
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == true && Tutorial4Finished == true && Tutorial5Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null) 
			{
                GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CollectMoneyScreen");
               
			}
			
			//Tutorial 6
			
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == true && Tutorial4Finished == true && Tutorial5Finished == true && Tutorial6Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null) 
			{
				GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialMoneyCollectedScreen");
				Loading2 = true;

               
			}
			
			
			//Tutorial 7
			
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == true && Tutorial4Finished == true && Tutorial5Finished == true  && Tutorial6Finished == true && Tutorial7Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null) 
			{
				GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CompleteMissionToGetHighScoreScreen");
				Loading3 = true;
			
			}
			
			//Tutorial 8
			
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == true && Tutorial4Finished == true && Tutorial5Finished == true  && Tutorial6Finished == true 
                && Tutorial7Finished == true && Tutorial8Finished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null)
			{
				GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("YouAreReadyTutorialScreen");
				Loading4 = true;
				
			}
			//All tutorials are completed.
			if (Tutorial1Finished == true && Tutorial2Finished ==true && Tutorial3Finished == true && Tutorial4Finished == true && Tutorial5Finished == true  && Tutorial6Finished == true 
                && Tutorial7Finished == true && Tutorial8Finished == true && TutorialFinished == false && GameObject.Find ("GameplayTutorialManager(Clone)") != null) 
            {
                GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                // ScoreHandler skipped distance during the tutorial. Moving its start point here
                // keeps the whole tutorial run from being added as one step on its first scoring
                // frame.
                ScoreHandler._instance.mVPlayerStartPos = ScoreHandler._instance._Player.transform.position;
                // Saving 1 and reloading it ends the tutorial for this and later sessions; the
                // reload also clears every step flag.
                PlayerPrefs.SetInt("TutorialChecKey",1);
                CheckTutorialCondition();
            }
		}
	}
    public void TutorialManagerGenerator()
    {
        Instantiate(TutorialScreen);
	}

	public void InIt()
	{
        ResetTutorial();
		
	}

	/// <summary>
	/// Clears every step flag, every Loading flag and the timer. It runs from
	/// CheckTutorialCondition in Awake, in Start and on completion, and from InIt.
	/// </summary>
	void ResetTutorial()
    {
        Tutorial1Finished = false;
        Tutorial2Finished = false;
        Tutorial3Finished = false;
        Tutorial4Finished = false;
        Tutorial5Finished = false;
        Tutorial6Finished = false;
        Tutorial7Finished = false;
        Tutorial8Finished = false;
        TutorialFinished = false;
        _AnimationCompleted = false;
		Loading = false;
		Loading1 = false;
		Loading2 = false;
		Loading3 = false;
		Loading4 = false;
		LoadingTime = 0;

	}
	public void CheckTutorialCondition()
	{

        // GetInt returns 0 for a missing key, so a first launch starts with the tutorial pending.
        CheckTutorial = PlayerPrefs.GetInt("TutorialChecKey");
        ResetTutorial();
	}
	
}
