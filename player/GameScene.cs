/*
 * Builds, entirely in code, the object tree that the game scripts expect. Top-level objects made
 * through Root are collected in roots, which Player hands to PlayerLoop.Load; prefabs and children
 * are made through Obj. The constructor first creates the sheep prefab and registers the obstacle
 * and tutorial prefabs with Resources. It then adds each script and fills the fields that the
 * scripts read, and last builds the five canvas screens. Art and sound assets are empty objects
 * that carry only a name, so the text output can show which sprite or clip is in use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scene as the editor would hold it, built in code: the objects, their scripts and the
/// inspector values that the scripts read. Art and sound are blank placeholders with names.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Only objects made through Root land here; prefabs and the children made with Obj are left
	/// out.
	/// </summary>
	public readonly List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// Public handles that Player reads when it reports the open screen, the notification, the
	/// herd, the music and the camera.
	/// </summary>
	public GameController game;
	public InterfaceController interfaces;
	public AudioManager audio;
	public Notification notification;
	public BackgroundSheeps herd;
	public Transform cameraTransform;
	public Material clouds;
	/// <summary>
	/// Parent of every screen made through Screen, so it must be assigned before the screen
	/// builders run, as the constructor's last three lines do.
	/// </summary>
	GameObject canvas;

	public GameScene()
	{
		// The sheep prefab is made first because both the spawner and the tutorial prefab take it
		// as their prefab.
		var sheep = SheepPrefab();
		// Registered before any script exists, so a Resources.Load of these paths finds them,
		// while an unregistered path gives null. The rock's box is 1 wide and 1.5 high; the
		// fence's is 2 wide and 0.5 high.
		Resources.Add("Prefabs/Rock", ObstaclePrefab("Rock", 1f, 1.5f));
		Resources.Add("Prefabs/Fence", ObstaclePrefab("Fence", 2f, 0.5f));
		Resources.Add("Prefabs/TutorialObj", TutorialPrefab(sheep));

		var main = Root("Main").AddComponent<Main>();
		// Spawn point at x -8, y 0.5. With the sheep's sphere radius of 0.5, a sheep there rests
		// on the stage floor, whose top is at y 0.
		game = Root("SheepSpawn", -8f, 0.5f).AddComponent<GameController>();
		game.sheepPrefab = sheep;
		game.firstAnim = Root("FirstContact").AddComponent<Animator>();
		game.blocks = new[] { "Rock:1:0", "Rock:1:-3,Rock:1:3", "Rock:1:0,Fence:1:5/2" };
		main.game = game;
		Root("Stage").AddComponent<Stage>().stagePrefab = StagePrefab();

		// Starts at (0, 9, -22), the same position as the stage's GameOverCamPos.
		var camera = Root("Camera", 0f, 9f, -22f);
		cameraTransform = camera.transform;
		var cameraMovement = Root("CameraMovement").AddComponent<CameraMovement>();
		cameraMovement.cam = camera.AddComponent<Camera>();
		cameraMovement.camTrans = camera.transform;

		Audio();
		Root("Input").AddComponent<InputController>();
		var note = Root("Notification");
		notification = note.AddComponent<Notification>();
		notification.text = note.AddComponent<Text>();
		notification.anim = note.AddComponent<Animator>();
		var ads = Root("Ads");
		ads.AddComponent<AdMobPlugin>();
		ads.AddComponent<Ads>();
		Root("UnityAds").AddComponent<UnityAdsObj>();
		var google = Root("Google").AddComponent<Google>();
		google.loginBtn = Obj("Login", google.gameObject);
		google.logoutBtn = Obj("Logout", google.gameObject);
		Root("Share").AddComponent<Share>();
		herd = Root("BackgroundSheeps").AddComponent<BackgroundSheeps>();
		herd.sleepySheeps = new List<GameObject>();
		// Twelve sleeping sheep at x 1 to 12 and z 6, all hidden at first; Player reports how many
		// are active.
		for (var i = 1; i <= 12; i++)
		{
			var sleepy = Obj("SleepySheep" + i, herd.gameObject, i, 0f, 6f);
			sleepy.SetActive(false);
			herd.sleepySheeps.Add(sleepy);
		}
		var cloudLayer = Root("Clouds").AddComponent<cloudScroller>();
		// The chained assignment gives one Material both to the scroller and to the clouds field.
		cloudLayer.clouds = clouds = new Material { name = "Clouds" };
		cloudLayer.speed = 0.0005f;

		canvas = Root("Canvas");
		interfaces = canvas.AddComponent<InterfaceController>();
		// The order matters to Player, whose OpenScreen picks the first active entry in this list.
		interfaces.interfaces = new List<GameObject> { MainMenu(), GameHUD(), GameOver(), ScreenShot(), Tutorial() };
	}

	#region Helpers
	GameObject Root(string name, float x = 0f, float y = 0f, float z = 0f)
	{
		var go = Obj(name, null, x, y, z);
		roots.Add(go);
		return go;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Set after parenting, so the position is relative to the parent; for Root objects, which
		// have no parent, it is a world position.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Asset<T>(string name) where T : Object, new()
	{
		// An empty asset that carries only its name, which the text output prints.
		return new T { name = name };
	}

	static List<AudioClip> Clips(params string[] names)
	{
		var clips = new List<AudioClip>();
		foreach (var name in names) clips.Add(Asset<AudioClip>(name));
		return clips;
	}

	static BoxCollider Box(GameObject go, float width, float height, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider>();
		// Every box is 4 deep along z; width and height are its x and y extents.
		box.size = new Vector3(width, height, 4f);
		box.isTrigger = trigger;
		return box;
	}

	GameObject Screen(string name)
	{
		return Obj(name, canvas);
	}

	static Text Label(GameObject parent, string name, string key = null)
	{
		var text = Obj(name, parent).AddComponent<Text>();
		// Only keyed labels get a TextLocalizer; unkeyed ones stay blank until a script writes
		// them.
		if (key != null) text.gameObject.AddComponent<TextLocalizer>().locaKey = key;
		return text;
	}

	static Image Picture(GameObject parent, string name, string sprite)
	{
		var image = Obj(name, parent).AddComponent<Image>();
		image.sprite = Asset<Sprite>(sprite);
		return image;
	}

	/// <summary>
	/// A button calls its action on a tap; its label is localized by key, else it shows its icon.
	/// </summary>
	static GameObject Button(GameObject parent, string name, UnityAction action, string key = null, string icon = null)
	{
		// The sprite defaults to the lowercased name, so a button named Play shows sprite play.
		// The Image is added before the Button, and Icon later reuses it.
		var button = Picture(parent, name, icon ?? name.ToLowerInvariant()).gameObject;
		var click = button.AddComponent<Button>().onClick;
		// A null action leaves the click without a listener, so the caller can add one that needs
		// the returned object, as MuteButton does.
		if (action != null) click.AddListener(action);
		// The child is named Label. Player prints a button's first Text, so a keyed button shows
		// as its text and an unkeyed one as its sprite name.
		if (key != null) Label(button, "Label", key);
		return button;
	}

	static IconSwitcher Icon(GameObject go, string idle, string shown)
	{
		var icon = go.AddComponent<IconSwitcher>();
		// Reuses the Image that Button or Picture added, as for Mute; on a bare object such as the
		// HUD's Sheep1 it adds a new one.
		icon.mainImage = go.GetComponent<Image>() ?? go.AddComponent<Image>();
		icon.idleIcon = Asset<Sprite>(idle);
		icon.eventIcon = Asset<Sprite>(shown);
		return icon;
	}

	IconSwitcher MuteButton(GameObject parent)
	{
		var mute = Button(parent, "Mute", null);
		// Added only after Button returns, because the lambda needs the mute object. audio is read
		// at tap time; Audio has set it before any screen is built.
		mute.GetComponent<Button>().onClick.AddListener(() => audio.Toggle(mute));
		return Icon(mute, "soundOn", "soundOff");
	}
	#endregion

	#region Managers
	void Audio()
	{
		var obj = Root("Audio");
		audio = obj.AddComponent<AudioManager>();
		audio.Animator = obj.AddComponent<Animator>();
		var fade = Asset<AnimationClip>("AudioFadeOver");
		// The event calls FadeInStart at 0.5 s; the Animator shares its object with the
		// AudioManager.
		fade.AddEvent(new AnimationEvent { time = 0.5f, functionName = "FadeInStart" });
		audio.Animator.clips.Add(fade);
		audio.sound = Obj("Sound", obj).AddComponent<AudioSource>();
		audio.music = Obj("Music", obj).AddComponent<AudioSource>();
		audio.menuBackground = Clips("menu1", "menu2");
		audio.gameBackground = Clips("game1", "game2", "game3");
		audio.jumps = Clips("jump1", "jump2");
		audio.sheepJump = Asset<AudioClip>("sheepJump");
		audio.sheepSave = Asset<AudioClip>("sheepSave");
		audio.sheepDie = Asset<AudioClip>("sheepDie");
		audio.eventLose = Asset<AudioClip>("eventLose");
		audio.eventError = Asset<AudioClip>("eventError");
		audio.eventLogin = Asset<AudioClip>("eventLogin");
		audio.eventContinue = Asset<AudioClip>("eventContinue");
	}
	#endregion

	#region Screens
	GameObject MainMenu()
	{
		var screen = Screen("MainMenu");
		var menu = screen.AddComponent<MainMenuScreen>();
		Button(screen, "Play", menu.Play, "Btn_Play");
		// Has no key, so the Tutorial button shows sprite tutorial instead of text.
		Button(screen, "Tutorial", menu.Tutorial);
		Button(screen, "Leaderboard", () => interfaces.OpenHighScore(), "Btn_Leaderboard");
		Button(screen, "Achievements", () => interfaces.OpenAchievments(), "Btn_Achievements");
		Button(screen, "Google", () => global::Google.Instance.ToggleGoogle());
		menu.mute = MuteButton(screen);
		Button(screen, "Exit", menu.Quit, "Btn_Exit");
		return screen;
	}

	GameObject GameHUD()
	{
		var screen = Screen("GameHUD");
		var hud = screen.AddComponent<GameScreen>();
		hud.scoreText = Label(screen, "Score");
		hud.sheepDeadIcon = new List<IconSwitcher>();
		// Five HUD sheep icons, each with idle sprite awake and event sprite asleep.
		for (var i = 1; i <= 5; i++) hud.sheepDeadIcon.Add(Icon(Obj("Sheep" + i, screen), "awake", "asleep"));
		// Pause and Resume call the same hud.Pause, with true and false.
		Button(screen, "Pause", () => hud.Pause(true));
		hud.mute = MuteButton(screen);
		hud.pauseMenu = Obj("PauseMenu", screen);
		Button(hud.pauseMenu, "Resume", () => hud.Pause(false));
		Button(hud.pauseMenu, "Restart", hud.Restart, "Btn_Replay");
		Button(hud.pauseMenu, "Menu", hud.BackToMenu, "Btn_Menu");
		// The Start button sits under Panel, so Player can tap it only while that Panel is active.
		var resume = Obj("Continue", screen).AddComponent<GameScreenContinue>();
		resume.Panel = Obj("Panel", resume.gameObject);
		Button(resume.Panel, "Start", resume.Confirm, "Btn_TapToStart");
		return screen;
	}

	GameObject GameOver()
	{
		var screen = Screen("GameOver");
		var over = screen.AddComponent<GameOverScreen>();
		over.WinLoseText = Label(screen, "Title");
		Label(screen, "YourDreams", "Screen_GameOver_YourDreams");
		over.scoreText = Label(screen, "Score");
		Label(screen, "Record", "Screen_GameOver_Record");
		over.bestScoreText = Label(screen, "Best");
		over.NewRecordBtn = Picture(screen, "NewRecord", "newRecord").gameObject;
		over.rankingText = Label(screen, "Ranking");
		over.ContinueText = Label(screen, "ContinueText");
		// Continuing takes two taps: Continue calls AdWarning, and Watch, inside the adWarning
		// object, calls Continue.
		over.ContinueBtn = Button(screen, "Continue", over.AdWarning, "Btn_Continue");
		// Replay and WinPlay both start a new game through the InterfaceController.
		over.ReplayBtn = Button(screen, "Replay", () => interfaces.StartGame(), "Btn_Replay");
		over.WinPlayBtn = Button(screen, "WinPlay", () => interfaces.StartGame(), "Btn_Play");
		Button(screen, "Menu", over.BackToMenu, "Btn_Menu");
		over.GreetingCards = Button(screen, "Greetings", over.SendGreetings, "Btn_GreetingCard");
		over.adWarning = Obj("AdWarning", screen);
		Button(over.adWarning, "Watch", over.Continue, "Btn_Continue");
		return screen;
	}

	GameObject ScreenShot()
	{
		var screen = Screen("ScreenShot");
		var card = screen.AddComponent<ScreenShotScreen>();
		card.frame = Picture(screen, "Frame", "frame1");
		card.greetingText = Label(screen, "Greeting", "Screen_GreetingCard_GoodNight");
		card.nameText = Label(screen, "Name");
		card.nameIndicatorText = Label(screen, "EnterName", "Screen_GreetingCard_EnterName").gameObject;
		Label(screen, "IWishYou", "Screen_GreetingCard_IWishYou");
		card.scoreText = Label(screen, "Score");
		card.dreamText = Label(screen, "Dreams");
		card.panel = Obj("Panel", screen);
		card.input = Obj("NameInput", card.panel).AddComponent<InputField>();
		var frames = Obj("Frames", card.panel);
		var grid = frames.AddComponent<GridRelative>();
		grid.grid = frames.AddComponent<GridLayoutGroup>();
		grid.relativeSize = new Vector2(0.1f, 0.1f);
		foreach (var name in new[] { "Frame1", "Frame2" })
		{
			// frame is declared inside the loop body, so each listener captures its own button,
			// Frame1 or Frame2.
			var frame = Button(frames, name, null).GetComponent<Button>();
			frame.onClick.AddListener(() => card.SetFrame(frame));
		}
		Button(card.panel, "Send", card.TakeScreen, "Btn_Send");
		Button(card.panel, "Back", card.BackToMenu, "Btn_Back");
		return screen;
	}

	GameObject Tutorial()
	{
		var screen = Screen("Tutorial");
		var tutorial = screen.AddComponent<TutorialScreen>();
		Label(screen, "Jump", "Screen_Tutorial_Jump");
		Label(screen, "DoubleJump", "Screen_Tutorial_DoubleJump");
		Label(screen, "PushDown", "Screen_Tutorial_PushDown");
		Button(screen, "Skip", tutorial.Skip);
		return screen;
	}
	#endregion

	#region Prefabs
	static GameObject SheepPrefab()
	{
		var sheep = Obj("Sheep");
		var script = sheep.AddComponent<Sheep>();
		script.xSpeed = 3f;
		script.maxJumps = 2;
		sheep.AddComponent<Animator>();
		sheep.AddComponent<SphereCollider>().radius = 0.5f;
		sheep.AddComponent<Rigidbody>();
		script.eye1 = Obj("Eye1", sheep, 0.3f, 0.2f);
		script.eye2 = Obj("Eye2", sheep, 0.4f, 0.2f);
		script.eyeclosed1 = Obj("EyeClosed", sheep, 0.35f, 0.2f);
		script.eye1.AddComponent<Renderer>();
		script.eye2.AddComponent<Renderer>();
		// The sheep starts with both open eyes showing and the closed eye hidden.
		script.eyeclosed1.AddComponent<Renderer>().enabled = false;
		script.zzz = Obj("Zzz", sheep, 0f, 0.8f).AddComponent<ParticleSystem>();
		foreach (var part in new[] { Obj("Body", sheep), Obj("Head", sheep, 0.4f, 0.1f) })
		{
			// Body and head get kinematic rigidbodies, so physics forces do not move them, each
			// with a capsule of radius 0.3 and height 0.8.
			part.AddComponent<Rigidbody>().isKinematic = true;
			var capsule = part.AddComponent<CapsuleCollider>();
			capsule.radius = 0.3f;
			capsule.height = 0.8f;
		}
		return sheep;
	}

	/// <summary>
	/// Stands on the floor at its stage offset; a hit kills the sheep.
	/// </summary>
	static GameObject ObstaclePrefab(string name, float width, float height)
	{
		var obstacle = Obj(name);
		obstacle.AddComponent<ObstacleObj>().animator = obstacle.AddComponent<Animator>();
		// The centre is raised by half the height so the box stands on the object's origin; a rock
		// 1.5 high spans y 0 to 1.5.
		Box(obstacle, width, height).center = new Vector3(0f, height / 2f, 0f);
		obstacle.AddComponent<KillZone>();
		return obstacle;
	}

	static GameObject StagePrefab()
	{
		var stage = Obj("StageEnvironment");
		var environment = stage.AddComponent<Environment>();
		environment.gameCamPos = Obj("GameCamPos", stage, 0f, 3f, -14f).transform;
		environment.gameOverCamPos = Obj("GameOverCamPos", stage, 0f, 9f, -22f).transform;
		// About 20 degrees around x (2 × asin 0.17), tilting the game-over view downward.
		environment.gameOverCamPos.rotation = new Quaternion(0.17f, 0f, 0f, 0.985f);
		environment.Stimmung = new[] { new Color(1f, 0.95f, 0.85f), new Color(1f, 0.6f, 0.4f), new Color(0.5f, 0.4f, 0.7f), new Color(0.2f, 0.2f, 0.45f) };
		environment.StimmungAmbient = new[] { new Color(0.6f, 0.6f, 0.6f), new Color(0.5f, 0.4f, 0.35f), new Color(0.3f, 0.25f, 0.4f), new Color(0.1f, 0.1f, 0.2f) };
		environment.Stimmungsschwankung = 5f;
		environment.Mond = Obj("Moon", stage, 6f, 12f, 10f);
		environment.Sterne = Obj("Stars", stage, 0f, 14f, 12f);
		// Moon and stars start hidden; Player lists them once they are active.
		environment.Mond.SetActive(false);
		environment.Sterne.SetActive(false);
		environment.DirectLight = Obj("Sun", stage, 0f, 20f).AddComponent<Light>();
		// The floor is centred at y -0.5 with height 1, so its top is at y 0. It is 60 wide,
		// spanning x -30 to 30.
		Box(Obj("Floor", stage, 0f, -0.5f), 60f, 1f);
		// The goal trigger is 6 high at x 8, centred on y 3, so it covers y 0 to 6. The delete
		// zone at x 12 spans y -7 to 13.
		Box(Obj("Goal", stage, 8f, 3f), 1f, 6f, true).gameObject.AddComponent<Goal>();
		Box(Obj("DeleteZone", stage, 12f, 3f), 1f, 20f, true).gameObject.AddComponent<DeleteZone>();
		return stage;
	}

	/// <summary>
	/// A sheep that flies out of view through the ceiling is deleted.
	/// </summary>
	static GameObject TutorialPrefab(GameObject sheep)
	{
		var tutorial = Obj("TutorialObj");
		var script = tutorial.AddComponent<TutorialScript>();
		script.prefab = sheep;
		// The tutorial has a floor of its own, 6 wide around x -4 (x -7 to -1), with its top at y
		// 0. The trigger ceiling at y 16 catches sheep that fly up.
		script.spawnPos = Obj("SpawnPos", tutorial, -4f, 0.5f).transform;
		Box(Obj("Floor", tutorial, -4f, -0.5f), 6f, 1f);
		Box(Obj("Ceiling", tutorial, -4f, 16f), 6f, 1f, true).gameObject.AddComponent<DeleteZone>();
		return tutorial;
	}
	#endregion
}
