using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Armour affix of AdditionCollection; the mana recover rate is a percent.
/// </summary>
public class ArmorAdditionData
{
    [XmlAttribute("ID")]
    public string m_ID;

    [XmlAttribute("Q")]
    public Equipment.EquipmentQuality m_quality;

    [XmlAttribute("Def")]
    public int m_defUp;

    [XmlAttribute("HP")]
    public int m_hpUp;

    [XmlAttribute("MP")]
    public int m_manaUp;

    [XmlAttribute("MR")]
    public float m_manaRecoverUpRate;

    [XmlAttribute("SR")]
    public float m_stamRecoverUpRate;

    [XmlAttribute("Mov")]
    public float m_moveSpeedUpRate;
}
