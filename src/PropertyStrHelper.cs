using UnityEngine;

/// <summary>
/// Property lines of the food shop. The restore effect of each level is a string of its own
/// ("Food_Restore_Lv1"...); the carry line shows the cap from GameDef.CombatItemCarryCount.
/// </summary>
public static class PropertyStrHelper
{
    public static string GetFoodPropertyStr(GameDef.Language lang, int restoreLevel, int carryLevel)
    {
        return GetFoodPropertyRestoreStr(lang, restoreLevel) + System.Environment.NewLine + GetFoodPropertyCarryStr(lang, carryLevel);
    }

    public static string GetFoodPropertyRestoreStr(GameDef.Language lang, int restoreLevel)
    {
        return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "Food_Restore_Lv" + restoreLevel.ToString());
    }

    public static string GetFoodPropertyCarryStr(GameDef.Language lang, int carryLevel)
    {
        return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "Food_Carry_Prop") + ": " + GameDef.CombatItemCarryCount[carryLevel - 1].ToString();
    }
}
