/*
 * Lists the built-in background music tracks one page at a time across fixed item slots, and plays
 * a track when its slot is clicked. Show plays the cover animation, draws the current page and
 * arrows, and unlocks the close action after 0.2 s. Closing relocks it, plays the cover animation
 * back and calls the owner's callback 0.4 s later.
 */
using UnityEngine;

public class UIJukeboxBody : MonoBehaviour
{
    private Camp.OnUICloseDelegate m_onUICloseDelegate;

    public GameObject m_leftArrow;
    public GameObject m_rightArrow;

    public UIJukeboxItem[] m_items;
    public UILabel m_pageUsingLabel;
    private int m_currentPageIndex;

    /// <summary>
    /// Display titles. Entry i pairs with BGM_FILENAMES[i], so the two arrays must stay the same
    /// length and order.
    /// </summary>
    private string[] BGM_NAMES = new string[]{ "Sword Of Sun", "Uncertain Path", "Translucent Angels", "Calm Before The Storm",
                                                "Blow Me", "Hallow Ground", "Tasting Victory", "Dark Shadows", 
                                                "Inner Sanctum", "Drums Of War", "Battle Hand" };

    private string[] BGM_FILENAMES = new string[]{ "BGM_Theme", "BGM_Camp_1", "BGM_Camp_2", "BGM_Camp_4", "BGM_Scent_Of_Victory",
                                                    "BGM_The_Search", "BGM_Keep_Going", "BGM_Qix", "BGM_Revenge", "BGM_Drums_of_war", "BGM_Boss_1"};

    /// <summary>
    /// Gate for closing. It is false until 0.2 s after Show and again once closing starts, so
    /// swipes or presses during the animations do nothing.
    /// </summary>
    private bool m_enableButton;

    public UISwipeDetector m_swipeDector;

    // *** Public ***
	
	public void Initial()
	{
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);

        // A right swipe goes through the same gated close path as the close button.
        m_swipeDector.SetOnSwipeRightDelegate(OnCloseButton);
	}
		
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        GetComponent<Animation>().Play("HideScrollCover");
        
        Invoke("EnableOperation", 0.2f);

        DisplayCurrentIndex();
        RefreshArrow();
    }


    // *** Button ***

    private void EnableOperation()
    {
        m_enableButton = true;
    }

    private void DisableOperation()
    {
        m_enableButton = false;
    }

    public void OnCloseButton()
    {
        if (m_enableButton)
        {
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_closeButtonPressSE);

            GetComponent<Animation>().Play("ShowScrollCover");

            DisableOperation();
            Invoke("CallOnCloseDelegate", 0.4f);
        }
    }

    private void CallOnCloseDelegate()
    {
        if (m_onUICloseDelegate != null)
        {
            m_onUICloseDelegate.Invoke();
        }
    }



    private void OnLeftArrow()
    {
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlaySound(soundSpecific.m_tabPressSE);

        // The tap sound plays even when the page is already at a limit and nothing changes.
        if (m_currentPageIndex > 0)
        {
            m_currentPageIndex--;
        }

        DisplayCurrentIndex();
        RefreshArrow();
    }

    private void OnRightArrow()
    {
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlaySound(soundSpecific.m_tabPressSE);

        // Ceiling division of the 11 tracks by the slot count: with 4 slots, 2 + 1 = 3 pages.
        int maxPages = (BGM_NAMES.Length / m_items.Length) + ((BGM_NAMES.Length % m_items.Length) > 0 ? 1 : 0);
     
        if (m_currentPageIndex < maxPages - 1)
        {
            m_currentPageIndex++;
        }

        DisplayCurrentIndex();
        RefreshArrow();
    }




    private void RefreshArrow()
    {
        if (m_currentPageIndex == 0)
        {
            m_leftArrow.SetActive(false);
        }
        else
        {
            m_leftArrow.SetActive(true);
        }

        int maxPages = (BGM_NAMES.Length / m_items.Length) + ((BGM_NAMES.Length % m_items.Length) > 0 ? 1 : 0);
        if (m_currentPageIndex >= maxPages - 1)
        {
            m_rightArrow.SetActive(false);
        }
        else
        {
            m_rightArrow.SetActive(true);
        }

    }


    private void DisplayCurrentIndex()
    {
        for (int i = 0; i < m_items.Length; i++)
        {
            // With 4 slots, page 2 maps to tracks 8, 9 and 10 and drops the fourth slot; the page
            // label then reads 3/3.
            int currentIndex = m_items.Length * m_currentPageIndex + i;
            if (currentIndex < BGM_NAMES.Length)
            {
                // Every filled slot receives PlaySong, which hands the clicked filename to the
                // music player.
                m_items[i].Setup(BGM_FILENAMES[currentIndex], BGM_NAMES[currentIndex], PlaySong);
            }
            else
            {
                m_items[i].Drop();
            }
        }

        int maxPages = (BGM_NAMES.Length / m_items.Length) + ((BGM_NAMES.Length % m_items.Length) > 0 ? 1 : 0);
        m_pageUsingLabel.text = (m_currentPageIndex + 1).ToString() + "/" + maxPages.ToString();
    }



    // *** Logic ***

    private void PlaySong(string songFilename)
    {
        Ekho.PlayMusic(songFilename);
    }

   
}
