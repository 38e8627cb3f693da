/*
 * Food shop panel that shows the restore and carry levels from a save trunk, their upgrade prices
 * and a buy button, and opens info and upgrade-confirmation dialogs. Setup fills the labels from
 * the trunk and has to run before any button handler, because every handler reads m_saveTrunkRef.
 * Show stores three owner callbacks, and this panel only raises them after button presses. Levels
 * are one-based here: every fee and capacity table is indexed with level - 1.
 */
using UnityEngine;

public class UIFoodTrade : MonoBehaviour {

	public delegate void OnUpgradeFoodRestoreLevel();
	public delegate void OnUpgradeFoodCarryLevel();
	public delegate void OnBuyFood();
	
	private OnUpgradeFoodRestoreLevel m_onUpgradeFoodRestoreLevel;
	private OnUpgradeFoodCarryLevel m_onUpgradeFoodCarryLevel;
	private OnBuyFood m_onBuyFood;
	
	/// <summary>
	/// Assigned by Setup and read by every button handler, so it has to be set before any handler
	/// runs.
	/// </summary>
	private SaveTrunk m_saveTrunkRef;

	public UILabel m_desc;
	
	public UILabel m_restoreLevel;
	public UILabel m_carryLevel;
	public UILabel m_carryCount;
	
	public GameObject m_restoreLevelUpgradeObject;
	public GameObject m_carryLevelUpgradeObject;
	public GameObject m_buyObject;
	
	public UILabel m_restoreLevelUpgradeBtnText;
	public UILabel m_carryLevelUpgradeBtnText;
	public UILabel m_buyBtnText;
	
	public UILabel m_restoreLevelUpgradePrice;
	public UILabel m_carryLevelUpgradePrice;
	public UILabel m_buyPrice;
	
	public void Setup(SaveTrunk saveTrunk){
		m_saveTrunkRef = saveTrunk;

		m_desc.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "FoodTrade_Desc");
		
		m_restoreLevel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Restore") + ": " +  Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + m_saveTrunkRef.CombatItemLevel().ToString();
		m_carryLevel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Carry") + ": " +Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + m_saveTrunkRef.CombatItemCarryLevel().ToString();
		// Capacity comes from the carry-level table and is shown as owned/capacity. For example,
		// carry level 1 reads CombatItemCarryCount[0].
		m_carryCount.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Own") + ": " + m_saveTrunkRef.CombatItemCarryCount().ToString() + "/" + GameDef.CombatItemCarryCount[m_saveTrunkRef.CombatItemCarryLevel() - 1].ToString();
		
		m_restoreLevelUpgradeBtnText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "upgrade");
		m_carryLevelUpgradeBtnText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "upgrade");
		m_buyBtnText.text =  Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "trader_buy");

		// At or above the maximum restore level, the upgrade control is hidden and its price label
		// is left unset. The fee table is therefore read only for levels that still have a next
		// step.
		if(m_saveTrunkRef.CombatItemLevel() >= GameDef.CombatItemRestoreLvMax){
			m_restoreLevelUpgradeObject.SetActive(false);
		}else{
			m_restoreLevelUpgradePrice.text = GameDef.CombatItemUpgradeRestoreFee[m_saveTrunkRef.CombatItemLevel() - 1].ToString();
		}
		
		if(m_saveTrunkRef.CombatItemCarryLevel() >= GameDef.CombatItemCarryLvMax){
			m_carryLevelUpgradeObject.SetActive(false);
		}else{
			m_carryLevelUpgradePrice.text = GameDef.CombatItemUpgradeCarryFee[m_saveTrunkRef.CombatItemCarryLevel() - 1].ToString();
		}
		
		// Buying is offered only while the owned count is below the capacity for the current carry
		// level.
		if(m_saveTrunkRef.CombatItemCarryCount() < GameDef.CombatItemCarryCount[m_saveTrunkRef.CombatItemCarryLevel() - 1]){
			m_buyObject.SetActive(true);
		}else{
			m_buyObject.SetActive(false);
		}
		
		// The food price depends on the trunk's highest character level, not on the restore or
		// carry level.
		m_buyPrice.text = GameDef.CombatItemSellPrice(m_saveTrunkRef.HighestCharacterLevel()).ToString();
	}
	
	/// <summary>
	/// Callbacks may be null, and each handler checks before invoking one. Setup can be called
	/// again to refresh the labels while these callbacks stay in place.
	/// </summary>
	public void Show(OnUpgradeFoodRestoreLevel onUpgradeFoodRestoreLevel, OnUpgradeFoodCarryLevel onUpgradeFoodCarryLevel, OnBuyFood onBuyFood){		
		m_onUpgradeFoodRestoreLevel = onUpgradeFoodRestoreLevel;
		m_onUpgradeFoodCarryLevel = onUpgradeFoodCarryLevel;
		m_onBuyFood = onBuyFood;		
		
		this.gameObject.SetActive(true);
	}
	
	public void Hide(){
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Creates an info dialog from a shared prefab as a child of this panel, placed at local z -5.
	/// The title joins the food name with the current restore and carry levels using " | "
	/// separators. The open sound plays only when the prefab carries the dialog component.
	/// </summary>
	void OnIconBtn(){
		GameObject dialogObject = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + ResourcePath.SkillInfoDialogObjectName)) as GameObject;
		dialogObject.transform.parent = this.transform;
		dialogObject.transform.localPosition = new Vector3(0, 0, -5);
		UISkillInfoDialog dialog = dialogObject.GetComponent<UISkillInfoDialog>();
		if(dialog != null){
			string title = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Name");
			title += " | ";
			title += Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Restore") + ": " +  Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + m_saveTrunkRef.CombatItemLevel().ToString();
			title += " | ";
			title += Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Carry") + ": " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + m_saveTrunkRef.CombatItemCarryLevel().ToString();
			string desc = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Desc");
			
			string property = PropertyStrHelper.GetFoodPropertyStr(GameDef.UsingLanguage, m_saveTrunkRef.CombatItemLevel(), m_saveTrunkRef.CombatItemCarryLevel());
			
			dialog.Show("sushiIcon",
			            title,
			            desc,
			            property,
			            Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "close"),
			            null);
			
			SoundSpecific sound = Hermes.GetSoundSpecific();
			Ekho.PlaySound(sound.m_openWindowSE);
		}
	}
	
	/// <summary>
	/// Opens a confirmation dialog that compares the current restore level with the next one and
	/// charges the fee for the current level. The dialog reports the pressed button to
	/// UpgradeRestoreLevel.
	/// </summary>
	void OnUpgradeRestoreLevelBtn(){
		GameObject dialogObject = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + ResourcePath.UpgradeConfirmDialogObjectName)) as GameObject;
		dialogObject.transform.parent = this.transform;
		dialogObject.transform.localPosition = new Vector3(0, 0, -5);
		UIUpgradeConfirmDialog dialog = dialogObject.GetComponent<UIUpgradeConfirmDialog>();
		if(dialog != null){
			string currentPropertyHead = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Restore") + ": " +  Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + m_saveTrunkRef.CombatItemLevel().ToString();
			string upgradedPropertyHead = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Restore")  + ": " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + (m_saveTrunkRef.CombatItemLevel() + 1).ToString();
			
			string currentProperty = PropertyStrHelper.GetFoodPropertyRestoreStr(GameDef.UsingLanguage, m_saveTrunkRef.CombatItemLevel());
			string upgradedProperty = PropertyStrHelper.GetFoodPropertyRestoreStr(GameDef.UsingLanguage, m_saveTrunkRef.CombatItemLevel() + 1);
			
			// The fee index is level - 1, so restore level 2 charges
			// CombatItemUpgradeRestoreFee[1].
			dialog.Show("00900000a", currentPropertyHead, upgradedPropertyHead, currentProperty, upgradedProperty, true, GameDef.CombatItemUpgradeRestoreFee[m_saveTrunkRef.CombatItemLevel() - 1],
			            Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "close"), Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "upgrade"), UpgradeRestoreLevel);
			
			SoundSpecific sound = Hermes.GetSoundSpecific();
			Ekho.PlaySound(sound.m_openWindowSE);
		}
	}	
	
	/// <summary>
	/// Only ButtonTypeRight raises the owner's callback, and any other button just plays the close
	/// sound. The labels are not updated here, so they keep showing the old level until Setup runs
	/// again.
	/// </summary>
	void UpgradeRestoreLevel(UIUpgradeConfirmDialog.ButtonType btnType){
		if(btnType == UIUpgradeConfirmDialog.ButtonType.ButtonTypeRight){
			if(m_onUpgradeFoodRestoreLevel != null)	m_onUpgradeFoodRestoreLevel();
		}else{
			SoundSpecific sound = Hermes.GetSoundSpecific();
			Ekho.PlaySound(sound.m_closeWindowSE);
		}		
	}
	
	/// <summary>
	/// Same flow as the restore upgrade, but for the carry level, with its own fee table and
	/// UpgradeCarryLevel as the result handler.
	/// </summary>
	void OnUpgradeCarryLevelBtn(){
		GameObject dialogObject = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + ResourcePath.UpgradeConfirmDialogObjectName)) as GameObject;
		dialogObject.transform.parent = this.transform;
		dialogObject.transform.localPosition = new Vector3(0, 0, -5);
		UIUpgradeConfirmDialog dialog = dialogObject.GetComponent<UIUpgradeConfirmDialog>();
		if(dialog != null){
			string currentPropertyHead = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Carry") + ": " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + m_saveTrunkRef.CombatItemCarryLevel().ToString();
			string upgradedPropertyHead = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Food_Carry")  + ": " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "level") + (m_saveTrunkRef.CombatItemCarryLevel() + 1).ToString();
			
			string currentProperty = PropertyStrHelper.GetFoodPropertyCarryStr(GameDef.UsingLanguage, m_saveTrunkRef.CombatItemCarryLevel());
			string upgradedProperty = PropertyStrHelper.GetFoodPropertyCarryStr(GameDef.UsingLanguage, m_saveTrunkRef.CombatItemCarryLevel() + 1);
			
			dialog.Show("00900000a", currentPropertyHead, upgradedPropertyHead, currentProperty, upgradedProperty, true, GameDef.CombatItemUpgradeCarryFee[m_saveTrunkRef.CombatItemCarryLevel() - 1],
			            Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "close"), Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "upgrade"), UpgradeCarryLevel);
			
			SoundSpecific sound = Hermes.GetSoundSpecific();
			Ekho.PlaySound(sound.m_openWindowSE);
		}	
	}
	
	void UpgradeCarryLevel(UIUpgradeConfirmDialog.ButtonType btnType){
		if(btnType == UIUpgradeConfirmDialog.ButtonType.ButtonTypeRight){
			if(m_onUpgradeFoodCarryLevel != null)	m_onUpgradeFoodCarryLevel();
		}else{
			SoundSpecific sound = Hermes.GetSoundSpecific();
			Ekho.PlaySound(sound.m_closeWindowSE);
		}
	}
	
	/// <summary>
	/// Goes straight to the owner callback, with no confirmation dialog and no capacity check here.
	/// Setup hides the buy button once the carry capacity is full.
	/// </summary>
	void OnBuyBtn(){
		if(m_onBuyFood != null) m_onBuyFood();
	}

}
