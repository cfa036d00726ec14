/// <summary>
/// Requests the game sends to the host app (ads, store, leaderboard, rating, live tile, quit).
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	InAppConsumable,
	InAppNonConsumable,
	Send_Score,
	Show_Score,
	RateApplication,
	sendLiveTileNotify,
	ApplicationQuit
}
