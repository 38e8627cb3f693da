/*
 * Drives a paged map screen. Initial hands every UIMapPage the save's progress (the advance fields
 * when the save has switched to instance mode, the ordinary ones otherwise) plus callbacks back
 * into this class. Show then picks which page, and sometimes which chapter sub-page, to open from
 * the last-played record. A single m_enableButton flag gates the close and arrow handlers: it
 * turns on 0.2 s after the cover-hiding animation starts and turns off whenever the cover is
 * shown. Pages call FadeInCover/FadeOutCover and HideArrows/ShowArrow around their own view swaps,
 * and a section pick checks prerequisites before asking the scene to play it and closing the map.
 * Initial must run before Show, since Show reads the save stored there.
 */
using UnityEngine;

public class UIMapBody : MonoBehaviour
{
	public delegate void OnSectionDelegate(
		ChapterCollection.LineType lineType,
		int chapter,
		int section);
	public delegate void OnShowArrowDelegate();
	public delegate void OnHideArrowDelegate();
	public delegate void OnMapNodeDelegate();
	public delegate void OnFadeInCoverDelegate();
	public delegate void OnFadeOutCoverDelegate();
	
	OnSectionDelegate m_onSectionDelegate;
	
	/// <summary>
	/// Set by Show and called 0.4 s after the close animation starts, once the cover has covered
	/// the map.
	/// </summary>
	Camp.OnUICloseDelegate m_onUICloseDelegate;
	
	public GameObject m_leftArrow;
	public GameObject m_rightArrow;
	
	public tk2dSprite m_mapBG;	

	public UIMapPage[] m_pages;
	/// <summary>
	/// Index into m_pages of the page now shown; SwitchToPageIndex writes it and RefreshArrow reads
	/// it to decide which arrows appear.
	/// </summary>
	int m_currentPageIndex = 0;
	
	/// <summary>
	/// False until EnableOperation runs. OnCloseButton and the arrow handlers do nothing while it
	/// is false, which keeps input out during cover animations.
	/// </summary>
	bool m_enableButton = false;
	
	/// <summary>
	/// Fetched in Initial; Show and OnSectionSelect read progress and formation data from it.
	/// </summary>
	SaveTrunk m_playerSaveTrunk;
	
	CampSceneMage m_campSceneMageRef;
	
	public UISwipeDetector m_swipeDector;
	
	public void Initial(CampSceneMage menuSceneMage)
	{
		m_campSceneMageRef = menuSceneMage;
		
		m_playerSaveTrunk = SLWiz.GetSave();
		ChapterCollection chapterCollection = Hermes.GetChapterCollection();
		
		// Both branches pass the same callbacks and differ only in the progress triple, so every
		// page shows either instance-mode progress or normal progress, never a mix.
		if (m_playerSaveTrunk.m_hasSwitchToInstanceMode)
		{
			for (int i = 0; i < m_pages.Length; i++)
			{
				m_pages[i].Initial(m_playerSaveTrunk.m_advanceChapterProgress, 
									m_playerSaveTrunk.m_advanceSectionProgress, 
									m_playerSaveTrunk.m_advanceSubLineProgress,
									chapterCollection,
									m_playerSaveTrunk, 
									ShowArrow, HideArrows,
									OnSectionSelect, 
									FadeInCover, FadeOutCover);
			}
		}
		else
		{
			for (int i = 0; i < m_pages.Length; i++)
			{
				m_pages[i].Initial(m_playerSaveTrunk.m_chapterProgress, 
									m_playerSaveTrunk.m_sectionProgress, 
									m_playerSaveTrunk.m_subLineProgress,
									chapterCollection,
									m_playerSaveTrunk, 
									ShowArrow, HideArrows,
									OnSectionSelect, 
									FadeInCover, FadeOutCover);
			}
		}
		
		// A right swipe acts like the close button, including its m_enableButton check.
		m_swipeDector.SetOnSwipeRightDelegate(OnCloseButton);
	}
	
	public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
	{
		m_onUICloseDelegate = onUICloseDelegate;
		
		// The cover starts hiding now and input opens 0.2 s later through Invoke, so taps during
		// the reveal are ignored.
		GetComponent<Animation>().Play("HideScrollCover");
		Invoke("EnableOperation", 0.2f);
		
		// A finished main line always opens page 0 with no chapter expanded.
		if(m_playerSaveTrunk.HasCompleteNormalMainline())
		{
			SwitchToPageIndex(0);
		}
		else
		{
			// When the last-played section is 5 and m_sectionProgress is 1, only the page is
			// chosen. Main chapters up to 4 go to page 0 and later ones to page 1; for other lines
			// the split comes after chapter 1. For example, main chapter 6 section 5 opens page 1.
			if(m_playerSaveTrunk.m_lastPlayedSection == 5 && m_playerSaveTrunk.m_sectionProgress == 1)
			{
				if(m_playerSaveTrunk.m_lastPlayedLineType == ChapterCollection.LineType.Main)
				{
					if(m_playerSaveTrunk.m_lastPlayedChapter <= 4)
						SwitchToPageIndex(0);
					else
						SwitchToPageIndex(1);
				}
				else
				{
					if(m_playerSaveTrunk.m_lastPlayedChapter <= 1)
						SwitchToPageIndex(0);
					else
						SwitchToPageIndex(1);
				}
			}
			else
			{
				// Chapter 0 on the main line opens page 0 with main chapter 1 already expanded.
				if(m_playerSaveTrunk.m_lastPlayedChapter == 0 && m_playerSaveTrunk.m_lastPlayedLineType == ChapterCollection.LineType.Main)
				{
					SwitchToPageIndex(0);
					m_pages[0].SwtichToChapterSubPage(ChapterCollection.LineType.Main, 1);
				}
				else
				{
					if(m_playerSaveTrunk.m_lastPlayedLineType == ChapterCollection.LineType.Main)
					{
						// Main chapters up to 5 open their sub-page on page 0, and chapters 6 and
						// 7 open theirs on page 1. A main chapter above 7 only opens page 0.
						if(m_playerSaveTrunk.m_lastPlayedChapter <= 5)
						{
							SwitchToPageIndex(0);
							m_pages[0].SwtichToChapterSubPage(m_playerSaveTrunk.m_lastPlayedLineType, m_playerSaveTrunk.m_lastPlayedChapter);
						}
						else if(m_playerSaveTrunk.m_lastPlayedChapter > 5 &&m_playerSaveTrunk.m_lastPlayedChapter <= 7)
						{
							SwitchToPageIndex(1);
							m_pages[1].SwtichToChapterSubPage(m_playerSaveTrunk.m_lastPlayedLineType, m_playerSaveTrunk.m_lastPlayedChapter);
						}
						else
						{
							SwitchToPageIndex(0);
						}
					}
					else
					{
						// Non-main lines split after chapter 1; for example, a last-played sub
						// chapter 2 opens page 1 at that chapter.
						if(m_playerSaveTrunk.m_lastPlayedChapter <= 1)
						{
							SwitchToPageIndex(0);
							m_pages[0].SwtichToChapterSubPage(m_playerSaveTrunk.m_lastPlayedLineType, m_playerSaveTrunk.m_lastPlayedChapter);
						}
						else
						{
							SwitchToPageIndex(1);
							m_pages[1].SwtichToChapterSubPage(m_playerSaveTrunk.m_lastPlayedLineType, m_playerSaveTrunk.m_lastPlayedChapter);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Called by name through Invoke from Show and FadeOutCover, so renaming it breaks those
	/// delayed calls.
	/// </summary>
	void EnableOperation()
	{
		m_enableButton = true;
	}
	
	void DisableOperation()
	{
		m_enableButton = false;
	}
	
	/// <summary>
	/// Plays the close sound, covers the map, blocks input at once and calls the close delegate 0.4
	/// s later. A second press inside that window is ignored because DisableOperation has already
	/// run.
	/// </summary>
	public void OnCloseButton()
	{
		if(m_enableButton == true)
		{
			SoundSpecific ss = Hermes.GetSoundSpecific();
			Ekho.PlaySound(ss.m_closeButtonPressSE);
			
			GetComponent<Animation>().Play("ShowScrollCover");
			DisableOperation();
			Invoke("CallOnMapCloseDelegate", 0.4f);
		}
	}
	
	/// <summary>
	/// Called by name through Invoke; the null check skips the call when Show was given no
	/// delegate.
	/// </summary>
	void CallOnMapCloseDelegate()
	{
		if (m_onUICloseDelegate != null)
			m_onUICloseDelegate();
	}
	
	
	void OnLeftArrow()
	{
		if(m_enableButton == true)
		{
			SoundSpecific ss = Hermes.GetSoundSpecific();
			Ekho.PlaySound(ss.m_tabPressSE);
			
			// Clamped at 0, so a press on the first page simply re-shows page 0.
			if(m_currentPageIndex > 0)
				m_currentPageIndex--;
			
			SwitchToPageIndex(m_currentPageIndex);
			
			RefreshArrow();
		}
	}
	
	void OnRightArrow()
	{
		if(m_enableButton == true)
		{
			SoundSpecific ss = Hermes.GetSoundSpecific();
			Ekho.PlaySound(ss.m_tabPressSE);
			
			// Clamped at the last page; with two pages the index stays at 1.
			if(m_currentPageIndex < m_pages.Length - 1)
				m_currentPageIndex++;
			
			SwitchToPageIndex(m_currentPageIndex);
			
			RefreshArrow();
		}
	}
	
	/// <summary>
	/// The left arrow hides on the first page and the right arrow hides on the last; with a single
	/// page both are hidden.
	/// </summary>
	void RefreshArrow()
	{
		if(m_currentPageIndex == 0)
		{
			m_leftArrow.SetActive(false);
		}
		else
		{
			m_leftArrow.SetActive(true);
		}
		
		if(m_currentPageIndex >= m_pages.Length - 1)
		{
			m_rightArrow.SetActive(false);
		}
		else
		{
			m_rightArrow.SetActive(true);
		}
	}
	
	/// <summary>
	/// Shows the indexed page and hides every other one. The index is not range-checked, so a value
	/// outside m_pages leaves all pages hidden.
	/// </summary>
	void SwitchToPageIndex(int index)
	{
		m_currentPageIndex = index;
		for(int i = 0; i < m_pages.Length; i++)
		{
			if(i == m_currentPageIndex)
			{
				m_pages[i].Show();
			}
			else
			{
				m_pages[i].Hide();
			}
		}
		
		RefreshArrow();
	}
	
	/// <summary>
	/// Passed to pages, which call it when entering a chapter sub-page so the page arrows disappear
	/// over a chapter map.
	/// </summary>
	void HideArrows()
	{
		m_leftArrow.SetActive(false);
		m_rightArrow.SetActive(false);
	}
	
	/// <summary>
	/// Passed to pages for their return to the page map; arrows come back according to the current
	/// index rather than both being forced on.
	/// </summary>
	void ShowArrow()
	{
		RefreshArrow();
	}
		
	/// <summary>
	/// Handed down through pages and chapters to each section node. Gate checks apply to the main
	/// line only at the newest normal progress, and to a sub-line section matching its
	/// m_subLineProgress while main progress is chapter 3 section 5. A failed check shows a notice
	/// and returns before the scene is asked to play.
	/// </summary>
	void OnSectionSelect(ChapterCollection.LineType lineType, int chapter, int section)
	{
		SoundSpecific ss = Hermes.GetSoundSpecific();
        Ekho.PlaySound(ss.m_buttonPressSE);
		
		if(lineType == ChapterCollection.LineType.Main)
		{
			if(m_playerSaveTrunk.IsNewestNormalProgress(ChapterCollection.LineType.Main, chapter, section))
			{
				// In this else-if chain the first branch whose chapter and section both match
				// decides. For example, chapter 1 section 1 with fewer than 3 members in formation
				// shows a notice and stops.
				if(chapter == 1 && section == 1 && m_playerSaveTrunk.MemberCountInFormation() < 3)
				{
					Notify.Show("Notify_Join_Request_004", Hermes.LocalizedStringCatType.General, false);
					return;
				}
				else if(chapter == 1 && section == 4 || chapter == 1 && section == 5)
				{
					// The carry count is compared with the GameDef.CombatItemCarryCount entry at
					// carry level minus 1, so carry level 1 reads entry 0.
					if(m_playerSaveTrunk.CombatItemCarryCount() < 
						GameDef.CombatItemCarryCount[m_playerSaveTrunk.CombatItemCarryLevel() - 1])
					{
						Notify.Show("Notify_Buy_Sushi", Hermes.LocalizedStringCatType.General, false);
						return;
					}
				}
				else if(chapter == 2 && section == 1 && 
						m_playerSaveTrunk.IsMemberInFormation("007") == false)
				{
					Notify.Show("Notify_Join_Request_007", Hermes.LocalizedStringCatType.General, false);
					return;
				}
				else if(chapter == 2 && section == 3 && 
						m_playerSaveTrunk.IsMemberInFormation("003") == false)
				{
					Notify.Show("Notify_Join_Request_003", Hermes.LocalizedStringCatType.General, false);
					return;
				}
				else if(chapter == 5 && section == 5 && 
						m_playerSaveTrunk.IsMemberInFormation("011") == false)
				{
					Notify.Show("Notify_Join_Request_011", Hermes.LocalizedStringCatType.General, false);
					return;
				}
				else if(chapter == 6 && section == 5 && 
						m_playerSaveTrunk.IsMemberInFormation("009") == false)
				{
					Notify.Show("Notify_Join_Request_009", Hermes.LocalizedStringCatType.General, false);
					return;
				}
				else if(chapter == 7 && section == 1 && 
						m_playerSaveTrunk.IsMemberInFormation("010") == false)
				{
					Notify.Show("Notify_Join_Request_010", Hermes.LocalizedStringCatType.General, false);
					return;
				}
				else if(chapter == 7 && section == 5 && 
						m_playerSaveTrunk.IsMemberInFormation("005") == false)
				{
					Notify.Show("Notify_Join_Request_005", Hermes.LocalizedStringCatType.General, false);
					return;
				}
			}
		}
		else
		{
			if(m_playerSaveTrunk.m_subLineProgress[chapter] == section &&
				m_playerSaveTrunk.m_chapterProgress == 3 && m_playerSaveTrunk.m_sectionProgress == 5 &&
					m_playerSaveTrunk.IsMemberInFormation("008") == false)
			{
				Notify.Show("Notify_Join_Request_008", Hermes.LocalizedStringCatType.General, false);
				return;
			}
		}
		
		// The scene is asked to play before the map closes; the close animation and delayed
		// delegate run only while input is enabled.
		if(m_campSceneMageRef != null)
		{
			m_campSceneMageRef.PlayChapterSection(lineType, chapter, section);
		}
		
		if(m_enableButton == true)
		{
			GetComponent<Animation>().Play("ShowScrollCover");
			DisableOperation();
			Invoke("CallOnMapCloseDelegate", 0.4f);
		}
	}
	
	/// <summary>
	/// Used by pages before they swap views: the cover hides the swap, and input stays off until
	/// FadeOutCover.
	/// </summary>
	void FadeInCover()
	{
		GetComponent<Animation>().Play("ShowScrollCover");
		DisableOperation();
	}
	
	/// <summary>
	/// Reveals the map again and re-enables input after 0.2 s, with the same timing as Show.
	/// </summary>
	void FadeOutCover()
	{
		GetComponent<Animation>().Play("HideScrollCover");
		Invoke("EnableOperation", 0.2f);
	}
	
	/// <summary>
	/// Toggles the rank/score display on every page, and each page passes the toggle down to its
	/// chapters and section nodes.
	/// </summary>
	void SwitchShowRankScore()
	{
		for(int i = 0; i < m_pages.Length; i++)
			m_pages[i].SwitchShowRankScore();
	}
}
