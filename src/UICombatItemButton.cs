/*
 * Binds a combat item to a button. SetCombatItem builds sprite names from the item ID with the
 * suffixes a (up), b (down) and m (cooldown mask). Drop sets all of them to "Empty" and disables
 * the button. A press casts the bound item.
 */
using UnityEngine;

public class UICombatItemButton : MonoBehaviour {

	public tk2dButton	m_button;
	public tk2dSprite	m_ButtonSprite;

	public tk2dSprite m_cdMask;
	public UILabel	m_countText;

	
	private CombatItem	m_combatItemRef;

	
	public void SetCD(float cd)
	{
		// The same property as in SetCombatItem; shader property names are case-sensitive.
		m_cdMask.GetComponent<Renderer>().material.SetFloat("_Cutoff", cd);
	}

	public void SetCombatItem(CombatItem combatItem)
	{
		m_combatItemRef = combatItem;
		
		m_ButtonSprite.SetSprite(combatItem.ID() + "a");
		m_button.buttonUpSprite = combatItem.ID() + "a";
		m_button.buttonDownSprite = combatItem.ID() + "b";
		m_button.UpdateSpriteIds();
		
		m_button.enabled = true;

		m_cdMask.SetSprite(combatItem.ID() + "m");
		// Resets the mask cutoff to 1.0 for the new item; SetCD changes it afterwards.
		m_cdMask.GetComponent<Renderer>().material.SetFloat("_Cutoff", 1.0f);
	}
	

	public void Drop()
	{
		m_combatItemRef = null;
		m_ButtonSprite.SetSprite("Empty");
		m_button.buttonUpSprite = "Empty";
		m_button.buttonDownSprite = "Empty";
		m_button.UpdateSpriteIds();
		m_button.enabled = false;

		m_cdMask.SetSprite("Empty");

	}

	void OnButtonPressed()
	{
		// After Drop there is no item, so a press that still arrives does nothing.
		if( m_combatItemRef != null)
		{
			m_combatItemRef.Cast();
		}
	}


	public void SetButtonEnable(bool b)
	{
		m_button.enabled = b;
	}

	public void SetButtonColor(Color color)
	{
		m_ButtonSprite.color = color;
	}

	public void SetItemCount(int i)
	{
		m_countText.text = i.ToString();
	}
}
