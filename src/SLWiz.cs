using UnityEngine;
using System.Collections.Generic;

public static class SLWiz
{
    public static SaveTrunk GetSave()
    {
        throw new System.NotImplementedException();
    }

    public static string GetSaveXML()
    {
        throw new System.NotImplementedException();
    }

    public static void OverrideFromXMLString(string xml)
    {
        throw new System.NotImplementedException();
    }
}

