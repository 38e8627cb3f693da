/*
 * XML-mapped base trinket, each field read from a short attribute: its ID, integer attack and
 * defence, an Equipment.EquipmentLevel and an integer value.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Base trinket record of EquipmentCollection.
/// </summary>
public class TrinketData
{
    [XmlAttribute("ID")]
    public string m_ID;

    [XmlAttribute("Atk")]
    public int m_atk;

    [XmlAttribute("Def")]
    public int m_def;

    [XmlAttribute("Lv")]
    public Equipment.EquipmentLevel m_eqLevel;

    [XmlAttribute("V")]
    public int m_value;
}
