/*
 * Drives the settings screen: Start initialises the item manager, requests bottom banner ads and
 * shows TutorialOnTexture when tutorials are on, and OnSelectedEvent routes taps to play, menu,
 * tutorial toggle and sound. The PlayerPrefs int TutorialChecKey holds the tutorial state, 0
 * meaning on and 1 off; GetInt returns 0 for an unset key, so tutorials start on.
 */
using UnityEngine;

public class SettingScreenGUIItemManager : GUIItemsManager {
	public GameObject TutorialOnTexture;
	
	void Start () {
			
		Init();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		if(PlayerPrefs.GetInt("TutorialChecKey")==0)
		{
		 if(TutorialOnTexture != null)
		 TutorialOnTexture.SetActive(true);
		 }
		else if(PlayerPrefs.GetInt("TutorialChecKey")==1)
		{
		 if(TutorialOnTexture != null)
		 TutorialOnTexture.SetActive(false);
		}
	
	}
	
	
	// Back button returns to the main menu
	public override void OnBackButton()
	{
		Debug.Log("Setting main menu");
		_screenManager.LoadScreen("MainMenuScreen");
	}
	// Handle item selection
	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps arriving before the manager is Settled, or with no screen manager, are ignored.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled
			&& _screenManager != null)
		{
				if(item.name == "Play")
				{
					 GamePlayHandler.instance.BG.SetActive(false);
		    		 _screenManager.LoadScreen("GamePlayScreen"); 
				
			         // With tutorials off, the gameplay countdown starts from zero at once;
			         // otherwise the tutorial is initialised and run.
			         if(PlayerPrefs.GetInt("TutorialChecKey")==1)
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
				else if(item.name == "Menu")
				{
					 _screenManager.LoadScreen("MainMenuScreen");
				}
				else if(item.name=="TutorialButton")
			     {
				      // Flips TutorialChecKey between 0 and 1 and the texture with it; turning
				      // tutorials back on also sets TutorialTotalBoost to 1.
				      if(PlayerPrefs.GetInt("TutorialChecKey")==0)
					    {
						   Debug.Log("tutorial off");
					       TutorialOnTexture.SetActive(false);
						   PlayerPrefs.SetInt("TutorialChecKey",1);						
						   TutorialManager.instance.CheckTutorialCondition();
						  }
				
				       else if(PlayerPrefs.GetInt("TutorialChecKey")==1)
				        {
							Debug.Log("tutorial on");
						 TutorialOnTexture.SetActive(true);
						 PlayerPrefs.SetInt("TutorialChecKey",0);
						 PlayerPrefs.SetInt("TutorialTotalBoost",1);
						 TutorialManager.instance.CheckTutorialCondition();
							
						
							
						}
				     }
				if(item.name=="soundon")
				{
					SoundManager.instance.setSoundStatus=true;
				}
				else if(item.name=="soundoff")
				{
					SoundManager.instance.setSoundStatus=false;				
				}			
		}
	}
}
