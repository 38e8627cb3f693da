/*
 * Trinket mirrors armor: base trinket data plus an optional addition that sets quality, price,
 * name, description and sprite. Without an addition it is Normal quality at base price. Unique and
 * Souvenir use the addition's ID for name, description and sprite, while other qualities join the
 * base and addition names in a language-dependent order.
 */
using UnityEngine;

public class Trinket : Equipment {
	public TrinketData m_trinketData;
	public TrinketAdditionData m_trinketAdditionData;
	
	public Trinket(TrinketData trinketData, TrinketAdditionData trinketAdditionData) {
		m_trinketData = trinketData;
		m_trinketAdditionData = trinketAdditionData;
		m_eqType = EquipmentType.Trinket;
	}

	public Trinket(TrinketData trinketData, TrinketAdditionData trinketAdditionData, int indexInSave) {
		m_trinketData = trinketData;
		m_trinketAdditionData = trinketAdditionData;
		m_eqType = EquipmentType.Trinket;
		m_indexInSave = indexInSave;
	}

	/// <summary>
	/// Looks up the required level by the data's level position, e.g. Level5 (index 1) gives 5.
	/// </summary>
	public int LevelLimit() {
		return EQUIPMENT_LEVEL_LIMIT[(int)m_trinketData.m_eqLevel];
	}

	/// <summary>
	/// A Superior addition (multiplier 1.5) on a base value of 45 gives 67.5, truncated to 67.
	/// </summary>
	public override int BuyValue() {
		if( m_trinketAdditionData != null ) {
			return (int)((float)m_trinketData.m_value * EQUIPMENT_QUALITY_VALUE_MULTI[(int)m_trinketAdditionData.m_quality]);
		}
		
		return m_trinketData.m_value;
	}

	/// <summary>
	/// One tenth, truncated: a buy price of 67 sells for 6.
	/// </summary>
	public override int SellValue() {
		return (int)((float)BuyValue()/10f);
	}
	
	public override string EqID() {
		if(m_trinketData != null)
			return m_trinketData.m_ID;
		
		return string.Empty;
	}
	
	public override string AdditionID() {
		if(m_trinketAdditionData != null)
			return m_trinketAdditionData.m_ID;
		
		return string.Empty;
	}
	
	public override EquipmentQuality Quality() {
		if(m_trinketAdditionData == null) {
			return EquipmentQuality.Normal;
		}
		
		return m_trinketAdditionData.m_quality;
	}
	
	/// <summary>
	/// All trinkets share one type string, whatever their data.
	/// </summary>
	public override string TypeString(GameDef.Language lang) {
		return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "eqType_Trinket");
	}
	
	public override string LocalizedName(GameDef.Language lang) {
		string resultName = string.Empty;
		
		if(m_trinketAdditionData != null) {
			if(Quality() == EquipmentQuality.Unique || Quality() == EquipmentQuality.Souvenir) {
				resultName = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, AdditionID() + "_Name");
			} else {

				// TW puts the addition name first with no space; other languages put the base name
				// first, then a space and the addition name.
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
	/// Quality returns Normal without an addition, so Unique and Souvenir here always come from a
	/// present addition whose ID keys the description.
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
