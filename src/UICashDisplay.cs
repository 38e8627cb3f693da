/*
 * Shows a cash number in a label; it hides itself in Awake, so callers must call Show before it is
 * visible.
 */
using UnityEngine;

public class UICashDisplay : MonoBehaviour {

	public UILabel m_valueLabel;

	private void Awake()
	{
		Hide();
	}

	public void SetDisplayValue(int v)
	{
		m_valueLabel.text = v.ToString();
		NGUITools.Broadcast("Refresh");
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
