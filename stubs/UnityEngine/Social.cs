// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms). Its
// default platform, Local, keeps everything in memory: sign-in succeeds as this machine's user,
// each user's best score per board is kept, boards rank highest first, achievements keep their
// progress (complete at 100), and the Show*UI calls are recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string userName { get; }
		string id { get; }
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface IScore
	{
		string leaderboardID { get; }
		long value { get; }
		string userID { get; }
		string formattedValue { get; }
		int rank { get; }
	}

	/// <summary>
	/// Unity's ILeaderboard also has user, time-span and range filters, a title and maxRange, which
	/// this stub leaves out.
	/// </summary>
	public interface ILeaderboard
	{
		string id { get; set; }
		bool loading { get; }
		IScore localUserScore { get; }
		IScore[] scores { get; }
		void LoadScores (Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		ILeaderboard CreateLeaderboard ();
		IAchievement CreateAchievement ();
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void LoadScores (string leaderboardID, Action<IScore[]> callback);
		void LoadAchievements (Action<IAchievement[]> callback);
		void ShowLeaderboardUI ();
		void ShowAchievementsUI ();
	}

	public class Local : ISocialPlatform
	{
		class User : ILocalUser
		{
			public string userName { get { return Environment.UserName; } }
			public string id { get { return userName; } }
			public bool authenticated { get; set; }
			public void Authenticate (Action<bool> callback) { authenticated = true; callback?.Invoke (true); }
		}

		class Score : IScore
		{
			public string leaderboardID { get; set; }
			public long value { get; set; }
			public string userID { get; set; }
			public string formattedValue { get { return value.ToString (); } }
			public int rank { get; set; }
		}

		class Board : ILeaderboard
		{
			public string id { get; set; }
			public bool loading { get; private set; }
			public IScore localUserScore { get; private set; }
			public IScore[] scores { get; private set; } = new IScore[0];
			public void LoadScores (Action<bool> callback)
			{
				loading = true;
				Social.Active.LoadScores (id, list => {
					scores = list;
					localUserScore = list.FirstOrDefault (s => s.userID == Social.localUser.id)
						?? new Score { leaderboardID = id, userID = Social.localUser.id };
					loading = false;
					callback?.Invoke (list.Length > 0);
				});
			}
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100; } }
		}

		static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>> ();
		static readonly Dictionary<string, double> progress = new Dictionary<string, double> ();
		/// <summary>The Show*UI calls made, in order ("leaderboards", "achievements", or a board id).</summary>
		public static readonly List<string> UICalls = new List<string> ();
		static User user = new User ();

		internal static void Reset () { boards.Clear (); progress.Clear (); UICalls.Clear (); user = new User (); Social.Active = new Local (); }

		/// <summary>Puts another player's score on a board, as other phones would.</summary>
		public static void AddScore (string board, string userID, long score)
		{
			if (!boards.TryGetValue (board, out var b)) boards[board] = b = new Dictionary<string, long> ();
			if (!b.TryGetValue (userID, out var old) || score > old) b[userID] = score;
		}

		public ILocalUser localUser { get { return user; } }
		public ILeaderboard CreateLeaderboard () { return new Board (); }
		public IAchievement CreateAchievement () { return new Achievement (); }

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (!user.authenticated || board == null) { callback?.Invoke (false); return; }
			AddScore (board, user.id, score);
			callback?.Invoke (true);
		}

		public void ReportProgress (string achievementID, double value, Action<bool> callback)
		{
			if (!user.authenticated) { callback?.Invoke (false); return; }
			progress[achievementID] = Math.Max (value, progress.TryGetValue (achievementID, out var old) ? old : 0);
			callback?.Invoke (true);
		}

		public void LoadScores (string leaderboardID, Action<IScore[]> callback)
		{
			var list = new List<IScore> ();
			if (leaderboardID != null && boards.TryGetValue (leaderboardID, out var b))
				foreach (var kv in b.OrderByDescending (kv => kv.Value))
					list.Add (new Score { leaderboardID = leaderboardID, userID = kv.Key, value = kv.Value, rank = list.Count + 1 });
			callback?.Invoke (list.ToArray ());
		}

		public void LoadAchievements (Action<IAchievement[]> callback)
		{
			callback?.Invoke (progress.Select (kv => (IAchievement)new Achievement { id = kv.Key, percentCompleted = kv.Value }).ToArray ());
		}

		public void ShowLeaderboardUI () { UICalls.Add ("leaderboards"); }
		public void ShowAchievementsUI () { UICalls.Add ("achievements"); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Local by default on every platform in this stub; Unity picks the platform's own service
		/// where it has one, such as Game Center on iOS.
		/// </summary>
		public static ISocialPlatform Active { get; set; } = new Local ();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static ILeaderboard CreateLeaderboard () { return Active.CreateLeaderboard (); }
		public static IAchievement CreateAchievement () { return Active.CreateAchievement (); }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Active.ReportProgress (achievementID, progress, callback); }
		public static void LoadScores (string leaderboardID, Action<IScore[]> callback) { Active.LoadScores (leaderboardID, callback); }
		public static void LoadAchievements (Action<IAchievement[]> callback) { Active.LoadAchievements (callback); }
		public static void ShowLeaderboardUI () { Active.ShowLeaderboardUI (); }
		public static void ShowAchievementsUI () { Active.ShowAchievementsUI (); }
	}
}
