using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Every section of the main line (chapters 0 to 7) and the sub line (chapters 0 to 3), read from
/// ResourcePath.ChapterXMLFile.
/// </summary>
[XmlRoot("ChapterCollection")]
public class ChapterCollection
{
    [XmlElement("sd")]
    public List<SectionData> m_sections = new List<SectionData>();

    /// <summary>
    /// Sections count from 1; null where there is no such section.
    /// </summary>
    public SectionData GetSectionData(ChapterCollection.LineType lineType, int chapter, int section)
    {
        foreach (SectionData sd in m_sections)
        {
            if (sd.m_lineType == lineType && sd.m_chapter == chapter && sd.m_section == section)
            {
                return sd;
            }
        }
        return null;
    }

    public enum LineType
    {
        Main, Sub
    }
}
