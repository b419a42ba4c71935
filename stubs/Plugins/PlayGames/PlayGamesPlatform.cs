// Stand-in for the Google Play Games plug-in: sign-in succeeds with a local player; scores and achievements are kept in memory and printed by the UI calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi {
	public struct PlayGamesClientConfiguration {
		internal bool requestEmail;

		public class Builder {
			bool requestEmail;

			public Builder RequestEmail() {
				requestEmail = true;
				return this;
			}

			public PlayGamesClientConfiguration Build() {
				return new PlayGamesClientConfiguration { requestEmail = requestEmail };
			}
		}
	}
}

namespace GooglePlayGames {
	public class PlayGamesLocalUser : ILocalUser {
		readonly PlayGamesPlatform platform;
		internal bool signedIn;

		internal PlayGamesLocalUser(PlayGamesPlatform platform) {
			this.platform = platform;
		}

		public string userName {
			get { return signedIn ? "Local Player" : ""; }
		}

		public string id {
			get { return signedIn ? "local" : ""; }
		}

		public bool authenticated {
			get { return signedIn; }
		}

		/// <summary>
		/// A signed-in user whose configuration asked for email gets this fixed address, not an
		/// account's real email as in Play Games.
		/// </summary>
		public string Email {
			get { return signedIn && platform.config.requestEmail ? "local.player@localhost" : ""; }
		}

		public void Authenticate(Action<bool> callback) {
			platform.Authenticate(callback);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform {
		static PlayGamesPlatform instance;
		internal readonly PlayGamesClientConfiguration config;
		readonly PlayGamesLocalUser user;
		string defaultLeaderboard;
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		readonly Dictionary<string, int> steps = new Dictionary<string, int>();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance {
			get {
				if (instance == null) instance = new PlayGamesPlatform(new PlayGamesClientConfiguration());
				return instance;
			}
		}

		PlayGamesPlatform(PlayGamesClientConfiguration config) {
			this.config = config;
			user = new PlayGamesLocalUser(this);
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) {
			if (instance == null) instance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		static void Log(string line) {
			if (DebugLogEnabled) Debug.Log("[PlayGames] " + line);
		}

		public ILocalUser localUser {
			get { return user; }
		}

		/// <summary>
		/// Sign-in always succeeds at once here, with no account prompt, while the real plug-in can
		/// fail and answers later.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			user.signedIn = true;
			Log("signed in as " + user.userName);
			if (callback != null) callback(true);
		}

		public void SignOut() {
			user.signedIn = false;
			Log("signed out");
		}

		public void SetDefaultLeaderboardForUI(string leaderboardId) {
			defaultLeaderboard = leaderboardId;
		}

		bool Answer(Action<bool> callback, string line) {
			if (user.signedIn) Log(line);
			if (callback != null) callback(user.signedIn);
			return user.signedIn;
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			long best;
			if (user.signedIn && (!scores.TryGetValue(board, out best) || score > best)) scores[board] = score;
			Answer(callback, "score " + score + " posted to " + board);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			double old;
			if (user.signedIn && (!this.progress.TryGetValue(achievementID, out old) || progress > old)) this.progress[achievementID] = progress;
			Answer(callback, "achievement " + achievementID + " progress " + progress);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			int old;
			this.steps.TryGetValue(achievementID, out old);
			if (user.signedIn) this.steps[achievementID] = old + steps;
			Answer(callback, "achievement " + achievementID + " incremented by " + steps);
		}

		/// <summary>
		/// Prints the best stored score for each board to the log instead of opening the native
		/// leaderboard screen as Play Games does.
		/// </summary>
		public void ShowLeaderboardUI() {
			if (!user.signedIn) return;
			Debug.Log("[PlayGames] leaderboards (default " + defaultLeaderboard + "):" + (scores.Count == 0 ? " no scores" : ""));
			foreach (KeyValuePair<string, long> s in scores) Debug.Log("  " + s.Key + ": " + s.Value);
		}

		/// <summary>
		/// Logs the recorded progress and step counts instead of opening the native achievements
		/// screen.
		/// </summary>
		public void ShowAchievementsUI() {
			if (!user.signedIn) return;
			Debug.Log("[PlayGames] achievements:" + (progress.Count + steps.Count == 0 ? " none" : ""));
			foreach (KeyValuePair<string, double> p in progress) Debug.Log("  " + p.Key + ": " + (p.Value >= 100 ? "unlocked" : p.Value + "%"));
			foreach (KeyValuePair<string, int> s in steps) Debug.Log("  " + s.Key + ": " + s.Value + " steps");
		}
	}
}
