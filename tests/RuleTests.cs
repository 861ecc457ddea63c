/*
 * Tests obstacle-set parsing and reuse, game-over ranking text in five cultures, greeting-card
 * loyalty timing, notification queueing and ad display, all against the shared static Game,
 * PlayerPrefs and current culture. Because that state is shared, test parallelization is disabled
 * for the assembly. Each `new Game()` rebuilds the scene, and `Do` advances it and returns output
 * that the assertions search.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ObstacleDataTests
{
	[Fact]
	public void ReadsBothPositionFormsInAnyCulture()
	{
		// de-DE uses a comma as its decimal separator, so the dot decimals below parse as asserted
		// only if parsing ignores the current culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		// Entries are split by commas and fields by colons: prefab, state, position; a position is
		// either X alone or X/Y.
		var set = new ObstacleSet("Rock:1:-2.5,Fence:2:4/1.5");
		Assert.Equal("Rock", set.objects[0].prefab);
		Assert.Equal(1, set.objects[0].state);
		Assert.Equal(-2.5f, set.objects[0].positionX);
		// A position without a slash leaves Y at float.MinValue.
		Assert.Equal(float.MinValue, set.objects[0].positionY);
		Assert.Equal(2, set.objects[1].state);
		Assert.Equal(4f, set.objects[1].positionX);
		Assert.Equal(1.5f, set.objects[1].positionY);
	}

	[Fact]
	public void MissingPartOrBadNumberThrows()
	{
		// With only two fields, the position index is out of range; a non-numeric state or Y
		// throws FormatException.
		Assert.Throws<IndexOutOfRangeException>(() => new ObstacleSet("Rock:1"));
		Assert.Throws<FormatException>(() => new ObstacleSet("Rock:up:1"));
		Assert.Throws<FormatException>(() => new ObstacleSet("Rock:1:1/high"));
	}

	[Fact]
	public void NewSetReusesObstacleOfSamePrefabAtSameX()
	{
		var stage = new GameObject("Stage").AddComponent<Stage>();
		PlayerLoop.Load(stage.gameObject);
		foreach (var name in new[] { "Rock", "Fence" })
		{
			var prefab = new GameObject(name);
			prefab.AddComponent<ObstacleObj>().animator = prefab.AddComponent<Animator>();
			Resources.Add("Prefabs/" + name, prefab);
		}
		// In the second set, Rock at x=0 matches the first Rock and is reused. Fence at 5 and Rock
		// at 3 match nothing, so four objects exist in total.
		var controller = new ObstacleController(new[] { "Rock:1:0,Fence:1:3", "Rock:2:0,Fence:1:5,Rock:1:3" });
		controller.SetActiveSet(controller.sets[0]);
		var first = controller.sets[0].objects;
		controller.SetActiveSet(controller.sets[1]);
		var second = controller.sets[1].objects;

		Assert.Same(first[0].animator, second[0].animator);
		Assert.Equal(2, first[0].animator.GetInteger("state"));
		Assert.NotSame(first[1].animator, second[1].animator);
		Assert.NotSame(first[1].animator, second[2].animator);
		// The first Fence, absent from the new set, is left at state 0.
		Assert.Equal(0, first[1].animator.GetInteger("state"));
		Assert.Equal(4, controller.objects.Count);
		Assert.Equal(5f, second[1].animator.transform.position.x);
	}
}

public class GameRuleTests
{
	static void Rank(int points)
	{
		// Ranking is non-public, so it is invoked by reflection on the live GameOverScreen.
		typeof(GameOverScreen).GetMethod("Ranking", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(Game.Find<GameOverScreen>(), new object[] { points });
	}

	[Fact]
	public void RankingBandsPickTheHighestReachedAndWakeTheHerd()
	{
		// Keys are points and values are expected bands; keys just below a threshold, such as 2,
		// 14 and 99, must fall back to the lower band.
		var bands = new Dictionary<int, string> { { 0, "Score0" }, { 2, "Score0" }, { 3, "Score3" }, { 9, "Score3" }, { 10, "Score10" },
			{ 14, "Score10" }, { 15, "Score15" }, { 20, "Score20" }, { 25, "Score25" }, { 35, "Score35" }, { 50, "Score50" },
			{ 75, "Score75" }, { 90, "Score90" }, { 99, "Score90" }, { 100, "Score100" }, { 101, "Score101" } };
		foreach (var culture in new[] { "en-US", "de-DE", "nl-NL", "es-ES", "pt-PT" })
		{
			new Game(culture);
			var ranking = Game.Find<GameOverScreen>().rankingText;
			foreach (var band in bands)
			{
				Rank(band.Key);
				Assert.Equal(Localization.GetString("Screen_GameOver_" + band.Value), ranking.text);
				// "Missing" would mean a localization entry is absent for this culture.
				Assert.NotEqual("Missing", ranking.text);
			}
		}
		// At 25 points, three sleepy sheep are expected to be awake.
		Rank(25);
		var herd = Game.Find<BackgroundSheeps>().sleepySheeps;
		Assert.Equal(3, herd.FindAll(sheep => sheep.activeSelf).Count);
	}

	[Fact]
	public void LoyaltyNeedsFiveDaysSinceFirstCardAndUnderADaySinceLast()
	{
		new Game().Do("tap Google");
		// Writes a date as minute, hour, day, month and year keys under the prefix.
		Action<string, DateTime> store = (prefix, date) =>
		{
			PlayerPrefs.SetInt(prefix + "M", date.Minute);
			PlayerPrefs.SetInt(prefix + "H", date.Hour);
			PlayerPrefs.SetInt(prefix + "D", date.Day);
			PlayerPrefs.SetInt(prefix + "MO", date.Month);
			PlayerPrefs.SetInt(prefix + "Y", date.Year);
		};
		Achievements.SendGreetingCard();
		Assert.Equal(DateTime.Now.Year, PlayerPrefs.GetInt("A_SGC_FY"));
		// A first card 4.9 days old is under five days, so this call must not award loyalty.
		store("A_SGC_F", DateTime.Now.AddDays(-4.9));
		store("A_SGC_L", DateTime.Now.AddDays(-1));
		Achievements.SendGreetingCard();
		store("A_SGC_F", DateTime.Now.AddDays(-6));
		// A last card 1.2 days old fails the other condition, which is checked below.
		store("A_SGC_L", DateTime.Now.AddDays(-1.2));
		Achievements.SendGreetingCard();
		Assert.False(GooglePlayGames.PlayGamesPlatform.Instance.achievements.ContainsKey(Google.Loyalty));
		// The failed call still stamped today as the last-card day.
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("A_SGC_LD"));
		store("A_SGC_L", DateTime.Now.AddDays(-1));
		Achievements.SendGreetingCard();
		// A first card six days old and a last card one day old earn the full achievement.
		Assert.Equal(100, GooglePlayGames.PlayGamesPlatform.Instance.achievements[Google.Loyalty]);
	}

	[Fact]
	public void NotificationsQueueAndShowOneAtATime()
	{
		var game = new Game();
		Notification.AddNotification("first", 1f);
		Notification.AddNotification("second");
		Notification.AddNotification("third", 0.5f);
		// Trace: "first" ends after 1s, and "second" is still shown 1.9s later but gone at 2.1s.
		// "third" lasts 0.5s.
		Assert.Contains("note: first", game.Do("wait 0.9"));
		Assert.Contains("note: second", game.Do("wait 0.2"));
		Assert.Contains("note: second", game.Do("wait 1.8"));
		Assert.Contains("note: third", game.Do("wait 0.2"));
		Assert.DoesNotContain("note:", game.Do("wait 0.6"));
		Notification.AddNotification("again", 1f);
		// With the queue empty, a new note appears on the next step.
		Assert.Contains("note: again", game.Do());
	}

	[Fact]
	public void InterstitialShowsOnLoadOnlyWhileStillWished()
	{
		var game = new Game();
		Ads.Instance.ShowFullScreen();
		Ads.Instance.HideFullScreen();
		game.Do("wait 0.1");
		// The hide before the load cancelled the wish, so loading alone shows nothing.
		Assert.DoesNotContain("AdMob: interstitial shown", game.logs);
		Ads.Instance.ShowFullScreen();
		Assert.Contains("AdMob: interstitial shown", game.logs);
	}

	[Fact]
	public void VideoWishedBeforeReadyPlaysOnceWhenLoaded()
	{
		var game = new Game();
		game.Do();
		Ads.Instance.ShowVideo();
		Assert.DoesNotContain("Unity Ads: video played", game.logs);
		game.Do("wait 0.02");
		Assert.Contains("Unity Ads: video played", game.logs);
		typeof(UnityAdsObj).GetMethod("OnReady", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(UnityAdsObj.Instance, null);
		// A second OnReady must not replay the video.
		Assert.Single(game.logs.FindAll(line => line == "Unity Ads: video played"));
	}
}
