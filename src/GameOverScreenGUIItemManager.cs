/*
 * Drives the game-over screen. On creation it requests ads, sends the player's score out through
 * the external interface, and on every seventh creation asks for an app rating. Start calls Init
 * and spawns the game-over sub-screen. Menu, Garage and back each save the score under the stored
 * device player name, restart gameplay, close that sub-screen and load another screen, while Retry
 * only closes the sub-screen, saves the score and sets the restart flag. The name editor opens a
 * touch keyboard and disables screen input; Update then polls the keyboard each frame until it
 * closes or is cancelled.
 */
using UnityEngine;

public class GameOverScreenGUIItemManager : GUIItemsManager {

    public string EnterInput=string.Empty;
    public string DisplayName=string.Empty;
    public TouchScreenKeyboard keyboard;

  

    public  bool  _DisplayNameBool=false;
   public GameObject GarageSubscreenmanager;
   public  GameObject GameOverSubscreenManager;
   /// <summary>
   /// Static, so the count carries over between instances of this screen in one run: Awake
   /// increments it, and when it reaches 7 the rating request is sent and it drops back to 0, so
   /// the request goes out on the 7th, 14th, 21st creation and so on.
   /// </summary>
   public static int _ratecount = 0;
   /// <summary>
   /// Holds the name stored in preferences at the moment the keyboard opens, so an empty or
   /// cancelled edit can write it back.
   /// </summary>
   string _currentname;
   public GameObject HighSCore;

   public ScoreHandler ScoreHandlerVar;

   void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, "" + ScoreHandler._instance._playerScore, null);
        Debug.Log("" + ScoreHandler._instance._playerScore);

        // GameObject.Find matches the exact active object name and returns null when there is
        // none, in which case the GetComponent call throws.
        ScoreHandlerVar = GameObject.Find("ScorehandlerManager").GetComponent<ScoreHandler>();
        _ratecount++;

        if (_ratecount == 7)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
            print("" + _ratecount);
            _ratecount = 0;
        }
    }

    void Start () {
        _DisplayNameBool  = false;
        Init();
        // The handlers below look this sub-screen up by the name GameOverSubScreenManager(Clone)
        // and close it, so a Find that returns null there makes those calls throw.
        Instantiate(GameOverSubscreenManager);
        // While the mission-complete popup exists, input on this screen is disabled; that popup's
        // OK handler calls EnableInput on the GUIHandler object's ScreenManager.
        if(GameObject.Find("MissionCompleteScreenManager(Clone)")!=null)
        {
            _screenManager.DisableInput();
        }

	}


    /// <summary>
    /// this function is called when the main screen transition has completed
    /// </summary>
    public override void OnEntryAnimationCompleted() {
        // Sends the full-screen ad request with "3" as its data once the entry transition is
        // finished.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
    }
    public override void OnBackButton()
    {
        GamePlayHandler.instance.BG.SetActive(true);
        string PlayerName = PlayerPrefs.GetString("DevicePlayerName");
        // The score is rounded up before saving, so a fractional 120.2 is stored as 121.
        ScoreHandler._instance.UpdateScoreForPlayer(PlayerName, Mathf.CeilToInt(ScoreHandler._instance._playerScore));
        GamePlayHandler.instance.GameRestart();
        GameObject.Find("GameOverSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
        _screenManager.LoadScreen("MainMenuScreen");
    }
    void Update()
    {
        if (_DisplayNameBool)
        {

            // A keyboard that is no longer active means the edit is finished: the text is cut to
            // its first 16 characters (a 20-character entry keeps 16), copied to DisplayName, and
            // input is re-enabled.
            if (!keyboard.active)
            {

                if (keyboard.text.Length > 16)
                {
                    keyboard.text = keyboard.text.Substring(0, 16);
                }
                DisplayName = keyboard.text;
                EnterInput = string.Empty;
                _DisplayNameBool = false;
                _screenManager.EnableInput();
            }
            else if (keyboard.text.Length < 15)
            {
                // While the keyboard is still open, DisplayName follows the text only while it is
                // shorter than 15 characters, so longer text leaves the last shorter value in
                // place until the keyboard closes.
                DisplayName = string.Empty + keyboard.text;
            }
            // The preference is written on every frame the edit is active; an empty DisplayName
            // writes back the name captured when the keyboard opened.
            if (DisplayName.Length == 0) 
            {
                PlayerPrefs.SetString("DevicePlayerName", _currentname);
            }
            else
			{
                PlayerPrefs.SetString("DevicePlayerName", DisplayName);
            }
            // Cancelling writes back the earlier name over whatever the lines above stored this
            // frame, and ends the edit.
            if (keyboard.wasCanceled)
            {
                PlayerPrefs.SetString("DevicePlayerName", _currentname);
                EnterInput = string.Empty;
                _DisplayNameBool = false;
                _screenManager.EnableInput();
            }
        }
    }

    /// we get this callback when a GUI Item gets selected
    /// /param item the GUIItem that was selected
    public override void OnSelectedEvent( GUIItem item ) {
        // Items are only handled once the manager has settled and has a screen manager, and they
        // are told apart by their GameObject name.
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null ) {
            

            if (item.name == "Menu")
            {
                GamePlayHandler.instance.BG.SetActive(true);
                string PlayerName = PlayerPrefs.GetString("DevicePlayerName");
                ScoreHandler._instance.UpdateScoreForPlayer(PlayerName, Mathf.CeilToInt(ScoreHandler._instance._playerScore));
                GamePlayHandler.instance.GameRestart();
                GameObject.Find("GameOverSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                 _screenManager.LoadScreen("MainMenuScreen");

            }

            else if (item.name == "Retry")
            {
                GameObject.Find("GameOverSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                 string PlayerName = PlayerPrefs.GetString("DevicePlayerName");
                 ScoreHandler._instance.UpdateScoreForPlayer(PlayerName, Mathf.CeilToInt(ScoreHandler._instance._playerScore));
                // Retry loads no screen here; it only sets _ISRestart on GamePlayHandler after
                // saving the score.
                GamePlayHandler.instance._ISRestart = true;
            }
            
            else if(item.name == "TAP TO CHANGE"){ //user defined name
                print("clicking the button");
                // EnterInput is the keyboard's starting text, and screen input stays disabled
                // until Update sees the keyboard close or cancel.
                keyboard = TouchScreenKeyboard.Open(EnterInput, TouchScreenKeyboardType.Default, false, false, false, false, "Default Keyboard");
                _currentname = PlayerPrefs.GetString("DevicePlayerName");
                _DisplayNameBool  = true;

                _screenManager.DisableInput();

            }
            else if (item.name == "Garage")
            {

                GamePlayHandler.instance.BG.SetActive(true);
                string PlayerName = PlayerPrefs.GetString("DevicePlayerName");
                ScoreHandler._instance.UpdateScoreForPlayer(PlayerName, Mathf.CeilToInt(ScoreHandler._instance._playerScore));
                GamePlayHandler.instance.GameRestart();
                GameObject.Find("GameOverSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                _screenManager.LoadScreen("GarageScreen");
                Instantiate(GarageSubscreenmanager);
            }
            else if (item.name == "Submit")
            {



            }
        }
    }
}
