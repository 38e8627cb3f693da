using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

public class UILabel : MonoBehaviour
{
    public string text { get; set; }

    public Color color { get; set; }
}

public static class NGUITools
{
    public static void Broadcast(string funcName)
    {
        throw new System.NotImplementedException();
    }

    public static GameObject AddChild(GameObject parent)
    {
        throw new System.NotImplementedException();
    }
}

public class TweenAlpha : MonoBehaviour
{
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        throw new System.NotImplementedException();
    }
}

