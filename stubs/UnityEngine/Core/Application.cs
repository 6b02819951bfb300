// Stand-in for Unity's Application, Time, Debug, PlayerPrefs and Random (Unity is not on this machine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public enum SystemLanguage { ChineseSimplified = 40, ChineseTraditional = 41, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

		static string Root
		{
			get
			{
				// Every data folder sits under this root, taken from UNITY_STANDIN_ROOT or a temp
				// folder, unlike Unity's fixed per-platform locations.
				string r = Environment.GetEnvironmentVariable("UNITY_STANDIN_ROOT");
				if (string.IsNullOrEmpty(r)) r = Path.Combine(Path.GetTempPath(), "unity-standin");
				return r;
			}
		}
		static string Dir(string sub) { string d = Path.Combine(Root, sub); Directory.CreateDirectory(d); return d; }

		public static string persistentDataPath => Dir("persistent");
		public static string temporaryCachePath => Dir("cache");
		// The build's read-only StreamingAssets (src/StreamingAssets, copied beside the assembly like Resources).
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string dataPath => Dir("Data");
		/// <summary>
		/// Fixed at WindowsEditor whatever the host is, unlike Unity, which reports the platform it
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.WindowsEditor;
		public static bool isPlaying => true;
		public static string identifier { get; set; } = "com.standin.game";
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage
		{
			get
			{
				// Only Korean, Japanese and Chinese are told apart, and any Chinese gives
				// ChineseSimplified; Unity reports many more languages and Unknown.
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "zh": return SystemLanguage.ChineseSimplified;
					default: return SystemLanguage.English;
				}
			}
		}
		/// <summary>
		/// Only logs the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("[Application.OpenURL] " + url);
		public static bool QuitRequested { get; private set; }
		/// <summary>
		/// Only sets QuitRequested and logs, where a Unity player closes.
		/// </summary>
		public static void Quit() { QuitRequested = true; Debug.Log("[Application.Quit]"); }
	}

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; private set; }
		public static float realtimeSinceStartup => (float)_clock.Elapsed.TotalSeconds;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public static class Debug
	{
		static void Write(LogType type, string msg, string trace)
		{
			(type == LogType.Log ? Console.Out : Console.Error).WriteLine((type == LogType.Log ? "" : type + ": ") + msg);
			Application.RaiseLog(msg, trace ?? "", type);
		}
		public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null", null);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		public static void LogWarning(object message) => Write(LogType.Warning, message?.ToString() ?? "Null", null);
		public static void LogError(object message) => Write(LogType.Error, message?.ToString() ?? "Null", null);
		public static void LogError(object message, Object context) => LogError(message);
		public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, exception.StackTrace);
		public static void LogException(Exception exception, Object context) => LogException(exception);
		/// <summary>
		/// Draws nothing, where Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> _values;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (_values != null) return _values;
				// Prefs live in a JSON file under persistentDataPath and reach disk only through
				// Save, where Unity uses the platform's own store and also saves on quit.
				try { _values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : null; }
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: " + e.Message); }
				return _values ??= new Dictionary<string, JsonElement>();
			}
		}
		static void Put(string key, object v) { lock (Values) Values[key] = JsonSerializer.SerializeToElement(v); }
		static bool TryGet(string key, JsonValueKind kind, out JsonElement e) { lock (Values) return Values.TryGetValue(key, out e) && e.ValueKind == kind; }

		public static void SetInt(string key, int value) => Put(key, value);
		public static void SetString(string key, string value) => Put(key, value ?? "");
		public static int GetInt(string key, int defaultValue) => TryGet(key, JsonValueKind.Number, out JsonElement e) && e.TryGetInt32(out int v) ? v : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => TryGet(key, JsonValueKind.String, out JsonElement e) ? e.GetString() : defaultValue;
		public static bool HasKey(string key) { lock (Values) return Values.ContainsKey(key); }
		public static void DeleteAll() { lock (Values) Values.Clear(); }
		public static void Save() { lock (Values) File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	public static class Random
	{
		static System.Random _rng = new System.Random();
		public static float value => (float)_rng.NextDouble();
		public static float Range(float min, float max) => min + (float)_rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => max <= min ? min : _rng.Next(min, max);
	}
}
