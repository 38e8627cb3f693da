using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Weapon affix of AdditionCollection. Rates marked "%" in the item dialog are percents; the
/// steal rates are plain amounts.
/// </summary>
public class WeaponAdditionData
{
    [XmlAttribute("ID")]
    public string m_ID;

    [XmlAttribute("Q")]
    public Equipment.EquipmentQuality m_quality;

    [XmlAttribute("Dps")]
    public int m_dpsUp;

    [XmlAttribute("HP")]
    public int m_hpUp;

    [XmlAttribute("MP")]
    public int m_manaUp;

    [XmlAttribute("ASpd")]
    public float m_aSpdUpRate;

    [XmlAttribute("LS")]
    public float m_lifeStealRate;

    [XmlAttribute("MS")]
    public float m_manaStealRate;
}
