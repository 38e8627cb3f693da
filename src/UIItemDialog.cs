/*
 * Fills a single equipment detail popup, wires up to two function buttons and a close action, and
 * destroys itself after any button press. The full ShowEquipment overload stores the callbacks and
 * the equipment and sets the button texts. It then dispatches on the equipment type to a per-type
 * display method and finally toggles the price and button objects. The shorter overloads forward
 * to it with null callbacks and empty texts. Each button handler runs its stored callback with the
 * displayed equipment and then destroys the whole dialog object, so one dialog serves one choice.
 */
using UnityEngine;
using System.Xml.Serialization;

public class UIItemDialog : MonoBehaviour
{
    /// <summary>
    /// Callback handed the displayed equipment when a function button is pressed. The button
    /// handlers do not read its bool result.
    /// </summary>
    public delegate bool OnEquipmentFunctionButtonDelegate(Equipment eq);

    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    public UILabel m_title;
    /// <summary>
    /// Base stat labels. Only indices 0 and 1 are written, and armor leaves index 1 empty.
    /// </summary>
    public UILabel[] m_bStats;
    /// <summary>
    /// Magic stat labels, filled from index 0 upward with only the item's non-zero bonuses.
    /// </summary>
    public UILabel[] m_mStats;
    public UILabel m_lvText;
    public UILabel m_desc;
    public tk2dSprite m_eqIcon;
    public UILabel m_btnText;
    public UILabel m_btn1Text;
    public UILabel m_priceText;

    public GameObject m_priceObject;
    public GameObject m_magicStatsObject;
    public GameObject m_functionBtnObject;
    public GameObject m_functionBtn1Object;

    /// <summary>
    /// Set by ShowEquipment, passed to whichever function callback fires, and returned by
    /// DisplayingEquipment.
    /// </summary>
    private Equipment m_displayingEq;
    private OnEquipmentFunctionButtonDelegate m_onEquipmentFunctionButtonDelegate;
    private OnEquipmentFunctionButtonDelegate m_onEquipmentFunctionButton1Delegate;



	private void Awake()
	{
        // Swaps the fonts of the localized labels under this object for the current language once,
        // when the object wakes.
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
	}
		

    
    public void ShowEquipment(Equipment eq, OnEquipmentFunctionButtonDelegate onEquipmentFunctionButtonDelegate, OnEquipmentFunctionButtonDelegate onEquipmentFunctionButton1Delegate, Camp.OnUICloseDelegate onCloseDelegate, string functionButtonStr, string functionButton1Str, bool showPrice, bool showAsBuyValue)
    {
        m_onEquipmentFunctionButtonDelegate = onEquipmentFunctionButtonDelegate;
        m_onEquipmentFunctionButton1Delegate = onEquipmentFunctionButton1Delegate;
        m_onUICloseDelegate = onCloseDelegate;

        m_displayingEq = eq;

        // Button labels are optional in the prefab, so each is written only when assigned. Whether
        // a button is shown is decided further down by whether its text is empty.
        if (m_btnText != null)
        {
            m_btnText.text = functionButtonStr;
        }

        if (m_btn1Text != null)
        {
            m_btn1Text.text = functionButton1Str;
        }

        // An equipment type outside these three cases leaves the title, stats, icon and price
        // labels as they were.
        switch (m_displayingEq.m_eqType)
        {
            case Equipment.EquipmentType.Weapon:
                // The casts rely on the type field matching the runtime class. A mismatch throws
                // InvalidCastException.
                DisplayWeapon((Weapon)m_displayingEq, showAsBuyValue);

                break;
            case Equipment.EquipmentType.Armor:
                DisplayArmor((Armor)m_displayingEq, showAsBuyValue);
                break;
            case Equipment.EquipmentType.Trinket:
                DisplayTrinket((Trinket)m_displayingEq, showAsBuyValue);
                break;
        }

        // Each display method writes the price text either way; this flag only shows or hides the
        // price container.
        if (showPrice)
        {
            m_priceObject.SetActive(true);
        }
        else
        {
            m_priceObject.SetActive(false);
        }

        // A null or empty button string hides the main function button, so callers without an
        // action pass string.Empty.
        if (!string.IsNullOrEmpty(functionButtonStr))
        {
            m_functionBtnObject.SetActive(true);
        }
        else
        {
            m_functionBtnObject.SetActive(false);
        }

        // The second function button is optional in the prefab, so it is toggled only when
        // assigned.
        if (m_functionBtn1Object != null)
        {
            if (!string.IsNullOrEmpty(functionButton1Str))
            {
                m_functionBtn1Object.SetActive(true);
            }
            else
            {
                m_functionBtn1Object.SetActive(false);
            }
        }

        // Broadcasts Refresh through NGUI after every label and object is set, so widgets
        // listening for that message pick up the new content.
        NGUITools.Broadcast("Refresh");
    }

    public void ShowEquipment(Equipment eq)
    {
        // Read-only view with no callbacks and no button text, so both function buttons hide. The
        // price is hidden, while the hidden price text still gets the buy value.
        ShowEquipment(eq, null, null, null, string.Empty, string.Empty, false, true);
    }

  
    public void ShowEquipment(Equipment eq, OnEquipmentFunctionButtonDelegate onEquipmentFunctionButtonDelegate, Camp.OnUICloseDelegate onCloseDelegate, string functionButtonStr, bool showPrice, bool showAsBuyValue)
    {
        // Single-button variant with a close callback. The second button's text is empty, so that
        // button is hidden.
        ShowEquipment(eq, onEquipmentFunctionButtonDelegate, null, onCloseDelegate, functionButtonStr, string.Empty, showPrice, showAsBuyValue);
    }

    public void ShowEquipment(Equipment eq, OnEquipmentFunctionButtonDelegate onEquipmentFunctionButtonDelegate, string functionButtonStr, bool showPrice, bool showAsBuyValue)
    {
        // Single-button variant without a close callback, so pressing close only destroys the
        // dialog.
        ShowEquipment(eq, onEquipmentFunctionButtonDelegate, null, null, functionButtonStr, string.Empty, showPrice, showAsBuyValue);
    }

    private void DisplayWeapon(Weapon weapon, bool showAsBuyValue)
    {
        m_title.text = weapon.LocalizedName(GameDef.UsingLanguage);
        m_eqIcon.SetSprite(weapon.SpriteName());

        // Both base stat lines are blanked before being rewritten. The same pattern in the armor
        // display is what keeps its unused second line from showing a previous item's stat.
        m_bStats[0].text = string.Empty;
        m_bStats[1].text = string.Empty;

        m_bStats[0].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "atk") + ": " + weapon.m_weaponData.m_atk.ToString();
        m_bStats[1].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "aspd") + ": " + weapon.m_weaponData.m_aSpd.ToString();


        // The shown level is the EQUIPMENT_LEVEL_LIMIT entry at the item's level enum position,
        // not the enum value itself. It is followed by the localized type name and the weapon
        // category word.
        string typeTag = "Lv" + Equipment.EQUIPMENT_LEVEL_LIMIT[(int)weapon.m_weaponData.m_eqLevel].ToString() + " " + weapon.TypeString(GameDef.UsingLanguage) + " " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "eqCat_Weapon");
        m_lvText.text = typeTag;


        // Chooses between buy and sell value. The text is set even when ShowEquipment hides the
        // price object.
        if (showAsBuyValue)
        {
            m_priceText.text = weapon.BuyValue().ToString();
        }
        else
        {
            m_priceText.text = weapon.SellValue().ToString();
        }
        
        m_desc.text = weapon.LocalizedDesc(GameDef.UsingLanguage);

        // Addition data marks a magic item: the title takes the quality colour, the magic panel is
        // shown, and each non-zero bonus claims the next free label. For example, dpsUp 0, hpUp 5
        // and manaUp 3 put the localized hp name plus ":+5" in label 0 and the mp name plus ":+3"
        // in label 1, and the rest stay blank.
        if (weapon.m_weaponAdditionData != null)
        {
            m_title.color = Equipment.COLOR_OF_EQ_QUALITY[(int)weapon.m_weaponAdditionData.m_quality];
            m_magicStatsObject.SetActive(true);
            // Clears text left over from a previously shown item before the packed fill starts
            // again at index 0.
            ClearAllMagicStatsText();

            int currentMagicStatsTextIndex = 0;

            if (weapon.m_weaponAdditionData.m_dpsUp != 0)
            {
                m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "dps") + ":+" + weapon.m_weaponAdditionData.m_dpsUp;
                currentMagicStatsTextIndex++;
            }
            if (weapon.m_weaponAdditionData.m_hpUp != 0)
            {
                m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "hp") + ":+" + weapon.m_weaponAdditionData.m_hpUp;
                currentMagicStatsTextIndex++;
            }
            if (weapon.m_weaponAdditionData.m_manaUp != 0)
            {
                m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "mp") + ":+" + weapon.m_weaponAdditionData.m_manaUp;
                currentMagicStatsTextIndex++;
            }
            if (weapon.m_weaponAdditionData.m_aSpdUpRate != 0)
            {
                // The attack speed bonus gets a percent sign; the steal rates below are appended
                // with no suffix.
                m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "aspd") + ":+" + weapon.m_weaponAdditionData.m_aSpdUpRate + "%";
                currentMagicStatsTextIndex++;
            }
            if (weapon.m_weaponAdditionData.m_lifeStealRate != 0)
            {
                m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "life_steal") + ":+" + weapon.m_weaponAdditionData.m_lifeStealRate + "";
                currentMagicStatsTextIndex++;
            }
            if (weapon.m_weaponAdditionData.m_manaStealRate != 0)
            {
                m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "mana_steal") + ":+" + weapon.m_weaponAdditionData.m_manaStealRate + "";
                currentMagicStatsTextIndex++;
            }
        }
        else
        {
            // Plain items take the first colour of the quality table, and the magic panel is
            // hidden and blanked.
            m_title.color = Equipment.COLOR_OF_EQ_QUALITY[0];
            m_magicStatsObject.SetActive(false);
            ClearAllMagicStatsText();
        }
    }


    private void DisplayArmor(Armor armor, bool showAsBuyValue)
    {
        m_title.text = armor.LocalizedName(GameDef.UsingLanguage);
        m_eqIcon.SetSprite(armor.SpriteName());

        // Armor has one base stat, so blanking index 1 here is what leaves the second line empty.
        m_bStats[0].text = string.Empty;
        m_bStats[1].text = string.Empty;

        m_bStats[0].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "def") + ": " + armor.m_armorData.m_def.ToString();


        // Same level tag as for weapons, ending with the armor category word.
        string typeTag = "Lv" + Equipment.EQUIPMENT_LEVEL_LIMIT[(int)armor.m_armorData.m_eqLevel].ToString() + " " + armor.TypeString(GameDef.UsingLanguage) + " " + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "eqCat_Armor");
        m_lvText.text = typeTag;


        if (showAsBuyValue)
        {
            m_priceText.text = armor.BuyValue().ToString();
        }
        else
        {
            m_priceText.text = armor.SellValue().ToString();
        }

        m_desc.text = armor.LocalizedDesc(GameDef.UsingLanguage);

        if (armor.m_armorAdditionData != null)
        {
            m_title.color = Equipment.COLOR_OF_EQ_QUALITY[(int)armor.m_armorAdditionData.m_quality];
            m_magicStatsObject.SetActive(true);
            ClearAllMagicStatsText();

            int currentMagicStatsTextIndex = 0;

            // Armor bonuses fill labels in this order: defense, hp, mana, mana recovery with a
            // percent sign, stamina recovery, then move speed.
            if (armor.m_armorAdditionData.m_defUp != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "def") + ":+" + armor.m_armorAdditionData.m_defUp;
                currentMagicStatsTextIndex++;
            }
            if (armor.m_armorAdditionData.m_hpUp != 0) 
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "hp") + ":+" + armor.m_armorAdditionData.m_hpUp;
                currentMagicStatsTextIndex++;
            }
            if (armor.m_armorAdditionData.m_manaUp != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "mp") + ":+" + armor.m_armorAdditionData.m_manaUp;
                currentMagicStatsTextIndex++;
            }
            if (armor.m_armorAdditionData.m_manaRecoverUpRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "mp_recover") + ":+" + armor.m_armorAdditionData.m_manaRecoverUpRate + "%";
                currentMagicStatsTextIndex++;
            }
            if (armor.m_armorAdditionData.m_stamRecoverUpRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "stam_recover") + ":+" + armor.m_armorAdditionData.m_stamRecoverUpRate;
                currentMagicStatsTextIndex++;
            }
            if (armor.m_armorAdditionData.m_moveSpeedUpRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "move_speed") + ":+" + armor.m_armorAdditionData.m_moveSpeedUpRate;
                currentMagicStatsTextIndex++;
            }
        }
        else
        {
            m_title.color = Equipment.COLOR_OF_EQ_QUALITY[0];
            m_magicStatsObject.SetActive(false);
            ClearAllMagicStatsText();
        }
    }


    private void DisplayTrinket(Trinket trinket, bool showAsBuyValue)
    {
        m_title.text = trinket.LocalizedName(GameDef.UsingLanguage);
        m_eqIcon.SetSprite(trinket.SpriteName());

        m_bStats[0].text = string.Empty;
        m_bStats[1].text = string.Empty;

        m_bStats[0].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "atk") + ": " + trinket.m_trinketData.m_atk.ToString();
        // Trinkets use both base stat lines, attack then defense.
        m_bStats[1].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "def") + ": " + trinket.m_trinketData.m_def.ToString();


        // Unlike the weapon and armor tags, this one ends at the type name, with no category word.
        string typeTag = "Lv" + Equipment.EQUIPMENT_LEVEL_LIMIT[(int)trinket.m_trinketData.m_eqLevel].ToString() + " " + trinket.TypeString(GameDef.UsingLanguage);
        m_lvText.text = typeTag;



        if (showAsBuyValue)
        {
            m_priceText.text = trinket.BuyValue().ToString();
        }
        else
        {
            m_priceText.text = trinket.SellValue().ToString();
        }

        m_desc.text = trinket.LocalizedDesc(GameDef.UsingLanguage);

        if (trinket.m_trinketAdditionData != null)
        {
            m_title.color = Equipment.COLOR_OF_EQ_QUALITY[(int)trinket.m_trinketAdditionData.m_quality];
            m_magicStatsObject.SetActive(true);
            ClearAllMagicStatsText();

            int currentMagicStatsTextIndex = 0;

            // Trinket bonus order: dps, defense, mana recovery with a percent sign, stamina
            // recovery, life steal, then mana steal.
            if (trinket.m_trinketAdditionData.m_dpsUp != 0) 
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "dps") + ":+" + trinket.m_trinketAdditionData.m_dpsUp;
                currentMagicStatsTextIndex++;
            }
            if (trinket.m_trinketAdditionData.m_defUp != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "def") + ":+" + trinket.m_trinketAdditionData.m_defUp;
                currentMagicStatsTextIndex++;
            }
            if (trinket.m_trinketAdditionData.m_manaRecoverUpRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "mp_recover") + ":+" + trinket.m_trinketAdditionData.m_manaRecoverUpRate + "%";
                currentMagicStatsTextIndex++;
            }
            if (trinket.m_trinketAdditionData.m_stamRecoverUpRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "stam_recover") + ":+" + trinket.m_trinketAdditionData.m_stamRecoverUpRate;
                currentMagicStatsTextIndex++;
            }
            if (trinket.m_trinketAdditionData.m_lifeStealRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "life_steal") + ":+" + trinket.m_trinketAdditionData.m_lifeStealRate + "";
                currentMagicStatsTextIndex++;
            }
            if (trinket.m_trinketAdditionData.m_manaStealRate != 0)
            {
				m_mStats[currentMagicStatsTextIndex].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "mana_steal") + ":+" + trinket.m_trinketAdditionData.m_manaStealRate + "";
                currentMagicStatsTextIndex++;
            }
        }
        else
        {
            m_title.color = Equipment.COLOR_OF_EQ_QUALITY[0];
            m_magicStatsObject.SetActive(false);
            ClearAllMagicStatsText();
        }
    }

    private void ClearAllMagicStatsText()
    {
        // Blanks every magic label. It runs both before the packed fill and when an item has no
        // magic bonuses.
        foreach (UILabel statsText in m_mStats)
        {
            statsText.text = string.Empty;
        }

        // Broadcasts Refresh here as well, so ShowEquipment for a known equipment type sends it
        // twice: once here and once at its end.
        NGUITools.Broadcast("Refresh");
    }


    // *** Button ***

    private void OnCloseButton()
    {
        // The owner's close callback runs first, then the dialog destroys itself.
        if (m_onUICloseDelegate != null)
        {
            m_onUICloseDelegate.Invoke();
        }

        Sucide();
    }

    private void OnFunctionButton()
    {
        if (m_onEquipmentFunctionButtonDelegate != null)
        {
            // Passes the stored equipment. The dialog is destroyed whatever the callback returns,
            // so it cannot stay open after the press.
            m_onEquipmentFunctionButtonDelegate(m_displayingEq);
        }

        Sucide();
    }

    private void OnFunctionButton1()
    {
        if (m_onEquipmentFunctionButton1Delegate != null)
        {
            m_onEquipmentFunctionButton1Delegate(m_displayingEq);
        }

        Sucide();
    }



	private void Sucide()
	{
		// Unity destroys the object at the end of the current frame, so the rest of the calling
		// handler still runs.
		Destroy(gameObject);
	}



    public Equipment DisplayingEquipment()
    {
        return m_displayingEq;
    }


    /// <summary>
    /// Toggles the main function button after ShowEquipment has run. Nothing happens when the
    /// prefab has no such object.
    /// </summary>
    public void SetFunctionButtonActive(bool b)
    {
        if (m_functionBtnObject != null)
        {
            m_functionBtnObject.SetActive(b);
        }
    }

    /// <summary>
    /// Changes only the label. Visibility is set separately through SetFunctionButtonActive, so
    /// empty text here does not hide the button.
    /// </summary>
    public void SetFunctionButtonDisplayText(string str)
    {
        if (m_btnText != null)
        {
            m_btnText.text = str;
        }

        NGUITools.Broadcast("Refresh");
    }


    public void SetFunctionButton1Active(bool b)
    {
        if (m_functionBtn1Object != null)
        {
            m_functionBtn1Object.SetActive(b);
        }
    }

    /// <summary>
    /// Mirrors SetFunctionButtonDisplayText for the second button. Both broadcast Refresh even when
    /// the label is not assigned.
    /// </summary>
    public void SetFunctionButton1DisplayText(string str)
    {
        if (m_btn1Text != null)
        {
            m_btn1Text.text = str;
        }

        NGUITools.Broadcast("Refresh");
    }

}
