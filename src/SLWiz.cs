using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Keeps the one live SaveTrunk and its file under Application.persistentDataPath.
/// </summary>
public static class SLWiz
{
    private static string SAVE_FILE_NAME = "SaveTrunk.xml";

    private static SaveTrunk m_save = null;

    private static XmlSerializer m_serializer = new XmlSerializer(typeof(SaveTrunk));

    /// <summary>
    /// Loads the save file on first use; without one a new game is made and written.
    /// </summary>
    public static SaveTrunk GetSave()
    {
        if (m_save == null)
        {
            string path = Path.Combine(Application.persistentDataPath, SAVE_FILE_NAME);
            if (File.Exists(path))
            {
                m_save = (SaveTrunk)m_serializer.Deserialize(new StringReader(File.ReadAllText(path)));
            }
            else
            {
                m_save = new SaveTrunk();
                m_save.RestoreDefault();
            }
        }
        return m_save;
    }

    public static string GetSaveXML()
    {
        StringWriter writer = new StringWriter();
        m_serializer.Serialize(writer, GetSave());
        return writer.ToString();
    }

    /// <summary>
    /// The save in the XML replaces the live one and is written.
    /// </summary>
    public static void OverrideFromXMLString(string xml)
    {
        m_save = (SaveTrunk)m_serializer.Deserialize(new StringReader(xml));
        Save();
    }

    /// <summary>
    /// Writes the live save to its file.
    /// </summary>
    public static void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, SAVE_FILE_NAME), GetSaveXML());
    }
}
