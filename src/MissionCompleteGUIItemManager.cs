/*
 * Pays out the reward when the player confirms a completed mission. On OK it re-enables input on
 * GUIHandler's ScreenManager, then, if the mission-complete popup exists, closes it and resets
 * mission tasks. Next it picks a coin reward and multiplier for the current mission index, stores
 * the multiplier, calls ScoreHandler.GetMultiplier, adds the coins to C1 and moves
 * CurrentSelectedMission on by one. SHARE and the exit-animation callback do nothing.
 */
using UnityEngine;

public class MissionCompleteGUIItemManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
        Init();
	}
    /// we get this callback when a GUI Item gets selected
    /// /param item the GUIItem that was selected
    public override void OnSelectedEvent(GUIItem item) {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "OK") {
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
                if (GameObject.Find("MissionCompleteScreenManager(Clone)") != null)
                {
                    int Coins = 0;
                    // Every mission from 0 to 9 gives 100 coins. The multiplier is the index plus
                    // 2, capped at 10, so mission 3 gives 5 and missions 8 and 9 both give 10.
                    int MultiPlier=0;
                    print("destroy");
                    GameObject.Find("MissionCompleteScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    GamePlayHandler.instance.ResetMissionTask();
                    int CurrentMission = PlayerPrefs.GetInt("CurrentSelectedMission");

                    switch (CurrentMission)
                    {
                        case 0:
                            Coins = 100;
                            MultiPlier = 2;
                            break;
                        case 1:
                            Coins = 100;
                            MultiPlier = 3;
                            break;
                        case 2:
                            Coins = 100;
                            MultiPlier = 4;
                            break;
                        case 3:
                            Coins = 100;
                            MultiPlier = 5;
                            break;
                        case 4:
                            Coins = 100;
                            MultiPlier = 6;
                            break;
                        case 5:
                            Coins = 100;
                            MultiPlier = 7;
                            break;
                        case 6:
                            Coins = 100;
                            MultiPlier = 8;
                            break;
                        case 7:
                            Coins = 100;
                            MultiPlier = 9;
                            break;
                        case 8:
                            Coins = 100;
                            MultiPlier = 10;
                            break;
                        case 9:
                            Coins = 100;
                            MultiPlier = 10;
                            break;
                        default:
                            // An index outside 0–9 returns before anything is saved: no coins are
                            // paid and the index stays the same, although the popup has already
                            // been closed and the tasks reset.
                            return;
                    }

                    print("mission multiplier value"+PlayerPrefs.GetInt("MissionMultiPlier"));
                    // The multiplier is written before GetMultiplier is called; the prints around
                    // it log the stored value before and after the write.
                    PlayerPrefs.SetInt("MissionMultiPlier", MultiPlier);
                    ScoreHandler._instance.GetMultiplier();
                    print("mission multiplier value" + PlayerPrefs.GetInt("MissionMultiPlier"));
                    PlayerPrefs.SetInt("C1", PlayerPrefs.GetInt("C1") +Coins);
                    // The mission index is advanced last; finishing mission 4 moves it to 5, the
                    // index the head-start purchases check for UseHeadStart.
                    PlayerPrefs.SetInt("CurrentSelectedMission", PlayerPrefs.GetInt("CurrentSelectedMission") + 1);
                }
            }

            else if (item.name == "SHARE")
            {
                
            }
        }
    }

    /// <summary>
    /// Overridden with an empty body, so the exit animation triggers nothing on this screen.
    /// </summary>
    public override void OnExitAnimationCompleted()
    { 
    
    
    }
}
