using UnityEngine;

/// <summary>
/// Sets the scene's ambient light to the colour of the hour in the TimeAmbientColorDef prefab
/// (ResourcePath.SystemDefPrefabPath).
/// </summary>
public static class AmbientSetter
{
    private static TimeAmbientColorDef m_timeAmbientColorDef = null;

    public static void SetTimeAmbient(int hour)
    {
        if (m_timeAmbientColorDef == null)
        {
            GameObject prefab = Resources.Load(ResourcePath.SystemDefPrefabPath + ResourcePath.TimeAmbientColorDefObjectName) as GameObject;
            m_timeAmbientColorDef = prefab.GetComponent<TimeAmbientColorDef>();
        }
        RenderSettings.ambientLight = m_timeAmbientColorDef.m_ambientLightColors[hour];
    }
}
