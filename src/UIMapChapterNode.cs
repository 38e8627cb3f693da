/*
 * Button for one chapter on a page map. Show stores the page's callback and toggles the English
 * text; a press plays a sound and reports this node's line type and chapter back through that
 * callback.
 */
using UnityEngine;

public class UIMapChapterNode : MonoBehaviour 
{
	public ChapterCollection.LineType m_lineType;
	public int m_chapterNum;
	
	/// <summary>
	/// UIMapPage shows a sub-chapter node only when this value is below main chapter progress, so
	/// the default of -1 shows it from progress 0.
	/// </summary>
	public int m_subChapterUnlockCondition = -1;

	UIMapPage.OnSwitchToChapterSubPageDelegate m_onSwitchToChapterSubPageDelegate;
	
	public GameObject m_enTextObject;
	
	public int ChapterNum() { return m_chapterNum; }
	public int UnlockCondition() { return m_subChapterUnlockCondition; }
	public void Show(UIMapPage.OnSwitchToChapterSubPageDelegate onSwitchToChapterSubPageDelegate, bool showEnText)
	{
		gameObject.SetActive(true);
		
		m_onSwitchToChapterSubPageDelegate = onSwitchToChapterSubPageDelegate;
		
		if(m_enTextObject)
		{
			if(showEnText == true)
				m_enTextObject.SetActive(true);
			else
				m_enTextObject.SetActive(false);
		}
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	private void OnNodeBtn()
	{
		if(m_onSwitchToChapterSubPageDelegate != null)
		{
			SoundSpecific ss = Hermes.GetSoundSpecific();
		    Ekho.PlaySound(ss.m_buttonPressSE);
		
			m_onSwitchToChapterSubPageDelegate(m_lineType, m_chapterNum);
		}
	}
}
