/*
 * Handles the out-of-coins prompt. "Yes" opens the resurrect shop screen, while "No" and the back
 * button both end the run through the game-over reset.
 */
using UnityEngine;

public class OutOfCoinGUIItemManager : GUIItemsManager 
{

	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
	
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) 
		{	
			if(item.name == "Yes")
			{
				
				_screenManager.LoadScreen("ShopPageResurrectScreen");
			}
			else if(item.name == "No")
			{
				GamePlayHandler.instance.GameOverResetCondition();
			}
		}
	}
	
	public override void OnBackButton()
	{
		GamePlayHandler.instance.GameOverResetCondition();
	}
}
