/*
 * Sells two head-start boosts during gameplay, paid from the coin balance stored under the
 * preference key C1. A headstart costs 500 and a megaheadstart 1000. With enough coins the
 * gameplay sub-screen is closed, the matching flag and start position are set on PlayerController,
 * GamePlayHandler's CountValue is set to 12 and the price is deducted. Without enough coins the
 * game and bike movement are paused, GUIHandler loads the out-of-coins screen and the sub-screen's
 * input is disabled.
 */
using UnityEngine;

public class GameplaysubscreenGuiItemManager : GUIItemsManager {

    void Start () {
        Init();
    }

    public override void OnSelectedEvent(GUIItem item) {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null ) {
            if(item.name == "headstartbutton")
            {
                int value = 500;

                // The check uses >=, so exactly 500 coins buys the boost and leaves 0; a balance
                // of 740 leaves 240.
                if(PlayerPrefs.GetInt("C1")>=value)
                {
                    // UseHeadStart becomes 1 only when the selected mission is 5 and the flag is
                    // still 0, so it is recorded once.
                    if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5 && PlayerPrefs.GetInt("UseHeadStart") == 0)
                    {
                        PlayerPrefs.SetInt("UseHeadStart", 1);
                    }

                    // The sub-screen is closed only when its clone is found.
                    if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
                    {
                        print("inside closing screen");
                        GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    }

                    PlayerController.instance.IsHeadStart = true;
                    // Records where the player stands at the moment the boost starts.
                    PlayerController.instance.headStartPlayerPos = PlayerController.instance.transform.position;
                    GamePlayHandler.instance.CountValue = 12;
                    print("a1" + PlayerController.instance.headStartPlayerPos);
                    int money = PlayerPrefs.GetInt("C1");
                    money -= value;
                    PlayerPrefs.SetInt("C1", money);

                }
                else
                {
                    // The pause flags set here are cleared again by the No and back handlers of
                    // the out-of-coins screen before they return to the gameplay screen.
                    GamePlayHandler.instance._IsPause = true;
                    GamePlayHandler.instance.BikeMovePause = true;
                    GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("MegaBoostOutOffCoinScreen");
                    GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().DisableInput();
                    print("No coins");
                }

            }
            // A separate if rather than else-if, but an item has a single name, so at most one of
            // the two branches runs.
            if(item.name == "megaheadstart")
            {
                // The mega boost costs 1000: a balance of 1500 leaves 500, and 999 opens the
                // out-of-coins screen.
                int value = 1000;
                if (PlayerPrefs.GetInt("C1") >= value)
                {
                    if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5 && PlayerPrefs.GetInt("UseHeadStart") == 0)
                    {
                        PlayerPrefs.SetInt("UseHeadStart", 1);
                    }
                    if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
                    {
                        GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    }
                    PlayerController.instance.IsMegaHeadStart = true;
                    PlayerController.instance.headMegaStartPlayerPos = PlayerController.instance.transform.position;
                    GamePlayHandler.instance.CountValue = 12;
                    int money = PlayerPrefs.GetInt("C1");
                    money -= value;
                    PlayerPrefs.SetInt("C1", money);
                }
                else
                {
                    GamePlayHandler.instance._IsPause = true;
                    GamePlayHandler.instance.BikeMovePause = true;
                    GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("MegaBoostOutOffCoinScreen");
                    GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().DisableInput();
                }

            }
        }
    }
}
