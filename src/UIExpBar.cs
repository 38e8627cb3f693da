/*
 * Shows a character's level and progress toward the next level from a total experience value, and
 * reports when the level has changed.
 */
using UnityEngine;

public class UIExpBar : MonoBehaviour {
	public tk2dSprite m_bar;
	public UILabel m_lvText;

	private int m_levelCache;
	private int m_totalExp;
	
	public void Show(int totalExp){
		this.gameObject.SetActive(true);
		Set (totalExp);
	}
	
	/// <summary>
	/// Level is zero-based, so level 0 shows Lv1. From level 29 up the bar is full; below that,
	/// progress is within the current level, so thresholds 100 and 200 with 150 experience give
	/// 0.5. It returns true only when the level differs from the cached one, which starts at 0.
	/// </summary>
	public bool Set(float totalExp){
		m_totalExp = (int)totalExp;
		int level = GameDef.CurrentLevelByExp((int)totalExp);
		
		
		m_lvText.text = "Lv" + (level + 1).ToString();
		
		if(level >= 29){
			m_bar.scale = new Vector3(1.0f, 1.0f, 1);
		}else{
			float percent = (totalExp - GameDef.RequireTotalExpForLevel(level))/ (GameDef.RequireTotalExpForLevel(level + 1) - GameDef.RequireTotalExpForLevel(level));
			m_bar.scale = new Vector3(percent, 1, 1);
		}
		
		if(level != m_levelCache){
			m_levelCache = level;
			return true;
		}else{
			return false;
		}
	}
	
	public void Hide(){
		this.gameObject.SetActive(false);
	}
	
	public int TotalExp(){
		return m_totalExp;
	}
}
