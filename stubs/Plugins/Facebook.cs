using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;
using Prime31;

public static class FacebookAndroid
{
    public static void init(bool printKeyHash)
    {
        throw new System.NotImplementedException();
    }

    public static void login()
    {
        throw new System.NotImplementedException();
    }

    public static bool isSessionValid()
    {
        throw new System.NotImplementedException();
    }

    public static void logout()
    {
        throw new System.NotImplementedException();
    }

    public static string getAccessToken()
    {
        throw new System.NotImplementedException();
    }
}

public class FacebookManager : MonoBehaviour
{
    public static event Action sessionOpenedEvent;

    public static event Action<P31Error> loginFailedEvent;

    public static event Action<object> graphRequestCompletedEvent;

    public static event Action<P31Error> graphRequestFailedEvent;
}

namespace Prime31
{
    public class Facebook
    {
        public static Facebook instance { get; set; }

        public void graphRequest(string path, HTTPVerb verb, Dictionary<string, object> parameters, Action<string, object> completionHandler)
        {
            throw new System.NotImplementedException();
        }

        public void get(string path, Dictionary<string, object> parameters, Action<string, object> completionHandler)
        {
            throw new System.NotImplementedException();
        }
    }

    public enum HTTPVerb
    {
        POST, DELETE
    }

    public class P31Error
    {
        public string message;
    }
}

