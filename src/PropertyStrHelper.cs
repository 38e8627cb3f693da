using UnityEngine;
using System.Collections.Generic;

public static class PropertyStrHelper
{
    public static string GetFoodPropertyStr(GameDef.Language lang, int restoreLevel, int carryLevel)
    {
        throw new System.NotImplementedException();
    }

    public static string GetFoodPropertyRestoreStr(GameDef.Language lang, int restoreLevel)
    {
        throw new System.NotImplementedException();
    }

    public static string GetFoodPropertyCarryStr(GameDef.Language lang, int carryLevel)
    {
        throw new System.NotImplementedException();
    }
}

