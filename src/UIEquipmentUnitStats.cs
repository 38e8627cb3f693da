/*
 * Renders a unit's equipped stats into NGUI labels, putting a color tag before each value that
 * marks whether equipment boosted that stat. The plain overload shows only the current values. The
 * comparing overload also builds a second stat set with one slot swapped for a candidate item, and
 * appends a colored, signed difference to each stat. Both overloads compute stats through
 * EquippedUnitStats and end by broadcasting a Refresh message.
 */
using UnityEngine;

public class UIEquipmentUnitStats : MonoBehaviour{
	public UILabel m_level;
	
	public UILabel m_hp;
	public UILabel m_mp;
	public UILabel m_mpRecover;
	public UILabel m_spRecover;
	
	public UILabel m_atk;
	public UILabel m_aspd;
	public UILabel m_def;
	public UILabel m_movSpd;
	public UILabel m_lifeSteal;
	public UILabel m_manaSteal;
	
	/// <summary>
	/// These are NGUI color tags written before label text. The first two mark a stat without or
	/// with an equipment boost, and the last two color the comparison delta.
	/// </summary>
	private string NORMAL_COLOR_STYLING = "[333333]";
	private string MAGIC_COLOR_STYLING = "[1F3D7A]";
	
	private string STATS_RAISE_COLOR_STYLING = "[005C00]";
	private string STATS_DECREASE_COLOR_STYLING = "[5A0000]";
	
	
	/// <summary>
	/// Each label is the style tag chosen by the stat's Up flag followed by the value. For example,
	/// MaxHP 120 with MaxHPUp false gives the normal tag followed by 120.
	/// </summary>
	public void SetDisplayStats(UnitData unitData, UnitLevelData unitLevelData, Armor armor, Weapon weapon, Trinket trinket){
		EquippedUnitStats stats = new EquippedUnitStats(unitData, unitLevelData, armor, weapon, trinket);
		
		m_level.text = unitLevelData.m_level.ToString();
		
		string hpDisplay = stats.MaxHPUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		hpDisplay += stats.MaxHP.ToString();
		m_hp.text = hpDisplay;
		
		string mpDisplay = stats.MaxMPUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		mpDisplay += stats.MaxMP.ToString();
		m_mp.text = mpDisplay;
		
		string mpRecoverDisplay= stats.ManaRecoverPercentRateUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		// The recover rate is held as a fraction and shown as a percent with one decimal, so
		// 0.1234 becomes 12.34 and then 12.3.
		mpRecoverDisplay += System.Math.Round((stats.ManaRecoverPercentRate * 100), 1).ToString();
		m_mpRecover.text = mpRecoverDisplay;
		
		string spRecodeDisplay = stats.StamRecoverAmountUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		spRecodeDisplay += stats.StamRecoverAmount.ToString();
		m_spRecover.text = spRecodeDisplay;
		
		
		string atkDisplay = stats.AtkUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		atkDisplay += stats.Atk.ToString();
		m_atk.text = atkDisplay;
		
		string aspdDisplay = stats.ASpdUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		// Attack speed is rounded to two decimals, so 1.256 shows as 1.26.
		aspdDisplay += System.Math.Round(stats.ASpd, 2).ToString();
		m_aspd.text = aspdDisplay;
		
		string defDisplay = stats.DefUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		defDisplay += stats.Def.ToString();
		m_def.text = defDisplay;
		
		string movSpdDisplay = stats.MoveSpeedUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		movSpdDisplay += stats.MoveSpeed.ToString();
		m_movSpd.text = movSpdDisplay;
		
		string lifeStealDisplay = stats.LifeStealUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		lifeStealDisplay += stats.LifeSteal.ToString();
		m_lifeSteal.text = lifeStealDisplay;
		
		string manaStealDisplay = stats.ManaStealUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		manaStealDisplay += stats.ManaSteal.ToString();
		m_manaSteal.text = manaStealDisplay;
		
		// Sent only after every label holds its final text, so objects that handle the Refresh
		// message see the new values.
		NGUITools.Broadcast("Refresh");
	}

	
	/// <summary>
	/// Builds the current stats plus a comparison set in which only the slot matching the
	/// candidate's type is replaced. The other two slots keep the equipped items, so each delta
	/// reflects that single swap.
	/// </summary>
	public void SetDisplayStats(UnitData unitData, UnitLevelData unitLevelData, Armor armor, Weapon weapon, Trinket trinket, Equipment comparingEquipment){
		EquippedUnitStats stats = new EquippedUnitStats(unitData, unitLevelData, armor, weapon, trinket);
		
		EquippedUnitStats compareStats = null;
		// m_eqType has to match the candidate's runtime class, or the cast throws. A type outside
		// these three cases leaves compareStats null, and the first comparison below then throws.
		switch(comparingEquipment.m_eqType){
		case Equipment.EquipmentType.Armor:
			compareStats = new EquippedUnitStats(unitData, unitLevelData, (Armor)comparingEquipment, weapon, trinket);
			break;
		case Equipment.EquipmentType.Weapon:
			compareStats = new EquippedUnitStats(unitData, unitLevelData, armor, (Weapon)comparingEquipment, trinket);
			break;
		case Equipment.EquipmentType.Trinket:
			compareStats = new EquippedUnitStats(unitData, unitLevelData, armor, weapon, (Trinket)comparingEquipment);
			break;
		}
		
		m_level.text = unitLevelData.m_level.ToString();
		
		// The base text still follows the current stats' Up flag. A delta is appended only when
		// the values differ. With current 120 and compare 150, the raise tag and +30 are appended.
		// With compare 100, the decrease tag and -20 are appended. Equal values append nothing.
		string hpDisplay = stats.MaxHPUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		hpDisplay += stats.MaxHP.ToString();
		// Every stat below repeats this pattern: the appended number is always the positive
		// difference, and the sign comes from the literal prefix.
		if(compareStats.MaxHP > stats.MaxHP){
			hpDisplay += STATS_RAISE_COLOR_STYLING;
			hpDisplay += "+"+(compareStats.MaxHP - stats.MaxHP).ToString();
		}else if(compareStats.MaxHP < stats.MaxHP){
			hpDisplay += STATS_DECREASE_COLOR_STYLING;
			hpDisplay += "-"+(stats.MaxHP - compareStats.MaxHP).ToString();
		}
		m_hp.text = hpDisplay;
		
		string mpDisplay = stats.MaxMPUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		mpDisplay += stats.MaxMP.ToString();
		if(compareStats.MaxMP > stats.MaxMP){
			mpDisplay += STATS_RAISE_COLOR_STYLING;
			mpDisplay += "+"+(compareStats.MaxMP - stats.MaxMP).ToString();
		}else if(compareStats.MaxMP < stats.MaxMP){
			mpDisplay += STATS_DECREASE_COLOR_STYLING;
			mpDisplay += "-"+(stats.MaxMP - compareStats.MaxMP).ToString();
		}
		m_mp.text = mpDisplay;
		
		string mpRecoverDisplay= stats.ManaRecoverPercentRateUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		mpRecoverDisplay += System.Math.Round((stats.ManaRecoverPercentRate * 100), 1).ToString();
		// Compared on the raw fractions but shown in percent points, so 0.05 against 0.08 appends
		// +3.
		if(compareStats.ManaRecoverPercentRate > stats.ManaRecoverPercentRate){
			mpRecoverDisplay += STATS_RAISE_COLOR_STYLING;
			mpRecoverDisplay += "+"+ System.Math.Round(((compareStats.ManaRecoverPercentRate - stats.ManaRecoverPercentRate) * 100) , 1).ToString();
		}else if(compareStats.ManaRecoverPercentRate < stats.ManaRecoverPercentRate){
			mpRecoverDisplay += STATS_DECREASE_COLOR_STYLING;
			mpRecoverDisplay += "-"+ System.Math.Round(((stats.ManaRecoverPercentRate - compareStats.ManaRecoverPercentRate) * 100) , 1).ToString();
		}
		m_mpRecover.text = mpRecoverDisplay;
		
		string spRecodeDisplay = stats.StamRecoverAmountUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		spRecodeDisplay += stats.StamRecoverAmount.ToString();
		if(compareStats.StamRecoverAmount > stats.StamRecoverAmount){
			spRecodeDisplay += STATS_RAISE_COLOR_STYLING;
			spRecodeDisplay += "+"+ (compareStats.StamRecoverAmount - stats.StamRecoverAmount).ToString();
		}else if(compareStats.StamRecoverAmount < stats.StamRecoverAmount){
			spRecodeDisplay += STATS_DECREASE_COLOR_STYLING;
			spRecodeDisplay += "-"+ (stats.StamRecoverAmount - compareStats.StamRecoverAmount).ToString();
		}
		m_spRecover.text = spRecodeDisplay;
		
		
		string atkDisplay = stats.AtkUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		atkDisplay += stats.Atk.ToString();
		if(compareStats.Atk > stats.Atk){
			atkDisplay += STATS_RAISE_COLOR_STYLING;
			atkDisplay += "+"+ (compareStats.Atk - stats.Atk).ToString();
		}else if(compareStats.Atk < stats.Atk){
			atkDisplay += STATS_DECREASE_COLOR_STYLING;
			atkDisplay += "-"+ (stats.Atk - compareStats.Atk).ToString();
		}
		m_atk.text = atkDisplay;
		
		string aspdDisplay = stats.ASpdUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		aspdDisplay += System.Math.Round(stats.ASpd, 2).ToString();
		// Colors are inverted for attack speed. A larger comparison value gets the decrease tag
		// and a smaller one gets the raise tag, while the sign still follows the numeric
		// difference.
		if(compareStats.ASpd > stats.ASpd){
			aspdDisplay += STATS_DECREASE_COLOR_STYLING;
			aspdDisplay += "+"+ System.Math.Round((compareStats.ASpd - stats.ASpd), 2).ToString();
		}else if(compareStats.ASpd < stats.ASpd){
			aspdDisplay += STATS_RAISE_COLOR_STYLING;
			aspdDisplay += "-"+ System.Math.Round((stats.ASpd - compareStats.ASpd), 2).ToString();
		}
		m_aspd.text = aspdDisplay;
		
		string defDisplay = stats.DefUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		defDisplay += stats.Def.ToString();
		if(compareStats.Def > stats.Def){
			defDisplay += STATS_RAISE_COLOR_STYLING;
			defDisplay += "+" + (compareStats.Def - stats.Def).ToString();
		}else if(compareStats.Def < stats.Def){
			defDisplay += STATS_DECREASE_COLOR_STYLING;
			defDisplay += "-" + (stats.Def - compareStats.Def).ToString();
		}
		m_def.text = defDisplay;
		
		string movSpdDisplay = stats.MoveSpeedUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		movSpdDisplay += stats.MoveSpeed.ToString();
		if(compareStats.MoveSpeed > stats.MoveSpeed){
			movSpdDisplay += STATS_RAISE_COLOR_STYLING;
			movSpdDisplay += "+" + (compareStats.MoveSpeed - stats.MoveSpeed).ToString();
		}else if(compareStats.MoveSpeed < stats.MoveSpeed){
			movSpdDisplay += STATS_DECREASE_COLOR_STYLING;
			movSpdDisplay += "-" + (stats.MoveSpeed - compareStats.MoveSpeed).ToString();
		}
		m_movSpd.text = movSpdDisplay;
		
		string lifeStealDisplay = stats.LifeStealUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		lifeStealDisplay += stats.LifeSteal.ToString();
		if(compareStats.LifeSteal > stats.LifeSteal){
			lifeStealDisplay += STATS_RAISE_COLOR_STYLING;
			lifeStealDisplay += "+"+(compareStats.LifeSteal - stats.LifeSteal).ToString();
		}else if(compareStats.LifeSteal < stats.LifeSteal){
			lifeStealDisplay += STATS_DECREASE_COLOR_STYLING;
			lifeStealDisplay += "-"+(stats.LifeSteal - compareStats.LifeSteal).ToString();
		}
		m_lifeSteal.text = lifeStealDisplay;
		
		string manaStealDisplay = stats.ManaStealUp? MAGIC_COLOR_STYLING : NORMAL_COLOR_STYLING;
		manaStealDisplay += stats.ManaSteal.ToString();
		if(compareStats.ManaSteal > stats.ManaSteal){
			manaStealDisplay += STATS_RAISE_COLOR_STYLING;
			manaStealDisplay += "+" + (compareStats.ManaSteal - stats.ManaSteal).ToString();
		}else if(compareStats.ManaSteal < stats.ManaSteal){
			manaStealDisplay += STATS_DECREASE_COLOR_STYLING;
			manaStealDisplay += "-" + (stats.ManaSteal - compareStats.ManaSteal).ToString();
		}
		m_manaSteal.text = manaStealDisplay;
		
		// Broadcast after all labels, including the deltas, have been written.
		NGUITools.Broadcast("Refresh");
	}
}
