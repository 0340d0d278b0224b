// Stand-in for the bridge to the phone's services (banner and full-screen ads, leaderboard,
// achievements, rating prompt, quit). Nothing is shown or sent: each request is recorded and
// printed with its id; ApplicationQuit quits the application.
using System;
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Send_Score,
	Send_Achievement,
	Show_Score,
	Show_Achievement,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	RateApplication,
	ApplicationQuit,
	InAppNonConsumable
}

public class ExternalInterfaceHandler
{
	public static readonly ExternalInterfaceHandler Instance = new ExternalInterfaceHandler();

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string id = "", GameObject caller = null)
	{
		string request = string.IsNullOrEmpty(id) ? type.ToString() : type + " " + id;
		StandIn.Engine.Requests.Add(request);
		Console.WriteLine("[platform] " + request);
		if (type == eEXTERNAL_REQ_TYPE.ApplicationQuit)
			Application.Quit();
	}
}
