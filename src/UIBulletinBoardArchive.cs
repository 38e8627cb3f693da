using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plot archive tab: pages of the plots already reached, one item slot a plot; a clicked item
/// replays its plot through the delegate.
/// </summary>
public class UIBulletinBoardArchive : UIBulletinBoardPagedList
{
    public UIBulletinBoardArchiveItem[] m_items;

    private List<string> m_dialogueIDs;
    private UIBulletinBoardArchiveItem.ItemClickedDelegate m_itemClickedDelegate;

    // *** Public ***

    public void Setup(List<string> dialogueIDs, UIBulletinBoardArchiveItem.ItemClickedDelegate itemClickedDelegate)
    {
        m_dialogueIDs = dialogueIDs;
        m_itemClickedDelegate = itemClickedDelegate;
        DisplayCurrentPage();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // *** Logic ***

    protected override int EntryCount()
    {
        return m_dialogueIDs.Count;
    }

    protected override int SlotCount()
    {
        return m_items.Length;
    }

    protected override void DisplaySlot(int slot, int index)
    {
        if (index < m_dialogueIDs.Count)
        {
            m_items[slot].Setup(m_dialogueIDs[index], m_itemClickedDelegate);
        }
        else
        {
            m_items[slot].Drop();
        }
    }
}
