/*
 * Game-over sub-screen manager: Start calls Init, and its selection handler only checks for the
 * settled state and a screen manager, taking no action on any item.
 */
using UnityEngine;

public class GameOverSubScreenManager : GUIItemsManager {
    // Use this for initialization
    void Start() {
        Init();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {


        }
    }
}
