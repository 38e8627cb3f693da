/*
 * Shows one character at a time from a save list that the player pages through with left and right
 * arrows, filling three equipment slots and a stats panel for that character. Setup stores the
 * list and callbacks, then draws the current index. Each arrow press moves the index, redraws,
 * notifies the owner, then updates which arrows are visible. A comparison item can be set or
 * cleared from outside and is passed to the stats panel on every redraw, so the panel can show
 * stat deltas.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipmentUnit : MonoBehaviour{
	public GameObject m_leftArrowBtn;
	public GameObject m_rightArrowBtn;
	
	/// <summary>
	/// Stays within 0..Count-1 through the arrow handlers. Setup does not reset it, so passing a
	/// new list keeps the previous position.
	/// </summary>
	private int m_displayingIndex = 0;
	
	public tk2dSpriteAnimator m_displayingCharacterSprite;
	public tk2dSpriteAnimator m_displayingCharacterSpriteShadow;
	public tk2dSprite m_displayingCharacterName;
	
	public UIInvGrid m_weaponSlot;
	public UIInvGrid m_armorSlot;
	public UIInvGrid m_trinketSlot;
	
	public UIEquipmentUnitStats m_eqUnitStats;
	
	private UIStorageBody.ShowEquipItemDialogDelegate m_showEquipItemDialogDelegate;
	
	public delegate void OnDisplayingCharacterChangedDelegate();
	private OnDisplayingCharacterChangedDelegate m_onDisplayingCharacterChangedDelegate;
	
	private Equipment m_comparingEquipment = null;
	
	/// <summary>
	/// Holds the caller's list reference rather than a copy, so changes made to that list appear on
	/// the next redraw.
	/// </summary>
	private List<SaveCharacter> m_saveCharacters = new List<SaveCharacter>();
	
	public void Setup(List<SaveCharacter> saveCharacters, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate, OnDisplayingCharacterChangedDelegate onDisplayingCharacterChangedDelegate){
		this.m_saveCharacters = saveCharacters;
		this.m_showEquipItemDialogDelegate = showEquipItemDialogDelegate;
		this.m_onDisplayingCharacterChangedDelegate = onDisplayingCharacterChangedDelegate;
		
		DisplayCurrentIndexCharacter();
		RefreshArrows();
	}
	
	/// <summary>
	/// Rebuilds the whole view from the character at m_displayingIndex. When the index is past the
	/// end, for example with an empty list, it does nothing and the old sprites and slots stay as
	/// they were. An empty or null equipment ID leaves that item null.
	/// </summary>
	private void DisplayCurrentIndexCharacter(){
		if(m_saveCharacters.Count > m_displayingIndex){
			m_displayingCharacterSprite.Play(m_saveCharacters[m_displayingIndex].m_unitID);
			m_displayingCharacterSpriteShadow.Play(m_saveCharacters[m_displayingIndex].m_unitID);
			m_displayingCharacterName.SetSprite(m_saveCharacters[m_displayingIndex].m_unitID);
			
			UnitData unitData = Hermes.GetUnitData(m_saveCharacters[m_displayingIndex].m_unitID);
			// Turns total experience into a level index into the unit's per-level list, so that
			// list needs an entry for every level CurrentLevelByExp can return.
			UnitLevelData unitLevelData = unitData.m_unitLevelDataList[GameDef.CurrentLevelByExp(m_saveCharacters[m_displayingIndex].m_experience)];
			Weapon weapon = null;
			if(!string.IsNullOrEmpty(m_saveCharacters[m_displayingIndex].WeaponID())){
				weapon = new Weapon(Hermes.GetWeaponData(m_saveCharacters[m_displayingIndex].WeaponID()) , Hermes.GetWeaponAdditionData(m_saveCharacters[m_displayingIndex].WeaponAdditionID()));
			}
			Armor armor = null;
			if(!string.IsNullOrEmpty(m_saveCharacters[m_displayingIndex].ArmorID())){
				armor = new Armor(Hermes.GetArmorData(m_saveCharacters[m_displayingIndex].ArmorID()), Hermes.GetArmorAdditionData(m_saveCharacters[m_displayingIndex].ArmorAdditionID()));
			}
			Trinket trinket = null;
			if(!string.IsNullOrEmpty(m_saveCharacters[m_displayingIndex].TrinketID())){
				trinket = new Trinket(Hermes.GetTrinketData(m_saveCharacters[m_displayingIndex].TrinketID()), Hermes.GetTrinketAdditionData(m_saveCharacters[m_displayingIndex].TrinketAdditionID()));
			}
			
			// Clearing an empty slot keeps the previous character's item from staying on screen
			// after paging.
			if(weapon != null){
				m_weaponSlot.SetDisplayingEquipment((Equipment)weapon, m_showEquipItemDialogDelegate);
			}else{
				m_weaponSlot.Clear();
			}
			if(armor != null){
				m_armorSlot.SetDisplayingEquipment((Equipment)armor, m_showEquipItemDialogDelegate);
			}else{
				m_armorSlot.Clear();
			}
			if(trinket != null){
				m_trinketSlot.SetDisplayingEquipment((Equipment)trinket, m_showEquipItemDialogDelegate);
			}else{
				m_trinketSlot.Clear();
			}

			if(m_comparingEquipment == null){
				m_eqUnitStats.SetDisplayStats(unitData, unitLevelData, armor, weapon, trinket);
			}else{
				m_eqUnitStats.SetDisplayStats(unitData, unitLevelData, armor, weapon, trinket, m_comparingEquipment);
			}
		}
	}
	
	/// <summary>
	/// With one character both arrows hide. With an empty list, Count - 1 is -1, so index 0 still
	/// hides the right arrow.
	/// </summary>
	private void RefreshArrows(){
		if(m_displayingIndex == 0){
			m_leftArrowBtn.SetActive(false);
		}else{
			m_leftArrowBtn.SetActive(true);
		}
		
		if(m_displayingIndex >= m_saveCharacters.Count - 1){
			m_rightArrowBtn.SetActive(false);
		}else{
			m_rightArrowBtn.SetActive(true);
		}		
	}
	
	/// <summary>
	/// Redraws before calling the change callback, so a listener that reads DisplayingCharacter
	/// sees the new character. Presses at the last entry do nothing.
	/// </summary>
	void OnRightArrow(){
		if(m_displayingIndex < m_saveCharacters.Count - 1){
			m_displayingIndex++;
			
			DisplayCurrentIndexCharacter();
			if(m_onDisplayingCharacterChangedDelegate != null) m_onDisplayingCharacterChangedDelegate();
			RefreshArrows();
		}
	}
	
	void OnLeftArrow(){
		if(m_displayingIndex > 0){
			m_displayingIndex--;
			
			DisplayCurrentIndexCharacter();
			if(m_onDisplayingCharacterChangedDelegate != null) m_onDisplayingCharacterChangedDelegate();
			RefreshArrows();
		}
	}
	
	public int DisplayingCharacterIndex(){
		return this.m_displayingIndex;
	}
	
	/// <summary>
	/// Indexes the list directly, so it throws on an empty list or when the index is past the end.
	/// </summary>
	public SaveCharacter DisplayingCharacter(){
		return this.m_saveCharacters[m_displayingIndex];
	}
	
	/// <summary>
	/// Redraws at once, so the stats panel switches to delta mode immediately.
	/// UnSetComparingEquipment does the same, back to the plain view.
	/// </summary>
	public void SetComparingEquipment(Equipment equipment){
		this.m_comparingEquipment = equipment;
		
		DisplayCurrentIndexCharacter();
	}
	
	public void UnSetComparingEquipment(){
		this.m_comparingEquipment = null;
		
		DisplayCurrentIndexCharacter();		
	}
	
	public void Show(){
		this.gameObject.SetActive(true);
	}
	
	public void Hide(){
		this.gameObject.SetActive(false);
	}
}
