using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args)
    {
        throw new System.NotImplementedException();
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        throw new System.NotImplementedException();
    }

    public static void AudioTo(GameObject target, Hashtable args)
    {
        throw new System.NotImplementedException();
    }

    public enum EaseType
    {
        linear
    }
}

