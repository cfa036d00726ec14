/*
 * Offers a paid resurrect whose coin price doubles with each offer in a run. Start computes and
 * shows the price, raises the count (capped at 7) and spawns the XP camera. "Yes" spends coins
 * from "C1" and resurrects, or moves to the out-of-coin screen if the balance is too low. "No"
 * ends the run and resets the count.
 */
using UnityEngine;

public class ResurrectScreenGUIItemManager : GUIItemsManager 
{
	public GameObject _XpCamera;
	public GUIText ResurrectCoinText;
	int CurrentResurrectCoin;
	// Use this for initialization
	void Start () 
	{
		Init();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty);
		CurrentResurrectCoin = ScoreHandler.ResurrectCount;
		// The price is 500 × 2^count. For example, count 0 gives 500, count 3 gives 4000, and the
		// cap of 7 gives 64000.
		float CoinAmount = Mathf.Pow(2,CurrentResurrectCoin);
		CurrentResurrectCoin = (int)CoinAmount * 500;
		ResurrectCoinText.text = CurrentResurrectCoin.ToString() ;
		// The count is raised as soon as the offer is shown, so the next offer costs double unless
		// it is rolled back or reset.
		ScoreHandler.ResurrectCount++;
		if(ScoreHandler.ResurrectCount > 7)
		{
			ScoreHandler.ResurrectCount = 7;
		}	
		ProgressBarLoad();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) 
		{
			if(item.name == "Yes")
			{
				int ResurrectAmount;
				ResurrectAmount = CurrentResurrectCoin;
				// The purchase goes through when the balance equals the price exactly; for
				// example, 500 coins pays a 500 price and leaves 0.
				if(PlayerPrefs.GetInt("C1") >= ResurrectAmount)
				{
					int RemainingCoins;
					RemainingCoins = PlayerPrefs.GetInt("C1") - ResurrectAmount;
					PlayerPrefs.SetInt("C1",RemainingCoins);
					GamePlayHandler.instance.ResurrectCondition();
					PlayerController.instance.isResurrect = true;
					Destroy(GameObject.Find("Xp_Camera(Clone)"));
					
				}
				else
				{
					// When the player cannot pay, the increment is undone so the price stays the
					// same; at the cap price nothing was added, so nothing is undone.
					if(CurrentResurrectCoin < 64000)
						ScoreHandler.ResurrectCount--;
					Destroy(GameObject.Find("Xp_Camera(Clone)"));
					_screenManager.LoadScreen("OutOffCoinScreen");
				}	

			}
			else if(item.name == "No")
			{
				
				GamePlayHandler.instance.GameOverResetCondition();
				Destroy(GameObject.Find("Xp_Camera(Clone)"));
				// Declining ends the run, so the next resurrect offer starts again at 500.
				ScoreHandler.ResurrectCount = 0;
			}
		}
		
	}
	
	public override void OnEntryAnimationCompleted()
	{
	}
	
	public override void OnExitAnimationCompleted()
	{
		 SoundManager.instance.BGMusicPlay();
	}
	
	void ProgressBarLoad()
	{
		// The copy made here is the "Xp_Camera(Clone)" that each choice destroys.
		Instantiate(_XpCamera);
	}
}
