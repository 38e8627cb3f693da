using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives labels the font of GameDef.UsingLanguage. The stand-in labels have no fonts (only text and
/// colour), so there is no font to swap here and both scans leave the labels as they are.
/// </summary>
public static class LocalizeFontSwitcher
{
    public static void ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(GameObject go)
    {
    }

    public static void ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage()
    {
    }
}
