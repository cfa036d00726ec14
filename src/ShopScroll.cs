/*
 * Drives the garage shop's scrolling list. Start picks textures for the character, no-cop and
 * no-truck buttons from saved unlock and selection flags, then starts the scroll; OnSelectedEvent
 * handles taps on the upgrade, purchase and character buttons. The coin balance lives under the C1
 * PlayerPrefs key, and each purchase checks it, subtracts the price, stores the result and
 * refreshes GUITextManager's display. A failed purchase closes the garage sub-screen if present
 * and loads ShopPageOutOffCoinScreen through GUIHandler's ScreenManager. Character choices are
 * saved in CurrentCharacter and pushed to the player through PlayerController.CharacterSelection.
 */
using Voidroids;
using UnityEngine;

public class ShopScroll : ScrollAndPaging 
{
    public GUITexture buttonRacer;
    public GUITexture buttongirl;
    public GUITexture buttonNoCop;
    public GUITexture buttonNoTruck;

    public Texture ActivatedPlayerTexture;
    public Texture DeActivatedPlayerTexture;

    /// <summary>
    /// Shown on the girl button in Start while UnlockGirl is 0, in place of
    /// DeActivatedPlayerTexture.
    /// </summary>
    public Texture DeActivatedPlayerTextureUnlocked;

    /// <summary>
    /// The no-cop and no-truck buttons share this texture and LockCopTexture for their unlocked and
    /// locked looks.
    /// </summary>
    public Texture NoCopActivatedTexture;
    public Texture LockCopTexture;
    public ButtonList ButtonListVar;
    public PlayerController PlayerControllerVar;

    void Start()
    {
            ButtonListVar = this.gameObject.GetComponent<ButtonList>();
            // Start needs an object named Player in the scene that carries a PlayerController; the
            // character buttons later call CharacterSelection on it.
            PlayerControllerVar = GameObject.Find("Player").GetComponent<PlayerController>();
             // When the local high-score popup clone exists, the button textures are left as they
             // are. InitScroll still runs either way.
             if (GameObject.Find("LocalHighScorePopUp(Clone)") == null)
            {
                // CurrentCharacter 0 is the racer and 1 the girl; any other value leaves both
                // character buttons unchanged. With the racer active, the girl button shows
                // DeActivatedPlayerTextureUnlocked while UnlockGirl is 0.
                if (PlayerPrefs.GetInt("CurrentCharacter") == 0)
                {
                    if (buttonRacer != null)
                        buttonRacer.texture = ActivatedPlayerTexture;
                    if (PlayerPrefs.GetInt("UnlockGirl") == 0)
                    {
                        if (buttongirl != null)
                            buttongirl.texture = DeActivatedPlayerTextureUnlocked;
                    }
                    else
                    {
                        if (buttongirl != null)
                            buttongirl.texture = DeActivatedPlayerTexture;
                    }
                }
                else if (PlayerPrefs.GetInt("CurrentCharacter") == 1)
                {
                    // Here both buttons must be assigned before either changes, unlike the racer
                    // branch, where each is checked alone.
                    if (buttongirl != null && buttonRacer != null)
                    {
                        buttonRacer.texture = DeActivatedPlayerTexture;
                        buttongirl.texture = ActivatedPlayerTexture;
                    }
                }

                // A flag of 0 means not yet bought, and any other value shows the unlocked
                // texture.
                if (PlayerPrefs.GetInt("CopUnlock") == 0)
                {
                    if (buttonNoCop != null)
                        buttonNoCop.texture = LockCopTexture;
                }
                else
                {
                    if (buttonNoCop != null)
                        buttonNoCop.texture = NoCopActivatedTexture;
                }

                // The no-truck button reuses the cop textures but is keyed by its own
                // NoTruckUnlock flag.
                if (PlayerPrefs.GetInt("NoTruckUnlock") == 0)
                {
                    if (buttonNoTruck != null)
                        buttonNoTruck.texture = LockCopTexture;
                }
                else
                {
                    if (buttonNoTruck != null)
                        buttonNoTruck.texture = NoCopActivatedTexture;
                }
            }
		
        InitScroll();
    }

	public override void OnSelectedEvent(GUIItem item)
	{
		//if there is acallback Handle the call here
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			Debug.Log("----- In Derived class event handle : " + item.name);

            // The coin puller upgrade has four paid levels. CoinPullerUpgradeState 0, 1, 2 and 3
            // cost 1500, 5000, 15000 and 30000 coins, and at 4 or above the tap does nothing.
            if (item.name == "UpGradeCoinPullerButton")
            {
                print("UpgradeCoinPullerButtonCalled");

               int currentCost = 0;
               int state = PlayerPrefs.GetInt("CoinPullerUpgradeState");
               if(state<=3)
               {
                   switch (state)
                   {
                       case 0:
                           currentCost = 1500;
                           break;

                       case 1:
                           currentCost = 5000;
                           break;

                       case 2:
                           currentCost = 15000;
                           break;

                       case 3:
                           currentCost = 30000;
                           break;

                   }
                   // Worked example: at state 1 with 12000 coins, the purchase leaves 7000, saves
                   // state 2 and sets CoinPullerTimer to 3 times defaultCoinPullerTimer.
                   if (PlayerPrefs.GetInt("C1") >= currentCost)
                   {
                       int currentCoin = PlayerPrefs.GetInt("C1") - currentCost;
                       PlayerPrefs.SetInt("C1", currentCoin);
                       GUITextManager.instance.GUITextDisplay();
                       state++;
                       
                       PlayerPrefs.SetInt("CoinPullerUpgradeState", state);
                       // Uses the already incremented state, so level n gives n + 1 default
                       // durations.
                       PlayerController.instance.CoinPullerTimer = (state + 1) * PlayerController.instance.defaultCoinPullerTimer;
                       PlayerPrefs.SetInt(" CoinPuller", PlayerController.instance.CoinPullerTimer);
                       // GarageManager is notified only after the new level and timer are saved.
                       GarageManager.instance.CoinPullerBuyStatus();
                   }
                   else
                   {
                       // Out of coins: the sub-screen is closed first, then the out-of-coin screen
                       // is loaded, and each step is skipped if its object is absent.
                       if (GameObject.Find("GarageSubScreenManager(Clone)") != null)
                           GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                       if (GameObject.Find("GUIHandler") != null)
                           GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageOutOffCoinScreen");
                       print("Out of coins");
                   }
               }
                

            }
            else if (item.name == "UpGradeDoubbleScoreButton")
            {
                // Uses the same four-level ladder and prices as the coin puller, tracked under
                // DoubbleUpgradeState and scaling DoubbleScoreTimer from defaultDoubbleScoreTimer.
                int currentCost = 0;
                int state = PlayerPrefs.GetInt("DoubbleUpgradeState");
                if (state <= 3)
                {
                    switch (state)
                    {
                        case 0:
                            currentCost = 1500;
                            break;

                        case 1:
                            currentCost = 5000;
                            break;

                        case 2:
                            currentCost = 15000;
                            break;

                        case 3:
                            currentCost = 30000;
                            break;

                    }
                    if (PlayerPrefs.GetInt("C1") >= currentCost)
                    {
                        int currentCoin = PlayerPrefs.GetInt("C1") - currentCost;
                        PlayerPrefs.SetInt("C1", currentCoin);
                        GUITextManager.instance.GUITextDisplay();
                        state++;
                        
                        PlayerPrefs.SetInt("DoubbleUpgradeState", state);
                        PlayerController.instance.DoubbleScoreTimer = (state + 1) * PlayerController.instance.defaultDoubbleScoreTimer;
                        PlayerPrefs.SetInt(" DoubbleScore", PlayerController.instance.DoubbleScoreTimer);
                        GarageManager.instance.DoubbleScoreBuyStatus();
                    }
                    else
                    {
                        if (GameObject.Find("GarageSubScreenManager(Clone)") != null)
                            GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                        if (GameObject.Find("GUIHandler") != null)
                            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageOutOffCoinScreen");
                    }
                }
            }
            else if (item.name == "500CoinBoostTank")
            {
                // A boost tank has no limit or unlock flag: every tap with at least 500 coins adds
                // one to TotalBoost, the same count the daily bonus adds to.
                if (PlayerPrefs.GetInt("C1") >= 500)
                {
                    int currentCoin = PlayerPrefs.GetInt("C1") - 500;
                    PlayerPrefs.SetInt("C1", currentCoin);
                    GUITextManager.instance.GUITextDisplay();
                    int temp = PlayerPrefs.GetInt("TotalBoost");
                    temp += 1;
                    PlayerPrefs.SetInt("TotalBoost", temp);
                }
                else
                {
                    if (GameObject.Find("GarageSubScreenManager(Clone)") != null)
                        GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    if (GameObject.Find("GUIHandler") != null)
                        GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageOutOffCoinScreen");
                }

            }
            else if (item.name == "500CoinsNoCops")
            {
                // This is a one-time purchase: once CopUnlock is 1, later taps skip both the
                // charge and the out-of-coin screen.
                if (PlayerPrefs.GetInt("CopUnlock") == 0)
                {
                    if (PlayerPrefs.GetInt("C1") >= 500)
                    {
                        int currentCoin = PlayerPrefs.GetInt("C1") - 500;
                        PlayerPrefs.SetInt("C1", currentCoin);
                        GUITextManager.instance.GUITextDisplay();
                        PlayerPrefs.SetInt("CopUnlock", 1);
                        // Sets the field directly, to the same texture Start picks when CopUnlock
                        // is nonzero.
                        buttonNoCop.texture = NoCopActivatedTexture;
                    }
                    else
                    {
                        if (GameObject.Find("GarageSubScreenManager(Clone)") != null)
                            GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                        if (GameObject.Find("GUIHandler") != null)
                            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageOutOffCoinScreen");
                    }
                    
                }
            }
            else if (item.name == "500CoinsNoTrucks")
            {
                // Same one-time 500-coin unlock as the no-cops item, using NoTruckUnlock and the
                // no-truck button.
                if (PlayerPrefs.GetInt("NoTruckUnlock") == 0)
                {
                    if (PlayerPrefs.GetInt("C1") >= 500)
                    {
                        int currentCoin = PlayerPrefs.GetInt("C1") - 500;
                        PlayerPrefs.SetInt("C1", currentCoin);
                        GUITextManager.instance.GUITextDisplay();
                        PlayerPrefs.SetInt("NoTruckUnlock", 1);
                        buttonNoTruck.texture = NoCopActivatedTexture;
                    }
                    else
                    {
                        if (GameObject.Find("GarageSubScreenManager(Clone)") != null)
                            GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                        if (GameObject.Find("GUIHandler") != null)
                            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageOutOffCoinScreen");
                    }

                }
            }
            else if (item.name == "RacerActiveButton")
            {
                // Switching to the racer is ignored while UnlockGirl is 0.
                if (PlayerPrefs.GetInt("UnlockGirl") == 0)
                {
                    return;
                }
                // These textures are found by object name rather than through the buttonRacer and
                // buttongirl fields, so both named objects must exist when the button is tapped.
                // CurrentCharacter is saved before CharacterSelection runs.
                GameObject.Find("HitGirlChangingTexture").GetComponent<GUITexture>().texture = DeActivatedPlayerTexture;
                GameObject.Find("RacerChangingTexture").GetComponent<GUITexture>().texture = ActivatedPlayerTexture;
                PlayerPrefs.SetInt("CurrentCharacter", 0);
                PlayerControllerVar.CharacterSelection();
            }
            else if (item.name == "HitGirl25000")
            {
                // While UnlockGirl is 0 this tap is a purchase that also selects the girl.
                if (PlayerPrefs.GetInt("UnlockGirl") == 0)
                {
                    // The unlock costs 80000 coins, and a successful purchase unlocks and selects
                    // the girl in one step.
                    if (PlayerPrefs.GetInt("C1") >= 80000)
                    {
                        int currentCoin = PlayerPrefs.GetInt("C1") - 80000;
                        PlayerPrefs.SetInt("C1", currentCoin);
                        GUITextManager.instance.GUITextDisplay();
                        GameObject.Find("HitGirlChangingTexture").GetComponent<GUITexture>().texture = ActivatedPlayerTexture;
                        GameObject.Find("RacerChangingTexture").GetComponent<GUITexture>().texture = DeActivatedPlayerTexture;
                        PlayerPrefs.SetInt("CurrentCharacter", 1);
                        PlayerPrefs.SetInt("UnlockGirl", 1);
                        PlayerControllerVar.CharacterSelection();
                    }
                    else
                    {
                        if (GameObject.Find("GarageSubScreenManager(Clone)") != null)
                            GameObject.Find("GarageSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                        if (GameObject.Find("GUIHandler") != null)
                            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageOutOffCoinScreen");
                    }
                    // Returning here keeps the purchase path, whether or not it succeeded, from
                    // also running the plain selection below.
                    return;
                }
                    // Once the girl is unlocked, a tap only re-selects her at no cost.
                    GameObject.Find("HitGirlChangingTexture").GetComponent<GUITexture>().texture = ActivatedPlayerTexture;
                    GameObject.Find("RacerChangingTexture").GetComponent<GUITexture>().texture = DeActivatedPlayerTexture;
                    PlayerPrefs.SetInt("CurrentCharacter", 1);
                    PlayerControllerVar.CharacterSelection();
            }
		}
	}
}
