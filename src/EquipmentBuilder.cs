using UnityEngine;
using System.Collections.Generic;

public static class EquipmentBuilder {
	/// <summary>
	/// Builds from the equipment data. An unknown ID or a level with no items gives null; a quality
	/// with no addition of the item's kind (Normal) gives the item without an addition.
	/// </summary>
	public static Equipment GetEquipment(string ID) {		
		return GetEquipment(ID, Equipment.EquipmentQuality.Normal);
	}
	
	public static Equipment GetEquipment(string ID, Equipment.EquipmentQuality quality) {		
		AdditionCollection ac = Hermes.GetAdditionCollection();
		if(Hermes.GetWeaponData(ID) != null)
			return new Weapon(Hermes.GetWeaponData(ID), RandomOf(ac.m_weaponAdditions.FindAll(a => a.m_quality == quality)));
		if(Hermes.GetArmorData(ID) != null)
			return new Armor(Hermes.GetArmorData(ID), RandomOf(ac.m_armorAdditions.FindAll(a => a.m_quality == quality)));
		if(Hermes.GetTrinketData(ID) != null)
			return new Trinket(Hermes.GetTrinketData(ID), RandomOf(ac.m_trinketAdditions.FindAll(a => a.m_quality == quality)));
		return null;
	}
	
	/// <summary>
	/// Random quality from Normal to Epic; Legendary and above never come from here.
	/// </summary>
	public static Equipment GetEquipment(Equipment.EquipmentLevel eqLevel) {
		return GetEquipment(eqLevel, (Equipment.EquipmentQuality)Random.Range(0, (int)Equipment.EquipmentQuality.Legendary));
	}
	
	public static Equipment GetEquipment(Equipment.EquipmentLevel eqLevel, Equipment.EquipmentQuality quality) {
		EquipmentCollection ec = Hermes.GetEquipmentCollection();
		List<string> ids = ec.m_weapons.FindAll(d => d.m_eqLevel == eqLevel).ConvertAll(d => d.m_ID);
		ids.AddRange(ec.m_armors.FindAll(d => d.m_eqLevel == eqLevel).ConvertAll(d => d.m_ID));
		ids.AddRange(ec.m_trinkets.FindAll(d => d.m_eqLevel == eqLevel).ConvertAll(d => d.m_ID));
		return GetEquipment(RandomOf(ids), quality);
	}

	private static T RandomOf<T>(List<T> list) where T : class {
		return list.Count > 0 ? list[Random.Range(0, list.Count)] : null;
	}
}
