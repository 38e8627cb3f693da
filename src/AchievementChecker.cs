using UnityEngine;
using System.Collections.Generic;

public static class AchievementChecker
{
    public static void CheckAchievement_000To010()
    {
        throw new System.NotImplementedException();
    }

    public static void CheckAchievement_011To021()
    {
        throw new System.NotImplementedException();
    }

    public static void CheckAchievement_032To034()
    {
        throw new System.NotImplementedException();
    }

    public static void CheckAchievement_035()
    {
        throw new System.NotImplementedException();
    }

    public static void CheckAchievement_036()
    {
        throw new System.NotImplementedException();
    }

    public static void CheckAchievement_037To038()
    {
        throw new System.NotImplementedException();
    }

    public static void CheckAllUnsharedAchievements()
    {
        throw new System.NotImplementedException();
    }
}

