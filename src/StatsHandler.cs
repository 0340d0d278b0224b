using UnityEngine;
using System.Text.Json.Nodes;

namespace FBKit
{
	//Finished bet games, kept in PlayerPrefs under "Stats" as a JSON array, newest last
	
	public static class StatsHandler
	{
		static JsonArray mStats;
		
		public static JsonArray getStats()
		{
			if(mStats == null)
			{
				string lSaved = PlayerPrefs.GetString("Stats");
				if(string.IsNullOrEmpty(lSaved))
				{
					mStats = new JsonArray();
				}
				else
				{
					mStats = JsonNode.Parse(lSaved).AsArray();
				}
			}
			return mStats;
		}
		
		public static void enterStats(string json)
		{
			getStats().Add(JsonNode.Parse(json));
		}
		
		public static void saveStats()
		{
			PlayerPrefs.SetString("Stats", getStats().ToJsonString());
		}
	}
}
