using UnityEngine;
using System.Collections.Generic;

public static class Hermes
{
    public static string GetLocalizedString(Hermes.LocalizedStringCatType catType, GameDef.Language lang, string key)
    {
        throw new System.NotImplementedException();
    }

    public static SoundSpecific GetSoundSpecific()
    {
        throw new System.NotImplementedException();
    }

    public static SectionData GetSectionData(ChapterCollection.LineType lineType, int chapter, int section)
    {
        throw new System.NotImplementedException();
    }

    public static StageCollection GetStageCollection()
    {
        throw new System.NotImplementedException();
    }

    public static ChapterCollection GetChapterCollection()
    {
        throw new System.NotImplementedException();
    }

    public static List<string> GetDialogueIDsToProgress(SaveTrunk st)
    {
        throw new System.NotImplementedException();
    }

    public static UnitData GetUnitData(string unitID)
    {
        throw new System.NotImplementedException();
    }

    public static WeaponData GetWeaponData(string id)
    {
        throw new System.NotImplementedException();
    }

    public static WeaponAdditionData GetWeaponAdditionData(string id)
    {
        throw new System.NotImplementedException();
    }

    public static ArmorData GetArmorData(string id)
    {
        throw new System.NotImplementedException();
    }

    public static ArmorAdditionData GetArmorAdditionData(string id)
    {
        throw new System.NotImplementedException();
    }

    public static TrinketData GetTrinketData(string id)
    {
        throw new System.NotImplementedException();
    }

    public static TrinketAdditionData GetTrinketAdditionData(string id)
    {
        throw new System.NotImplementedException();
    }

    public static void PreloadChapterCollection()
    {
        throw new System.NotImplementedException();
    }

    public static void PreloadUnitDataCollection()
    {
        throw new System.NotImplementedException();
    }

    public static void PreloadSkillDataCollection()
    {
        throw new System.NotImplementedException();
    }

    public static void ClearCache()
    {
        throw new System.NotImplementedException();
    }

    public enum LocalizedStringCatType
    {
        General, Unit, Equipment, Addition, Tutorial, Achievement, PlotTitle
    }
}

