using UnityEngine;
using System.Collections.Generic;

public static class AmbientSetter
{
    public static void SetTimeAmbient(int hour)
    {
        throw new System.NotImplementedException();
    }
}

