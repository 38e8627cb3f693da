/*
 * Loads game data (strings, sounds, chapters, stages, units, skills, equipment and additions) from
 * Resources on first request and keeps each result in a static field, so later calls return the
 * same object. String tables are read with LINQ to XML into dictionaries, one per path, while the
 * other data goes through XmlSerializer in LoadXML. Getters and Preload methods check the same
 * fields, so preloading only moves the load earlier. ClearCache drops every cached object, and the
 * next request reads from Resources again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

/// <summary>
/// Reads the game's data from Resources once and keeps it until ClearCache.
/// </summary>
public static class Hermes
{
    /// <summary>
    /// String tables by path, e.g. "Data/Localized/en/GeneralStrings".
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> m_stringTables = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Each stays null until its getter or Preload method first loads it, and again after
    /// ClearCache.
    /// </summary>
    private static SoundSpecific m_soundSpecific = null;
    private static ChapterCollection m_chapterCollection = null;
    private static StageCollection m_stageCollection = null;
    private static UnitDataCollection m_unitDataCollection = null;
    private static SkillSpecific m_skillSpecific = null;
    private static EquipmentCollection m_equipmentCollection = null;
    private static AdditionCollection m_additionCollection = null;

    /// <summary>
    /// An XML file from Resources through XmlSerializer.
    /// </summary>
    private static T LoadXML<T>(string path) where T : class
    {
        // Requires path to name a TextAsset under Resources; its whole text is handed to the
        // serializer for T.
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        return new XmlSerializer(typeof(T)).Deserialize(new StringReader(textAsset.text)) as T;
    }

    /// <summary>
    /// Only the General table is kept in every language; the others fall back to English.
    /// </summary>
    private static Dictionary<string, string> GetStringTable(Hermes.LocalizedStringCatType catType, GameDef.Language lang)
    {
        // The category's int value indexes the file name table, so the enum and the table must
        // stay in the same order.
        string fileName = ResourcePath.LocalizedStringsFileName[(int)catType];
        string path = ResourcePath.LocalizedDataPath + lang.ToString() + "/" + fileName;
        Dictionary<string, string> table;
        // The cache key is the requested language's path, so when the English file stands in, its
        // table is stored under that path and the fallback load happens once per language.
        if (!m_stringTables.TryGetValue(path, out table))
        {
            TextAsset textAsset = Resources.Load(path) as TextAsset;
            if (textAsset == null)
            {
                textAsset = Resources.Load(ResourcePath.LocalizedDataPath + GameDef.Language.en.ToString() + "/" + fileName) as TextAsset;
            }

            table = new Dictionary<string, string>();
            // Only direct String children of the root are read, each Key attribute mapped to the
            // element's text; a repeated key keeps the last value.
            foreach (XElement element in XDocument.Parse(textAsset.text).Root.Elements("String"))
            {
                table[(string)element.Attribute("Key")] = element.Value;
            }
            m_stringTables[path] = table;
        }
        return table;
    }

    public static string GetLocalizedString(Hermes.LocalizedStringCatType catType, GameDef.Language lang, string key)
    {
        string str;
        if (GetStringTable(catType, lang).TryGetValue(key, out str))
        {
            return str;
        }
        // A missing key logs a warning and returns the key itself, so the caller still gets
        // non-null text to show.
        Debug.LogWarning("Oops! No " + lang.ToString() + " " + catType.ToString() + " string: " + key);
        return key;
    }

    public static SoundSpecific GetSoundSpecific()
    {
        if (m_soundSpecific == null)
        {
            m_soundSpecific = LoadXML<SoundSpecific>(ResourcePath.SoundSpXMLFile);
        }
        return m_soundSpecific;
    }

    /// <summary>
    /// Loads the chapter collection first if needed, then looks up the section there.
    /// </summary>
    public static SectionData GetSectionData(ChapterCollection.LineType lineType, int chapter, int section)
    {
        return GetChapterCollection().GetSectionData(lineType, chapter, section);
    }

    public static StageCollection GetStageCollection()
    {
        if (m_stageCollection == null)
        {
            m_stageCollection = LoadXML<StageCollection>(ResourcePath.StageCollectionXMLFile);
        }
        return m_stageCollection;
    }

    public static ChapterCollection GetChapterCollection()
    {
        // Goes through PreloadChapterCollection so both paths share one null check and one load.
        PreloadChapterCollection();
        return m_chapterCollection;
    }

    /// <summary>
    /// The plots the save has reached, in PlotCollection order. A plot ID is the line (0, main: the
    /// only line with plots), two digits of chapter, two of section and two of the plot's number in
    /// the section; a plot is reached once its main-line section is open.
    /// </summary>
    public static List<string> GetDialogueIDsToProgress(SaveTrunk st)
    {
        List<string> ids = new List<string>();
        // The plot list is read from Resources anew on every call; it is not kept in the cache.
        foreach (string id in LoadXML<List<string>>(ResourcePath.PlotCollectionXMLFile))
        {
            int chapter = int.Parse(id.Substring(1, 2));
            int section = int.Parse(id.Substring(3, 2));
            // Chapter and section are compared as a pair: with progress 1-3, ID 0010203 (chapter
            // 01, section 02) is kept, while with progress 1-1 it is not; any earlier chapter is
            // kept whatever its section.
            if (chapter < st.m_chapterProgress || (chapter == st.m_chapterProgress && section <= st.m_sectionProgress))
            {
                ids.Add(id);
            }
        }
        return ids;
    }

    public static UnitData GetUnitData(string unitID)
    {
        PreloadUnitDataCollection();
        UnitData unitData = null;
        // unitData starts null and is passed by ref for the collection's lookup to fill.
        m_unitDataCollection.GetUnitData(unitID, ref unitData);
        return unitData;
    }

    public static EquipmentCollection GetEquipmentCollection()
    {
        if (m_equipmentCollection == null)
        {
            m_equipmentCollection = LoadXML<EquipmentCollection>(ResourcePath.EquipmentXMLFile);
        }
        return m_equipmentCollection;
    }

    public static AdditionCollection GetAdditionCollection()
    {
        if (m_additionCollection == null)
        {
            m_additionCollection = LoadXML<AdditionCollection>(ResourcePath.AdditionXMLFile);
        }
        return m_additionCollection;
    }

    public static WeaponData GetWeaponData(string id)
    {
        // List.Find returns the first entry with a matching ID, or null when none matches; the
        // other weapon, armor, trinket and addition lookups work the same way.
        return GetEquipmentCollection().m_weapons.Find(d => d.m_ID == id);
    }

    public static WeaponAdditionData GetWeaponAdditionData(string id)
    {
        return GetAdditionCollection().m_weaponAdditions.Find(d => d.m_ID == id);
    }

    public static ArmorData GetArmorData(string id)
    {
        return GetEquipmentCollection().m_armors.Find(d => d.m_ID == id);
    }

    public static ArmorAdditionData GetArmorAdditionData(string id)
    {
        return GetAdditionCollection().m_armorAdditions.Find(d => d.m_ID == id);
    }

    public static TrinketData GetTrinketData(string id)
    {
        return GetEquipmentCollection().m_trinkets.Find(d => d.m_ID == id);
    }

    public static TrinketAdditionData GetTrinketAdditionData(string id)
    {
        return GetAdditionCollection().m_trinketAdditions.Find(d => d.m_ID == id);
    }

    public static void PreloadChapterCollection()
    {
        if (m_chapterCollection == null)
        {
            m_chapterCollection = LoadXML<ChapterCollection>(ResourcePath.ChapterXMLFile);
        }
    }

    public static void PreloadUnitDataCollection()
    {
        if (m_unitDataCollection == null)
        {
            m_unitDataCollection = LoadXML<UnitDataCollection>(ResourcePath.UnitDataCollectionXMLFile);
        }
    }

    public static void PreloadSkillDataCollection()
    {
        if (m_skillSpecific == null)
        {
            m_skillSpecific = LoadXML<SkillSpecific>(ResourcePath.SkillSpXMLFile);
        }
    }

    public static void ClearCache()
    {
        // Objects already returned to callers are not touched; only the next request reads
        // Resources again, and string tables are rebuilt per path.
        m_stringTables.Clear();
        m_soundSpecific = null;
        m_chapterCollection = null;
        m_stageCollection = null;
        m_unitDataCollection = null;
        m_skillSpecific = null;
        m_equipmentCollection = null;
        m_additionCollection = null;
    }

    /// <summary>
    /// In the order of ResourcePath.LocalizedStringsFileName, which names each type's table.
    /// </summary>
    public enum LocalizedStringCatType
    {
        General, Skill, Unit, NPC, PlotSpeakerName, Equipment, Addition, Formation, Tutorial, Achievement, PlotTitle, ArenaLine
    }
}

