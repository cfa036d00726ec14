// Stand-in for the phone platform (the host app behind ExternalInterfaceHandler): not rebuilt, see below.
using System;
using UnityEngine;

/// <summary>
/// Stand-in for the phone platform behind ExternalInterfaceHandler: the ad network (banners,
/// full-screen ads), the app store (in-app purchases), the leaderboard (send/show score), the
/// rating dialog, the live tile and quitting the app. Nothing is shown or bought: each request is
/// printed to standard output as "[platform] TYPE DATA" and answered. Purchases are answered with
/// PurchaseAnswer, "false" (unpaid) unless a test sets it; ApplicationQuit quits the application;
/// everything else answers "true".
/// </summary>
public static class PhonePlatform {

	public static string PurchaseAnswer = "false";

	public static void Attach()
	{
		ExternalInterfaceHandler.RequestHandler = Answer;
	}

	static string Answer(eEXTERNAL_REQ_TYPE type, string data)
	{
		Console.WriteLine(("[platform] " + type + " " + data).TrimEnd());
		switch(type)
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			return PurchaseAnswer;
		case eEXTERNAL_REQ_TYPE.ApplicationQuit:
			Application.Quit();
			return "true";
		}
		return "true";
	}
}
