using UnityEngine;

/// <summary>
/// One item slot: icon and name (coloured by quality), a price in the trade view, and a lock sign
/// when the shown character's level is below the item's. A tap passes the item to the dialog
/// delegate; an empty slot ignores taps.
/// </summary>
public class UIInvGrid : MonoBehaviour
{
    public tk2dSprite m_icon;
    public UILabel m_name;
    public UILabel m_price;
    public GameObject m_lockSign;

    private Equipment m_eq;
    private UIStorageBody.ShowEquipItemDialogDelegate m_showEquipItemDialogDelegate;

    public void SetDisplayingEquipment(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate)
    {
        SetDisplayingEquipment(eq, showEquipItemDialogDelegate, null);
    }

    public void SetDisplayingEquipment(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate, SaveCharacter displayingCharacter)
    {
        Display(eq, showEquipItemDialogDelegate, string.Empty);
        m_lockSign.SetActive(displayingCharacter != null && !UIStorageBody.CanEquip(eq, displayingCharacter));
    }

    /// <summary>
    /// Storage items (those with a save index) show their sell price, goods their buy price.
    /// </summary>
    public void SetDisplayingTradeEquipment(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate)
    {
        Display(eq, showEquipItemDialogDelegate, (eq.m_indexInSave >= 0 ? eq.SellValue() : eq.BuyValue()).ToString());
        m_lockSign.SetActive(false);
    }

    public void Clear()
    {
        m_eq = null;
        m_icon.gameObject.SetActive(false);
        m_name.text = string.Empty;
        m_price.text = string.Empty;
        m_lockSign.SetActive(false);
    }

    private void Display(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate, string price)
    {
        m_eq = eq;
        m_showEquipItemDialogDelegate = showEquipItemDialogDelegate;
        m_icon.gameObject.SetActive(true);
        m_icon.SetSprite(eq.SpriteName());
        m_name.text = eq.LocalizedName(GameDef.UsingLanguage);
        m_name.color = Equipment.COLOR_OF_EQ_QUALITY[(int)eq.Quality()];
        m_price.text = price;
    }

    private void OnGridButton()
    {
        if (m_eq != null)
        {
            m_showEquipItemDialogDelegate(m_eq);
        }
    }
}
