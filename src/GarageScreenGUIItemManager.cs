/*
 * Handles taps on garage screen items. Play hides the shared background, closes any open garage
 * sub-screen and loads the gameplay screen. It then either arms the countdown or starts the
 * tutorial. Menu restores the background, closes the sub-screen and loads the main menu.
 */
using UnityEngine;

public class GarageScreenGUIItemManager : GUIItemsManager 
{
	void Start () 
	{
		Init();
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps in any state other than Settled are ignored, as are taps when no screen manager is
		// set.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		
			if(_screenManager != null)
			{
				if(item.name == "Play")
				{

					GamePlayHandler.instance.BG.SetActive(false); 

					print ( "Clicking On Menu page"); 
					GameObject GarageSS = GameObject.Find("GarageSubScreenManager(Clone)");
				 	if(GarageSS != null)
			
				 	{
					 GarageSS.GetComponent<ScreenManager>().closeScreenManager(); 
			 		}

					_screenManager.LoadScreen("GamePlayScreen");
					// A CheckTutorial value of 1 skips the tutorial. It sets the countdown flag,
					// zeroes CountValue and calls GameplaySubScreenGenerator.
					if(TutorialManager.instance.CheckTutorial==1)
					{
					GamePlayHandler.instance._bCountDown = true;
					GamePlayHandler.instance.CountValue=0;
					print ("inside 1");
					GamePlayHandler.instance.GameplaySubScreenGenerator();
					}	
					else
					{
						TutorialManager.instance.InIt();
						print ("inside 1");
						TutorialManager.instance.TutorialHandler();
					}

				}
				else if(item.name == "Menu")
				{
 					if(!GamePlayHandler.instance.BG.activeSelf)
						GamePlayHandler.instance.BG.SetActive(true); 
				print ( "Clicking On Menu page");
			
				if(GameObject.Find("GarageSubScreenManager(Clone)") != null)
						GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager(); 
				_screenManager.LoadScreen("MainMenuScreen");
				}
			}	
		}
	}
	public GameObject returnGaregeScreen()
	{
		return gameObject;
	}
}
