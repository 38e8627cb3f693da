using UnityEngine;
using System.Collections.Generic;

public static class GameDef
{
    public static GameDef.Language UsingLanguage { get { throw new System.NotImplementedException(); } }

    public static int[] CombatItemCarryCount;

    public static int CombatItemCarryLvMax;

    public static int CombatItemRestoreLvMax;

    public static int[] CombatItemUpgradeCarryFee;

    public static int[] CombatItemUpgradeRestoreFee;

    public static int CombatItemSellPrice(int highestCharacterLevel)
    {
        throw new System.NotImplementedException();
    }

    public static int CurrentLevelByExp(int exp)
    {
        throw new System.NotImplementedException();
    }

    public static int RequireTotalExpForLevel(int level)
    {
        throw new System.NotImplementedException();
    }

    public enum Language
    {
        cht, chs, en, jpn, TW = cht
    }
}
