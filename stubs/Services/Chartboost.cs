// Stand-in for the Chartboost ad SDK: no ad is shown; the interstitial request is recorded and
// printed.
using System;

namespace Chartboost
{
	public static class CBBinding
	{
		public static void showInterstitial(string location)
		{
			string request = "Chartboost interstitial " + location;
			StandIn.Engine.Requests.Add(request);
			Console.WriteLine("[platform] " + request);
		}
	}
}
