/*
 * Fills a ten-row local leaderboard from preferences at startup: names from User0 to User9, scores
 * from User0score to User9score, and rank numbers 1 to 10. DisplayText needs at least 30 entries,
 * laid out as indices 0–9 for names, 10–19 for scores and 20–29 for ranks.
 */
using UnityEngine;

public class LocalScoreGUITextManager : MonoBehaviour {
    public GUIText[] DisplayText;

    void Start()
    {
        DisplayText[0].text= PlayerPrefs.GetString("User" + 0);
        DisplayText[1].text = PlayerPrefs.GetString("User" + 1);
        DisplayText[2].text = PlayerPrefs.GetString("User" + 2);
        DisplayText[3].text = PlayerPrefs.GetString("User" + 3);
        DisplayText[4].text = PlayerPrefs.GetString("User" + 4);
        DisplayText[5].text = PlayerPrefs.GetString("User" + 5);
        DisplayText[6].text = PlayerPrefs.GetString("User" + 6);
        DisplayText[7].text = PlayerPrefs.GetString("User" + 7);
        DisplayText[8].text = PlayerPrefs.GetString("User" + 8);
        DisplayText[9].text = PlayerPrefs.GetString("User" + 9);

        for (int i = 0; i < 10; i++)
        {
            // A score of 0, which is also what a missing key returns, blanks that row's score and
            // rank with a space but leaves the name. A row with i = 3 and score 450 shows 450 with
            // rank 4.
            if (PlayerPrefs.GetInt("User"+i+"score") == 0)
            {
                DisplayText[10 + i].text = " ";
                DisplayText[20 + i].text = " ";
            }
            else
            {
                DisplayText[10 + i].text = PlayerPrefs.GetInt("User" + i + "score").ToString();
                DisplayText[20+i].text = (i+1).ToString();
            }
            
        }
    }

}
