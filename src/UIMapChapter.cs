/*
 * Holds one chapter's map of section nodes, for either the main line or a sub line. Initial
 * decides, for each node, whether its clear flag shows, which level and level colour to display,
 * and in instance mode which rank and score to pass. Show later sets node visibility from the
 * progress stored by Initial and loads the chapter background. Initial must run before Show,
 * because Show reads m_stRef and the stored progress.
 */
using UnityEngine;

public class UIMapChapter : MonoBehaviour
{
	public UIMapSectionNode[] m_sectionNodes;
	public int m_chapterNum;
	public ChapterCollection.LineType m_lineType;
	
	public tk2dSprite m_mapBG;
	
	UIMapPage.OnBackToMapPageDelegate m_onBackToMapPageDelegate;
	
	public GameObject m_enTextObject;
	
	public int ChapterNum() { return m_chapterNum; }
	
	SaveTrunk m_stRef;
	
	/// <summary>
	/// Copied in Initial; for a sub line, m_sectionProgress is that line's own progress, as
	/// supplied by UIMapPage.
	/// </summary>
	int m_chapterProgress, m_sectionProgress;

	public void Initial(int chapterProgress, int sectionProgress,
						ChapterCollection chapterCollection, SaveTrunk st,
						UIMapPage.OnBackToMapPageDelegate onBackToMapPageDelegate,
						UIMapSectionNode.OnSectionNodeSelectDelegate onSectionNodeSelectDelegate)
	{
		m_onBackToMapPageDelegate = onBackToMapPageDelegate;
		
		m_stRef = st;
		
		m_chapterProgress = chapterProgress;
		m_sectionProgress = sectionProgress;
		
		
		// Node index i stands for section i+1.
		for(int i = 0; i < m_sectionNodes.Length; i++)
		{
			bool showFlag = false;
			
			// On the main line, a flag shows for every section of an earlier chapter and, in the
			// current chapter, only for sections before the progress. For example, at progress
			// chapter 3 section 4, chapter 3 flags sections 1 to 3.
			if(m_lineType == ChapterCollection.LineType.Main)
			{
				if(m_chapterNum < m_chapterProgress)
				{
					showFlag = true;
				}
				else if(m_chapterNum == m_chapterProgress)
				{
					if(m_sectionProgress > i + 1)
					{
						showFlag = true;
					}
					else
					{
						showFlag = false;
					}
				}
				else
				{
					showFlag = false;
				}	
			}
			else
			{
				// Sub lines ignore main chapter progress and compare only against their own
				// section progress.
				if(m_sectionProgress > i + 1)
					showFlag = true;
				else
					showFlag = false;
			}
			
			// Get Level Info			
			int level = 0;
			SectionData sectionData = chapterCollection.GetSectionData(m_lineType, m_chapterNum, i + 1);
			if(sectionData != null)
				level = sectionData.m_sectionLevel;
			
			int characterMaxLevel = st.MaxCharacterLevel();
			// The colour depends on how far the section level is above the highest character
			// level. One or more above is red, from 2 below up to equal is yellow, and lower is
			// green. For example, level 10 against a max of 12 gives -2, which is yellow. Missing
			// section data counts as level 0.
			int difference = level - characterMaxLevel;
			Color levelColor = Color.white;
			if(difference >= 1)
				levelColor = Color.red;
			else if(difference >= -2)
				levelColor = Color.yellow;
			else
				levelColor = Color.green;		
			
			bool showEnText = false;
			if(GameDef.UsingLanguage == GameDef.Language.en)
				showEnText = true;
			
			if(m_enTextObject)
			{
				if(showEnText == true)
					m_enTextObject.SetActive(true);
				else
					m_enTextObject.SetActive(false);
			}
			
			if(m_stRef.m_hasSwitchToInstanceMode)
			{
				SaveRecord record = st.GetRecord(m_lineType, m_chapterNum, i);
				// The score uses the section's standard clear time, or 0 when no section data
				// exists, and the rank is derived from that score.
				int score = RecordHelper.CalculateScore(record, (sectionData != null) ? sectionData.AdvanceStandardClearTime() : 0);
				int rank = RecordHelper.CalculateRank(score);
				
				m_sectionNodes[i].Initial(onSectionNodeSelectDelegate, 
										showFlag, 
										!m_stRef.m_hasSwitchToInstanceMode,
										level, 
										levelColor, 
										showEnText,
										rank,
										score);
			}
			else
			{
				// Instance mode is off in this branch, so the level text is shown; the branch
				// above always passes false and hides it.
				m_sectionNodes[i].Initial(onSectionNodeSelectDelegate, 
										showFlag, 
										!m_stRef.m_hasSwitchToInstanceMode,
										level, 
										levelColor, 
										showEnText);
			}
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		// A main-line node is visible if its own chapter is below the progress chapter, or equal
		// to it with a section at or below the progress. Because flags use a strict "before" test,
		// the newest reachable section shows without a flag.
		if(m_lineType == ChapterCollection.LineType.Main)
		{
			for(int i = 0; i < m_sectionNodes.Length; i++)
			{
				if(m_sectionNodes[i].ChapterNum() < m_chapterProgress ||
					(m_sectionNodes[i].ChapterNum() == m_chapterProgress && m_sectionNodes[i].SectionNum() <= m_sectionProgress))
				{
					m_sectionNodes[i].Show();
					
					// The background loads only when at least one node is visible, and it is
					// dimmed to half grey in instance mode.
					tk2dSpriteCollectionData collection = tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zmbm_" + m_chapterNum.ToString());
					if(collection != null)
					{
						m_mapBG.SetSprite(collection, "zmbm_" + m_chapterNum.ToString());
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
						Debug.Log("Oops! Load collection failed: zmbm_" + m_chapterNum.ToString());
					}
				}
				else
				{
					m_sectionNodes[i].Hide();
				}
			}
		}
		else
		{
			for(int i = 0; i < m_sectionNodes.Length; i++)
			{
				// Sub-line nodes compare only their section number with this line's progress.
				if(m_sectionNodes[i].SectionNum() <= m_sectionProgress)
				{
					m_sectionNodes[i].Show();
					
					tk2dSpriteCollectionData collection = tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zmbs_" + m_chapterNum.ToString());
					if(collection != null)
					{
						m_mapBG.SetSprite(collection, "zmbs_" + m_chapterNum.ToString());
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
						Debug.Log("Oops! Load collection failed: zmbs_" + m_chapterNum.ToString());
					}
				}
				else
				{
					m_sectionNodes[i].Hide();
				}
			}
		}
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing until Initial has supplied the back delegate, which UIMapPage sets to its
	/// fade-back routine.
	/// </summary>
	void OnBackButton()
	{
		if(m_onBackToMapPageDelegate != null)
		{
			SoundSpecific ss = Hermes.GetSoundSpecific();
		    Ekho.PlaySound(ss.m_buttonPressSE);
			
			m_onBackToMapPageDelegate();
		}
	}
	
	/// <summary>
	/// Passes the rank/score toggle to every section node of this chapter.
	/// </summary>
	public void SwitchShowRankScore()
	{
		for(int i = 0; i < m_sectionNodes.Length; i++)
			m_sectionNodes[i].SwitchShowRankScore();
	}
}
