/*
 * Runs the mission screen's menu: on start it sets up the item manager, asks for a top banner ad
 * and spawns a mission sub-screen manager. When leaving, any spawned copy is found by its
 * "(Clone)" name and closed before the next screen loads. Escape and the "Menu" item do the same
 * thing: unpause, restart the game and load the main menu. "Play" loads gameplay and then either
 * starts a countdown or runs the tutorial.
 */
using UnityEngine;

public class MissionScreenGUiItemManager : GUIItemsManager 
{
	public GameObject MissionSubScreenManager;

	// Use this for initialization
	void Start () 
	{
		Init();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty);
		// The copy made here is what the later lookups of "MissionSubScreenManager(Clone)" find,
		// because Unity names instantiated objects with that suffix.
		Instantiate(MissionSubScreenManager);
	}
	
	// Update is called once per frame
	void Update()
	{
    	if(Input.GetKeyDown(KeyCode.Escape))
    	{
			if(GameObject.Find("MissionSubScreenManager(Clone)") != null) 
			{
				GameObject.Find("MissionSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			}
			GamePlayHandler.instance.BikeMovePause = false;
			GamePlayHandler.instance.GameRestart();
			_screenManager.LoadScreen("MainMenuScreen");
			
    	}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Clicks are ignored until the manager has settled and a screen manager is available.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) 
		{	
			if(item.name == "Play")
			{
				GamePlayHandler.instance.BG.SetActive(false);
				if(GameObject.Find("MissionSubScreenManager(Clone)") != null) 
				{
					GameObject.Find("MissionSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				}
				print("Pressed on play button");
				_screenManager.LoadScreen("GamePlayScreen");
				// A value of 1 takes the countdown path. Any other value, including an unset key
				// (which PlayerPrefs reads as 0), initialises and runs the tutorial instead.
				if(PlayerPrefs.GetInt("TutorialChecKey") == 1)
				{
					GamePlayHandler.instance._bCountDown = true;
					GamePlayHandler.instance.CountValue = 0;
					print("inside 1");
					GamePlayHandler.instance.GameplaySubScreenGenerator();
				}
				else
				{
					TutorialManager.instance.InIt();
					print("inside 1");
					TutorialManager.instance.TutorialHandler();
				}
				
			}
			else if(item.name == "Menu")
			{
				if(GameObject.Find("MissionSubScreenManager(Clone)") != null) 
				{
					GameObject.Find("MissionSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				}
				
				GamePlayHandler.instance.BikeMovePause = false;
				GamePlayHandler.instance.GameRestart();
				_screenManager.LoadScreen("MainMenuScreen");
				
			}
			
		}
	}
}
