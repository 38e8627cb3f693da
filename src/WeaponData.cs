using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Base weapon record of EquipmentCollection; the short attribute names are the file format.
/// </summary>
public class WeaponData
{
    [XmlAttribute("ID")]
    public string m_ID;

    [XmlAttribute("T")]
    public Weapon.WeaponType m_weaponType;

    [XmlAttribute("Atk")]
    public int m_atk;

    [XmlAttribute("ASpd")]
    public float m_aSpd;

    [XmlAttribute("Lv")]
    public Equipment.EquipmentLevel m_eqLevel;

    [XmlAttribute("V")]
    public int m_value;
}
