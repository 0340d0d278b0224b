// Stand-ins for Unity's Time, Screen, Application, Debug, Input and PlayerPrefs. Time runs in fixed
// simulated frames; input is what the host sets for one frame; PlayerPrefs live in a file whose
// path the host names, so chips, power-ups and scores last between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return StandIn.Engine.FrameTime; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The fullscreen argument is ignored and the new size takes effect at once. Unity
			// applies a resolution change only when the current frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// This always reports a local network, whatever the machine's real connection, unlike
		/// Unity, which reports the device's current reachability.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void Quit()
		{
			StandIn.Engine.HasQuit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine("[log] " + message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static bool sDown;
		internal static KeyCode sKey;

		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && sDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && key == sKey;
		}
	}

	public static class PlayerPrefs
	{
		static string sPath;
		static Dictionary<string, JsonElement> sValues = new Dictionary<string, JsonElement>();

		internal static void Load(string path)
		{
			sPath = path;
			sValues = File.Exists(path)
				? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
				: new Dictionary<string, JsonElement>();
		}

		public static int GetInt(string key)
		{
			JsonElement value;
			return sValues.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : 0;
		}

		public static string GetString(string key)
		{
			JsonElement value;
			return sValues.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.String ? value.GetString() : "";
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		/// <summary>Every change is written at once; Save writes again.</summary>
		public static void Save()
		{
			if (sPath != null)
				File.WriteAllText(sPath, JsonSerializer.Serialize(sValues, new JsonSerializerOptions { WriteIndented = true }));
		}

		static void Set(string key, object value)
		{
			sValues[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}
	}
}
