/*
 * Handles the daily-bonus popup's collect button. Once the manager is settled, it looks up the
 * reward for the saved day index and adds coins to C1 and boosts to TotalBoost in PlayerPrefs. It
 * then calls DailyBonusHandler, spawns the coin effect, closes the screen and re-enables input on
 * GUIHandler's ScreenManager.
 */
using UnityEngine;
using Voidroids;

public class DailyBonusGUIItemManager :GUIItemsManager 
{
	
	public GameObject CoinCollectEffectObject;

	void Awake()
	{
		// Asks the external interface for a top banner ad as soon as the object wakes, before Init
		// runs in Start.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
	}

	void Start()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		//if there is acallback Handle the call here
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			//If Collectbutton is pressed
			if(item.name == "CollectButton")
			{
				// Both values stay zero unless a case below sets them, so an unmatched day index
				// still writes the totals back unchanged. Days 0 to 3 pay 500 times (day + 1)
				// coins; for example, day 2 pays 1500.
				int Coins = 0;
				int turboBoostvalue = 0;
				
				int dayCount = PlayerPrefs.GetInt("DailyBonusDayCount");
				
				//Depend on the Selected Day collect 
				switch(dayCount)
				{
					case 0 :
						Coins = 500;
						break;
					case 1 :
						Coins = 1000;
						break;
					case 2 :
						Coins = 1500;
						break;
					case 3 :
						Coins = 2000;
						break;
					case 4 :
						int BonusValue = PlayerPrefs.GetInt("Day5Bonus");
                         switch(BonusValue)
						{
							case 0 :
								Coins = 2500;
							break;
							case 1 :
								turboBoostvalue = 2;
							break;
							case 2 :
								turboBoostvalue = 1;
							break;
                            case 3:
                                Coins = 3000;
                                break;
                            case 4:
                                turboBoostvalue = 3;
                            break;
						}
						break;
				
				}
				
				int countTurboBoost = turboBoostvalue + PlayerPrefs.GetInt("TotalBoost");
				PlayerPrefs.SetInt("TotalBoost",countTurboBoost);
				
				int CoinCount = Coins + PlayerPrefs.GetInt("C1");
				PlayerPrefs.SetInt("C1",CoinCount);
				
				//Set the New Day Count
				DailyBonusHandler.instance.DailyBonusDayButtonClickEvent();

				Instantiate(CoinCollectEffectObject);
				
				_screenManager.closeScreenManager();
				GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
				
			}
		}
	}
}
