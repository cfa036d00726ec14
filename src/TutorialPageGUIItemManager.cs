using UnityEngine;
/// <summary>
/// TutorialPageGUIItemManager class marks the tutorial page entry animation as completed
/// </summary>

public class TutorialPageGUIItemManager : GUIItemsManager {

	// Use this for initialization
	void  Start (){
	
	      Init();
	 
	}
	    	
	// Handle item selection
	public override void OnSelectedEvent(GUIItem item)
	{
		// Selections on this page do nothing.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled
			&& _screenManager != null)
		{
						
				}
		
	}
	/// <summary>
	/// Tells TutorialManager that the page's entry animation has finished.
	/// </summary>
	public override void OnEntryAnimationCompleted ()
	{
		TutorialManager.instance._AnimationCompleted=true;
		
	}
	
}
