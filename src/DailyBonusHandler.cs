/*
 * Decides whether the daily bonus can be claimed and keeps a streak of claim days in PlayerPrefs.
 * DailyBonusDayButtonClickEvent records each claim in two forms: an underscore-separated
 * Y_M_D_h_m_s string and a current-culture date string. DailyBonusCheckStatus reads both of them.
 * It uses them to decide whether the bonus is available and to update DailyBonusDayCount at most
 * once per calendar date, which it tracks with the "previousTime==" key.
 */
using UnityEngine;
using System;

public class DailyBonusHandler : MonoBehaviour 
{
	public static DailyBonusHandler instance;
	
	public string previoustime;	
	private string currentday;

	void Awake()
	{
		instance = this;
		// This runs only on the very first launch. It marks today as already handled, so the
		// streak update in DailyBonusCheckStatus is skipped for the rest of that date.
		if(PlayerPrefs.GetInt("onetimecall") == 0)
		{
			previoustime = DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day;
			PlayerPrefs.SetString("previousTime==",previoustime);
			PlayerPrefs.SetInt("onetimecall",1);
		}
	}

	public bool DailyBonusCheckStatus()
	{
		bool DailyBonus = false;
		string[] SplitTime;
		int currentSec;
		int StoredTOTSEc;
		
		currentday = DateTime.Now.Year +"_"+ DateTime.Now.Month +"_"+ DateTime.Now.Day;
		
		// No claim has been recorded yet, so the bonus is available and the streak count is left
		// untouched.
		if(PlayerPrefs.GetString("StoredDateTime")==string.Empty)
		{
			DailyBonus = true;
		}
		else 
		{
			
			SplitTime = PlayerPrefs.GetString("StoredDateTime").Split('_');
			
			if(DateTime.Now.Year != Int32.Parse(SplitTime[0]) || DateTime.Now.Month != Int32.Parse(SplitTime[1]) || DateTime.Now.Day != Int32.Parse(SplitTime[2]))
			{ 
				StoredTOTSEc = (Int32.Parse(SplitTime[3])*60*60) + (Int32.Parse(SplitTime[4])*60) + (Int32.Parse(SplitTime[5]));
				
				currentSec = (DateTime.Now.Hour*60*60) + (DateTime.Now.Minute*60) + DateTime.Now.Second;
				
				// On the next date the clock time must also be past the last claim's: claimed at
				// 22:00:00 (79200 s), now 21:00:00 the next day (75600 s): no bonus. Later dates give it.
				if(currentSec - StoredTOTSEc > 0 || DateTime.Now.Date > new DateTime(Int32.Parse(SplitTime[0]), Int32.Parse(SplitTime[1]), Int32.Parse(SplitTime[2])).AddDays(1))
				{
					DailyBonus = true;
				}
				else
				{
					DailyBonus = false;
				}
			} 
			else  
			{
				DailyBonus = false;	
			}
			
			// Setting "previousTime==" to today at the end limits this update to once per date.
			// Whole days since the last claim decide the result: Monday 22:00 to Tuesday 23:00 is
			// 1 day 1 hour, so Days = 1 and the count grows by one. Any other whole-day value
			// resets it to 0.
			if(DailyBonus  == true && (PlayerPrefs.GetString("previousTime==")) != currentday)
			{
				int DailyBonusDay = PlayerPrefs.GetInt("DailyBonusDayCount");
				DateTime lastDate =  DateTime.Parse(PlayerPrefs.GetString("StoredDateTime1"));
				print("a1"+lastDate);
				DateTime newDate = System.DateTime.Now;
				print("b1"+newDate);
				System.TimeSpan diffResult =  (newDate - lastDate);
				print(diffResult);
				print("numDaysDiff" + diffResult.Days);
				
				int numDaysDiff = diffResult.Days;
				
				
				
				if(numDaysDiff >= 1 && numDaysDiff < 2)
				{
					
					DailyBonusDay++;
					
					// The count stops at 4. After that, each qualifying check stores a new
					// Day5Bonus value from 0 to 4, because the upper bound of the int Range is
					// exclusive.
					if(DailyBonusDay >= 4)
					{
						int i = UnityEngine.Random.Range(0,5);
						PlayerPrefs.SetInt("Day5Bonus",i);
						DailyBonusDay = 4;
					}
					
					PlayerPrefs.SetInt("DailyBonusDayCount",DailyBonusDay);
				}
				else
				{
					DailyBonusDay = 0;
					PlayerPrefs.SetInt("DailyBonusDayCount",DailyBonusDay);
				}
				
				
				
				PlayerPrefs.SetString("previousTime==",currentday);
			}
		}
		return DailyBonus;
		
	}
	
	public void DailyBonusDayButtonClickEvent()
	{
		// The components are unpadded and joined with "_" so DailyBonusCheckStatus can split them
		// into six integers. The second key stores the same moment as current-culture text for
		// DateTime.Parse.
		string timeStamp = DateTime.Now.Year +"_"+ DateTime.Now.Month +"_"+ DateTime.Now.Day+"_"+DateTime.Now.Hour+ "_"+DateTime.Now.Minute+"_"+DateTime.Now.Second;
		string dateTimeText = Convert.ToString(DateTime.Now);
		if(PlayerPrefs.GetString("StoredDateTime")==string.Empty)
		{
			PlayerPrefs.SetString("StoredDateTime",timeStamp); 
			PlayerPrefs.SetString("StoredDateTime1",dateTimeText); 
		}
		else 
		{
			PlayerPrefs.SetString("StoredDateTime",timeStamp);
			PlayerPrefs.SetString("StoredDateTime1",dateTimeText);
		}
		
	}
	
}
