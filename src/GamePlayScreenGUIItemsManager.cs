using UnityEngine;

/// <summary>
/// The screen shown during a ride. Showing it starts the ride (or resumes it after a pause); its
/// Pause item and the back key pause the ride and show the pause screen.
/// </summary>
public class GamePlayScreenGUIItemsManager : GUIItemsManager
{
	void Start()
	{
		Init();
		GamePlayHandler.instance.ISGameStart();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(item.name == "Pause")
				PauseRide();
		}
	}

	public override void OnBackButton()
	{
		if(_screenManager != null)
			PauseRide();
	}

	void PauseRide()
	{
		// Only a running ride pauses; after a crash the game over screens take over.
		if(!GamePlayHandler.instance._IsgameStart)
			return;
		GamePlayHandler.instance._IsPause = true;
		GamePlayHandler.instance.BikeMovePause = true;
		_screenManager.LoadScreen("PauseScreen");
	}
}
