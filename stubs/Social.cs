// Stand-in for the Unity engine's Social API and the sign-in and leaderboard service behind it:
// the local user's sign-in answers yes, each board keeps its best reported score, and showing the
// boards prints them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
	public static class Social
	{
		static LocalUser user = new LocalUser();
		static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

		public static ILocalUser localUser { get { return user; } }

		internal static void Reset()
		{
			user = new LocalUser();
			boards.Clear();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
			Engine.Log("[leaderboard] " + board + " reported " + score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Engine.Log("[leaderboard] shown" + (boards.Count == 0 ? ", no scores" : ""));
			foreach (KeyValuePair<string, long> board in boards) Engine.Log("[leaderboard] " + board.Key + " best " + board.Value);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Engine.Log("[leaderboard] signed in");
			callback(true);
		}
	}
}
