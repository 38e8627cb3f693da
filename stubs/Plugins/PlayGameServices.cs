using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static void authenticate()
        {
            throw new System.NotImplementedException();
        }

        public static void attemptSilentAuthentication()
        {
            throw new System.NotImplementedException();
        }

        public static bool isSignedIn()
        {
            throw new System.NotImplementedException();
        }

        public static void signOut()
        {
            throw new System.NotImplementedException();
        }

        public static GPGPlayerInfo getLocalPlayerInfo()
        {
            throw new System.NotImplementedException();
        }

        public static void showLeaderboard(string leaderboardId)
        {
            throw new System.NotImplementedException();
        }

        public static void showLeaderboards()
        {
            throw new System.NotImplementedException();
        }

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            throw new System.NotImplementedException();
        }

        public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
        {
            throw new System.NotImplementedException();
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

