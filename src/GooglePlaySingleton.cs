/*
 * Wraps the Google Play Games plugin behind one lazily created object whose first access activates
 * the platform and starts sign-in, recording the outcome in the PlayerPrefs key "Registered".
 * Level times kept in PlayerPrefs as seconds are posted to leaderboards as milliseconds. Fetch
 * pulls the local player's rank and time back, one board per call, into PlayerPrefs keys. Unity
 * Social results arrive in callbacks after the calling method has returned, so they surface only
 * through PlayerPrefs, scoret and the cached achievements array.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using GooglePlayGames;
using UnityEngine.UI;

/// <summary>
/// Handles Google Play services within the game. Like social events
/// 
/// Dependencies: GooglePlay Games Plugin
/// </summary>
public class GooglePlaySingleton
{
	// Login Fields
    private static GooglePlaySingleton instance = null;

		/// <summary>
		/// Static and null until the first LoadScores2 callback stores its finished list here.
		/// </summary>
		public static string scoret;

    public int levelid;

    /// <summary>
    /// Set by LoadRank2 for the board being loaded; its callback reads levelgcid and rank only when
    /// it runs, so they must not change before that load finishes.
    /// </summary>
    public string levellbid;
    public string levelgcid;
    public string levelname;

    public string rank;

    // Used to control any onscreen alerts
    public bool busy = false;

    // Setup any leaderboard and achievement IDs
    public UnityEngine.SocialPlatforms.ILeaderboard leaderboardi = UnityEngine.Social.CreateLeaderboard();
    public IAchievement achievementti = UnityEngine.Social.CreateAchievement();
    public string leaderBoardID;
    public string levelidname;
    /// <summary>
    /// Cache filled by ProcessLoadedAchievements; while it is null, IsAchievementComplete reports
    /// false and progress is always sent.
    /// </summary>
    private IAchievement[] achievements;

    private static System.Action<bool> receivedProfilePicture = null;
    private static System.Action<bool> receivedFriends = null;

    /// <summary>
    /// Lazily created singleton.
    /// </summary>
    public static GooglePlaySingleton Instance 
    {
        get 
        {
            // The first access builds the object and runs Initialize once; later accesses reuse it
            // without signing in again.
            if (instance == null)
            {
                instance = new GooglePlaySingleton ();
                instance.Initialize ();
            }
            return instance;
        }
    }

    /// <summary>
    /// Init instance.
    /// </summary>
    public void Initialize()
    {
        // Enable debugging
        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate Google Play Games platform
        PlayGamesPlatform.Activate();

        // Log in unless the user is already authenticated
        if (IsUserAuthenticated() == false)
        {
            // Cleared before the attempt and set to 1 by ProcessAuthentication only on success, so
            // a pending or failed sign-in reads as 0.
            PlayerPrefs.SetInt("Registered", 0);
            // Not authenticated, do an active (with UI) login

            UnityEngine.Social.localUser.Authenticate((bool success) => {ProcessAuthentication (success); });
        }
        else
        {
            // No sign-in callback runs on this path, so the flag and the player name are stored
            // here directly.
            PlayerPrefs.SetInt("Registered", 1);
            // Secure, already logged in
            PlayerName();

        }
    }

    // ----------------------------------------------------------------
    // Authentication

    /// <summary>
    /// Determines whether user is authenticated
    /// </summary>
    public bool IsUserAuthenticated()
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            return true;
        }
        else
        {
            UnityEngine.Debug.Log("_User not Authenticated");
            return false;
        }
    }

    /// <summary>
    /// Displays the achievement UI (when authenticated)
    /// </summary>
    public void ShowAchievementUI()
    {
        if (IsUserAuthenticated())
            UnityEngine.Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Displays the leaderboard UI (when authenticated)
    /// </summary>
    public void ShowLeaderboardUI()
    {
        if (IsUserAuthenticated())
            UnityEngine.Social.ShowLeaderboardUI();
    }


    public void ShowScores(string levelcode)
    {
        // The cast of Social.Active to PlayGamesPlatform relies on Activate, which Initialize runs
        // on first access through Instance.
        if (IsUserAuthenticated())
        {
            // An unlisted code leaves levelidname at its previous value, null before any match.
            if(levelcode=="mall_time")
                levelidname = "LEADERBOARD_ID_MALL";
            if(levelcode=="suburbia_time")
                levelidname = "LEADERBOARD_ID_SUBURBIA";
            if(levelcode=="cemetery_time")
                levelidname = "LEADERBOARD_ID_CEMETERY";
            if(levelcode=="highway_time")
                levelidname = "LEADERBOARD_ID_HIGHWAY";
            if(levelcode=="square_time")
                levelidname = "LEADERBOARD_ID_SQUARE";
            if(levelcode=="global_time")
                levelidname = "LEADERBOARD_ID_GLOBAL";

            ((PlayGamesPlatform)UnityEngine.Social.Active).ShowLeaderboardUI(levelidname);
        }
    }

   public void UserInfo()
    {
    }






     public void PlayerName()
    {
        // Concatenating with string.Empty turns a null userName into an empty string before it is
        // saved as RecordName.
        var local = new GooglePlayGames.PlayGamesLocalUser(PlayGamesPlatform.Instance);
        string name = string.Empty + local.userName;
        PlayerPrefs.SetString("RecordName", name);
    }



    public string LoadScores2(string levelname)
    {
        // For "mall" this returns "mall:\nauth ok\n" at once when signed in, or "mall:\n\nauth
        // fail\n" when not.
        string myScores = levelname + ":\n";
        // Get a list of scores
        if (IsUserAuthenticated() == true)
        {
            myScores += "auth ok\n";
            // The lambda captures myScores, so what it appends lands after the return value was
            // already taken; only scoret sees the full list.
            UnityEngine.Social.LoadScores(levelname, delegate(IScore[] scores)
                                                    {
                if (scores.Length > 0)
                {
                    // Scores are available
                    foreach (IScore score in scores)
                    {
                        myScores = myScores + score.userID + " - " + score.formattedValue + "\n";
                    }


                }
                else
                {
                    myScores += "scores fail";

                }
                // The list arrives after LoadScores2 has returned, so it is kept in scoret.
                scoret = myScores;

            });
        }
        else 
        {
            myScores = myScores + "\nauth fail\n";
        }
        return myScores;
    }

    /// <summary>
    /// Reports the stored time of the given level to its leaderboard (when authenticated)
    /// </summary>
    public void ReportScore(string levelcode)
    {
        // Maps a PlayerPrefs time key to a board id; testimall and testisuburbia post to the mall
        // and suburbia boards.
        if(levelcode=="mall_time")
            leaderBoardID = "LEADERBOARD_ID_MALL";
        if(levelcode=="suburbia_time")
            leaderBoardID = "LEADERBOARD_ID_SUBURBIA";
        if(levelcode=="cemetery_time")
            leaderBoardID = "LEADERBOARD_ID_CEMETERY";
        if(levelcode=="highway_time")
            leaderBoardID = "LEADERBOARD_ID_HIGHWAY";
        if(levelcode=="square_time")
            leaderBoardID = "LEADERBOARD_ID_SQUARE";

        if(levelcode=="global_time")
            leaderBoardID = "LEADERBOARD_ID_GLOBAL";

        if(levelcode=="testimall")
            leaderBoardID = "LEADERBOARD_ID_MALL";
        if(levelcode=="testisuburbia")
            leaderBoardID = "LEADERBOARD_ID_SUBURBIA";
        if (UnityEngine.Social.localUser.authenticated)
        {
            // Seconds become whole milliseconds: 12.3456 gives 12345.6, rounded to 12346, which
            // LoadRank2 later divides back by 1000. A missing key reads as 0.
            long longTime = (long)(Mathf.Round((PlayerPrefs.GetFloat(levelcode)*1000)));

            // The result is ignored, so a failed post changes nothing here.
            UnityEngine.Social.ReportScore(longTime,  leaderBoardID,
                (bool success) => {    });
        }
    }

    /// <summary>
    /// Reports a percentage (Ie: 0.50f = 50%) completed towards a given achievement (when authenticated)
    /// </summary>
    public void ReportAchievementProgress(string achievementID, float progressCompleted)
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            if (!IsAchievementComplete(achievementID))
            {
                // Skipped when the cache marks this achievement complete; the success branch is
                // empty, so the cache is not updated afterwards.
                UnityEngine.Social.ReportProgress(achievementID, progressCompleted,
                    (bool success)=>{
                        if (success)
                        {
                        }
                });
            }
        }
        else
        {

        }
    }

    // ----------------------------------------------------------------
    // Internal Functions

    /// <summary>
    /// Asynchronously loads achievements
    /// 
    /// When finished, the ProcessLoadedAchievements function will be called
    /// </summary>
    private void LoadAchievements()
    {
        UnityEngine.Social.LoadAchievements( ProcessLoadedAchievements );
    }

    /// <summary>
    /// lb_helper, kept in PlayerPrefs, runs 0 to 5 and wraps, so six calls refresh global, mall,
    /// suburbia, cemetery, highway and square in turn.
    /// </summary>
    public void Fetch()
    {
        if (!IsUserAuthenticated ()) 
        {
            return;
        }

        // leaderboardi is shared, so no load starts while one is pending; otherwise its id and the
        // fields the pending callback reads would be overwritten. lb_helper does not advance then,
        // so the same board is tried next call.
        if (!leaderboardi.loading) 
        {
            LoadRank2(PlayerPrefs.GetInt("lb_helper"));

            PlayerPrefs.SetInt("lb_helper", PlayerPrefs.GetInt("lb_helper") + 1);

            // After square (5) the counter reaches 6 and resets to 0, so global comes next.
            if(PlayerPrefs.GetInt("lb_helper")>5)
                PlayerPrefs.SetInt("lb_helper",0);
        }
    }

    public void LoadRank2(int levelcode)
    {

        if(levelcode==0)
            levelname = "global";

        if(levelcode==1)
            levelname = "mall";

        if(levelcode==2)
            levelname = "suburbia";

        if(levelcode==3)
            levelname = "cemetery";

        if(levelcode==4)
            levelname = "highway";

        if(levelcode==5)
            levelname = "square";

        // Code 1, for example, gives "LEADERBOARD_ID_MALL" (the board ReportScore posts
        // mall_time to), "mall_gc_time" and "mall_rank".
        levellbid = "LEADERBOARD_ID_" + levelname.ToUpperInvariant();

        levelgcid = levelname + "_gc_time";

        rank = levelname + "_rank";

        // The placeholder stays until the callback replaces it, and stays for good when signed out
        // since no load starts.
        PlayerPrefs.SetString(rank, "...");
        if (IsUserAuthenticated ()) 
        {
            // The id picks the board LoadScores fetches; the callback reads localUserScore from
            // this same object.
            leaderboardi.id = levellbid;

            string myRank2 = string.Empty;
            leaderboardi.LoadScores( result => 
                                    {
                // A rank of 0 or less means no rank on this board and is shown as "#N/A"; rank 3
                // is stored as "#3".
                if (leaderboardi.localUserScore.rank <= 0)
                {
                    myRank2 = "#N/A";
                }
                else
                {
                    myRank2 = "#" + leaderboardi.localUserScore.rank;
                }
                // ReportScore posts milliseconds; converting to float before dividing keeps the
                // fraction, e.g. a value of 12345 is stored as 12.345 seconds.
                float gctime = ((float)0 + leaderboardi.localUserScore.value) / 1000;
                // For code 1 these land in mall_gc_time and mall_rank; Save writes PlayerPrefs to
                // disk at once.
                PlayerPrefs.SetFloat(levelgcid, gctime);
                PlayerPrefs.SetString(rank, myRank2);
                PlayerPrefs.Save();
                });
        }
    }
    // -- Callbacks
    /// <summary>
    /// Raises the process authentication event.
    /// </summary>
    private void ProcessAuthentication(bool success)
    {
        // Overwrites the 0 that Initialize stored before starting this sign-in.
        if (success) 
        {
            PlayerPrefs.SetInt("Registered", 1);

        } 
        else 
        {
            PlayerPrefs.SetInt("Registered", 0);
        }
    }

    private void ProcessLoadedAchievements (IAchievement[] achievements)
    {
        // The old cache is dropped first, so an empty result leaves it null rather than keeping
        // earlier entries.
        if (this.achievements != null)
        {
            this.achievements = null;
        }
        
        if (achievements.Length == 0)
        {
        }
        else
        {
            this.achievements = achievements;
        }
    }

    /// <summary>
    /// True only if an entry with this id exists and is completed; unknown ids and a null cache
    /// give false.
    /// </summary>
    private bool IsAchievementComplete(string achievementID)
    {
        if (achievements != null)
        {
            foreach(IAchievement achievement in achievements)
            {
                if (achievement.id == achievementID)
                {
                    if (achievement.completed)
                        return true;
                }
            }
        }
        return false;
    }

    private IAchievement GetAchievement(string achievementID)
    {
        if (achievements != null)
        {
            foreach(IAchievement achievement in achievements)
            {
                if (achievement.id == achievementID)
                {
                    return achievement;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// On success the cache is cleared and reloaded, so completed flags from before the reset stop
    /// blocking progress reports; on failure it is kept.
    /// </summary>
    private void ResetAchievementsHandler(bool status)
    {
        if (status == true)
        {
            if (achievements != null)
            {
                achievements = null;
            }
            LoadAchievements();
        }
        else
        {
        }
    }
}
