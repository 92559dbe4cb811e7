// Stand-in for Google Play Games (a sign-in service: not rebuilt). The account signed in on this "device" is
// PLAYGAMES_ACCOUNT; unset, sign-in fails. Scores are kept per leaderboard id for this run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		static PlayGamesPlatform() { Engine.resetters += () => { Instance.authenticated = false; Instance.userName = ""; Instance.scores.Clear(); }; }

		/// <summary>Makes it Social's active platform.</summary>
		public static PlayGamesPlatform Activate() { Social.Set(Instance); return Instance; }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }
		public string userName { get; private set; } = "";

		public void Authenticate(Action<bool> callback)
		{
			string account = Environment.GetEnvironmentVariable("PLAYGAMES_ACCOUNT");
			authenticated = !string.IsNullOrEmpty(account);
			userName = authenticated ? account : "";
			callback(authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!authenticated) { callback(false); return; }
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
			Console.WriteLine("score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			List<long> list;
			scores.TryGetValue(leaderboardId, out list);
			Console.WriteLine("leaderboard " + leaderboardId + ": " + (list == null ? "no scores" : string.Join(", ", list)));
		}
	}
}
