/*
 * XML-mapped trinket affix, each field read from a short attribute: its ID and quality, integer
 * m_dpsUp and m_defUp bonuses, and float rates for mana and stamina recovery and life and mana
 * steal.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Trinket affix of AdditionCollection.
/// </summary>
public class TrinketAdditionData
{
    [XmlAttribute("ID")]
    public string m_ID;

    [XmlAttribute("Q")]
    public Equipment.EquipmentQuality m_quality;

    [XmlAttribute("Dps")]
    public int m_dpsUp;

    [XmlAttribute("Def")]
    public int m_defUp;

    [XmlAttribute("MR")]
    public float m_manaRecoverUpRate;

    [XmlAttribute("SR")]
    public float m_stamRecoverUpRate;

    [XmlAttribute("LS")]
    public float m_lifeStealRate;

    [XmlAttribute("MS")]
    public float m_manaStealRate;
}
