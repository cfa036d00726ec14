/*
 * Lists all ten mission sets on the mission sub-screen. Sets up to the saved index show their
 * three task texts, later sets get a lock image, and every set before the current one gets a
 * completed texture. Start fills the texts first and then marks completion; both read the same
 * saved index.
 */
using UnityEngine;

public class MissionSubScreenTextDisplay : MonoBehaviour 
{
	
	/// <summary>
	/// Holds three labels per set: set k uses entries 3k, 3k+1 and 3k+2, so 30 labels are needed.
	/// </summary>
	public GUIText[] DisplayText;
	public Texture MissionCompleteTexture;
	public Texture MissionUnCompleteTexture;
	/// <summary>
	/// One completion texture slot per set. Slots are set to MissionCompleteTexture only for sets
	/// before the current one.
	/// </summary>
	public GUITexture[] Mission;
	/// <summary>
	/// One slot per set for the lock image, which is assigned only to sets above the saved index.
	/// </summary>
	public GUITexture[] MissionLockCheck;
	public Texture  MissionLockImg;

	// Use this for initialization
	void Start () 
	{
		MissionDisplay();
		MissionCompletionCheckHandler();
	}
	
	void MissionDisplay()
	{
		
		// Set k is unlocked when the saved index is at least k. For example, a saved 2 fills the
		// texts for sets 0–2 and locks sets 3–9. An unlocked set's lock slot and a locked set's
		// labels are left as they were.
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 0)
		{
			DisplayText[0].text = "1: Reach 500 meters.";
			DisplayText[1].text = "2: Pass through 30 vehicles.";
			DisplayText[2].text = "3: Collect money from  \n 10 vehicles.";
		
		}
		else
		{
			MissionLockCheck[0].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 1)
		{
			DisplayText[3].text = "1: Reach 1000 metres in a \n   single ride.";
			DisplayText[4].text = "2: Pass through 50 vehicles.";
			DisplayText[5].text = "3: Collect money from 30 \n   vehicles.";
		}
		else
		{
			MissionLockCheck[1].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 2)
		{
			DisplayText[6].text = "1: Reach 2000 metres.";
			DisplayText[7].text = "2: Use the resurrect power.";
			DisplayText[8].text = "3: Collect money from   25 \n  vehicles  in a single ride.";
		}
		else
		{
			MissionLockCheck[2].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 3)
		{
			DisplayText[9].text = "1: Score 5000 in a single ride.";
			DisplayText[10].text = "2: Crash 10 times.";
			DisplayText[11].text = "3: Collect money from a truck.";
		}
		else
		{
			MissionLockCheck[3].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 4)
		{
			DisplayText[12].text = "1: Pass through 40 vehicles \n in a single ride.";
			DisplayText[13].text = "2: Cover a total distance of \n 5000 metres.";
			DisplayText[14].text = "3: Use boost for 10 secs.";
		}
		else
		{
			MissionLockCheck[4].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 5)
		{
			DisplayText[15].text = "1: Get caught by a cop.";
			DisplayText[16].text = "2: Collect  2000 coins.";
			DisplayText[17].text = "3: Use a head start.";
		}
		else
		{
			MissionLockCheck[5].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 6)
		{
			DisplayText[18].text = "1: Evade pursuit from a cop.";
			DisplayText[19].text = "2: Get crashed when using \n  boost.";
			DisplayText[20].text = "3: Cross 20  vehicles  without \n  collecting coins.";
		}
		else
		{
			MissionLockCheck[6].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 7)
		{
			DisplayText[21].text = "1: Crash between 1000   and  \n 1200 metres.";
			DisplayText[22].text = "2:Collect total 10,0000 Score.";
			DisplayText[23].text = "3: Cross 50  vehicles  without \n  collecting coins.";
		}
		else
		{
			MissionLockCheck[7].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 8)
		{
			DisplayText[24].text = "1: Get crashed by a truck.";
			DisplayText[25].text = "2: Cover a total distance of \n 20,000 metres.";
			DisplayText[26].text = "3: Resurrect twice in a single \n  ride.";
		}
		else
		{
			MissionLockCheck[8].texture = MissionLockImg;
		}
		
		if(PlayerPrefs.GetInt("CurrentSelectedMission") >= 9)
		{
			DisplayText[27].text = "1: Score  10,0000 in a Single Ride.";
			DisplayText[28].text = "2: Collect  10,000 coins.";
			DisplayText[29].text = "3: Drive without trucks.";	
		}
		else
		{
			MissionLockCheck[9].texture = MissionLockImg;
		}
		
	}					
	
	void MissionCompletionCheckHandler()
	{
		int MissionSetCount;
		MissionSetCount = PlayerPrefs.GetInt("CurrentSelectedMission");
		// Marks every set below the current one. For example, a saved 3 marks Mission[0] to
		// Mission[2], and the current set stays unmarked. The array needs at least as many slots
		// as the saved value.
		for(int i = 0; i < MissionSetCount; i++)
		{
			Mission[i].texture = MissionCompleteTexture;
		}
	}
}
