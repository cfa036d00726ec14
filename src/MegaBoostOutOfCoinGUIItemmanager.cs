/*
 * Handles the out-of-coins prompt that appears when a head-start boost cannot be paid for. Yes
 * closes the gameplay sub-screen if present, restarts the game and opens the shop. No and back
 * clear BikeMovePause, set the start and resume flags and return to the gameplay screen.
 */
using UnityEngine;

public class MegaBoostOutOfCoinGUIItemmanager : GUIItemsManager {
    

	// Use this for initialization
	void Start () {
		Init();
	}

    public override void OnBackButton()
    {
        GamePlayHandler.instance.BikeMovePause = false;
         GamePlayHandler.instance._IsgameStart=true;
         GamePlayHandler.instance._IsResume = true;

        _screenManager.LoadScreen("GamePlayScreen");
      
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "Yes")
            {
                // Looked up before closing, since the sub-screen may already be gone.
                if (GameObject.Find("GameplaySubscreenManager(Clone)") != null) { GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager(); }
                GamePlayHandler.instance.GameRestart();

                _screenManager.LoadScreen("ShopPageScreen");
            }
            if (item.name == "No")
            {
                GamePlayHandler.instance.BikeMovePause = false;
                GamePlayHandler.instance._IsgameStart = true;
                GamePlayHandler.instance._IsResume = true;

                _screenManager.LoadScreen("GamePlayScreen");
            }
 
        }
    }
}
