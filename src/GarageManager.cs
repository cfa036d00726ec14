/*
 * Shows the upgrade level of the coin-puller and double-score items in the garage by filling
 * progress pips. Start publishes the instance through the static field and runs both status
 * methods, which are public and can be called again. Each one returns early if its first pip
 * object is not found, then reads its level from preferences. It sets pips 1 up to that level to
 * filledTexture and sets the upgrade button to the entry for that level in
 * GamePlayHandler.PurchaseStatus.
 */
using UnityEngine;

public class GarageManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static GarageManager instance;
    public Texture filledTexture;

	void Start () {
        instance = this;
        init();
	}

    private void init()
    {
        CoinPullerBuyStatus();
        DoubbleScoreBuyStatus();
    }

    public void CoinPullerBuyStatus()
    {
        // Returns before any lookup when the first pip is not present in the scene, which keeps
        // the Find calls below from returning null.
        if (GameObject.Find("CoinPullerBI_1") == null) { return; }

       // PlayerPrefs.GetInt returns 0 for a missing key, so an item that was never upgraded shows
       // as level 0.
       int CoinPullerUpgradeState=PlayerPrefs.GetInt("CoinPullerUpgradeState");

       // Level N fills pips 1 through N and shows PurchaseStatus[N]; level 2, for example, fills
       // CoinPullerBI_1 and CoinPullerBI_2 and shows PurchaseStatus[2]. A level outside 0 to 4
       // matches no branch and leaves every texture unchanged.
       if (CoinPullerUpgradeState == 0)
       {
           // Level 0 fills no pips; reaching level 4 requires PurchaseStatus to hold at least five
           // entries.
           GameObject.Find("UpgradeCoinpullerTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[0];
       }
       else if (CoinPullerUpgradeState == 1)
       {
           GameObject.Find("CoinPullerBI_1").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("UpgradeCoinpullerTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[1];
       }
       else if (CoinPullerUpgradeState==2)
       {
           GameObject.Find("CoinPullerBI_1").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("CoinPullerBI_2").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("UpgradeCoinpullerTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[2];
       }
       else if (CoinPullerUpgradeState==3)
       {
           GameObject.Find("CoinPullerBI_1").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("CoinPullerBI_2").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("CoinPullerBI_3").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("UpgradeCoinpullerTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[3];
       }
       else if (CoinPullerUpgradeState==4)
       {
           GameObject.Find("CoinPullerBI_1").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("CoinPullerBI_2").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("CoinPullerBI_3").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("CoinPullerBI_4").GetComponent<GUITexture>().texture = filledTexture;
           GameObject.Find("UpgradeCoinpullerTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[4];
       }

    }

    public void DoubbleScoreBuyStatus()
    {

        // Same layout as the coin puller, keyed by DoubbleUpgradeState and the DoubbleScoreBI_1 to
        // DoubbleScoreBI_4 pips.
        if (GameObject.Find("DoubbleScoreBI_1") == null) { return; }

        // A missing key reads as 0, which shows the item as not upgraded.
        int DoubbleUpgradeState = PlayerPrefs.GetInt("DoubbleUpgradeState");

        if (DoubbleUpgradeState == 0)
        {
            GameObject.Find("UpgradeDoubbleScoreTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[0];
        }
        else if (DoubbleUpgradeState == 1)
        {
            GameObject.Find("DoubbleScoreBI_1").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[1];
        }
        else if (DoubbleUpgradeState == 2)
        {
            GameObject.Find("DoubbleScoreBI_1").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_2").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[2];
        }
        else if (DoubbleUpgradeState == 3)
        {
            GameObject.Find("DoubbleScoreBI_1").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_2").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_3").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[3];
        }
        else if (DoubbleUpgradeState == 4)
        {
            // Level 4 is the highest level handled: all four pips are filled and PurchaseStatus[4]
            // is shown.
            GameObject.Find("DoubbleScoreBI_1").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_2").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_3").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("DoubbleScoreBI_4").GetComponent<GUITexture>().texture = filledTexture;
            GameObject.Find("UpgradeDoubbleScoreTexture").GetComponent<GUITexture>().texture = GamePlayHandler.instance.PurchaseStatus[4];
        }

    }
}
