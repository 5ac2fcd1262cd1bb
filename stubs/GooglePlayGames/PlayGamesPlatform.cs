/*
 * Stand-in for the Google Play Games plugin, not the plugin: no sign-in service is reached. Once
 * Activate makes it Social's platform, it signs in when asked, keeps the achievements and each
 * leaderboard's best score reported to it, and prints them when its views are opened.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance;
		public SortedDictionary<string, double> achievements = new SortedDictionary<string, double>();
		public SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		bool signedIn;

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public bool authenticated
		{
			get { return signedIn; }
		}

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board) || scores[board] < score)
			{
				scores[board] = score;
			}
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games achievements:");
			foreach (KeyValuePair<string, double> a in achievements)
			{
				Debug.Log("  " + a.Key + " " + a.Value + "%");
			}
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Play Games leaderboards:");
			foreach (KeyValuePair<string, long> s in scores)
			{
				Debug.Log("  " + s.Key + " best " + s.Value);
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
