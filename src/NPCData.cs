/*
 * Maps the NPC XML collection to objects and finds NPCs by ID. The whole collection is parsed from
 * its Resources text asset on the first Get and then kept in a static array.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// One camp NPC of ResourcePath.NPCCollectionXMLFile: its sprite, what a talk with it opens, and the
/// lines of that talk.
/// </summary>
[XmlType("npc")]
public class NPCData
{
    [XmlAttribute("id")]
    public string m_ID;

    [XmlAttribute("sp")]
    public string m_sprite;

    /// <summary>
    /// Stays None when the act attribute is absent.
    /// </summary>
    [XmlAttribute("act")]
    public NPCData.ActType m_actType = NPCData.ActType.None;

    [XmlElement("l")]
    public NPCLine[] m_lines;

    private static NPCData[] m_collection = null;

    public static NPCData Get(string npcID)
    {
        if (m_collection == null)
        {
            TextAsset textAsset = Resources.Load(ResourcePath.NPCCollectionXMLFile) as TextAsset;
            m_collection = (NPCData[])new XmlSerializer(typeof(NPCData[]), new XmlRootAttribute("NPCCollection")).Deserialize(new StringReader(textAsset.text));
        }
        // Returns the first NPC whose m_ID equals npcID, or null when none matches.
        return System.Array.Find(m_collection, data => data.m_ID == npcID);
    }

    public enum ActType
    {
        None, Merchant, Formation, BuddyCollection, Storage, BulletinBoard, Jukebox, SysConfig, EnterArena, SwitchAdvance, Debug, Enter0_2, Donate
    }
}
