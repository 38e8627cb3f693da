using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

public static class EtceteraAndroid
{
    public static void inlineWebViewShow(string url, int x, int y, int width, int height)
    {
        throw new System.NotImplementedException();
    }

    public static void inlineWebViewClose()
    {
        throw new System.NotImplementedException();
    }
}

