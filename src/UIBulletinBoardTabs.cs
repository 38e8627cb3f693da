/*
 * Tracks which of four tab sprites is active and reports each switch to one delegate. Each
 * OnTabButtonN handler ignores a press on the current tab or while disabled. Otherwise it resets
 * every sprite to its inactive name, marks tab N active and calls the delegate with N. Input stays
 * off until SetEnable(true).
 */
using UnityEngine;

public class UIBulletinBoardTabs : MonoBehaviour {

	public tk2dSprite[] m_tabSprites;

	public delegate void OnTabSwitchDelegate(int index);

	private OnTabSwitchDelegate m_onTabSwitchDelegate;

	/// <summary>
	/// Indexed by tab; both arrays need at least as many entries as m_tabSprites, because
	/// DeactiveAllTab reads one entry per sprite.
	/// </summary>
	private string[] m_tabActiveSpriteName = {"p02", "p02", "p02", "p02"};
	private string[] m_tabDeactiveSpriteName = {"p01", "p01", "p01", "p01"};
	/// <summary>
	/// Tab 0 counts as active from the start, so pressing it first does nothing until another tab
	/// has been chosen.
	/// </summary>
	private int m_currentActiveTabIndex = 0;

	private bool m_enableOperation = false;
	
	public void SetOnTabSwitchDelegate(OnTabSwitchDelegate onTabSwitchDelegate)
	{
		m_onTabSwitchDelegate = onTabSwitchDelegate;
	}


	private void OnTabButton0()
	{
		if(m_currentActiveTabIndex != 0 && m_enableOperation){
			DeactiveAllTab();
			
			m_tabSprites[0].SetSprite(m_tabActiveSpriteName[0]);
			m_currentActiveTabIndex = 0;
			
			if(m_onTabSwitchDelegate != null){
				m_onTabSwitchDelegate(0);
			}
		}
	}
	

	void OnTabButton1()
	{
		if(m_currentActiveTabIndex != 1 && m_enableOperation){
			DeactiveAllTab();


			m_tabSprites[1].SetSprite(m_tabActiveSpriteName[1]);
			m_currentActiveTabIndex = 1;
			
			if(m_onTabSwitchDelegate != null){
				m_onTabSwitchDelegate(1);
			}
		}
	}

	void OnTabButton2()
	{
		if(m_currentActiveTabIndex != 2 && m_enableOperation){
			DeactiveAllTab();
			
			m_tabSprites[2].SetSprite(m_tabActiveSpriteName[2]);
			m_currentActiveTabIndex = 2;
			
			if(m_onTabSwitchDelegate != null){
				m_onTabSwitchDelegate(2);
			}
		}
	}

	void OnTabButton3()
	{
		if(m_currentActiveTabIndex != 3 && m_enableOperation){
			DeactiveAllTab();
			
			m_tabSprites[3].SetSprite(m_tabActiveSpriteName[3]);
			m_currentActiveTabIndex = 3;
			
			if(m_onTabSwitchDelegate != null){
				m_onTabSwitchDelegate(3);
			}
		}
	}



	private void DeactiveAllTab()
	{
		for(int i = 0; i < m_tabSprites.Length; i++){
			m_tabSprites[i].SetSprite(m_tabDeactiveSpriteName[i]);
		}
	}

	public int CurrnetTabIndex()
	{
		return m_currentActiveTabIndex;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetEnable(bool b)
	{
		m_enableOperation = b;
	}

	
}
