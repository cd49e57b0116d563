// Stands in for Steamworks.NET's SteamUserStats, SteamFriends and SteamUtils: one local user, stats and
// achievements kept in memory, leaderboards (defined in SteamApp.txt beside this file) keeping each user's best score.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Steamworks
{
    public static class SteamUserStats
    {
        internal const ulong LocalUser = 76561197960265729;

        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        static readonly HashSet<string> achieved = new HashSet<string>();
        static readonly Dictionary<string, int> storedStats = new Dictionary<string, int>();
        static readonly HashSet<string> storedAchieved = new HashSet<string>();
        static readonly Dictionary<ulong, Dictionary<ulong, int>> scores = new Dictionary<ulong, Dictionary<ulong, int>>();
        static readonly Dictionary<ulong, LeaderboardEntry_t[]> downloads = new Dictionary<ulong, LeaderboardEntry_t[]>();
        static ulong lastDownload;
        static Dictionary<string, ulong> boards;
        static Dictionary<string, string[]> achievements;

        /// <summary>Host side: the stats and achievements on the server, as the last StoreStats left them.</summary>
        public static IReadOnlyDictionary<string, int> StoredStats { get { return storedStats; } }
        public static IReadOnlyCollection<string> StoredAchievements { get { return storedAchieved; } }

        internal static void Clear()
        {
            stats.Clear(); achieved.Clear(); storedStats.Clear(); storedAchieved.Clear();
            scores.Clear(); downloads.Clear(); lastDownload = 0;
        }

        /// <summary>Reads SteamApp.txt: "leaderboard|name|handle" and "achievement|api name|display name|description" lines.</summary>
        static void Load()
        {
            if (boards != null) return;
            boards = new Dictionary<string, ulong>();
            achievements = new Dictionary<string, string[]>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "SteamApp.txt")))
            {
                string[] f = line.Split('|');
                if (f[0] == "leaderboard") boards[f[1]] = ulong.Parse(f[2]);
                else if (f[0] == "achievement") achievements[f[1]] = new[] { f[2], f[3] };
            }
        }

        public static bool RequestCurrentStats()
        {
            stats.Clear(); achieved.Clear();
            foreach (var s in storedStats) stats[s.Key] = s.Value;
            achieved.UnionWith(storedAchieved);
            SteamAPI.Post(new UserStatsReceived_t { m_nGameID = SteamUtils.AppID, m_eResult = EResult.k_EResultOK });
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            // This gives true and 0 for a stat that was never set; Steamworks returns false for a
            // stat the app does not define.
            stats.TryGetValue(pchName, out pData);
            return true;
        }

        public static bool SetStat(string pchName, int nData) { stats[pchName] = nData; return true; }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            Load();
            pbAchieved = achieved.Contains(pchName);
            return achievements.ContainsKey(pchName);
        }

        public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
        {
            Load();
            string[] a;
            if (!achievements.TryGetValue(pchName, out a)) return "";
            return pchKey == "name" ? a[0] : pchKey == "desc" ? a[1] : "";
        }

        public static bool SetAchievement(string pchName)
        {
            Load();
            if (!achievements.ContainsKey(pchName)) return false;
            achieved.Add(pchName);
            return true;
        }

        /// <summary>Sends the local stats and achievements to the server; answers UserStatsStored_t, and
        /// UserAchievementStored_t for each newly unlocked achievement.</summary>
        public static bool StoreStats()
        {
            foreach (var s in stats) storedStats[s.Key] = s.Value;
            SteamAPI.Post(new UserStatsStored_t { m_nGameID = SteamUtils.AppID, m_eResult = EResult.k_EResultOK });
            foreach (string a in achieved.Where(a => storedAchieved.Add(a)).ToList())
                SteamAPI.Post(new UserAchievementStored_t { m_nGameID = SteamUtils.AppID, m_rgchAchievementName = a });
            return true;
        }

        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            Load();
            ulong handle;
            bool found = boards.TryGetValue(pchLeaderboardName, out handle);
            return SteamAPI.Answer(new LeaderboardFindResult_t { m_hSteamLeaderboard = new SteamLeaderboard_t(handle), m_bLeaderboardFound = (byte)(found ? 1 : 0) });
        }

        /// <summary>Keeps the user's best score; an unknown board gives no call.</summary>
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            Dictionary<ulong, int> board = Board(hSteamLeaderboard);
            if (board == null) return new SteamAPICall_t();
            int best;
            // The upload method is ignored and the best score is always kept; Steamworks'
            // ForceUpdate method replaces the score even when it is lower. Score details are
            // dropped.
            if (!board.TryGetValue(LocalUser, out best) || nScore > best) board[LocalUser] = nScore;
            return SteamAPI.Answer(new LeaderboardScoreUploaded_t());
        }

        /// <summary>The entries of global ranks nRangeStart..nRangeEnd, highest score first; an unknown board gives no call.</summary>
        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            Dictionary<ulong, int> board = Board(hSteamLeaderboard);
            if (board == null) return new SteamAPICall_t();
            // The request type is ignored, so every download is treated as global ranks.
            LeaderboardEntry_t[] entries = board.OrderByDescending(e => e.Value)
                .Select((e, i) => new LeaderboardEntry_t { m_steamIDUser = new CSteamID(e.Key), m_nGlobalRank = i + 1, m_nScore = e.Value })
                .Where(e => e.m_nGlobalRank >= nRangeStart && e.m_nGlobalRank <= nRangeEnd).ToArray();
            downloads[++lastDownload] = entries;
            return SteamAPI.Answer(new LeaderboardScoresDownloaded_t { m_hSteamLeaderboard = hSteamLeaderboard, m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t(lastDownload), m_cEntryCount = entries.Length });
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            LeaderboardEntry_t[] entries;
            pLeaderboardEntry = new LeaderboardEntry_t();
            if (!downloads.TryGetValue(hSteamLeaderboardEntries.m_SteamLeaderboardEntries, out entries) || index < 0 || index >= entries.Length) return false;
            // pDetails is left untouched, whereas Steamworks copies up to cDetailsMax detail
            // values.
            pLeaderboardEntry = entries[index];
            return true;
        }

        static Dictionary<ulong, int> Board(SteamLeaderboard_t handle)
        {
            Load();
            if (!boards.ContainsValue(handle.m_SteamLeaderboard)) return null;
            Dictionary<ulong, int> board;
            if (!scores.TryGetValue(handle.m_SteamLeaderboard, out board)) scores[handle.m_SteamLeaderboard] = board = new Dictionary<ulong, int>();
            return board;
        }
    }

    public static class SteamFriends
    {
        internal const string LocalName = "Player";

        public static string GetPersonaName() { return LocalName; }

        public static string GetFriendPersonaName(CSteamID steamIDFriend) { return steamIDFriend.m_SteamID == SteamUserStats.LocalUser ? LocalName : ""; }
    }

    public static class SteamUtils
    {
        internal const uint AppID = 480;

        /// <summary>
        /// The id is fixed here; Steamworks returns the id of the running app.
        /// </summary>
        public static AppId_t GetAppID() { return new AppId_t(AppID); }
    }
}
