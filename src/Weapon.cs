/*
 * Wraps a base weapon record and an optional addition, and derives price, quality, names,
 * description and sprite from them. The addition sets the quality and with it the price
 * multiplier. Unique and Souvenir additions replace the base name, description and sprite keys
 * with their own.
 */
using UnityEngine;

/// <summary>
/// Same rules as Armor and Trinket: a null addition means Normal quality, the base price and the
/// base name.
/// </summary>
public class Weapon : Equipment {
	public enum WeaponType { Bracer, Sword, Staff }

	public WeaponData m_weaponData;
	public WeaponAdditionData m_weaponAdditionData;

	/// <summary>
	/// Used for items not taken from storage; m_indexInSave keeps whatever value Equipment gives
	/// it.
	/// </summary>
	public Weapon(WeaponData weaponData, WeaponAdditionData weaponAdditionData) {
		m_weaponData = weaponData;
		m_weaponAdditionData = weaponAdditionData;
		m_eqType = EquipmentType.Weapon;
	}

	/// <summary>
	/// indexInSave is the position in the save's storage list that Equip and Sell pass to RemoveAt.
	/// </summary>
	public Weapon(WeaponData weaponData, WeaponAdditionData weaponAdditionData, int indexInSave) {
		m_weaponData = weaponData;
		m_weaponAdditionData = weaponAdditionData;
		m_eqType = EquipmentType.Weapon;
		m_indexInSave = indexInSave;
	}

	public int LevelLimit() {
		// The weapon's equipment level indexes the shared table of level limits.
		return EQUIPMENT_LEVEL_LIMIT[(int)m_weaponData.m_eqLevel];
	}

	public override int BuyValue() {
		if(m_weaponAdditionData != null) {
			// For example, a value of 200 with a quality multiplier of 1.5 gives 300; the int cast
			// truncates any fraction.
			return (int)((float)m_weaponData.m_value * EQUIPMENT_QUALITY_VALUE_MULTI[(int)m_weaponAdditionData.m_quality]);
		}

		return m_weaponData.m_value;
	}

	public override int SellValue() {
		// The sell value is a tenth of the buy value, truncated, so a buy value of 305 sells for
		// 30.
		return (int)((float)BuyValue() / 10f);
	}

	public override string EqID() {
		if(m_weaponData != null)
			return m_weaponData.m_ID;

		// Without data, the ID is an empty string rather than null; MoveSlotToStorage reads an
		// empty ID as an empty slot.
		return string.Empty;
	}

	public override string AdditionID() {
		if(m_weaponAdditionData != null)
			return m_weaponAdditionData.m_ID;

		return string.Empty;
	}

	public override EquipmentQuality Quality() {
		if(m_weaponAdditionData == null) {
			return EquipmentQuality.Normal;
		}

		return m_weaponAdditionData.m_quality;
	}

	/// <summary>
	/// The key is "eqType_" and the weapon type, e.g. "eqType_Bracer".
	/// </summary>
	public override string TypeString(GameDef.Language lang) {
		return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, lang, "eqType_" + m_weaponData.m_weaponType.ToString());
	}

	public override string LocalizedName(GameDef.Language lang) {
		if(m_weaponAdditionData == null) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Name");
		}

		// Unique and Souvenir names are looked up by the addition ID in the Equipment category,
		// not the Addition one.
		if(Quality() == EquipmentQuality.Unique || Quality() == EquipmentQuality.Souvenir) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, AdditionID() + "_Name");
		}

		// Same word order rule as Armor: TW puts the addition name first with no space.
		if(lang == GameDef.Language.TW) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Addition, lang, AdditionID() + "_Name") + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Name");
		}

		// Other languages put the base name first, then a space, then the addition name.
		return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Name") + " " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Addition, lang, AdditionID() + "_Name");
	}

	public override string LocalizedDesc(GameDef.Language lang) {
		// With no addition, Quality returns Normal, so the base description is used.
		if(Quality() == EquipmentQuality.Unique
			|| Quality() == EquipmentQuality.Souvenir) {
			return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, AdditionID() + "_Desc");
		}

		return Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, lang, EqID() + "_Desc");
	}

	public override string SpriteName() {
		if(Quality() == EquipmentQuality.Unique
		   || Quality() == EquipmentQuality.Souvenir) {
			// Unique and Souvenir sprites are named by the addition ID.
			return AdditionID();
		}

		return EqID();
	}
}
