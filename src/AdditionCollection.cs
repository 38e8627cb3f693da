using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Every weapon, armour and trinket addition (ResourcePath.AdditionXMLFile), read and kept by Hermes.
/// </summary>
[XmlRoot("AC")]
public class AdditionCollection
{
    [XmlElement("W")]
    public List<WeaponAdditionData> m_weaponAdditions = new List<WeaponAdditionData>();

    [XmlElement("A")]
    public List<ArmorAdditionData> m_armorAdditions = new List<ArmorAdditionData>();

    [XmlElement("T")]
    public List<TrinketAdditionData> m_trinketAdditions = new List<TrinketAdditionData>();
}
