/*
 * Drives the game end to end. Each test builds a fresh Game, which uses a new data folder unless
 * one is passed, seeds Random with 1 and clears static delegates. The test then sends text
 * commands through Game.Do and checks the returned screen, the collected log lines, PlayerPrefs
 * and the state left in stub components. Every Do also fails the test if a script logged an
 * exception. With Time.deltaTime fixed at 0.02 s, a wait of 0.02 or 0.04 is one or two frames, and
 * several assertions pin an event between two such waits.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// The tests send this swipe at a fixed time after Play wherever a sheep is expected to score,
	/// so moving it shifts every score asserted after it.
	/// </summary>
	const string Save = "swipe 960";

	[Fact]
	public void StartOpensLocalizedMenuWithMenuMusicThenBanner()
	{
		var game = new Game();
		// With no commands, Do still returns the screen and checks the log.
		var shown = game.Do();
		Assert.StartsWith("[0.00 s] MainMenu", shown);
		Assert.Contains("Play [Play]", shown);
		Assert.Contains("Leaderboard [Highscore]", shown);
		Assert.StartsWith("menu", game.scene.audio.music.clip.name);
		Assert.DoesNotContain("AdMob: banner shown", game.logs);
		// The banner log line appears only after one 0.02 s frame, not on load.
		game.Do("wait 0.02");
		Assert.Contains("AdMob: banner shown", game.logs);
	}

	[Fact]
	public void TextsFollowTheDeviceLanguage()
	{
		Assert.Contains("Play [Spielen]", new Game("de-DE").Do());
		Assert.Contains("Play [Play]", new Game("fr-FR").Do());
		var portuguese = new Game("pt-PT");
		Assert.Contains("Play [Jogar]", portuguese.Do());
		Assert.Contains("Exit [Sair]", portuguese.Do());
		Assert.Equal("Missing", Localization.GetString("Btn_Unknown"));
		Assert.Contains("Jump: Salto", portuguese.Do("tap Tutorial"));
	}

	[Fact]
	public void PlayStartsRunWithObstacleAndTimedBirths()
	{
		var game = new Game();
		Assert.Contains("] GameHUD", game.Do("tap Play"));
		var rock = Game.Find<ObstacleObj>();
		Assert.Equal(0f, rock.transform.position.x);
		Assert.Equal(1, rock.animator.GetInteger("state"));
		// Time after Play: no sheep at 2.08 s, one at 2.12 s, so the first birth falls in the two
		// frames between.
		game.Do("wait 2.08");
		Assert.Empty(Game.Sheep());
		game.Do("wait 0.04");
		Assert.Single(Game.Sheep());
		Assert.StartsWith("game", game.scene.audio.music.clip.name);
		// 2.12 + 1.46 = 3.58 s, then Save, then 4.90 s: still one sheep, now past x = 0. At 5.20 s
		// the second one is there.
		game.Do("wait 1.46", Save, "wait 1.32");
		Assert.Single(Game.Sheep());
		Assert.True(Game.Sheep()[0].transform.position.x > 0f);
		game.Do("wait 0.3");
		Assert.Equal(2, Game.Sheep().Count);
	}

	[Fact]
	public void SwipesJumpEverySheepTwiceInTheAirAndPushDown()
	{
		var game = new Game();
		// 3.6 s, then Save, then 5.7 s: both sheep rest at y = 0.5.
		game.Do("tap Play", "wait 3.6", Save, "wait 2.1");
		var sheep = Game.Sheep();
		Assert.Equal(2, sheep.Count);
		Assert.All(sheep, one => Assert.Equal(0.5f, one.transform.position.y, 0.01f));
		game.Do("swipe 0");
		Assert.All(sheep, one => Assert.Equal(0f, one.rigidbody.velocity.y));
		game.Do("swipe 600", "wait 0.3");
		Assert.All(sheep, one => Assert.True(one.transform.position.y > 1.2f));
		// The first swipe 600 lifted them above 1.2 within 0.3 s. This second one in the air still
		// gives more than 6 upward, while a third one 0.1 s later does not.
		game.Do("swipe 600");
		Assert.All(sheep, one => Assert.True(one.rigidbody.velocity.y > 6f));
		game.Do("wait 0.1", "swipe 600");
		Assert.All(sheep, one => Assert.True(one.rigidbody.velocity.y < 6f));
		// A negative swipe drives every sheep down faster than 9 and sets the pushdown trigger on
		// the Animator stub.
		game.Do("swipe -900");
		Assert.All(sheep, one => Assert.True(one.rigidbody.velocity.y < -9f));
		Assert.Contains("pushdown", sheep[0].GetComponent<Animator>().triggers);
		game.Do("wait 1", "swipe 600");
		Assert.True(sheep[1].rigidbody.velocity.y > 6f);
	}

	[Fact]
	public void SavedSheepScoreAndLeaveEveryThirdBringsNewObstacles()
	{
		var game = new Game();
		// The score text goes from singular to plural: 1 sweet dream, then 2 sweet dreams.
		Assert.Contains("Score: 1 sweet dream", game.Do("tap Play", "wait 3.6", Save, "wait 3", Save, "wait 0.6"));
		Assert.Contains("Score: 2 sweet dreams", game.Do("wait 2.4", Save, "wait 0.5"));
		Assert.DoesNotContain(Game.Sheep(), sheep => sheep.transform.position.x > 8f);
		Assert.Equal(1, Game.Find<ObstacleObj>().animator.GetInteger("state"));
		// At the third score the obstacle's state integer drops from 1 to 0, and the total of 3 is
		// in PlayerPrefs once the run is left through Pause and Menu.
		game.Do("wait 3.4");
		Assert.Equal(3, game.scene.game.CurrScore);
		Assert.Equal(0, Game.Find<ObstacleObj>().animator.GetInteger("state"));
		game.Do("tap Pause", "tap Menu");
		Assert.Equal(3, PlayerPrefs.GetInt("sheepSaveTotal"));
	}

	[Fact]
	public void LostSheepSleepAndFifthEndsRun()
	{
		var game = new Game();
		var shown = game.Do("tap Play", "wait 5");
		// At 5 s the first sheep is asleep: its closed eyes are shown, its open eyes are hidden,
		// its zzz particles play and child 4's Rigidbody is no longer kinematic.
		Assert.Contains("Sheep1 [asleep]", shown);
		Assert.Contains("Sheep2 [awake]", shown);
		var dead = Game.Sheep()[0];
		Assert.False(dead.isAlive);
		Assert.True(dead.eyeclosed1.renderer.enabled);
		Assert.False(dead.eye1.renderer.enabled);
		Assert.True(dead.zzz.isPlaying);
		Assert.False(dead.transform.GetChild(4).GetComponent<Rigidbody>().isKinematic);
		// By 20 s five sheep are lost, and the run ends with score 0, the lowest ranking and a 0
		// sent to the leaderboard.
		shown = game.Do("wait 15");
		Assert.Contains("] GameOver", shown);
		Assert.Contains("Title: Game Over!", shown);
		Assert.Contains("Score: 0", shown);
		Assert.Contains("Ranking: Close to a nightmare", shown);
		Assert.Contains("sleepy herd: 1", shown);
		Assert.DoesNotContain("Greetings", shown);
		Assert.Equal(5, Game.Sheep().FindAll(sheep => !sheep.isAlive).Count);
		Assert.Equal(0, PlayGamesPlatform.Instance.scores[Google.Leaderboard]);
	}

	[Fact]
	public void WatchedVideoContinuesWithFourLostAndSecondContinueSendsNoScore()
	{
		var game = new Game();
		Assert.Contains("Watch [Continue]", game.Do("tap Play", "wait 20", "tap Continue"));
		var shown = game.Do("tap Watch");
		Assert.Contains("Unity Ads: video played", game.logs);
		Assert.Contains("] GameHUD", shown);
		Assert.Contains("Start [Tap to start]", shown);
		// After the video the run resumes with 4 lost sheep, and stoppUhr grows only after Start
		// is tapped.
		Assert.Equal(4, game.scene.game.DeadSheep);
		var paused = game.scene.game.stoppUhr;
		Assert.Equal(paused, game.scene.game.stoppUhr);
		shown = game.Do("tap Start", "wait 8");
		Assert.True(game.scene.game.stoppUhr > paused);
		Assert.Contains("ContinueText: Continue again disables highscore!", shown);
		// Two score reports follow the first continued run. After a second continue the count
		// stays at 2, so that run sends no score.
		Assert.Equal(2, game.logs.FindAll(line => line.Contains("reported to")).Count);
		game.Do("tap Continue", "tap Watch", "tap Start", "wait 8");
		Assert.Contains("] GameOver", game.Do());
		Assert.Equal(2, game.logs.FindAll(line => line.Contains("reported to")).Count);
	}

	[Fact]
	public void PauseFreezesRestartClearsMenuEnds()
	{
		var game = new Game();
		Assert.Contains("Resume [resume]", game.Do("tap Play", "wait 3", "tap Pause"));
		var sheep = Game.Sheep()[0];
		var x = sheep.transform.position.x;
		game.Do("wait 1");
		// Paused for 1 s, the sheep's x stays the same. 0.5 s after Resume it has moved by more
		// than 1.
		Assert.Equal(x, sheep.transform.position.x);
		game.Do("tap Resume", "wait 0.5");
		Assert.True(sheep.transform.position.x > x + 1f);
		var shown = game.Do("tap Pause", "tap Restart", "wait 0.1");
		Assert.Contains("] GameHUD", shown);
		Assert.DoesNotContain("Resume", shown);
		Assert.Empty(Game.Sheep());
		Assert.True(game.scene.game.stoppUhr < 0.2f);
		Assert.Contains("] MainMenu", game.Do("tap Pause", "tap Menu"));
	}

	[Fact]
	public void MuteLastsBetweenStartsUntilTappedAgain()
	{
		var game = new Game();
		Assert.Contains("Mute [soundOff]", game.Do("tap Mute"));
		Assert.True(game.scene.audio.music.mute && game.scene.audio.sound.mute);
		// A second Game on the same folder finds the mute that the first one set.
		var again = new Game(folder: game.folder);
		Assert.Contains("Mute [soundOff]", again.Do("tap Play"));
		Assert.True(again.scene.audio.music.mute);
		Assert.Contains("Mute [soundOn]", again.Do("tap Mute"));
		Assert.False(again.scene.audio.sound.mute);
	}

	[Fact]
	public void TutorialSheepJumpsIsReplacedAndSkipRemovesIt()
	{
		var game = new Game();
		Assert.Contains("Jump: Jump", game.Do("tap Tutorial", "wait 1"));
		var sheep = Game.Sheep();
		Assert.Single(sheep);
		// The tutorial sheep stays at x = -4 through a double jump and a push down, and lands back
		// at y = 0.5.
		Assert.Equal(-4f, sheep[0].transform.position.x);
		game.Do("swipe 600", "wait 0.3", "swipe 600");
		Assert.Equal("double", sheep[0].GetComponent<Animator>().state);
		game.Do("wait 0.2", "swipe -900", "wait 1");
		Assert.Equal(0.5f, sheep[0].transform.position.y, 0.01f);
		Assert.Equal(-4f, sheep[0].transform.position.x);
		game.Do("swipe 1900", "wait 2");
		var replaced = Game.Sheep();
		Assert.Single(replaced);
		Assert.NotSame(sheep[0], replaced[0]);
		Assert.Contains("] MainMenu", game.Do("tap Skip", "wait 0.02"));
		Assert.Empty(Game.Sheep());
	}

	[Fact]
	public void GreetingCardIsSharedAsJpegAndUnlocksGreetings()
	{
		var game = new Game();
		var shown = game.Do("tap Play", "wait 3.6", Save, "wait 20");
		Assert.Contains("Greetings [Greeting Card]", shown);
		Assert.Contains("Best: 1", shown);
		Assert.Contains("NewRecord [newRecord]", shown);
		// The best is stored as 10000 minus the score: best 1 gives 9999. The later test seeds
		// 10000 - 7 and expects 7 on the leaderboard.
		Assert.Equal(9999, PlayerPrefs.GetInt("FEAIQAQ"));
		shown = game.Do("tap Greetings");
		Assert.Contains("EnterName: <Enter name>", shown);
		Assert.Contains("Score: 1\n  Dreams: sweet dream\n", shown.Replace("\r", ""));
		Assert.Equal(192f, Game.Find<UnityEngine.UI.GridLayoutGroup>().cellSize.x);
		shown = game.Do("type Anna", "tap Frame2");
		Assert.Contains("Name: Anna", shown);
		Assert.DoesNotContain("EnterName", shown);
		Assert.Contains("Frame [frame2]", shown);
		// Send hides itself at once. Two frames later the menu is back and one JPEG is in the data
		// folder.
		Assert.DoesNotContain("Send", game.Do("tap Send"));
		Assert.Contains("] MainMenu", game.Do("wait 0.04"));
		var card = Directory.GetFiles(game.folder, "*.jpeg");
		Assert.Single(card);
		// 0xFF 0xD8 is the JPEG start-of-image marker. The bytes come from the stub Texture2D,
		// whose pixels stay black.
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(card[0])[..2]);
		Assert.Contains(game.logs, line => line.StartsWith("startActivity") && line.Contains("ACTION_SEND") && line.Contains(card[0]) && line.Contains("image/jpeg"));
		Assert.Equal(100, PlayGamesPlatform.Instance.achievements[Google.Greetings]);
		Assert.False(PlayGamesPlatform.Instance.achievements.ContainsKey(Google.BestFriend));
	}

	[Fact]
	public void MenuKeyOpensRatingAndEscapeQuits()
	{
		var game = new Game();
		game.Do("key Menu");
		Assert.Contains(game.logs, line => line.StartsWith("startActivity") && line.Contains("ACTION_VIEW") && line.Contains("market://details"));
		Assert.False(game.player.quit);
		game.Do("key Escape");
		Assert.True(game.player.quit);
	}

	[Fact]
	public void GoogleSignsInAndOutAndShowsBoards()
	{
		var game = new Game();
		game.Do("tap Google");
		Assert.Equal("eventLogin", game.scene.audio.sound.lastOneShot.name);
		game.Do("tap Google");
		Assert.Contains("Google Play Games: signed out", game.logs);
		game.Do("tap Leaderboard");
		Assert.Equal("Google Play Games: leaderboard " + Google.Leaderboard + " shown", game.logs[game.logs.Count - 1]);
		// The first tap signed in and the second signed out, so Leaderboard must sign in again:
		// two signed-in lines.
		Assert.Equal(2, game.logs.FindAll(line => line.EndsWith("signed in")).Count);
		game.Do("tap Achievements");
		Assert.StartsWith("Google Play Games: achievements shown", game.logs[game.logs.Count - 1]);
	}

	[Fact]
	public void UnconfirmedBestIsSentAfterNextSignIn()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// The value is written before the Game is built, into the folder then passed to it. After
		// sign-in, 7 reaches the leaderboard and the 46bFEAIQ value becomes 1.
		PlayerPrefs.SetInt("FEAIQAQ", 10000 - 7);
		var game = new Game(folder: Application.persistentDataPath);
		game.Do("tap Google");
		Assert.Equal(7, PlayGamesPlatform.Instance.scores[Google.Leaderboard]);
		Assert.Equal(1, PlayerPrefs.GetInt("46bFEAIQ"));
	}

	[Fact]
	public void InternetNoticeShowsInTheDeviceLanguageForItsDuration()
	{
		// Each entry is a culture, a colon, then the notice expected in that language.
		foreach (var notice in new[] { "nl-NL:Internet vereist", "es-ES:Se necesita internet", "de-DE:Internetverbindung erforderlich" })
		{
			var game = new Game(notice.Split(':')[0]);
			game.Do("tap Play", "wait 20");
			Application.internetReachability = NetworkReachability.NotReachable;
			Assert.Contains("note: " + notice.Split(':')[1], game.Do("tap Continue", "tap Watch"));
			// The notice is still up after 1.9 s and gone after 2.0 s.
			Assert.Contains("note: ", game.Do("wait 1.9"));
			Assert.DoesNotContain("note: ", game.Do("wait 0.1"));
		}
	}

	[Fact]
	public void LightBlendsWithRunTimeAndMoonComesLast()
	{
		var game = new Game();
		var shown = game.Do("tap Play", "wait 2.5");
		// Ambient red falls from 0.5 to 0.6 at 2.5 s to 0.1 to 0.3 at 12.5 s, when the moon and
		// stars show.
		Assert.InRange(RenderSettings.ambientLight.r, 0.5f, 0.6f);
		Assert.DoesNotContain("moon", shown);
		Assert.Contains("moon, stars", game.Do("wait 10"));
		Assert.InRange(RenderSettings.ambientLight.r, 0.1f, 0.3f);
	}

	[Fact]
	public void BannerInterstitialAndVideoAfterFourRuns()
	{
		var game = new Game();
		game.Do("wait 0.02", "tap Play");
		Assert.Equal("AdMob: banner hidden", game.logs.FindLast(line => line.Contains("banner")));
		// Called directly, the interstitial logs only one frame later.
		Ads.Instance.ShowFullScreen();
		Assert.DoesNotContain("AdMob: interstitial shown", game.logs);
		game.Do("wait 0.02");
		Assert.Contains("AdMob: interstitial shown", game.logs);
		// lastAd is put five minutes back, then three restarts after the first run make four runs.
		// The last game over plays a video, and Continue plays no second one.
		Ads.Instance.lastAd = DateTime.Now.AddMinutes(-5);
		game.Do("tap Pause", "tap Restart", "tap Pause", "tap Restart", "tap Pause", "tap Restart", "wait 20");
		Assert.Contains("Unity Ads: video played", game.logs);
		var shown = game.Do("tap Continue");
		Assert.Contains("Start [Tap to start]", shown);
		Assert.Single(game.logs.FindAll(line => line == "Unity Ads: video played"));
	}

	[Fact]
	public void ExitEndsThePlayer()
	{
		var game = new Game();
		game.Do("tap Exit");
		Assert.True(game.player.quit);
	}

	[Fact]
	public void CameraGlidesAndCloudsScroll()
	{
		var game = new Game();
		var gameView = new Vector3(0f, 3f, -14f);
		game.Do("tap Play");
		var camera = game.scene.cameraTransform;
		// Right after Play the camera is 9 to 9.9 from gameView, and less than half that 0.5 s
		// later. After 20 s it sits near (0, 9, -22).
		var gap = Vector3.Distance(camera.position, gameView);
		Assert.InRange(gap, 9f, 9.9f);
		game.Do("wait 0.5");
		Assert.True(Vector3.Distance(camera.position, gameView) < gap / 2f);
		var offset = game.scene.clouds.mainTextureOffset.x;
		game.Do("wait 0.1");
		Assert.True(game.scene.clouds.mainTextureOffset.x > offset);
		game.Do("wait 20");
		Assert.True(Vector3.Distance(camera.position, new Vector3(0f, 9f, -22f)) < 0.05f);
	}

	[Fact]
	public void ShareTextStartsChooserAndRaisesDone()
	{
		var game = new Game();
		var done = 0;
		// ShareText raises ScreenShotDone once before it returns.
		Share.Instance.ScreenShotDone += () => done++;
		Share.Instance.ShareText("Share with", "Sheep", "I saved 3 sheep");
		Assert.Contains("startActivity: android.content.Intent.createChooser(android.content.Intent .setAction(android.content.Intent.ACTION_SEND) .setType(text/plain) "
			+ ".putExtra(android.content.Intent.EXTRA_SUBJECT, Sheep) .putExtra(android.content.Intent.EXTRA_TEXT, I saved 3 sheep), Share with)", game.logs);
		Assert.Equal(1, done);
	}
}
