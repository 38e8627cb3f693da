using System.Xml.Serialization;

/// <summary>
/// One line of a camp talk, said by the player or by the NPC talked to.
/// </summary>
public class NPCLine
{
    [XmlAttribute("s")]
    public NPCLine.Speaker m_speaker = NPCLine.Speaker.NPC;

    [XmlText]
    public string m_line;

    public enum Speaker
    {
        Player, NPC
    }
}
