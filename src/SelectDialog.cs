/*
 * Shows a message with two or three labelled buttons and reports which one was pressed through a
 * callback. The four-text Show deactivates the middle button. The five-text Show fills all three
 * labels and leaves the middle button's active state as it was. Every button reports its
 * ButtonType, then collapses the dialog and destroys it 0.2 seconds later.
 */
using UnityEngine;

public class SelectDialog : MonoBehaviour {
	public UILabel m_displayText = null;
	public UILabel m_leftButtonText = null;
	public UILabel m_midButtonText = null;
	public UILabel m_rightButtonText = null;
	public GameObject m_leftBtn = null;
	public GameObject m_midBtn = null;
	public GameObject m_rightBtn = null;

	/// <summary>
	/// Declared in the order Left, Right, Mid, so their underlying values are 0, 1 and 2.
	/// </summary>
	public enum ButtonType
	{
		ButtonTypeLeft,
		ButtonTypeRight,
		ButtonTypeMid
	}

	public delegate void ButtonSelectDelegate(ButtonType buttonSelect);
	private ButtonSelectDelegate m_buttonSelectDelegate = null;
	public void Show(string displayText, string leftButtonText, string rightButtonText, ButtonSelectDelegate buttonSelectDelegate)
	{
		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(this.gameObject);
		m_midBtn.SetActive(false);
		m_displayText.text = displayText;
		m_leftButtonText.text = leftButtonText;
		m_rightButtonText.text = rightButtonText;
		m_buttonSelectDelegate = buttonSelectDelegate;
		GetComponent<Animation>().Play("ExpandDialog");
	}
	public void Show(string displayText, string leftButtonText, string midButtonText, string rightButtonText, ButtonSelectDelegate buttonSelectDelegate)
	{
		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(this.gameObject);
		m_displayText.text = displayText;
		m_leftButtonText.text = leftButtonText;
		m_midButtonText.text = midButtonText;
		m_rightButtonText.text = rightButtonText;
		m_buttonSelectDelegate = buttonSelectDelegate;
		GetComponent<Animation>().Play("ExpandDialog");
	}
	/// <summary>
	/// Closes without invoking the callback, so the caller is not told of any choice.
	/// </summary>
	public void Hide()
	{
		GetComponent<Animation>().Play("CollapseDialog");
		
		Invoke("Sucide", 0.2f);
	}
	private void OnLeftButton()
	{
		// With a null callback the dialog still closes, and only the report is skipped.
		if (m_buttonSelectDelegate != null)
		{
			m_buttonSelectDelegate(ButtonType.ButtonTypeLeft);
		}
		GetComponent<Animation>().Play("CollapseDialog");
		Invoke("Sucide", 0.2f);
	}
	private void OnMidButton()
	{
		if (m_buttonSelectDelegate != null)
		{
			m_buttonSelectDelegate(ButtonType.ButtonTypeMid);
		}
		GetComponent<Animation>().Play("CollapseDialog");
		Invoke("Sucide", 0.2f);
	}
	private void OnRightButton()
	{
		if (m_buttonSelectDelegate != null)
		{
			m_buttonSelectDelegate(ButtonType.ButtonTypeRight);
		}
		GetComponent<Animation>().Play("CollapseDialog");
		Invoke("Sucide", 0.2f);
	}
	private void Sucide()
	{
		Destroy(this.gameObject);
	}
}
