/*
 * Runs the main menu. Awake initializes the external interface, turns on background ads, requests
 * the top banner and schedules Custom, which sets the remove-ads, leaderboard and shop buttons by
 * build type. Start calls Init and, if DailyBonusHandler reports the bonus is due, spawns the
 * bonus sub-screen and disables menu input. Selections load other screens by item name: Drive
 * starts gameplay or the tutorial, and Remove_Ads sends a non-consumable purchase request. Back
 * sends a quit request.
 */
using UnityEngine;

public class MainScreenGUIItemsManager : GUIItemsManager {

    public GameObject GarageSubscreenmanager;
    public GameObject DailyBonusSubScreenManager;
    public GameObject _RemoveAdBtn;
    public GameObject _LeaderBoardBtn;
    public GameObject _ShopBtn;
    void Awake()
    {
        
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);        
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds =   eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
        
        // Custom is called through Invoke by its string name, so renaming the method breaks the
        // call without a compile error; it runs 0.2 seconds after the Initialize request is sent.
        Invoke("Custom",0.2f);
    }
    void Custom()
    {
        switch(ExternalInterfaceHandler.Instance.BuildType)
        {           
            case eEXTERNAL_Build_Type.Free:
               
                // Free builds hide the remove-ads button only when IsAdsRemoved is 1, and leave
                // the leaderboard and shop buttons as they are.
                if(PlayerPrefs.GetInt("IsAdsRemoved")==1)
                {
                    _RemoveAdBtn.SetActive(false);
                }
                break;

            case eEXTERNAL_Build_Type.Premium:
               _RemoveAdBtn.SetActive(false);
                _LeaderBoardBtn.SetActive(true);
                _ShopBtn.SetActive(true);
                
                break;

            case eEXTERNAL_Build_Type.Custom:
                
                _RemoveAdBtn.SetActive(false);
                _LeaderBoardBtn.SetActive(false);
                _ShopBtn.SetActive(false);
                
                break;
        
        }
    }

	void Start () {
        Init();
        Debug.Log("working");
        if (DailyBonusHandler.instance.DailyBonusCheckStatus())
        { Instantiate(DailyBonusSubScreenManager);
            // Menu input stays disabled while the daily bonus sub-screen is shown.
            _screenManager.DisableInput();
        }
	}

    public override void OnSelectedEvent(GUIItem item)
    {
       
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {

            if (item.name == "Drive")
            {
                Debug.Log("Play");


                GamePlayHandler.instance.BG.SetActive(false);
                _screenManager.LoadScreen("GamePlayScreen");
               // CheckTutorial equal to 1 goes straight to the game-start sub-screen; any other
               // value initializes and runs the tutorial.
               if (TutorialManager.instance.CheckTutorial == 1)
               {
                   GamePlayHandler.instance.ISgameStartSubScreenGenerator();
               }
               else
               {

                   TutorialManager.instance.InIt();
                   TutorialManager.instance.TutorialHandler();
               }

             }


            if (item.name == "CoinShop")
            {
                _screenManager.LoadScreen("ShopPageScreen");
            }


            if (item.name == "Remove_Ads")
            {

                // Passes "1" as the request data and GamePlayHandler's Receiver along with the
                // purchase request.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", GamePlayHandler.instance.Receiver);
               
            }
            if (item.name == "SETTINGSPage")
            {
                Debug.Log("setting button pressed");
                _screenManager.LoadScreen("SettingScreen");

            }


            if (item.name == "Garage")
            {
                _screenManager.LoadScreen("GarageScreen");
                // The garage sub-screen is spawned right after GarageScreen is loaded, in the same
                // order as the game-over screen's Garage item.
                Instantiate(GarageSubscreenmanager);
            }

            if (item.name == "HiScore")
            {
                _screenManager.LoadScreen("HighScoreDisplayScreen");
            }

            if (item.name == "Missions")
            {
                _screenManager.LoadScreen("MissionScreen");
            }

        }
    }
    public override void OnBackButton()
    {

     ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
    }
   
}
