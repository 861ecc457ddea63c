/*
 * Drives the game from text. The constructor fixes a 1080 by 1920 screen, builds GameScene, loads
 * its roots into PlayerLoop and prints a first report. Run parses one command line and turns it
 * into a tap on a named button of the open screen, a swipe, a key, typed text or a wait. It
 * advances PlayerLoop through Step, then prints Show's report. Application.quitting sets quit,
 * which ends waits early.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads the scene, feeds taps, swipes, keys and text, runs the
/// frames that they take and writes what the screen shows.
/// </summary>
public class Player
{
	public const string Commands = "commands: tap NAME, swipe DY, key Escape|Menu, type TEXT, wait SECONDS";
	public readonly GameScene scene;
	public bool quit;
	readonly TextWriter output;

	public Player(TextWriter output)
	{
		this.output = output;
		// Set before the scene is built; Swipe starts at the centre, (540, 960).
		UnityEngine.Screen.width = 1080;
		UnityEngine.Screen.height = 1920;
		Application.quitting += () => quit = true;
		scene = new GameScene();
		PlayerLoop.Load(scene.roots.ToArray());
		Print();
	}

	public GameObject OpenScreen
	{
		// The first active screen in the order of the InterfaceController's list.
		get { return scene.interfaces.interfaces.Find(screen => screen.activeSelf); }
	}

	public void Run(string line)
	{
		// Splits at the first space only, so in type Good night the argument stays Good night.
		var words = line.Trim().Split(new[] { ' ' }, 2);
		var argument = words.Length > 1 ? words[1] : string.Empty;
		float number;
		// Invariant culture, so wait 0.5 reads as half a second whatever the user's culture is.
		var isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		KeyCode key;
		if (words[0] == "tap") Tap(argument);
		else if (words[0] == "swipe" && isNumber) Swipe(number);
		else if (words[0] == "key" && Enum.TryParse(argument, out key)) Press(key);
		else if (words[0] == "type") Type(argument);
		else if (words[0] == "wait" && isNumber) Wait(number);
		else
		{
			// An unknown command, or a swipe or wait without a number, prints the usage and runs
			// no frame.
			output.WriteLine(Commands);
			return;
		}
		Print();
	}

	void Tap(string name)
	{
		var button = Find<Button>(OpenScreen.transform, name);
		if (button == null)
		{
			var names = new StringBuilder();
			// Lists only buttons that are active in the hierarchy, the only ones Find could have
			// matched.
			foreach (var found in OpenScreen.GetComponentsInChildren<Button>())
				if (found.gameObject.activeInHierarchy) names.Append(" " + found.name);
			output.WriteLine("no button " + name + " on " + OpenScreen.name + "; its buttons:" + names);
			return;
		}
		try
		{
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
		Step();
	}

	void Swipe(float deltaY)
	{
		var start = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0f);
		// A press or release lasts one frame, so each takes a frame of its own. The swipe ends
		// deltaY pixels above or below the start.
		Input.PressMouse(start);
		Step();
		Input.ReleaseMouse(start + new Vector3(0f, deltaY, 0f));
		Step();
	}

	void Press(KeyCode key)
	{
		Input.PressKey(key);
		Step();
	}

	void Type(string text)
	{
		var field = OpenScreen.GetComponentsInChildren<InputField>();
		if (field.Length == 0) output.WriteLine("no text field on " + OpenScreen.name);
		else field[0].text = text;
		Step();
	}

	public void Wait(float seconds)
	{
		// The frame count is rounded and rechecked every frame. With a deltaTime of 0.02, wait 1
		// runs 50 frames, and a quit stops it early.
		for (var frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !quit; frame++) Step();
	}

	/// <summary>
	/// One frame; then, as the obstacles' animations would, an obstacle in state 0 stops blocking.
	/// </summary>
	void Step()
	{
		PlayerLoop.Frame();
		foreach (var go in PlayerLoop.objects)
		{
			var obstacle = go.GetComponent<ObstacleObj>();
			// The collider is on only while the animator's state is not 0.
			if (obstacle != null) go.GetComponent<Collider>().enabled = obstacle.animator.GetInteger("state") != 0;
		}
	}

	static T Find<T>(Transform parent, string name) where T : Component
	{
		foreach (var found in parent.GetComponentsInChildren<T>())
			if (found.name == name && found.gameObject.activeInHierarchy) return found;
		return null;
	}

	public void Print()
	{
		output.Write(Show());
	}

	/// <summary>
	/// The open screen's visible texts, icons and buttons, the notification, the sheep and the world.
	/// </summary>
	public string Show()
	{
		var text = new StringBuilder();
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2} s] {1}", Time.time, OpenScreen.name));
		Describe(OpenScreen.transform, text);
		var anim = scene.notification.anim;
		// Shown while the notification's last trigger is anything but Close.
		if (anim.triggers.Count > 0 && anim.triggers[anim.triggers.Count - 1] != "Close") text.AppendLine("note: " + scene.notification.text.text);
		foreach (var go in PlayerLoop.objects)
		{
			var sheep = go.GetComponent<Sheep>();
			if (sheep != null) text.AppendLine(string.Format(CultureInfo.InvariantCulture, "sheep {0:F2} {1:F2} {2}", go.transform.position.x, go.transform.position.y, sheep.isAlive ? "awake" : "asleep"));
		}
		var herd = scene.herd.sleepySheeps.FindAll(sleepy => sleepy.activeSelf).Count;
		if (herd > 0) text.AppendLine("sleepy herd: " + herd);
		var music = scene.audio.music;
		text.AppendLine("music " + (music.clip == null ? "none" : music.clip.name) + (music.mute ? " (muted)" : string.Empty) + "; camera " + scene.cameraTransform.position);
		foreach (var go in PlayerLoop.objects)
		{
			var environment = go.GetComponent<Environment>();
			if (environment != null) text.AppendLine("light: ambient " + RenderSettings.ambientLight + ", sun " + environment.DirectLight.color
				+ (environment.Mond.activeSelf ? ", moon" : string.Empty) + (environment.Sterne.activeSelf ? ", stars" : string.Empty));
		}
		return text.ToString();
	}

	static void Describe(Transform parent, StringBuilder text)
	{
		for (var i = 0; i < parent.childCount; i++)
		{
			var go = parent.GetChild(i).gameObject;
			if (!go.activeSelf) continue;
			var label = go.GetComponentsInChildren<Text>();
			var image = go.GetComponent<Image>();
			var button = go.GetComponent<Button>() != null;
			// A button shows its first Text, else its sprite name. Its children are not walked, so
			// its label is not printed twice; inactive objects are skipped along with everything
			// under them.
			if (button) text.AppendLine("  " + go.name + " [" + (label.Length > 0 ? label[0].text : image.sprite.name) + "]");
			else if (go.GetComponent<Text>() != null && label[0].text.Length > 0) text.AppendLine("  " + go.name + ": " + label[0].text);
			else if (image != null) text.AppendLine("  " + go.name + " [" + image.sprite.name + "]");
			if (!button) Describe(go.transform, text);
		}
	}
}
