/*
 * Paints the daily-bonus calendar. On Start it reads the saved day index from PlayerPrefs and
 * gives each slot in ImagesObject its normal texture, except the slot at that index, which gets
 * its selected texture. The fifth slot (index 4) works differently: its selected picture and the
 * amount in Day5TextDisplay come from the saved Day5Bonus choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class DaillyBonusIMageHandler : MonoBehaviour {

	/// <summary>
	/// Slot i reads NormalTexture[i] or SelectedTexture[i], so those arrays are expected in the
	/// same order as the slots.
	/// </summary>
	public List<GUITexture> ImagesObject= new List<GUITexture>();
	public Texture2D[] NormalTexture;
	public Texture2D[] SelectedTexture;
    /// <summary>
    /// Index 0 is used for the boost rewards and index 1 for the coin rewards in the Day5Bonus
    /// cases below.
    /// </summary>
    public Texture2D[] BoostDay5SelectedTexture;
	public GUIText Day5TextDisplay;
	
	// Use this for initialization
	void Start () {
		int daycount = PlayerPrefs.GetInt("DailyBonusDayCount");
		SelectedDayEvent(daycount);
	}

	void SelectedDayEvent(int DayCount)
	{
		for(int i =0 ; i<ImagesObject.Count; i++)
		{
			// Only one slot is highlighted, and a saved index outside the list's range leaves
			// every slot normal. For example, DayCount 2 gives slot 2 SelectedTexture[2] and every
			// other slot its normal texture.
			if(i==DayCount)
			{
                if (DayCount == 4)
                {
                    int BonusValue = PlayerPrefs.GetInt("Day5Bonus");
                    // These amounts match what DailyBonusGUIItemManager grants for each Day5Bonus
                    // value. A value outside 0 to 4 matches no case and leaves the slot's texture
                    // and the text unchanged.
                    switch (BonusValue)
                    {
                           // coin
                        case 0:
                            ImagesObject[i].guiTexture.texture = BoostDay5SelectedTexture[1];
                            Day5TextDisplay.text = "2500";
                            break;

                            // Turbo Boost
                        case 1:
                            ImagesObject[i].guiTexture.texture = BoostDay5SelectedTexture[0];
                            Day5TextDisplay.text = "2";
                            break;

                            // Turbo Boost
                        case 2:
                            ImagesObject[i].guiTexture.texture = BoostDay5SelectedTexture[0];
                            Day5TextDisplay.text = "1";
                            break;

                            // Coin
                        case 3:
                            ImagesObject[i].guiTexture.texture = BoostDay5SelectedTexture[1];
                            Day5TextDisplay.text = "3000";
                            break;

                            // Turbo Boost
                        case 4:
                            ImagesObject[i].guiTexture.texture = BoostDay5SelectedTexture[0];
                            Day5TextDisplay.text = "3";
                            break;
                    }


                }
                else
                {
                    ImagesObject[i].guiTexture.texture = SelectedTexture[i];
                }
                
			}
			else
			{
				ImagesObject[i].guiTexture.texture = NormalTexture[i];
			}
		}
	}
}
