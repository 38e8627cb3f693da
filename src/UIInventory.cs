/*
 * Shows a list of equipment one page at a time across a fixed set of grid slots, with left and
 * right arrow buttons for paging. Each setter stores the list and the item-dialog callback, then
 * redraws the page and the arrows. The character setter also stores the owning character, while
 * the trade setter sets it to null. The arrow handlers change the shared page index and redo both
 * steps. A null character sends every filled slot down the trade display path.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public class UIInventory : MonoBehaviour {
    public GameObject m_leftArrowBtn;
    public GameObject m_rightArrowBtn;
    public UIInvGrid[] m_uiInvGrids;
    private UIStorageBody.ShowEquipItemDialogDelegate m_showEquipItemDialogDelegate;
    private SaveCharacter m_currentDisplayingCharacter;
    private List<Equipment> m_displayEquipments = new List<Equipment>();
    /// <summary>
    /// Zero-based page index. It is kept when a new list arrives and is only pulled back by
    /// DisplayPage when it points past the last page.
    /// </summary>
    private int m_displayingPage;


    // *** Public ***
    public void SetDisplayEquipments(List<Equipment> displayEquipments, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate, SaveCharacter currentDisplayingCharacter)
    {
        m_displayEquipments = displayEquipments;
        m_showEquipItemDialogDelegate = showEquipItemDialogDelegate;
        m_currentDisplayingCharacter = currentDisplayingCharacter;

        DisplayPage();
        RefreshArrows();
    }



    public void SetDisplayTradeEquipments(List<Equipment> displayEquipments, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate)
    {
        m_displayEquipments = displayEquipments;
        m_showEquipItemDialogDelegate = showEquipItemDialogDelegate;

        m_currentDisplayingCharacter = null;

        DisplayPage();
        RefreshArrows();
    }


    private void DisplayPage()
    {
        // Ceiling division of item count by slot count: 10 items over 4 slots gives 2 + 1 = 3
        // pages. An empty list gives 0 pages, and the second condition below then leaves the page
        // index alone.
        int maxPages = (m_displayEquipments.Count / m_uiInvGrids.Length) + ( (m_displayEquipments.Count % m_uiInvGrids.Length) > 0 ? 1 : 0);
        if (m_displayingPage > (maxPages - 1) && (maxPages - 1) >= 0)
        {
            m_displayingPage = maxPages - 1;
        }

        for (int i = 0; i < m_uiInvGrids.Length; i++)
        {
            // Slot i on page p shows item p * slots + i. With 4 slots and 10 items, page 2 shows
            // items 8 and 9 and clears slots 2 and 3.
            int currentIndex = (m_displayingPage * m_uiInvGrids.Length) + i;
            if (currentIndex < m_displayEquipments.Count)
            {

                if (m_currentDisplayingCharacter != null)
                {
                    m_uiInvGrids[i].SetDisplayingEquipment(m_displayEquipments[currentIndex], m_showEquipItemDialogDelegate, m_currentDisplayingCharacter);

                }
                else
                {
                    m_uiInvGrids[i].SetDisplayingTradeEquipment(m_displayEquipments[currentIndex], m_showEquipItemDialogDelegate);
                }
            }
            else
            {
                m_uiInvGrids[i].Clear();
            }
        }
    }

    private void RefreshArrows()
    {
        if (m_displayingPage == 0)
        {
            m_leftArrowBtn.SetActive(false);
        }
        else
        {
            m_leftArrowBtn.SetActive(true);
        }

        int maxPages = (m_displayEquipments.Count / m_uiInvGrids.Length) + ((m_displayEquipments.Count % m_uiInvGrids.Length) > 0 ? 1 : 0);
        // Also hides the right arrow for an empty list, since maxPages - 1 is then -1.
        if (m_displayingPage >= maxPages - 1)
        {
            m_rightArrowBtn.SetActive(false);
        }
        else
        {
            m_rightArrowBtn.SetActive(true);
        }
    }

    
    private void OnRightArrow()
    {
        int maxPages = (m_displayEquipments.Count / m_uiInvGrids.Length) + ((m_displayEquipments.Count % m_uiInvGrids.Length) > 0 ? 1 : 0);
        // Lets the index reach maxPages. DisplayPage then clamps it to the last page before
        // drawing, and RefreshArrows keeps the right arrow hidden there.
        if (m_displayingPage < maxPages)
        {
            m_displayingPage++;
            DisplayPage();
            RefreshArrows();
        }
    }

    private void OnLeftArrow()
    {
        // Stops at page 0, where RefreshArrows has hidden the left arrow.
        if (m_displayingPage > 0)
        {
            m_displayingPage--;
            DisplayPage();
            RefreshArrows();
        }
    }



    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
