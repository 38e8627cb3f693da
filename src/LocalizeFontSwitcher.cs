using UnityEngine;
using System.Collections.Generic;

public static class LocalizeFontSwitcher
{
    public static void ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(GameObject go)
    {
        throw new System.NotImplementedException();
    }

    public static void ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage()
    {
        throw new System.NotImplementedException();
    }
}

