// Stand-in for the game's own score server (written here, not the real one): the users and
// each user's best time per level, in memory, behind one lock. Times are kept in hundredths
// of a second; the clients send seconds with two decimals ("83.46"). Hashes and passwords on
// get and post are not checked. A post is kept on its level's board and on its folder's board:
// HS2 posts to pako/post.php with a level but asks pako/checkrank.php, display.php, dNames.php and
// dTimes.php without one, so those read the pako board, every user's best over all levels.
// Nothing posts the global time: the "global" board (register's get of "global_time",
// onlineGlobalRank's checkrank) is each user's sum of their best times on the five level
// boards, as sumUpGlobalTime adds them, worked out from what was posted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ScoreServerStandIn
{
    public class Scores
    {
        readonly object gate = new object();
        readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        readonly Dictionary<string, Dictionary<string, long>> best = new Dictionary<string, Dictionary<string, long>>();

        /// <summary>Answers a request for file (the url's last segment) in folder (the segment
        /// before it) with the query's parameters.</summary>
        public string Handle(string file, string folder, Dictionary<string, string> query, out int status)
        {
            status = 200;
            string name = Get(query, "username") ?? Get(query, "name");
            string level = Level(Get(query, "level") ?? folder);
            lock (gate)
            {
                switch (file)
                {
                    case "reg.php":
                        string password = Get(query, "password");
                        if (string.IsNullOrEmpty(name) || password == null) break;
                        string known;
                        if (!passwords.TryGetValue(name, out known)) { passwords[name] = password; return "user created."; }
                        return known == password ? "user recognized." : "wrong password.";
                    case "get.php":
                        if (string.IsNullOrEmpty(name)) break;
                        return Board(level).TryGetValue(name, out long time) ? time.ToString(CultureInfo.InvariantCulture) : "0";
                    case "post.php":
                    case "addscore.php":
                        long posted;
                        if (string.IsNullOrEmpty(name) || !Hundredths(Get(query, "time") ?? Get(query, "score"), out posted)) break;
                        foreach (Dictionary<string, long> board in new[] { Board(level), Board(folder) })
                            if (!board.TryGetValue(name, out long old) || old < posted) board[name] = posted;
                        return "score saved.";
                    case "checkrank.php":
                        long score;
                        if (!Hundredths(Get(query, "score") ?? Get(query, "time"), out score)) break;
                        return (1 + Board(level).Count(e => e.Key != name && e.Value > score)).ToString(CultureInfo.InvariantCulture);
                    case "display.php":
                        return string.Join("\n", TopTen(level).Select(e => e.Key + " " + Clock(e.Value)));
                    case "dNames.php":
                        return string.Join("\n", TopTen(level).Select(e => e.Key));
                    case "dTimes.php":
                        return string.Join("\n", TopTen(level).Select(e => Clock(e.Value)));
                    default:
                        status = 404;
                        return "not found.";
                }
            }
            status = 400;
            return "missing or bad parameters.";
        }

        static string Get(Dictionary<string, string> query, string key)
        {
            string value;
            return query.TryGetValue(key, out value) ? value : null;
        }

        // One board per level: HS2 and register send "mall_time", HSController's folder is "mall".
        static string Level(string level)
        {
            return level.EndsWith("_time", StringComparison.Ordinal) ? level.Substring(0, level.Length - 5) : level;
        }

        static readonly string[] Levels = { "mall", "suburbia", "cemetery", "highway", "square" };

        Dictionary<string, long> Board(string level)
        {
            if (level == "global")
                return Levels.SelectMany(Board).GroupBy(e => e.Key).ToDictionary(g => g.Key, g => g.Sum(e => e.Value));
            Dictionary<string, long> board;
            if (!best.TryGetValue(level, out board)) best[level] = board = new Dictionary<string, long>();
            return board;
        }

        // Longest survival first; equal times by name.
        List<KeyValuePair<string, long>> TopTen(string level)
        {
            return Board(level).OrderByDescending(e => e.Value).ThenBy(e => e.Key, StringComparer.Ordinal).Take(10).ToList();
        }

        // "83.46" (seconds) -> 8346.
        static bool Hundredths(string seconds, out long hundredths)
        {
            hundredths = 0;
            decimal value;
            if (seconds == null || !decimal.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                || value < 0 || value > 1000000000m) return false;
            hundredths = (long)Math.Round(value * 100, MidpointRounding.AwayFromZero);
            return true;
        }

        // 8346 -> "01:23.46", as hitime shows times.
        static string Clock(long hundredths)
        {
            return (hundredths / 6000).ToString("00", CultureInfo.InvariantCulture) + ":"
                + (hundredths / 100 % 60).ToString("00", CultureInfo.InvariantCulture) + "."
                + (hundredths % 100).ToString("00", CultureInfo.InvariantCulture);
        }
    }
}
