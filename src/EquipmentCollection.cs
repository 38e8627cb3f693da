using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Every base weapon, armour and trinket (ResourcePath.EquipmentXMLFile), read and kept by Hermes.
/// </summary>
[XmlRoot("EC")]
public class EquipmentCollection
{
    [XmlElement("W")]
    public List<WeaponData> m_weapons = new List<WeaponData>();

    [XmlElement("A")]
    public List<ArmorData> m_armors = new List<ArmorData>();

    [XmlElement("T")]
    public List<TrinketData> m_trinkets = new List<TrinketData>();
}
