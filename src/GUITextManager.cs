/*
 * Fills one screen's GUIText slots with score, coin, distance and statistics values, chosen by
 * CurrentScreenType. Update refreshes the gameplay and game-over screens every frame from
 * ScoreHandler, PlayerController and PlayerPrefs. The other screens are filled from PlayerPrefs
 * only when GUITextDisplay runs, which Start calls once. The meaning of each DisplayText index
 * depends on the screen type.
 */
using UnityEngine;

public class GUITextManager : MonoBehaviour
{
	public static GUITextManager instance;
	/// <summary>
	/// This array needs at least as many entries as the active screen uses: six for gameplay, four
	/// for game over and settings, and one for each of the other screens.
	/// </summary>
	public GUIText[] DisplayText;
	 
	public enum Screentype 
	{
		none,
		gameplayscreen,
		gameoverscreen,
		Settingscreen,
		Shopscreen,
		HighScoreScreen,
		Garagescreen,
		MissionScreen
	}
	public ScoreHandler ScoreHandlervar;
	public PlayerController PlayerControllervar;
	
	private GameObject player;
	public Screentype CurrentScreenType;
	void Start ()
	{
		instance = this;	
		
		// This is reset to 1 each time the component starts. While TutorialManager's CheckTutorial
		// is 0, the gameplay screen shows this value instead of TotalBoost.
		PlayerPrefs.SetInt("TutorialTotalBoost",1);
		
		PlayerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
		ScoreHandlervar  = GameObject.Find("ScorehandlerManager").GetComponent<ScoreHandler> ();
		GUITextDisplay(); 
	}
	
	void Update () 
	{
		switch(CurrentScreenType)
		{
		case Screentype.gameplayscreen:
			DisplayText[0].text = ScoreHandlervar._playerScore.ToString();
			
			
			DisplayText[1].text = (PlayerControllervar._PlayerDisplaySpeed).ToString();
			DisplayText[2].text = (ScoreHandlervar.TotleCoins).ToString();
			DisplayText[3].text = (ScoreHandlervar.mfPlayerDistenceTravelled).ToString();
			if(TutorialManager.instance.CheckTutorial == 0)
			{
				DisplayText[4].text = PlayerPrefs.GetInt("TutorialTotalBoost").ToString();
			}
			else
			{
				DisplayText[4].text = PlayerPrefs.GetInt("TotalBoost").ToString();
			}
			
			// The displayed value is the product of the two values, so MissionMultiPlier 3 and
			// currentDoubblecscore 2 show 6.
			DisplayText[5].text =  (PlayerPrefs.GetInt("MissionMultiPlier") * ScoreHandlervar.currentDoubblecscore).ToString();
			break;
		case Screentype.gameoverscreen:
			DisplayText[0].text = (ScoreHandlervar._playerScore).ToString();
			DisplayText[1].text = (PlayerPrefs.GetInt("HighScore2")).ToString();
			DisplayText[2].text = (PlayerPrefs.GetInt("C1")).ToString();
			DisplayText[3].text = PlayerPrefs.GetString("DevicePlayerName");
			
			break;
		}
		
	}
	
	public void GUITextDisplay()
	{
		switch(CurrentScreenType)
		{
		case Screentype.Settingscreen:
			DisplayText[0].text = (PlayerPrefs.GetInt("C1")).ToString();
			DisplayText[1].text = (PlayerPrefs.GetInt("TotleAttempts")).ToString();
			DisplayText[2].text = (PlayerPrefs.GetInt("HighScore2")).ToString();
			DisplayText[3].text = (PlayerPrefs.GetInt("DeviceTotalDistence")).ToString();
			break;
		case Screentype.Shopscreen:
			DisplayText[0].text = (PlayerPrefs.GetInt("C1")).ToString();
			break;
		case Screentype.HighScoreScreen:
			DisplayText[0].text = (PlayerPrefs.GetInt("C1")).ToString();
			break;
		case Screentype.Garagescreen:
			DisplayText[0].text = (PlayerPrefs.GetInt("C1")).ToString();
			break;
		case Screentype.MissionScreen:
			DisplayText[0].text = (PlayerPrefs.GetInt("C1")).ToString();
			break;
		}
	}
	
}
