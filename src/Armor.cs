/*
 * Armor is a piece of equipment built from base armor data plus an optional addition that sets its
 * quality. Price, display name, description and sprite all branch on that addition. With no
 * addition the armor is Normal quality at base price. Unique or Souvenir quality switches name,
 * description and sprite to the addition's own ID, and other qualities combine the base and
 * addition names.
 */
using UnityEngine;

public class Armor : Equipment {
	public enum ArmorType { Heavy, Medium, Light, Bare }

	public ArmorData m_armorData;
	public ArmorAdditionData m_armorAdditionData;

	/// <summary>
	/// Leaves m_indexInSave at its default of -1; only the other constructor sets it.
	/// </summary>
	public Armor(ArmorData armorData, ArmorAdditionData armorAdditionData) {
		m_armorData = armorData;
		m_armorAdditionData = armorAdditionData;
		m_eqType = EquipmentType.Armor;
	}

	public Armor(ArmorData armorData, ArmorAdditionData armorAdditionData, int indexInSave) {
		m_armorData = armorData;
		m_armorAdditionData = armorAdditionData;
		m_eqType = EquipmentType.Armor;
		m_indexInSave = indexInSave;
	}

	/// <summary>
	/// Maps the data's level enum to a required level by position, e.g. Level15 (index 3) gives 15.
	/// </summary>
	public int LevelLimit() {
		return EQUIPMENT_LEVEL_LIMIT[(int)m_armorData.m_eqLevel];
	}

	/// <summary>
	/// Scales the base value by the quality multiplier at the quality's enum position: value 200
	/// with a Rare addition (index 2, multiplier 4.0) gives 800, and the float product is
	/// truncated. With no addition the base value is returned unscaled.
	/// </summary>
	public override int BuyValue() {
		if(m_armorAdditionData != null) {
			return (int)(m_armorData.m_value * EQUIPMENT_QUALITY_VALUE_MULTI[(int)m_armorAdditionData.m_quality]);
		}

		return m_armorData.m_value;
	}
	
	/// <summary>
	/// One tenth of the buy price, truncated toward zero: 805 gives 80, and any buy price below 10
	/// sells for 0.
	/// </summary>
	public override int SellValue() {
		return (int)((float)BuyValue() / 10f);
	}

	public override string EqID() {
		if(m_armorData != null)
			return m_armorData.m_ID;

		return string.Empty;
	}

	public override string AdditionID() {
		if(m_armorAdditionData != null)
			return m_armorAdditionData.m_ID;

		return string.Empty;
	}
	
	public override EquipmentQuality Quality() {
		if(m_armorAdditionData == null) {
			return EquipmentQuality.Normal;
		}
		
		return m_armorAdditionData.m_quality;
	}
	
	/// <summary>
	/// Heavy and Medium get their own strings; every other type, Bare included, gets the light
	/// armor string.
	/// </summary>
	public override string TypeString(GameDef.Language lang) {
		if(m_armorData.m_armorType == ArmorType.Heavy) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "eqType_HearyArmor");
		} else if (m_armorData.m_armorType == ArmorType.Medium) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "eqType_MediumArmor");
		} else {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "eqType_LightArmor");
		}
	}
	
	public override string LocalizedName(GameDef.Language lang) {
		string resultName = string.Empty;
		
		if(m_armorAdditionData != null) {
			// Unique and Souvenir items are named by the addition alone, looked up in the
			// Equipment category rather than the Addition category.
			if(Quality() == EquipmentQuality.Unique || Quality() == EquipmentQuality.Souvenir) {
				resultName = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, AdditionID() + "_Name");
			} else {

				// Word order follows lang. TW puts the addition name first with no space.
				if(lang == GameDef.Language.TW) {
					resultName = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Addition, lang, AdditionID() + "_Name") + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Name");
				} else {
					resultName = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Name") + " " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Addition, lang, AdditionID() + "_Name");
				}
			}
		} else {
			resultName = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Name");
		}

		return resultName;
	}
	
	/// <summary>
	/// Quality returns Normal when there is no addition, so Unique and Souvenir only occur with
	/// one; their descriptions key off the addition ID, and all others use the base armor ID.
	/// </summary>
	public override string LocalizedDesc(GameDef.Language lang) {
		if(Quality() == EquipmentQuality.Unique
			|| Quality() == EquipmentQuality.Souvenir) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, AdditionID() + "_Desc");
		}

		return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Desc");
	}

	public override string SpriteName() {
		if(Quality() == EquipmentQuality.Unique
		   || Quality() == EquipmentQuality.Souvenir) {
			return AdditionID();
		}
				
		return EqID();
	}
}
