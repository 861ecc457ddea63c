// Stand-in for the Google Play Games plugin (a sign-in service, not rebuilt): it reaches no server.
// Sign-in succeeds; scores and achievements are kept here; a callback reports success only while
// signed in; the leaderboard and achievements UIs are written through Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; }

		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		bool signedIn;

		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform();
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("Google Play Games: signed in");
			callback(true);
		}

		public void SignOut()
		{
			signedIn = false;
			Debug.Log("Google Play Games: signed out");
		}

		public void SetDefaultLeaderboardForUI(string leaderboardId) { }

		/// <summary>
		/// Keeps the best score of each board.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Google Play Games: score " + score + " reported to " + board);
			long best;
			if (signedIn && (!scores.TryGetValue(board, out best) || score > best)) scores[board] = score;
			callback(signedIn);
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (signedIn) achievements[achievementId] = Math.Max(progress, Progress(achievementId));
			callback(signedIn);
		}

		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
		{
			if (signedIn) achievements[achievementId] = Progress(achievementId) + steps;
			callback(signedIn);
		}

		double Progress(string achievementId)
		{
			double progress;
			return achievements.TryGetValue(achievementId, out progress) ? progress : 0;
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Debug.Log("Google Play Games: leaderboard " + leaderboardId + " shown");
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play Games: achievements shown: " + achievements.Count + " with progress");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface AppStateClient
	{
		void LoadState(int slot, OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}
