// Stand-in for the Google Play Games plugin: PlayGamesPlatform is the engine stand-in's in-memory
// social platform (UnityEngine.SocialPlatforms.Local) that Activate makes Social.Active; the
// board it is asked to show is recorded. No Google service is reached.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }

		public static PlayGamesPlatform Activate ()
		{
			if (Instance == null || Social.Active != Instance) Instance = new PlayGamesPlatform ();
			Social.Active = Instance;
			return Instance;
		}

		public void ShowLeaderboardUI (string leaderboardId) { UICalls.Add (leaderboardId); }
	}

	public class PlayGamesLocalUser
	{
		readonly ISocialPlatform platform;
		public PlayGamesLocalUser (PlayGamesPlatform platform) { this.platform = platform; }
		/// <summary>The signed-in user's name, null while nobody is signed in.</summary>
		public string userName
		{
			get {
				ILocalUser user = platform.localUser;
				return user.authenticated ? user.userName : null;
			}
		}
	}
}
