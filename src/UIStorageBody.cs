/*
 * Shows the save's storage beside the equipment unit's shown character and moves items between
 * them. Show must run first: it caches the save and gives the equipment unit the character list,
 * the dialog opener and Refresh. A tap on any grid opens an item dialog whose action is Equip for
 * storage items or Unequip for worn ones. Both actions edit the cached save, save it, end the
 * compare preview and call Refresh. Refresh rebuilds the storage list, so every item's storage
 * index matches the list after each removal.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Storage: the storage's items in pages, and one party member at a time with gear, stats and level
/// bar. A storage item's dialog compares it on the shown member and equips it (the item in that
/// slot goes back to storage); an equipped item's dialog unequips it. Every change is saved.
/// </summary>
public class UIStorageBody : MonoBehaviour
{
    public delegate void ShowEquipItemDialogDelegate(Equipment eq);

    public UIInventory m_inventory;
    public UIEquipmentUnit m_equipmentUnit;
    public UIExpBar m_expBar;

    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    private SaveTrunk m_st;

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
        m_st = SLWiz.GetSave();
        // Refresh goes to the equipment unit as its callback, so the unit can trigger a redraw of
        // storage and the level bar.
        m_equipmentUnit.Setup(m_st.m_characters, ShowEquipItemDialog, Refresh);
        Refresh();
    }

    /// <summary>
    /// Items built from the storage entries, each carrying its index in the storage list.
    /// </summary>
    public static List<Equipment> StorageEquipments(SaveTrunk st)
    {
        List<Equipment> equipments = new List<Equipment>();
        for (int i = 0; i < st.m_storage.Count; i++)
        {
            string id = st.m_storage[i].m_equipmentID;
            string additionID = st.m_storage[i].m_additionID;
            // The lookup order is weapon, then armor, then trinket. An ID found in none of them is
            // skipped, but later items still carry their own index i, so m_indexInSave always
            // points at the right storage entry.
            if (Hermes.GetWeaponData(id) != null)
            {
                equipments.Add(new Weapon(Hermes.GetWeaponData(id), Hermes.GetWeaponAdditionData(additionID), i));
            }
            else if (Hermes.GetArmorData(id) != null)
            {
                equipments.Add(new Armor(Hermes.GetArmorData(id), Hermes.GetArmorAdditionData(additionID), i));
            }
            else if (Hermes.GetTrinketData(id) != null)
            {
                equipments.Add(new Trinket(Hermes.GetTrinketData(id), Hermes.GetTrinketAdditionData(additionID), i));
            }
        }
        return equipments;
    }

    /// <summary>
    /// A character may use an item from the item's level limit on (levels are one-based here).
    /// </summary>
    public static bool CanEquip(Equipment eq, SaveCharacter character)
    {
        int levelLimit;
        switch (eq.m_eqType)
        {
            case Equipment.EquipmentType.Weapon:
                levelLimit = ((Weapon)eq).LevelLimit();
                break;
            case Equipment.EquipmentType.Armor:
                levelLimit = ((Armor)eq).LevelLimit();
                break;
            // Any type other than Weapon or Armor is cast to Trinket.
            default:
                levelLimit = ((Trinket)eq).LevelLimit();
                break;
        }
        // For example, an item with a level limit of 5 passes when CurrentLevelByExp returns 4 (4
        // + 1 >= 5) and fails at 3.
        return GameDef.CurrentLevelByExp(character.m_experience) + 1 >= levelLimit;
    }

    private void Refresh()
    {
        // The shown character drives both the lock signs on the grids and the exp bar.
        SaveCharacter character = m_equipmentUnit.DisplayingCharacter();
        // The list is rebuilt from the save on every call, so indices are fresh after any
        // RemoveAt.
        m_inventory.SetDisplayEquipments(StorageEquipments(m_st), ShowEquipItemDialog, character);
        m_expBar.Show(character.m_experience);
    }

    private void ShowEquipItemDialog(Equipment eq)
    {
        GameObject dialogObject = Instantiate(Resources.Load(ResourcePath.ItemDialogObject)) as GameObject;
        dialogObject.transform.parent = transform;
        // The dialog is a child of this body at a local z of -5.
        dialogObject.transform.localPosition = new Vector3(0, 0, -5);
        UIItemDialog dialog = dialogObject.GetComponent<UIItemDialog>();

        // Storage items have a save index; equipped ones, built by UIEquipmentUnit, have none.
        if (eq.m_indexInSave >= 0)
        {
            // This starts the compare preview on the shown character. UnSetComparingEquipment goes
            // to the dialog as its second callback so the dialog can end the preview.
            m_equipmentUnit.SetComparingEquipment(eq);
            dialog.ShowEquipment(eq, Equip, m_equipmentUnit.UnSetComparingEquipment, Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "equip"), false, false);
        }
        else
        {
            // No preview was started for a worn item, so there is no second callback.
            dialog.ShowEquipment(eq, Unequip, null, Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "unequip"), false, false);
        }
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_openWindowSE);
    }

    private bool Equip(Equipment eq)
    {
        SaveCharacter character = m_equipmentUnit.DisplayingCharacter();
        // The level check runs before any change to the save, so a refused equip leaves storage
        // and slots as they were; only the preview is cleared.
        if (!CanEquip(eq, character))
        {
            m_equipmentUnit.UnSetComparingEquipment();
            Notify.Show("Notify_Level_Too_Low", false);
            return false;
        }

        // The chosen entry is removed before MoveSlotToStorage adds the replaced item. This keeps
        // eq.m_indexInSave pointing at the chosen entry wherever the new entry lands.
        m_st.m_storage.RemoveAt(eq.m_indexInSave);
        MoveSlotToStorage(character, eq.m_eqType);
        // MoveSlotToStorage has just emptied the slot; it is now filled with the new item's IDs.
        SetSlot(character, eq.m_eqType, eq.EqID(), eq.AdditionID());
        SLWiz.Save();
        m_equipmentUnit.UnSetComparingEquipment();
        Refresh();
        return true;
    }

    private bool Unequip(Equipment eq)
    {
        // The tapped item's type picks the slot. The slot's contents go back to storage and the
        // slot is emptied.
        MoveSlotToStorage(m_equipmentUnit.DisplayingCharacter(), eq.m_eqType);
        SLWiz.Save();
        m_equipmentUnit.UnSetComparingEquipment();
        Refresh();
        return true;
    }

    private void MoveSlotToStorage(SaveCharacter character, Equipment.EquipmentType type)
    {
        // The nested conditionals map the type to its slot, and anything not Weapon or Armor reads
        // the trinket slot, the same as SetSlot's default.
        string id = (type == Equipment.EquipmentType.Weapon) ? character.WeaponID() : (type == Equipment.EquipmentType.Armor) ? character.ArmorID() : character.TrinketID();
        string additionID = (type == Equipment.EquipmentType.Weapon) ? character.WeaponAdditionID() : (type == Equipment.EquipmentType.Armor) ? character.ArmorAdditionID() : character.TrinketAdditionID();
        // An empty slot adds nothing to storage, but it is still cleared below.
        if (!string.IsNullOrEmpty(id))
        {
            m_st.AddEquipmentToStorage(id, additionID);
        }
        SetSlot(character, type, string.Empty, string.Empty);
    }

    private static void SetSlot(SaveCharacter character, Equipment.EquipmentType type, string id, string additionID)
    {
        switch (type)
        {
            case Equipment.EquipmentType.Weapon:
                character.m_weaponID = id;
                character.m_weaponAdditionID = additionID;
                break;
            case Equipment.EquipmentType.Armor:
                character.m_armorID = id;
                character.m_armorAdditionID = additionID;
                break;
            default:
                character.m_trinketID = id;
                character.m_trinketAdditionID = additionID;
                break;
        }
    }

    private void OnCloseButton()
    {
        m_onUICloseDelegate();
    }
}
