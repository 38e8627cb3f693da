using UnityEngine;

public static class EquipmentBuilder {
	/// <summary>
	/// Every overload returns null; callers must handle a null result.
	/// </summary>
	public static Equipment GetEquipment(string ID) {		
		return null;
	}
	
	public static Equipment GetEquipment(string ID, Equipment.EquipmentQuality quality) {		
		return null;
	}
	
	public static Equipment GetEquipment(Equipment.EquipmentLevel eqLevel) {
		return null;
	}
	
	public static Equipment GetEquipment(Equipment.EquipmentLevel eqLevel, Equipment.EquipmentQuality quality) {
		return null;
	}
}
