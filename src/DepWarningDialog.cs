/*
 * Shows a localized warning dialog with a download button and a close button, animating it open
 * and shut. Show fills both labels and enables input. Close disables input, plays the collapse
 * animation and destroys the object 0.2 seconds later. Collapse and Expend replay the animations
 * and switch whether the close button responds.
 */
using UnityEngine;

public class DepWarningDialog : MonoBehaviour {
	public UILabel m_warningLabel = null;
	public UILabel m_downLoadNewVersionLabel = null;
	/// <summary>
	/// Makes the close button do nothing while the dialog is collapsed or closing.
	/// </summary>
	private bool m_enableOperation = false;
	public void Show()
	{
		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(this.gameObject);
		m_warningLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Dep_Warning");
		m_downLoadNewVersionLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Dep_Download_Btn");
		GetComponent<Animation>().Play("ExpandDialog");
		m_enableOperation = true;
	}
	
	public void OnDownloadButton()
	{
		Application.OpenURL("http://goo.gl/v4uxqa");
	}
	private void OnCloseBtn()
	{
		if (m_enableOperation)
		{
			Close();
		}
	}
	public void Collapse()
	{
		GetComponent<Animation>().Play("CollapseDialog");
		m_enableOperation = false; 
	}
	public void Expend()
	{
		GetComponent<Animation>().Play("ExpandDialog");
		m_enableOperation = true; 
	}
	public void Close()
	{
		m_enableOperation = false; 
		GetComponent<Animation>().Play("CollapseDialog");
		Invoke("Sucide", 0.2f);
	}
	private void Sucide()
	{
		Destroy(this.gameObject);
	}
}
