// Stand-in for Unity's device services: Application, Screen, Input, PlayerPrefs, Debug and
// Resources. The player sets the screen, the input and the data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Menu }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		static NetworkReachability? reachability;

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// Raised by Quit: the player ends.
		/// </summary>
		public static event Action quitting;

		/// <summary>
		/// Fixed to false, unlike Unity, which gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		public static string persistentDataPath { get; set; }

		/// <summary>
		/// Read from the machine's network state unless the player sets it.
		/// </summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				if (reachability.HasValue) return reachability.Value;
				return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			set { reachability = value; }
		}

		/// <summary>
		/// The language of the process's UI culture; Unknown when none fits.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				// Taken from the process's UI culture; Unity reads the device's language setting
				// instead.
				var culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && culture.Parent != CultureInfo.InvariantCulture && !culture.Equals(CultureInfo.InvariantCulture))
					culture = culture.Parent;
				SystemLanguage language;
				return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static void Quit()
		{
			if (quitting != null) quitting();
		}

		internal static void Log(string message, LogType type)
		{
			Console.Error.WriteLine(message);
			if (logMessageReceived != null) logMessageReceived(message, string.Empty, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(message == null ? "Null" : message.ToString(), LogType.Log);
		}

		public static void LogException(Exception exception)
		{
			Application.Log(exception.ToString(), LogType.Exception);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Settable here; in Unity, Screen.width and height are read-only.
		/// </summary>
		public static int width { get; set; }
		public static int height { get; set; }
	}

	/// <summary>
	/// The player presses and releases; a press or key lasts for one frame.
	/// </summary>
	public static class Input
	{
		static bool mouseDown;
		static bool mouseUp;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }

		/// <summary>
		/// Only button 0 registers here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static void PressMouse(Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		public static void ReleaseMouse(Vector3 position)
		{
			mousePosition = position;
			mouseUp = true;
		}

		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keys.Clear();
		}
	}

	/// <summary>
	/// Kept in a file in persistentDataPath, written at each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static void Load()
		{
			if (loadedFrom == Application.persistentDataPath) return;
			loadedFrom = Application.persistentDataPath;
			values = new Dictionary<string, int>();
			if (!File.Exists(FilePath)) return;
			foreach (var line in File.ReadAllLines(FilePath))
			{
				var parts = line.Split('\t');
				values[parts[0]] = int.Parse(parts[1], CultureInfo.InvariantCulture);
			}
		}

		public static int GetInt(string key)
		{
			Load();
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Load();
			values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value.ToString(CultureInfo.InvariantCulture));
			// The file is rewritten at every SetInt; Unity writes PlayerPrefs to storage on Save
			// or on quitting.
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>
	/// Returns the assets that the player registers under their paths.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Add(string path, Object asset)
		{
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}
}
