/*
 * Holds one song slot: a title label, plus the filename and callback that fire when the slot is
 * clicked.
 */
using UnityEngine;

public class UIJukeboxItem : MonoBehaviour
{
    public delegate void ItemClickedDelegate(string ID);
    private ItemClickedDelegate m_itemClickedDelegate;

    public UILabel m_label;

    private string m_songFilename = string.Empty;

    // *** Public ***

    public void Setup(string songFilename, string songTitle, ItemClickedDelegate itemClickedDelegate)
    {
        m_songFilename = songFilename;    
        m_itemClickedDelegate = itemClickedDelegate;

        m_label.text = songTitle;
    }

    public void Drop()
    {
        // Drop clears the filename but keeps the old callback. OnClicked requires a non-empty
        // filename, so a dropped slot ignores clicks.
        m_songFilename = string.Empty;
        m_label.text = string.Empty;
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }


    // *** Button ***

    private void OnClicked()
    {
        if (m_itemClickedDelegate != null && !string.IsNullOrEmpty(m_songFilename))
        {
            m_itemClickedDelegate(m_songFilename);
        }
    }

    
}
