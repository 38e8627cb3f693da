// Stand-in for the Prime31 Social Networking plug-in (Facebook for Android): signs in one local
// user and keeps the session, the user and the Graph requests in a small local store, facebook.txt
// under Application.persistentDataPath (tab-separated lines: "user id name", "token token",
// "POST path id params", "DELETE path params"). The app-request (invite) dialog prints what it was
// asked. Answers come on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public static class FacebookAndroid
{
    internal const string StoreFile = "facebook.txt";

    /// <summary>
    /// The session is read from the store when asked for, so there is nothing to set up.
    /// </summary>
    public static void init(bool printKeyHash)
    {
    }

    public static void login()
    {
        if (getAccessToken() == null)
        {
            List<string[]> rows = LocalStore.Read(StoreFile);
            rows.Add(new[] { "token", Guid.NewGuid().ToString("N") });
            LocalStore.Write(StoreFile, rows);
        }
        Prime31Reports.Post(FacebookManager.SessionOpened);
    }

    public static bool isSessionValid()
    {
        return getAccessToken() != null;
    }

    public static void logout()
    {
        List<string[]> rows = LocalStore.Read(StoreFile);
        rows.RemoveAll(row => row[0] == "token");
        LocalStore.Write(StoreFile, rows);
    }

    /// <summary>
    /// The invite dialog: prints what it was asked and completes with the address of a new request.
    /// </summary>
    public static void showAppRequestDialog(Dictionary<string, string> parameters, Action<string> completionHandler)
    {
        System.Console.WriteLine("[facebook] app request dialog " + Json.encode(parameters));
        Prime31Reports.Post(() => completionHandler("local://apprequest/" + Guid.NewGuid().ToString("N")));
    }

    public static string getAccessToken()
    {
        string[] token = LocalStore.Read(StoreFile).Find(row => row[0] == "token");
        return token == null ? null : token[1];
    }
}

public class FacebookManager : MonoBehaviour
{
    public static event Action sessionOpenedEvent;

    public static event Action<P31Error> loginFailedEvent;

    public static event Action<object> graphRequestCompletedEvent;

    public static event Action<P31Error> graphRequestFailedEvent;

    internal static void SessionOpened() { sessionOpenedEvent?.Invoke(); }
}

namespace Prime31
{
    public class Facebook
    {
        public static Facebook instance { get; } = new Facebook();

        static string NewId()
        {
            return System.Random.Shared.NextInt64(100000000000000L, 999999999999999L).ToString();
        }

        /// <summary>
        /// Writes the request to the store; a POST gets a new object id. Without a session it fails.
        /// </summary>
        public void graphRequest(string path, HTTPVerb verb, Dictionary<string, object> parameters, Action<string, object> completionHandler)
        {
            if (!FacebookAndroid.isSessionValid())
            {
                Prime31Reports.Post(() => completionHandler("The session is not valid: log in first", null));
                return;
            }
            List<string[]> rows = LocalStore.Read(FacebookAndroid.StoreFile);
            object result = true;
            if (verb == HTTPVerb.POST)
            {
                string id = NewId();
                rows.Add(new[] { "POST", path, id, Json.encode(parameters) });
                result = new Dictionary<string, object> { { "id", id } };
            }
            else
            {
                rows.Add(new[] { "DELETE", path, Json.encode(parameters) });
            }
            LocalStore.Write(FacebookAndroid.StoreFile, rows);
            Prime31Reports.Post(() => completionHandler(null, result));
        }

        /// <summary>
        /// The game asks only for "me": the local user, whose id is made on first use and kept in the store.
        /// </summary>
        public void get(string path, Dictionary<string, object> parameters, Action<string, object> completionHandler)
        {
            List<string[]> rows = LocalStore.Read(FacebookAndroid.StoreFile);
            string[] user = rows.Find(row => row[0] == "user");
            if (user == null)
            {
                user = new[] { "user", NewId(), "Local User" };
                rows.Insert(0, user);
                LocalStore.Write(FacebookAndroid.StoreFile, rows);
            }
            Dictionary<string, object> me = new Dictionary<string, object> { { "id", user[1] }, { "name", user[2] } };
            Prime31Reports.Post(() => completionHandler(null, me));
        }
    }

    public enum HTTPVerb
    {
        POST, DELETE
    }

    public class P31Error
    {
        public string message;

        public override string ToString()
        {
            return message;
        }
    }
}
