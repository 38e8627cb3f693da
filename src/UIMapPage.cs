/*
 * Manages one page of the map, switching between a page-level view of chapter nodes and a single
 * chapter's section map. Initial stores progress and the body's callbacks and initialises every
 * chapter, and Show reveals chapter nodes by progress. A node press fades the cover in, swaps to
 * the chapter after 0.4 s, then fades the cover out; the chapter's back button runs the same fade
 * in reverse. m_enableButton is true only while the page-level view is shown, so node presses are
 * ignored while a chapter view is up.
 */
using UnityEngine;

public class UIMapPage : MonoBehaviour
{
	public delegate void OnSwitchToChapterSubPageDelegate(ChapterCollection.LineType lineType, int chapter);
	public delegate void OnBackToMapPageDelegate();
	
	public UIMapChapterNode[] m_mapMainChapterNodes;
	public UIMapChapter[] m_mapMainChapters;
	
	public UIMapChapterNode[] m_mapSubChapterNodes;
	public UIMapChapter[] m_mapSubChapters;
	
	public tk2dSprite m_mapBG;
	public int m_pageIndex;
	
	UIMapBody.OnShowArrowDelegate m_showArrowDelegate;
	UIMapBody.OnHideArrowDelegate m_hideArrowDelegate;
	UIMapBody.OnFadeInCoverDelegate m_fadeInCoverDelegate;
	UIMapBody.OnFadeOutCoverDelegate m_fadeOutCoverDelegate;
	
	int m_chapterProgress, m_sectionProgress;
	/// <summary>
	/// Indexed by sub chapter number. Initial reads the entry for each sub chapter, so the array
	/// must have room for every sub chapter number in use.
	/// </summary>
	public int[] m_subLineProgresses;
	/// <summary>
	/// Holds the pressed node's target between FadeToChapterPage and the delayed
	/// FadeOutToTargetChapterSubPage call.
	/// </summary>
	ChapterCollection.LineType m_targetLineType;
	int m_targetChapterPage;
	
	SaveTrunk m_stRef;
	bool m_enableButton = false;
	
	public void Initial(int chapterProgress, int sectionProgress,
						int[] subLineProgresses,
						ChapterCollection chapterCollection, SaveTrunk st,
						UIMapBody.OnShowArrowDelegate onShowArrowDelegate,
						UIMapBody.OnHideArrowDelegate onHideArrowDelegate,
						UIMapSectionNode.OnSectionNodeSelectDelegate onSectionNodeSelectDelegate,
						UIMapBody.OnFadeInCoverDelegate onFadeInCoverDelegate,
						UIMapBody.OnFadeOutCoverDelegate onFadeOutCoverDelegate)
	{
		m_stRef = st;
		m_chapterProgress = chapterProgress;		
		m_sectionProgress = sectionProgress;
		m_subLineProgresses = subLineProgresses;
		
		m_showArrowDelegate = onShowArrowDelegate;
		m_hideArrowDelegate = onHideArrowDelegate;
		m_fadeInCoverDelegate = onFadeInCoverDelegate;
		m_fadeOutCoverDelegate = onFadeOutCoverDelegate;
		
		for(int i = 0; i < m_mapMainChapters.Length; i++)
		{
			m_mapMainChapters[i].Initial(m_chapterProgress, m_sectionProgress, 
					chapterCollection, st,
					FadeBackToMapPage,
					onSectionNodeSelectDelegate);
			
		}
		
		for(int i = 0; i < m_mapSubChapters.Length; i++)
		{
			// Each sub chapter gets its own line's progress from m_subLineProgresses, keyed by its
			// ChapterNum.
			m_mapSubChapters[i].Initial(m_chapterProgress, m_subLineProgresses[m_mapSubChapters[i].ChapterNum()],
					chapterCollection, st,
					FadeBackToMapPage,
					onSectionNodeSelectDelegate);
		}
	}
	
	public void Show()
	{
		m_enableButton = true;
		
		gameObject.SetActive(true);
		
		// The resource name is a prefix plus m_pageIndex; the background is dimmed to half grey in
		// instance mode.
		tk2dSpriteCollectionData collection = tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zmbp_" + m_pageIndex.ToString());
		if(collection != null)
		{
			m_mapBG.SetSprite(collection, "zmbp_" + m_pageIndex.ToString());
			if(m_stRef.m_hasSwitchToInstanceMode)
			{
				m_mapBG.color = new Color(0.5f, 0.5f, 0.5f);
			}
			else
			{
				m_mapBG.color = Color.white;
			}
		}
		else
		{
			Debug.Log("Oops! Load collection failed: zmbp_" + m_pageIndex.ToString());
		}
		
		bool showEnText = false;
		if(GameDef.UsingLanguage == GameDef.Language.en)
			showEnText = true;
		
		for(int i = 0; i < m_mapMainChapterNodes.Length; i++)
		{
			// Main chapter nodes appear up to and including the current progress chapter.
			if(m_mapMainChapterNodes[i].ChapterNum() <= m_chapterProgress)
			{
				m_mapMainChapterNodes[i].Show(FadeToChapterPage, showEnText);
			}
			else
			{
				m_mapMainChapterNodes[i].Hide();
			}
		}
		
		// Sub chapter 2's node stays hidden while entry 1 of the sub-line progress is 5 or less;
		// that entry is read from the advance array in instance mode. Every other sub node appears
		// once its unlock condition is below main chapter progress.
		int subLine2Progress = -1;
		if(m_stRef.m_hasSwitchToInstanceMode)
		{
			subLine2Progress = m_stRef.m_advanceSubLineProgress[1];			
		}
		else
		{
			subLine2Progress = m_stRef.m_subLineProgress[1];			
		}
		
		for(int i = 0; i < m_mapSubChapterNodes.Length; i++)
		{
			if(m_mapSubChapterNodes[i].m_lineType == ChapterCollection.LineType.Sub && 
					m_mapSubChapterNodes[i].m_chapterNum == 2 &&
				subLine2Progress <= 5)
			{
				m_mapSubChapterNodes[i].Hide();
			}
			else 
			{
				if(m_mapSubChapterNodes[i].UnlockCondition() < m_chapterProgress)
				{
					m_mapSubChapterNodes[i].Show(FadeToChapterPage, showEnText);
				}
				else
				{
					m_mapSubChapterNodes[i].Hide();
				}
			}
		}
	}
	
	public void Hide()
	{
		m_enableButton = false;
		
		gameObject.SetActive(false);
	}
	
	void FadeToChapterPage(ChapterCollection.LineType lineType, int chapter)
	{
		if(m_enableButton == true)
		{
			m_targetLineType = lineType;
			m_targetChapterPage = chapter;
			
			if (m_fadeInCoverDelegate != null)
				m_fadeInCoverDelegate();
			
			// Called by name; the cover gets 0.4 s to close before the view swap.
			Invoke("FadeOutToTargetChapterSubPage", 0.4f);
		}
	}
	
	void FadeOutToTargetChapterSubPage()
	{
		SwtichToChapterSubPage(m_targetLineType, m_targetChapterPage);	
		if (m_fadeOutCoverDelegate != null)
			m_fadeOutCoverDelegate();
	}
	
	/// <summary>
	/// Also called directly by UIMapBody.Show, without a fade. It hides the page view and arrows
	/// first, shows only the matching chapter of the requested line, and hides the whole other
	/// line. A chapter number with no match leaves every chapter hidden.
	/// </summary>
	public void SwtichToChapterSubPage(ChapterCollection.LineType lineType, int chapter)
	{
		Hide();
		
		if(m_hideArrowDelegate != null)
			m_hideArrowDelegate();
		
		if(lineType == ChapterCollection.LineType.Main)
		{
			for(int i = 0; i < m_mapMainChapters.Length; i++)
			{
				if(m_mapMainChapters[i].ChapterNum() == chapter)
				{
					m_mapMainChapters[i].Show();
				}
				else
				{
					m_mapMainChapters[i].Hide();
				}
			}
			
			for(int i = 0; i < m_mapSubChapters.Length; i++)
			{
				m_mapSubChapters[i].Hide();
			}
		}
		else
		{
			for(int i = 0; i < m_mapSubChapters.Length; i++)
			{
				if(m_mapSubChapters[i].ChapterNum() == chapter)
				{
					m_mapSubChapters[i].Show();
				}
				else
				{
					m_mapSubChapters[i].Hide();
				}
			}
			
			for(int i = 0; i < m_mapMainChapters.Length; i++)
			{
				m_mapMainChapters[i].Hide();
			}
		}
	}
	
	/// <summary>
	/// Given to each chapter as its back delegate; it mirrors FadeToChapterPage with the same 0.4 s
	/// delay.
	/// </summary>
	void FadeBackToMapPage()
	{
		if (m_fadeInCoverDelegate != null)
			m_fadeInCoverDelegate();
		
		Invoke("FadeOutToMapPage", 0.4f);
	}
	
	void FadeOutToMapPage()
	{
		BackToMapPage();
		
		if (m_fadeOutCoverDelegate != null)
			m_fadeOutCoverDelegate();
	}
	
	/// <summary>
	/// Show re-enables page buttons and recomputes node visibility from stored progress; the arrow
	/// callback lets the body restore arrows for the current page.
	/// </summary>
	void BackToMapPage()
	{
		Show();
		
		if(m_showArrowDelegate != null)
			m_showArrowDelegate();
		
		for(int i = 0; i < m_mapMainChapters.Length; i++)
		{
			m_mapMainChapters[i].Hide();
		}
		
		for(int i = 0; i < m_mapSubChapters.Length; i++)
		{
			m_mapSubChapters[i].Hide();
		}
	}
	
	public void SwitchShowRankScore()
	{
		for(int i = 0; i < m_mapMainChapters.Length; i++)
			m_mapMainChapters[i].SwitchShowRankScore();
		
		for(int i = 0; i < m_mapSubChapters.Length; i++)
			m_mapSubChapters[i].SwitchShowRankScore();
	}
	
}
