// Stand-in for the Unity engine's services: Application, Time, Input, Screen, PlayerPrefs, Random, Debug, WWW, the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return Engine.levelName; } }
		public static int targetFrameRate = -1;
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static string persistentDataPath
		{
			get
			{
				string path = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA") ?? "unity-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// Fixed at one sixtieth of a second, where Unity gives the measured length of the last
		/// frame.
		/// </summary>
		public static readonly float deltaTime = 1f / 60f;
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) { return Engine.keysDown.Contains(name); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// Starts at a fixed 480 by 854, where Unity reports the real screen size.
		/// </summary>
		public static int width = 480, height = 854, sleepTimeout;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "standin-" + Environment.MachineName; } }
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing, where Unity frees assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> all
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				return values;
			}
		}
		static void Set(string key, string value) { all[key] = value; File.WriteAllText(file, JsonSerializer.Serialize(values)); }
		public static string GetString(string key, string defaultValue = "") { string v; return all.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { string v; return all.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// Requests run to the end when made, so the WWW is done when the coroutine first yields it.
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text = "";
		public string error;
		public bool isDone = true;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			string host = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
			if (!string.IsNullOrEmpty(host)) url = "http://" + host + new Uri(url).PathAndQuery;
			try
			{
				HttpResponseMessage r = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				text = r.Content.ReadAsStringAsync().Result;
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { error = (e.InnerException ?? e).Message; }
		}
		public void Dispose() { }
	}

	// The device's Java plug-in is not here: calls are logged.
	public sealed class AndroidJavaClass : IDisposable
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
		public void Dispose() { }
	}
}
