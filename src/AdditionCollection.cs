using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Every weapon, armour and trinket addition (ResourcePath.AdditionXMLFile), read once and kept.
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

    private static AdditionCollection s_loaded;

    public static AdditionCollection Get()
    {
        if (s_loaded == null)
        {
            TextAsset ta = Resources.Load(ResourcePath.AdditionXMLFile) as TextAsset;
            s_loaded = (AdditionCollection)new XmlSerializer(typeof(AdditionCollection)).Deserialize(new StringReader(ta.text));
        }
        return s_loaded;
    }
}
