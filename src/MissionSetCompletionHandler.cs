/*
 * Shows the badge texture, multiplier and coin multiplier for the current mission set, chosen from
 * the saved mission index. It runs once on Start and can be called again through the static
 * instance.
 */
using UnityEngine;

public class MissionSetCompletionHandler : MonoBehaviour {

	public Texture2D[] CurrentMissionTexture;
	public GUITexture MissionSetTexture;
	public GUIText MultiplierText;
	public GUIText CoinMultiplierText;

	/// <summary>
	/// Set in Start, so it holds the most recently started handler and is null before any has
	/// started.
	/// </summary>
	public static MissionSetCompletionHandler instance;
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
		// The stored index is zero-based, so it is shifted by one. For example, a stored 3 selects
		// case 4, which uses CurrentMissionTexture[3] and shows multiplier "4". Cases 1–10 need
		// MissionSetTexture and an array of at least that many textures. Values outside 1–11 leave
		// the display unchanged.
		switch(PlayerPrefs.GetInt("CurrentSelectedMission") + 1)
		{
		case 1: 
			MissionSetTexture.texture = CurrentMissionTexture[0];
			if(MultiplierText != null)
				MultiplierText.text = "1";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
		
		case 2:
			MissionSetTexture.texture = CurrentMissionTexture[1];
			if(MultiplierText != null)
				MultiplierText.text = "2";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 3:
			MissionSetTexture.texture = CurrentMissionTexture[2];
			if(MultiplierText != null)
				MultiplierText.text = "3";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 4:
			MissionSetTexture.texture = CurrentMissionTexture[3];
			if(MultiplierText != null)
				MultiplierText.text = "4";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 5:
			MissionSetTexture.texture = CurrentMissionTexture[4];
			if(MultiplierText != null)
				MultiplierText.text = "5";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 6:
			MissionSetTexture.texture = CurrentMissionTexture[5];
			if(MultiplierText != null)
				MultiplierText.text = "6";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 7:
			MissionSetTexture.texture = CurrentMissionTexture[6];
			if(MultiplierText != null)
				MultiplierText.text = "7";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 8:
			MissionSetTexture.texture = CurrentMissionTexture[7];
			if(MultiplierText != null)
				MultiplierText.text = "8";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 9:
			MissionSetTexture.texture = CurrentMissionTexture[8];
			if(MultiplierText != null)
				MultiplierText.text = "9";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		case 10:
			MissionSetTexture.texture = CurrentMissionTexture[9];
			if(MultiplierText != null)
				MultiplierText.text = "10";
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = "100";
			break;
			
		// Case 11 is the state after the last set. It clears the badge and coin text but leaves
		// MultiplierText with whatever it last held.
		case 11:
			if(MissionSetTexture != null)
				MissionSetTexture.texture = null;
			if(CoinMultiplierText != null)
				CoinMultiplierText.text = null;
				
			break;
			
		}
	}
}
