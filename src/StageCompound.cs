/*
 * Defines the XML shape of a stage list. Each StageCompound carries a string id attribute, three
 * layer sprite names and three display rates that default to 1. StageCollection wraps the stages
 * under one root element. Lookups scan the list in order, match ids by ordinal string equality and
 * return the first match. AddStage refuses an id that is already present, so ids added through it
 * stay unique.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlType("StageCompound")]
public class StageCompound
{
	[XmlAttribute("stageID", DataType="string")]
	public string m_ID;
	
	[XmlElement("Layer01Sprite")]
	public string m_layer01Sprite = string.Empty;
	
	[XmlElement("Layer02Sprite")]
	public string m_layer02Sprite = string.Empty;
	
	[XmlElement("Layer03_1Sprite")]
	public string m_layer03_1Sprite = string.Empty;
	
	[XmlElement("Layer03_1DisplayRate")]
	public float m_layer03_1DisplayRate = 1.0f;
	
	[XmlElement("Layer03_2Sprite")]
	public string m_layer03_2Sprite = string.Empty;
	
	[XmlElement("Layer03_2DisplayRate")]
	public float m_layer03_2DisplayRate = 1.0f;
	
	[XmlElement("Layer03_3Sprite")]
	public string m_layer03_3Sprite = string.Empty;
	
	[XmlElement("Layer03_3DisplayRate")]
	public float m_layer03_3DisplayRate = 1.0f;
}

[XmlRoot("StageCollection")]
public class StageCollection
{
	/// <summary>
	/// This element name is part of the XML format, so renaming it stops existing data from loading
	/// into this list.
	/// </summary>
	[XmlArray("StageComoundList")]
	[XmlArrayItem("StageCompound", typeof(StageCompound))]
	public List<StageCompound> m_stageComoundList = new List<StageCompound>();
	/// <summary>
	/// On a miss, returnStage keeps whatever value the caller passed in.
	/// </summary>
	public bool GetStageCompound(string ID, ref StageCompound returnStage)
	{
		foreach (StageCompound sc in m_stageComoundList)
		{
			if (sc.m_ID == ID)
			{
				returnStage = sc;
				return true;
			}
		}
		return false;
	}
	public List<string> GetAllStageID()
	{
		List<string> allStageID = new List<string>();
		foreach (StageCompound sc in m_stageComoundList)
		{
			allStageID.Add(sc.m_ID);
		}
		return allStageID;
	}
	public bool AddStage(string ID)
	{
		bool found = false;
		foreach (StageCompound sc in m_stageComoundList)
		{
			if (sc.m_ID == ID)
			{
				found = true;
				break;
			}
		}
		if (found)
		{
			return false;
		}
		StageCompound newSC = new StageCompound();
		newSC.m_ID = ID;
		m_stageComoundList.Add(newSC);
		return true;
	}
	public int Count()
	{
		return m_stageComoundList.Count;
	}
}
