using UnityEngine;

///<summary> Loading Screen Class Controls the Display of Loading screen for a while
/// </summary>

public class LoadingScreen : GUIItemsManager {
	
	
		void Awake()
		{
            // Hides the banner and background full ads before anything else starts.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);			
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Deactivate;
		}
		// Use this for initialization
		void  Start (){
			
			Init();
		   // The level load waits 0.3 s so the loading screen is drawn first.
		   Invoke("MainScreen",0.3f);
		  }
		
		void MainScreen()
		{
		 Application.LoadLevelAsync("HighWayBully");
		}
		
		
		
		
	}
