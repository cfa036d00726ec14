/*
 * Runs the shop screens and the popups that share this manager: Start picks the banner request by
 * object name, Escape and MenuBack reset the game and return to the main menu, Play starts
 * gameplay or the tutorial, and the price items send consumable purchase requests whose results go
 * to GamePlayHandler.instance.Receiver.
 */
using UnityEngine;

///<summary> ShopScreenGUIItemManager Class deals with Handling Shop page and back button and other seconday popup pages and its functionalities
/// </summary>

public class ShopScreenGUIItemManager : GUIItemsManager {

		void Awake () {
  		}
	
	
	private void Start()
	{
		Init();
		// An instantiated copy carries its source name plus "(Clone)"; only the object named
		// ShopPageResurrectScreen(Clone) hides banners, and every other one shows bottom banners.
		if(this.gameObject.name=="ShopPageResurrectScreen(Clone)")
		{
			Debug.Log("dahjk");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		}
		else
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		}
	}
	
		
	
		
	
	
	void  CustomPrice()
	{
		// Writes the strings stored under crazy1001 to crazy1005 into the guiText of
		// CoinPriseText1 to CoinPriseText5, skipping any that are not in the scene.
		for(int i=1;i<=5;i++)
	{
		if(GameObject.Find("CoinPriseText" +i) != null)		
		{
		GameObject.Find("CoinPriseText" +i).guiText.text= PlayerPrefs.GetString("crazy100"+i);}
	}
		}
		
		// Update is called once per frame
	void Update () {
		
		if( Input.GetKeyDown( KeyCode.Escape))
			{
					GamePlayHandler.instance.BG.SetActive(true);
				// The tutorial screen is closed only while TutorialChecKey is 0 and its clone
				// exists, before the restart.
				if(PlayerPrefs.GetInt("TutorialChecKey")==0)
				{
				if(GameObject.Find("GameplayTutorialManager(Clone)") != null)
			   {
				GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				
				
			   }
				
				}
				GamePlayHandler.instance.GameRestart();
				_screenManager.LoadScreen("MainMenuScreen");
						
				
			}
		
	}
	
	// Handle item selection
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled
			&& _screenManager != null)
		{
			if(item.name == "Play")
			{
    		 _screenManager.LoadScreen("GamePlayScreen");
			 GamePlayHandler.instance.BG.SetActive(false);
				print("calling");
				
				// Unlike the settings screen, this reads TutorialManager.instance.CheckTutorial
				// rather than PlayerPrefs; 1 starts the countdown from zero.
				if(TutorialManager.instance.CheckTutorial==1)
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
			// Back only changes screen; unlike MenuBack it neither shows BG nor restarts the game.
			if(item.name == "Back")
			{
			    _screenManager.LoadScreen("MainMenuScreen");
				
			}
			
			if(item.name == "MenuBack")
			{
				GamePlayHandler.instance.BG.SetActive(true);
			   _screenManager.LoadScreen("MainMenuScreen");
				
				// Same reset as the Escape key, but here the main menu is requested before the
				// tutorial screen is closed and the game restarted.
				if(PlayerPrefs.GetInt("TutorialChecKey")==0)
				{
				if(GameObject.Find("GameplayTutorialManager(Clone)") != null)
			   {
				GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				
				
			   }
				
				}
			        GamePlayHandler.instance.GameRestart();
				
			}
			
			
			if(item.name == "ResurrectBack")
			{
				// The resurrect screen needs at least 500 coins, its lowest price; with less the
				// game-over reset runs instead.
				if(PlayerPrefs.GetInt("C1") >= 500)
				{
			 _screenManager.LoadScreen("ResurrectScreen");
				}
				else
				{
					GamePlayHandler.instance.GameOverResetCondition();
				}
			}
			if(item.name == "0.99Price")
			{
				// Each price item passes its own request id, "1" to "5", with the same receiver
				// callback.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",new ExternalInterfaceHandler.ReceivedCallBack(GamePlayHandler.instance.Receiver));
			
			}
			if(item.name == "2.99Price")
			{
				Debug.Log("17000 coins purchasing");
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",new ExternalInterfaceHandler.ReceivedCallBack(GamePlayHandler.instance.Receiver));
			
			}
			if(item.name == "4.99Price")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",new ExternalInterfaceHandler.ReceivedCallBack(GamePlayHandler.instance.Receiver));
				
			}
			if(item.name == "9.99Price")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"4",new ExternalInterfaceHandler.ReceivedCallBack(GamePlayHandler.instance.Receiver));
				
			}
			if(item.name == "19.99Price")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"5",new ExternalInterfaceHandler.ReceivedCallBack(GamePlayHandler.instance.Receiver));
				
			}
		
		}
		
	}
	
	
}
