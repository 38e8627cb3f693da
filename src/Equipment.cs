/*
 * Shared base for armor, weapons and trinkets. The static tables are indexed by enum position, and
 * subclasses supply price, IDs, quality and localized text.
 */
using UnityEngine;

public abstract class Equipment {
	/// <summary>
	/// Indexed by EquipmentLevel: position n holds 5 * n, so Level30 (index 6) gives 30.
	/// </summary>
	public static int[] EQUIPMENT_LEVEL_LIMIT = new int[] { 0, 5,10,15,20,25,30 };
	public static int EquipmentLevelTypeCount = 7;
	public enum EquipmentLevel { Level0, Level5, Level10, Level15, Level20, Level25, Level30 }

	public static Color[] COLOR_OF_EQ_QUALITY = new Color[] { Util.ColorConvert(255,255,255), 
		Util.ColorConvert(0,255,44),
		Util.ColorConvert(0,34,255),		
		Util.ColorConvert(100,0,165),
		Util.ColorConvert(255,100,0),
		Util.ColorConvert(255,215,0),		
		Util.ColorConvert(0,0,0)  };
	
	/// <summary>
	/// Indexed by EquipmentQuality value: Normal (0) gives 1.0, Epic (3) gives 8.0, Souvenir (6)
	/// gives 100.0.
	/// </summary>
	public static float[] EQUIPMENT_QUALITY_VALUE_MULTI = new float[] { 1.0f, 1.5f,4.0f,8.0f,16.0f,30f,100.0f};

	public static int EquipmentQualityTypeCount = 7;
	public enum EquipmentQuality { Trash = -1, Normal, Superior, Rare, Epic, Legendary, Unique, Souvenir }
	
	public enum EquipmentType { Armor, Weapon, Trinket }

	/// <summary>
	/// Stays -1 unless a constructor that takes a save index sets it.
	/// </summary>
	public int m_indexInSave = -1;
	public EquipmentType m_eqType;

	public abstract int BuyValue();
	public abstract int SellValue();

	public abstract string EqID();
	public abstract string AdditionID();
	public abstract EquipmentQuality Quality();
	
	public abstract string TypeString(GameDef.Language lang);
	public abstract string LocalizedName(GameDef.Language lang);
	public abstract string LocalizedDesc(GameDef.Language lang);
	public abstract string SpriteName();
}
