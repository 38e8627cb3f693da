using UnityEngine;

/// <summary>
/// Achievement figures from the AchievementsDef prefab (ResourcePath.SystemDefPrefabPath).
/// </summary>
public static class AchievementHelper
{
    private static AchievementsDef m_achievementsDef = null;

    /// <summary>
    /// The cash reward of the achievement; 0 is none.
    /// </summary>
    public static int GetReward(int achievementID)
    {
        if (m_achievementsDef == null)
        {
            GameObject prefab = Resources.Load(ResourcePath.SystemDefPrefabPath + ResourcePath.AchievementsDefObjectName) as GameObject;
            m_achievementsDef = prefab.GetComponent<AchievementsDef>();
        }
        return m_achievementsDef.RewardAmount[achievementID];
    }
}
