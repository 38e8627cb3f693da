// Stand-in for Prime31 Play Game Services for Android: signs in one local player and keeps the
// leaderboards in a small local store, gpgs.txt under Application.persistentDataPath (tab-separated
// lines: "player id name" once, then "score board playerId name best"). Ranks come from sorting it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        const string LocalPlayerName = "Local Player";
        const string StoreFile = "gpgs.txt";
        static bool s_signedIn;

        public static void authenticate()
        {
            // Sign-in always succeeds here, and authenticationFailedEvent is never raised; the
            // real plug-in can fail to sign the user in.
            s_signedIn = true;
            string playerId = getLocalPlayerInfo().playerId;
            Prime31Reports.Post(() => GPGManager.AuthenticationSucceeded(playerId));
        }

        public static void attemptSilentAuthentication()
        {
            // Silent sign-in behaves like authenticate here, so it never fails, unlike Play Game
            // Services, which fails it when the user has not signed in before.
            authenticate();
        }

        public static bool isSignedIn()
        {
            return s_signedIn;
        }

        public static void signOut()
        {
            s_signedIn = false;
            Prime31Reports.Post(GPGManager.UserSignedOut);
        }

        /// <summary>
        /// The device's one player; its id is made on first use and kept in the store.
        /// </summary>
        public static GPGPlayerInfo getLocalPlayerInfo()
        {
            List<string[]> rows = LocalStore.Read(StoreFile);
            string[] player = rows.Find(row => row[0] == "player");
            if (player == null)
            {
                player = new[] { "player", System.Random.Shared.NextInt64(100000000000000000L, long.MaxValue).ToString(), LocalPlayerName };
                rows.Insert(0, player);
                LocalStore.Write(StoreFile, rows);
            }
            return new GPGPlayerInfo { playerId = player[1], name = player[2] };
        }

        public static void showLeaderboard(string leaderboardId)
        {
            // Only prints a line to the console here; the plug-in opens the Play Games leaderboard
            // screen.
            System.Console.WriteLine("[gpgs] leaderboard " + leaderboardId);
        }

        public static void showLeaderboards()
        {
            System.Console.WriteLine("[gpgs] leaderboards");
        }

        /// <summary>
        /// Keeps the player's best score on the board.
        /// </summary>
        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            if (!s_signedIn)
            {
                Prime31Reports.Post(() => GPGManager.SubmitScoreFailed(leaderboardId, "not signed in"));
                return;
            }
            // scoreTag is not kept anywhere in this stub.
            GPGPlayerInfo player = getLocalPlayerInfo();
            List<string[]> rows = LocalStore.Read(StoreFile);
            string[] entry = rows.Find(row => row[0] == "score" && row[1] == leaderboardId && row[2] == player.playerId);
            if (entry == null)
            {
                rows.Add(new[] { "score", leaderboardId, player.playerId, player.name, score.ToString() });
            }
            else if (score > long.Parse(entry[4]))
            {
                entry[4] = score.ToString();
            }
            LocalStore.Write(StoreFile, rows);
            Dictionary<string, object> report = new Dictionary<string, object>
            {
                { "leaderboardId", leaderboardId },
                { "playerId", player.playerId },
                { "score", score }
            };
            Prime31Reports.Post(() => GPGManager.SubmitScoreSucceeded(leaderboardId, report));
        }

        /// <summary>
        /// Every stored entry of the board, best first; the store is small enough to be one page.
        /// </summary>
        public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
        {
            if (!s_signedIn)
            {
                Prime31Reports.Post(() => GPGManager.LoadScoresFailed(leaderboardId, "not signed in"));
                return;
            }
            // timeScope, isSocial and personalWindow are ignored here, so every stored score of
            // the board comes back; Play Game Services filters the scores by them.
            List<string[]> rows = LocalStore.Read(StoreFile).FindAll(row => row[0] == "score" && row[1] == leaderboardId);
            rows.Sort((a, b) => long.Parse(b[4]).CompareTo(long.Parse(a[4])));
            List<GPGScore> scores = new List<GPGScore>();
            for (int i = 0; i < rows.Count; i++)
            {
                scores.Add(new GPGScore { playerId = rows[i][2], displayName = rows[i][3], formattedScore = rows[i][4], formattedRank = (i + 1).ToString() });
            }
            Prime31Reports.Post(() => GPGManager.LoadScoresSucceeded(scores));
        }
    }

    public class GPGManager : MonoBehaviour
    {
        public static event Action<string> authenticationSucceededEvent;

        public static event Action<string> authenticationFailedEvent;

        public static event Action licenseCheckFailedEvent;

        public static event Action userSignedOutEvent;

        public static event Action<string, string> submitScoreFailedEvent;

        public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

        public static event Action<string, string> loadScoresFailedEvent;

        public static event Action<List<GPGScore>> loadScoresSucceededEvent;

        internal static void AuthenticationSucceeded(string playerId) { authenticationSucceededEvent?.Invoke(playerId); }

        internal static void UserSignedOut() { userSignedOutEvent?.Invoke(); }

        internal static void SubmitScoreFailed(string leaderboardId, string error) { submitScoreFailedEvent?.Invoke(leaderboardId, error); }

        internal static void SubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> report) { submitScoreSucceededEvent?.Invoke(leaderboardId, report); }

        internal static void LoadScoresFailed(string leaderboardId, string error) { loadScoresFailedEvent?.Invoke(leaderboardId, error); }

        internal static void LoadScoresSucceeded(List<GPGScore> scores) { loadScoresSucceededEvent?.Invoke(scores); }
    }

    public class GPGPlayerInfo
    {
        public string name;

        public string playerId;
    }

    public class GPGScore
    {
        public string displayName;

        public string formattedScore;

        public string formattedRank;

        public string playerId;
    }

    public enum GPGLeaderboardTimeScope
    {
        AllTime
    }
}
