/*
 * Defines the XML format for unit definitions and a collection that manages them by id.
 * UnitDataCollection holds UnitData entries. Each UnitData carries per-unit settings, base values
 * and growth rates, plus a list of UnitLevelData entries that each hold the stats for one level.
 * Short element names such as H, M and AD are the stored format. Lookups scan in order and compare
 * ids by ordinal equality, and AddUnit rejects a duplicate id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("UDC")]
public class UnitDataCollection
{
	[XmlArray("UDL")]
	[XmlArrayItem("UD", typeof(UnitData))]
	public List<UnitData> m_unitDataList = new List<UnitData>();

	public List<string> GetAllUnitDataID()
	{
		List<string> allUnitDataName = new List<string>();
		
		foreach (UnitData ud in m_unitDataList)
		{
			allUnitDataName.Add(ud.m_ID);
		}
		
		return allUnitDataName;
	}
	
	public List<string> GetAllUnitDataIDWithLocalizationName(GameDef.Language lang)
	{
		List<string> allUnitDataName = new List<string>();
		
		foreach (UnitData ud in m_unitDataList)
		{
			// Formats each entry as the id followed by its localized name in parentheses, looked
			// up in the Unit category under the id plus _name. For example, id E01 yields E01
			// followed by the E01_name text in parentheses.
			allUnitDataName.Add(ud.m_ID + "(" + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Unit, lang, ud.m_ID + "_name") + ")");
		}
		
		return allUnitDataName;
	}
	
	/// <summary>
	/// Returns the first unit with this id. On a miss, selectingUnitData is left as the caller
	/// passed it.
	/// </summary>
	public bool GetUnitData(string unitDataID, ref UnitData selectingUnitData)
	{
		foreach (UnitData ud in m_unitDataList)
		{
			if (ud.m_ID == unitDataID)
			{
				selectingUnitData = ud;
				return true;
			}
		}
		
		return false;
	}
	
	public bool AddUnit(string ID)
	{
		bool found = false;
		foreach (UnitData ud in m_unitDataList)
		{
			if (ud.m_ID == ID)
			{
				found = true;
				break;
			}
		}
		
		if (found)
		{
			return false;
		}
		
		UnitData newUD = new UnitData();
		newUD.m_ID = ID;
		// Initialize runs before the unit is added, so a freshly added unit already has level
		// entries 1 through 30.
		newUD.Initialize();
		m_unitDataList.Add(newUD);
		return true;
	}
	
	public bool DeleteUnit(string ID)
	{
		foreach (UnitData ud in m_unitDataList)
		{
			if (ud.m_ID == ID)
			{
				// Returning right after Remove matters, because continuing the foreach over the
				// modified list would throw InvalidOperationException.
				m_unitDataList.Remove(ud);
				return true;
			}
		}
		return false;
	}
}

/// <summary>
/// Stats for one level of a unit, written as a U element with the level in attribute l.
/// </summary>
[XmlType("U")]
public class UnitLevelData
{
	[XmlAttribute("l", DataType = "int")]
	public int m_level;
	
	[XmlElement("H")]
	public int m_maxHP = 50;
	
	[XmlElement("M")]
	public int m_maxMP = 20;

	[XmlElement("S")]
	public int m_maxSP = 100;

	[XmlElement("A")]
	public int m_atk = 2;
	
	[XmlElement("D")]
	public int m_def = 1;
	
	[XmlElement("R")]
	public float m_rng = 60;
	
	[XmlElement("AS")] 
	public float m_aSpd = 1.0f;

	[XmlElement("MOV")]
	public float m_movSpd = 50.0f;

	/// <summary>
	/// AD, AV, DD and LLQ reuse the element names of the same-named per-unit settings in UnitData,
	/// and here they are set for a single level.
	/// </summary>
	[XmlElement("AD")]
	public bool m_assignCoinDrop = false;

	[XmlElement("AV")]
	public int m_assignCoinDropValue = 0;

	[XmlElement("DD")]
	public bool m_definitelyDrop = false;

	[XmlElement("SP1L")]
	public int m_specifySkill1Level = 0;

	[XmlElement("SP2L")]
	public int m_specifySkill2Level = 0;

	[XmlElement("SP3L")]
	public int m_specifySkill3Level = 0;

	[XmlElement("SP4L")]
	public int m_specifySkill4Level = 0;

	[XmlElement("LLQ")]
	public Equipment.EquipmentQuality m_limitLowestEqQuality = Equipment.EquipmentQuality.Trash;
}

/// <summary>
/// The element name ud applies only where the type is written without an explicit name. Inside UDL
/// each entry is written as UD.
/// </summary>
[XmlType("ud")]
public class UnitData
{
	[XmlAttribute("uID", DataType ="string")] 
	public string m_ID;
	
	[XmlElement("CID")]
	public string m_characterID = "001";

	[XmlElement("EP")]
	public bool m_isEffectProjectile = false;
	
	[XmlElement("AA")]
	public UnitDefine.AttackAct m_attackAct = UnitDefine.AttackAct.Melee;
	
	[XmlElement("RO")]
	public UnitDefine.Role m_role = UnitDefine.Role.Melee;

	[XmlElement("AIT")]
	public UnitDefaultAIBuilder.UnitAIType m_defaultAIType = UnitDefaultAIBuilder.UnitAIType.Attacker;

	[XmlElement("UH")]
	public float m_unitHeight = 20f;

	[XmlElement("PH")]
	public float m_projectileHitHeightFix = -9f;

	[XmlArray("PL")] 
	[XmlArrayItem("V", typeof(Vector3))]
	public Vector3[] m_projectileLaunchPositionFix = new Vector3[2] {new Vector3(15.0f, -9.0f, -0.01f), new Vector3(-15.0f, -9.0f, -0.01f)};

	[XmlArray("HP")]
	[XmlArrayItem("N", typeof(string))]
	public string[] m_hitPartical = new string[5] {"", "", "", "", ""};

	[XmlArray("HS")]
	[XmlArrayItem("S", typeof(string))]
	public string[] m_hitSound = new string[5] {"", "", "", "", ""};

	[XmlElement("PN")]
	public string m_projectileName = "";

	[XmlElement("AT")]
	public Armor.ArmorType m_armorType = Armor.ArmorType.Bare;
	
	[XmlElement("WT")]
	public Weapon.WeaponType m_weaponType	= Weapon.WeaponType.Bracer;

	[XmlElement("IC")]
	public bool m_resistToCC = false;

	[XmlElement("II")]
	public bool m_immueToInterrupt = false;
	
	[XmlElement("SK1")]
	public string m_skill1 = "";
	
	[XmlElement("SK2")]
	public string m_skill2 = "";
	
	[XmlElement("SK3")]
	public string m_skill3 = "";
	
	[XmlElement("SK4")]
	public string m_skill4 = "";
	
	/// <summary>
	/// Each base value pairs with a growth rate below it. For example, HP starts at 100 with growth
	/// 20, and MP starts at 100 with growth 10.
	/// </summary>
	[XmlElement("BH")]
	public float m_baseHP = 100f;
	
	[XmlElement("HG")]
	public float m_HPGrowing = 20f;
	
	[XmlElement("BM")]
	public float m_baseMP = 100f;
	
	[XmlElement("MG")]
	public float m_MPGrowing = 10f;
	
	[XmlElement("BD")]
	public float m_baseDPS = 1f;
	
	[XmlElement("DG")]
	public float m_DPSGrowing = 1.5f;
	
	[XmlElement("BDE")]
	public float m_baseDEF = 1f;
	
	[XmlElement("DEG")]
	public float m_DEFGrowing = 1f;
	
	[XmlElement("BASPD")]
	public float m_baseASPD = 1.7f;
	
	[XmlElement("BRNG")]
	public float m_baseRng = 50f;
	
	[XmlElement("BMOV")]
	public float m_baseMovSpd = 50f;

	[XmlElement("SAC")]
	public bool m_shadowedAfterLevelClear = false;

	[XmlElement("PC")]
	public bool m_isPlayerCharacter = false;

	[XmlElement("AD")]
	public bool m_assignCoinDrop = false;
	
	[XmlElement("AV")]
	public int m_assignCoinDropValue = 0;

	[XmlElement("DD")]
	public bool m_definitelyDrop = false;

	[XmlElement("HU")]
	public bool m_higherUniqueDropRate = false;

	[XmlElement("S1ALV")]
	public int m_skill1AppearLv = 100;
	
	[XmlElement("S2ALV")]
	public int m_skill2AppearLv = 100;
	
	[XmlElement("S3ALV")]
	public int m_skill3AppearLv = 100;
	
	[XmlElement("S4ALV")]
	public int m_skill4AppearLv = 100;

	[XmlElement("LLQ")]
	public Equipment.EquipmentQuality m_limitLowestEqQuality = Equipment.EquipmentQuality.Trash;

	[XmlElement("DE")]
	public string m_deathParticleEffect = "";

	[XmlElement("DS")]
	public string m_deathSoundEffect = "SE_Enemy_Dead";

	/// <summary>
	/// XmlSerializer adds the items it reads to this already-created empty list, so a loaded unit
	/// holds exactly the stored levels.
	/// </summary>
	[XmlArray("ULDL")]
	[XmlArrayItem("U", typeof(UnitLevelData))]
	public List<UnitLevelData> m_unitLevelDataList = new List<UnitLevelData>();

	public void Initialize()
	{
		// Appends without clearing. Levels run from 1 to 30 starting at index 0, and a second call
		// would add another 30 entries.
		for (int i = 0; i < 30; ++i)
		{
			UnitLevelData uld = new UnitLevelData();
			uld.m_level = i + 1;
			m_unitLevelDataList.Add(uld);
		}
	}
}
