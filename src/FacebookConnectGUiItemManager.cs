/*
 * Handles the sign-in prompt's two buttons. Choosing either connect or play as guest closes this
 * screen and re-enables input on the ScreenManager found on the GUIHandler object. Selections are
 * ignored until the manager is Settled and has a screen manager.
 */
using UnityEngine;

public class FacebookConnectGUiItemManager : GUIItemsManager
{
    void Start()
    {
        Init();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "FaceBookConnectButton")
            {
                _screenManager.closeScreenManager();
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
            }
            else if (item.name == "PlayAsGuestButton")
            {
                _screenManager.closeScreenManager();
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
            }
        }
    }
}
