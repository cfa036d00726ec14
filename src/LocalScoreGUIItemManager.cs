using UnityEngine;

/// <summary>
/// Local score sub screen; it handles no taps.
/// </summary>
public class LocalScoreGUIItemManager : GUIItemsManager {
   

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {

          

        }
    }
}
