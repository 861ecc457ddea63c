using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the player's scene as a fresh process would: a new data folder unless one is given, the
/// given UI culture, Localization not yet built, no static event handlers left. Keeps what Debug.Log writes.
/// </summary>
public class Game
{
	static Game current;
	public readonly Player player;
	public readonly string folder;
	public readonly List<string> logs = new List<string>();

	static Game()
	{
		Application.logMessageReceived += (message, stackTrace, type) => current.logs.Add(type == LogType.Exception ? "EXCEPTION " + message : message);
	}

	public Game(string culture = "en-US", string folder = null)
	{
		current = this;
		this.folder = folder ?? Directory.CreateTempSubdirectory().FullName;
		Application.persistentDataPath = this.folder;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		typeof(Localization).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		foreach (var type in typeof(Main).Assembly.GetTypes())
			foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static))
				if (typeof(System.Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
		UnityEngine.Random.InitState(1);
		player = new Player(TextWriter.Null);
	}

	public GameScene scene { get { return player.scene; } }

	/// <summary>
	/// Runs the commands and returns the screen; no script may have thrown.
	/// </summary>
	public string Do(params string[] commands)
	{
		foreach (var command in commands) player.Run(command);
		Assert.DoesNotContain(logs, line => line.StartsWith("EXCEPTION"));
		return player.Show();
	}

	public static List<Sheep> Sheep()
	{
		var found = new List<Sheep>();
		foreach (var go in PlayerLoop.objects)
			if (go.GetComponent<Sheep>() != null) found.Add(go.GetComponent<Sheep>());
		return found;
	}

	public static T Find<T>() where T : Component
	{
		foreach (var go in PlayerLoop.objects)
			if (go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}
}
