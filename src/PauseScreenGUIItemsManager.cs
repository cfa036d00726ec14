/*
 * Runs the pause menu. Ad requests happen in Awake, and a full-screen ad is requested when the
 * entry animation finishes. "Play" restarts gameplay through the countdown or the tutorial. "Menu"
 * closes the gameplay sub-screens, restarts the game, forces the live timed object to expire and
 * loads the main menu. "Resume" and the back button return to gameplay with the resume flag set.
 */
using UnityEngine;

public class PauseScreenGUIItemsManager : GUIItemsManager 
{
	// Use this for initialization
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty);
		// Awake runs before Start, so these ad settings are in place before Init.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate; 
	}
	
	
	void Start () 
	{
		Init();
	}
	
	public override void OnEntryAnimationCompleted()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2");
	}
	
	public override void OnBackButton()
	{
		_screenManager.LoadScreen("GamePlayScreen");
		GamePlayHandler.instance._IsResume = true;
		
		
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) 
		{
			if(item.name == "Play")
			{
				GamePlayHandler.instance.BG.SetActive(false);
				_screenManager.LoadScreen("GamePlayScreen");
				if(PlayerPrefs.GetInt("TutorialChecKey") == 1)
				{
					GamePlayHandler.instance._bCountDown = true;
					GamePlayHandler.instance.CountValue = 0;
					GamePlayHandler.instance.GameplaySubScreenGenerator();
				}
				else
				{
					TutorialManager.instance.InIt();
					TutorialManager.instance.TutorialHandler();
				}
				
			}
			
			// These are separate if statements rather than else-if, but each button has one name,
			// so at most one branch runs per click.
			if(item.name == "Menu")
			{
				GamePlayHandler.instance.BG.SetActive(true);
				if(GameObject.Find("GameplaySubscreenManager(Clone)") != null)
					GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				// The tutorial sub-screen manager is only looked for when the tutorial key reads 0
				// (or is unset).
				if(PlayerPrefs.GetInt("TutorialChecKey") == 0)
				{
					if(GameObject.Find("GameplayTutorialManager(Clone)") != null)
					{
						GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
					}
				}
				GamePlayHandler.instance.GameRestart();
				
				
				
				if(ObJectDestroyManager._Instance != null)
				{
					// Setting the timer equal to the delay meets the >= check in
					// ObJectDestroyManager.Update, so the object is removed on that script's next
					// Update in which _IsgameStart is true.
					ObJectDestroyManager._Instance.GenerationTime = ObJectDestroyManager._Instance.DelayTime;
				}
				
				_screenManager.LoadScreen("MainMenuScreen");
			}
			
			if(item.name == "Resume")
			{
				_screenManager.LoadScreen("GamePlayScreen");
				GamePlayHandler.instance._IsResume = true;
			}
		}
	}
}
