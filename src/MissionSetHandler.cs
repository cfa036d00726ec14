/*
 * Fills the mission panel for the saved mission set: three task descriptions, a badge texture,
 * multiplier texts and a complete/incomplete icon for each task. Start records the static instance
 * and calls MissionSetDisplay. MissionSetDisplay picks the set from the stored zero-based index
 * and, for sets 1–10, calls MissionCompletionCheck to set the icons. Task progress is read from
 * three PlayerPrefs keys that do not depend on which set is shown.
 */
using UnityEngine;

public class MissionSetHandler : MonoBehaviour 
{

	public GUIText Task1;
	public GUIText Task2;
	public GUIText Task3;
	/// <summary>
	/// Each icon shows either MissionComplete or MissionUnComplete, as chosen by
	/// MissionCompletionCheck.
	/// </summary>
	public GUITexture Task1CompletionState;
	public GUITexture Task2CompletionState;
	public GUITexture Task3CompletionState;
	public GUITexture MissionSetTexture;
	public Texture2D MissionComplete;
	public Texture2D MissionUnComplete;
	/// <summary>
	/// Indexed by the zero-based set number, so ten entries are needed for sets 1–10.
	/// </summary>
	public Texture2D[] CurrentMissionTexture;
	public GUIText MultiplierText;
	public GUIText CoinMultiplierText;

	/// <summary>
	/// Assigned in Start, so it is null until a handler has started and then refers to the latest
	/// one.
	/// </summary>
	public static MissionSetHandler instance;
	// Use this for initialization
	void Start () 
	{
		instance = this;
		MissionSetDisplay();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void MissionSetDisplay()
	{
		// The stored index plus one picks the case. For example, a stored 0 shows the 500-metre
		// tasks, texture [0] and multiplier "1". Values outside 1–11 leave every field unchanged.
		switch(PlayerPrefs.GetInt("CurrentSelectedMission") + 1)
		{
		case 1: 
			Task1.text = "1: Reach 500 meters.";
			Task2.text = "2: Pass through 30 vehicles.";
			Task3.text = "3: Collect money from  \n 10 vehicles.";
			MissionSetTexture.texture = CurrentMissionTexture[0];
			if(MultiplierText != null)
				MultiplierText.text = "1";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			// The icons are refreshed only after the texts are set. Each of cases 1–10 ends with
			// this call.
			MissionCompletionCheck();
			break;
		
		case 2:
			Task1.text = "1: Reach 1000 metres in a \n   single ride.";
			Task2.text = "2: Pass through 50 vehicles.";
			Task3.text = "3: Collect money from 30 \n   vehicles.";
			MissionSetTexture.texture = CurrentMissionTexture[1];
			if(MultiplierText != null)
				MultiplierText.text = "2";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 3:
			Task1.text = "1: Reach 2000 metres.";
			Task2.text = "2: Use the resurrect power.";
			Task3.text = "3: Collect money from   25 \n  vehicles  in a single ride.";
			MissionSetTexture.texture = CurrentMissionTexture[2];
			if(MultiplierText != null)
				MultiplierText.text = "3";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 4:
			Task1.text = "1: Score 5000 in a single ride.";
			Task2.text = "2: Crash 10 times.";
			Task3.text = "3: Collect money from a truck.";
			MissionSetTexture.texture = CurrentMissionTexture[3];
			if(MultiplierText != null)
				MultiplierText.text = "4";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 5:
			Task1.text = "1: Pass through 40 vehicles \n in a single ride.";
			Task2.text = "2: Cover a total distance of \n 5000 metres.";
			Task3.text = "3: Use boost for 10 secs.";
			MissionSetTexture.texture = CurrentMissionTexture[4];
			if(MultiplierText != null)
				MultiplierText.text = "5";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 6:
			Task1.text = "1: Get caught by a cop.";
			Task2.text = "2: Collect 2000 coins.";
			Task3.text = "3: Use a head start.";
			MissionSetTexture.texture = CurrentMissionTexture[5];
			if(MultiplierText != null)
				MultiplierText.text = "6";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 7:
			Task1.text = "1: Evade pursuit from a cop.";
			Task2.text = "2: Get crashed when using \n  boost.";
			Task3.text = "3: Cross 20  vehicles  without \n  collecting coins.";
			MissionSetTexture.texture = CurrentMissionTexture[6];
			if(MultiplierText != null)
				MultiplierText.text = "7";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 8:
			Task1.text = "1: Crash between 1000   and  \n 1200 metres.";
			Task2.text = "2: Collect total 10,0000 Score.";
			Task3.text = "3: Cross 50  vehicles  without \n  collecting coins.";
			MissionSetTexture.texture = CurrentMissionTexture[7];
			if(MultiplierText != null)
				MultiplierText.text = "8";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 9:
			Task1.text = "1: Get crashed by a truck.";
			Task2.text = "2: Cover a total distance of \n 20,000 metres.";
			Task3.text = "3: Resurrect twice in a single \n  ride.";
			MissionSetTexture.texture = CurrentMissionTexture[8];
			if(MultiplierText != null)
				MultiplierText.text = "9";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		case 10:
			Task1.text = "1: Score  10,0000 in a Single Ride.";
			Task2.text = "2: Collect 10,000 coins.";
			Task3.text = "3: Drive without trucks.";
			MissionSetTexture.texture = CurrentMissionTexture[9];
			if(MultiplierText != null)
				MultiplierText.text = "10";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			MissionCompletionCheck();
			break;
			
		// After the last set only Task1 is rewritten. Task2, Task3, the multiplier text and the
		// icons keep their previous contents, and the completion check is not run.
		case 11:
			Task1.text = "ALL Mission Complete";
			if(MissionSetTexture != null)
				MissionSetTexture.texture = null;
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = null;
				
			break;
			
		}
	}
	
	/// <summary>
	/// Maps each of the three task keys to an icon. The same keys serve every mission set, so the
	/// icons show whatever those keys hold when this runs.
	/// </summary>
	void MissionCompletionCheck()
	{
		// Only the value 1 counts as complete. Any other value, including an unset key read as 0,
		// shows the incomplete icon.
		if(PlayerPrefs.GetInt("MissionTask1") == 1)
		{
			Task1CompletionState.texture = MissionComplete;
		}
		else
		{
			Task1CompletionState.texture = MissionUnComplete;
		}
		
		if(PlayerPrefs.GetInt("MissionTask2") == 1)
		{
			Task2CompletionState.texture = MissionComplete;
		}
		else
		{
			Task2CompletionState.texture = MissionUnComplete;
		}
		
		if(PlayerPrefs.GetInt("MissionTask3") == 1)
		{
			Task3CompletionState.texture = MissionComplete;
		}
		else
		{
			Task3CompletionState.texture = MissionUnComplete;
		}
	}
	
	void MultiplierTextDisplay()
	{
	}
}
