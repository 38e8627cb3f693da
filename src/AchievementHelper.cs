using UnityEngine;
using System.Collections.Generic;

public static class AchievementHelper
{
    public static int GetReward(int achievementID)
    {
        throw new System.NotImplementedException();
    }
}

