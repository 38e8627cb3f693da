using System.Xml.Serialization;

/// <summary>
/// One section (level) of a chapter in ChapterData. Sections count from 1. The camp of a section
/// places m_npcs[i] in NPC slot i facing m_npcFacing[i].
/// </summary>
[XmlType("sd")]
public class SectionData
{
    [XmlAttribute("l")]
    public ChapterCollection.LineType m_lineType = ChapterCollection.LineType.Main;

    [XmlAttribute("c")]
    public int m_chapter;

    [XmlAttribute("s")]
    public int m_section;

    [XmlAttribute("st")]
    public string m_stageID;

    [XmlAttribute("npc")]
    public string[] m_npcs;

    [XmlAttribute("f")]
    public UnitDefine.UnitFacing[] m_npcFacing;

    [XmlAttribute("x")]
    public float m_campExtant = 300.0f;

    [XmlAttribute("night")]
    public bool m_forceNightTime = false;

    /// <summary>
    /// -1 is no tutorial.
    /// </summary>
    [XmlAttribute("tuto")]
    public int m_tutorialWhenCampInitial = -1;

    [XmlAttribute("lv")]
    public int m_sectionLevel = 1;

    /// <summary>
    /// UnitData IDs of the battle's enemies, nearest first; they fight at the section level.
    /// </summary>
    [XmlAttribute("en")]
    public string[] m_enemies = new string[0];

    [XmlAttribute("fog")]
    public bool m_possibleFog = false;

    [XmlAttribute("rain")]
    public bool m_possibleRain = false;

    [XmlAttribute("snow")]
    public bool m_possibleSnow = false;

    [XmlAttribute("sakura")]
    public bool m_possibleSakura = false;

    [XmlAttribute("bamboo")]
    public bool m_possibleBamboo = false;

    [XmlAttribute("leaf")]
    public bool m_possibleLeaf = false;

    /// <summary>
    /// Seconds a clear in advance mode is measured against (RecordHelper.CalculateScore).
    /// </summary>
    [XmlAttribute("ct")]
    public int m_advanceStandardClearTime = 100;

    public int AdvanceStandardClearTime()
    {
        return m_advanceStandardClearTime;
    }

    public enum Mode
    {
        Normal, Advance
    }
}
