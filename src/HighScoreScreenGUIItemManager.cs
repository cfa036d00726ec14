/*
 * Runs the high-score screen, whose local score list sits in a separately spawned sub-screen.
 * Start marks the Local tab as selected, creates the sub-screen if no clone exists, calls Init and
 * requests the top banner ad. Leaving the screen through Escape, Menu, Play or Challenges closes
 * that sub-screen if present, and so does the FRIENDS tab. Local recreates the sub-screen, and
 * OVERALL asks the external interface to show scores.
 */
using UnityEngine;

public class HighScoreScreenGUIItemManager : GUIItemsManager {

	public  ButtonList ButtonListVar;
  public  GameObject HighScoreSubscreen;
	// Use this for initialization
	void Start () {
        // ButtonList has to sit on this same GameObject; SetSelectedState takes the item name of
        // the tab to highlight.
        ButtonListVar = gameObject.GetComponent<ButtonList>(); ;
        ButtonListVar.SetSelectedState("Local");
        // The null check stops Start and the Local tab from spawning a second copy.
        if (GameObject.Find("HighScoreSubScreenManager(Clone)") == null) { Instantiate(HighScoreSubscreen); }
        Init();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
    
    }
    // Update is called once per frame
    void Update () {
        // Escape is polled here every frame and does the same as the Menu item.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _screenManager.LoadScreen("MainMenuScreen");
            if (GameObject.Find("HighScoreSubScreenManager(Clone)") != null)
            {
                GameObject.Find("HighScoreSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
            }

        }
	
	}
    /// we get this callback when a GUI Item gets selected
    /// /param item the GUIItem that was selected
    public override void OnSelectedEvent( GUIItem item ) {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null ) {
       
                if ( item.name == "Local" ) {
                    ButtonListVar.SetSelectedState(item.name);
                if (GameObject.Find("HighScoreSubScreenManager(Clone)") == null) { Instantiate(HighScoreSubscreen); }
           
            }
            else if (item.name == "Menu") {
                    _screenManager.LoadScreen("MainMenuScreen");
                    if (GameObject.Find("HighScoreSubScreenManager(Clone)") != null)
                    {
                        GameObject.Find("HighScoreSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    }

           }
            else if ( item.name == "Play" ) {
                    GamePlayHandler.instance.BG.SetActive(false);
                    if (GameObject.Find("HighScoreSubScreenManager(Clone)") != null)
                    {
                        GameObject.Find("HighScoreSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    }
                    _screenManager.LoadScreen("GamePlayScreen");
                    // A TutorialChecKey of 1 skips the tutorial: the countdown starts from
                    // CountValue 0 and the gameplay sub-screen is generated. Any other value,
                    // including the 0 returned for a missing key, runs the tutorial instead.
                    if (PlayerPrefs.GetInt("TutorialChecKey") == 1)
                    {
                        GamePlayHandler.instance._bCountDown = true;
                        GamePlayHandler.instance.CountValue = 0.0f;
                        GamePlayHandler.instance.GameplaySubScreenGenerator();
                    }
                    else
                    {
                        TutorialManager.instance.InIt();
                        TutorialManager.instance.TutorialHandler();
                    }

           }
            else if (item.name == "Challenges")
            {
                if (GameObject.Find("HighScoreSubScreenManager(Clone)") != null)
                {
                    GameObject.Find("HighScoreSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                }

            }
            else if(item.name == "FRIENDS")
            {
               
                // FRIENDS highlights its tab and hides the local list; nothing replaces it here.
                ButtonListVar.SetSelectedState(item.name);
                if (GameObject.Find("HighScoreSubScreenManager(Clone)") != null)
                {
                    GameObject.Find("HighScoreSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                }
            }
            else if (item.name == "OVERALL")
            {
                // Sends a Show_Score request whose data is a single space.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, " ", null);
            }
          
        }
    }
}
