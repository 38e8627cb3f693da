/*
 * A single selectable section on a chapter map, with its clear flag, level text, rank stars, score
 * label and optional English text and lock objects. A chapter initialises it, then Show and Hide
 * toggle it. A press is forwarded to the selection delegate unless the lock is showing.
 */
using UnityEngine;

public class UIMapSectionNode : MonoBehaviour
{
	public delegate void OnSectionNodeSelectDelegate(
		ChapterCollection.LineType lineType,
		int chapter,
		int section);
	
	public ChapterCollection.LineType m_lineType;
	public int m_chapter = 1;
	public int m_section = 1;
	
	OnSectionNodeSelectDelegate m_onSectionNodeSelectDelegate;
	
	public GameObject m_flag;
	bool m_showFlag;
	
	public UIShadowTextMesh m_levelText;
	
	public UIRank m_rank;
	
	public UILabel m_score;
	
	public GameObject m_enTextObject;
	
	public GameObject m_lock;
	
	public void Initial(OnSectionNodeSelectDelegate onSectionNodeSelectDelegate,
				bool showFlag, 
				bool showLevelText, int level, Color levelColor,
				bool showEnText)
	{
		m_onSectionNodeSelectDelegate = onSectionNodeSelectDelegate;
		// Stored for Show, which applies it to m_flag.
		m_showFlag = showFlag;
		
		if(showLevelText == true)
		{
			m_levelText.SetStr(level.ToString());
			m_levelText.SetColor(levelColor);
		}
		else
		{
			m_levelText.SetStr(string.Empty);		
		}
		
		// Only chapter 3 section 1 has a purchase lock; OnNodeBtn ignores the press while it shows.
		if(m_chapter == 3 && m_section == 1)
		{
			if(!SLWiz.GetSave().IsStoryLevelsPurchased())
			{
				if(m_lock)
					m_lock.SetActive(true);
			}
			else
			{
				if(m_lock)
					m_lock.SetActive(false);
			}
		}
		
		if(m_enTextObject)
		{
			if(showEnText == true)
				m_enTextObject.SetActive(true);
			else
				m_enTextObject.SetActive(false);
		}
		
		// This overload always resets the stars to 0; the longer overload then sets the real rank.
		m_rank.SetRank(0);
	}
	
	public void Initial(OnSectionNodeSelectDelegate onSectionNodeSelectDelegate,
				bool showFlag, 
				bool showLevelText, int level, Color levelColor,
				bool showEnText, int rank, int score)
	{
		Initial(onSectionNodeSelectDelegate, 
				showFlag, 
				showLevelText, level, levelColor,
				showEnText);
		
		m_rank.SetRank(rank);
		
		// A score of 0 leaves the label's existing text in place.
		if(score != 0)
		{
			Console.Out("Rank = " + rank);
			Console.Out("Score = " + score);
			
			m_score.text = score.ToString();
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		if(m_showFlag == true)
			m_flag.SetActive(true);
		else
			m_flag.SetActive(false);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public int ChapterNum() { return m_chapter; }
	public int SectionNum() { return m_section; }
	
	private void OnNodeBtn()
	{
		if(m_onSectionNodeSelectDelegate != null && !(m_lock && m_lock.activeSelf))
		{
			m_onSectionNodeSelectDelegate(m_lineType, m_chapter, m_section);
		}
	}
	
	/// <summary>
	/// Flips between rank stars and score label; the rank's own flag decides which one is showing
	/// now.
	/// </summary>
	public void SwitchShowRankScore()
	{
		if(m_rank.IsShowing())
		{
			m_rank.Hide();
			m_score.gameObject.SetActive(true);
		}
		else
		{
			m_rank.Show();
			m_score.gameObject.SetActive(false);
		}
	}
}
