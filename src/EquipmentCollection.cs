using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Every base weapon, armour and trinket (ResourcePath.EquipmentXMLFile), read once and kept.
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

    private static EquipmentCollection s_loaded;

    public static EquipmentCollection Get()
    {
        if (s_loaded == null)
        {
            TextAsset ta = Resources.Load(ResourcePath.EquipmentXMLFile) as TextAsset;
            s_loaded = (EquipmentCollection)new XmlSerializer(typeof(EquipmentCollection)).Deserialize(new StringReader(ta.text));
        }
        return s_loaded;
    }
}
