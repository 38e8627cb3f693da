/*
 * Shows a rank as stars. SetRank activates the first rank sprites, so rank 2 lights stars 0 and 1,
 * and Show and Hide keep m_isShowing matching visibility.
 */
using UnityEngine;

public class UIRank : MonoBehaviour
{
	public tk2dSprite[] m_stars;
	int m_rank;
	
	bool m_isShowing = true;
	
	public void SetRank(int rank)
	{
		m_rank = rank;
		for(int i = 0; i < m_stars.Length; i++)
		{
			if(i < m_rank)
			{
				m_stars[i].gameObject.SetActive(true);					
			}
			else
			{
				m_stars[i].gameObject.SetActive(false);	
			}
		}
	}
	
	public void Show()
	{
		m_isShowing = true;
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		m_isShowing = false;
		gameObject.SetActive(false);
	}
	
	public bool IsShowing()
	{
		return m_isShowing;
	}
}
