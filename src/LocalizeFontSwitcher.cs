/*
 * Sets the trueTypeFont of UILabels, either under one GameObject or across the scene, to one font
 * loaded from Resources for the save's current language.
 */
using UnityEngine;

/// <summary>
/// Gives labels the font of GameDef.UsingLanguage (TrueTypeFonts/ + the language's name).
/// </summary>
public static class LocalizeFontSwitcher
{
    public static void ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(GameObject go)
    {
        Replace(go.GetComponentsInChildren<UILabel>());
    }

    public static void ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage()
    {
        Replace(Object.FindObjectsOfType(typeof(UILabel)) as UILabel[]);
    }

    static void Replace(UILabel[] labels)
    {
        // Loaded once per call and shared by every label passed in.
        Font font = Resources.Load(ResourcePath.TrueTypeFontPath + GameDef.UsingLanguage) as Font;
        foreach (UILabel label in labels)
        {
            label.trueTypeFont = font;
        }
    }
}
