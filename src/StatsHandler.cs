using UnityEngine;
using System.Text.Json.Nodes;

namespace FBKit
{
	//Finished bet games, kept in PlayerPrefs under "Stats" as a JSON array, newest last
	
	public static class StatsHandler
	{
		public static JsonArray getStats()
		{
			string lSaved = PlayerPrefs.GetString("Stats");
			if(string.IsNullOrEmpty(lSaved))
			{
				return new JsonArray();
			}
			return JsonNode.Parse(lSaved).AsArray();
		}
		
		public static void enterStats(string json)
		{
			JsonArray lStats = getStats();
			lStats.Add(JsonNode.Parse(json));
			PlayerPrefs.SetString("Stats", lStats.ToJsonString());
		}
		
		public static void saveStats()
		{
			PlayerPrefs.Save();
		}
	}
}
