using UnityEngine;
using System.Collections.Generic;

public static class Console
{
    public static void Out(string str)
    {
        throw new System.NotImplementedException();
    }

    public static void CLR()
    {
        throw new System.NotImplementedException();
    }
}

