/*
 * XmlSerializer fills one per A element; each field reads a short attribute, and m_def is added to
 * defence by EquippedUnitStats.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Base armour record of EquipmentCollection.
/// </summary>
public class ArmorData
{
    [XmlAttribute("ID")]
    public string m_ID;

    [XmlAttribute("T")]
    public Armor.ArmorType m_armorType;

    [XmlAttribute("Def")]
    public int m_def;

    [XmlAttribute("Lv")]
    public Equipment.EquipmentLevel m_eqLevel;

    [XmlAttribute("V")]
    public int m_value;
}
