using UnityEngine;

/// <summary>
/// Page arrows and page label of the board's list tabs: a page shows one item slot an entry, and
/// slots past the last entry are emptied.
/// </summary>
public abstract class UIBulletinBoardPagedList : MonoBehaviour
{
    public GameObject m_leftArrow;
    public GameObject m_rightArrow;
    public UILabel m_pageLabel;

    protected int m_currentPageIndex;

    protected abstract int EntryCount();

    protected abstract int SlotCount();

    /// <summary>
    /// Fills the slot with the entry at index, or empties it when index is past the entries.
    /// </summary>
    protected abstract void DisplaySlot(int slot, int index);

    // *** Button ***

    protected void OnLeftArrow()
    {
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_tabPressSE);
        m_currentPageIndex--;
        DisplayCurrentPage();
    }

    protected void OnRightArrow()
    {
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_tabPressSE);
        m_currentPageIndex++;
        DisplayCurrentPage();
    }

    // *** Logic ***

    /// <summary>
    /// At least one page, so an empty list still shows "1/1".
    /// </summary>
    private int PageCount()
    {
        int pages = (EntryCount() + SlotCount() - 1) / SlotCount();
        return (pages > 0) ? pages : 1;
    }

    protected void DisplayCurrentPage()
    {
        for (int i = 0; i < SlotCount(); i++)
        {
            DisplaySlot(i, SlotCount() * m_currentPageIndex + i);
        }

        m_leftArrow.SetActive(m_currentPageIndex > 0);
        m_rightArrow.SetActive(m_currentPageIndex < PageCount() - 1);
        m_pageLabel.text = (m_currentPageIndex + 1).ToString() + "/" + PageCount().ToString();
    }
}
