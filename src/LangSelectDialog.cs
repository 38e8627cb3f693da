/*
 * Lets the player pick one of four interface languages from an animated dialog. Each language
 * button hides the dialog, stores and persists the choice through the save object, relabels every
 * localized label in the scene, and then runs the callback given to Show. The close button only
 * hides the dialog, so the callback does not run. Hide clears the input flag first, so clicks
 * during the 0.2-second collapse are ignored.
 */
using UnityEngine;

public class LangSelectDialog : MonoBehaviour {
	private bool m_enableOperation = false;
	private OnLangSelectDone m_onLangSelectDone = null;
	public delegate void OnLangSelectDone();
	public void Show(OnLangSelectDone onLangSelectDone)
	{
		m_onLangSelectDone = onLangSelectDone;
		GetComponent<Animation>().Play("ExpandDialog");
		m_enableOperation = true;
	}
	private void OnChtBtn()
	{
		if (m_enableOperation)
		{
			Hide();
			// Hide only schedules destruction, so the rest of this handler still runs on a live
			// object.
			SLWiz.GetSave().SetUsingLanguage(GameDef.Language.cht);
			SLWiz.GetSave().SaveUsingLanguage();
			LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage();
			if (m_onLangSelectDone != null)
			{
				m_onLangSelectDone();
			}
		}
	}
	private void OnChsBtn()
	{
		if (m_enableOperation)
		{
			Hide();
			SLWiz.GetSave().SetUsingLanguage(GameDef.Language.chs);
			SLWiz.GetSave().SaveUsingLanguage();
			LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage();
			if (m_onLangSelectDone != null)
			{
				m_onLangSelectDone();
			}
		}
	}
	private void OnEnBtn()
	{
		if (m_enableOperation)
		{
			Hide();
			SLWiz.GetSave().SetUsingLanguage(GameDef.Language.en);
			SLWiz.GetSave().SaveUsingLanguage();
			LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage();
			if (m_onLangSelectDone != null)
			{
				m_onLangSelectDone();
			}
		}
	}
	private void OnJpnBtn()
	{
		if (m_enableOperation)
		{
			Hide();
			SLWiz.GetSave().SetUsingLanguage(GameDef.Language.jpn);
			SLWiz.GetSave().SaveUsingLanguage();
			LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage();
			if (m_onLangSelectDone != null)
			{
				m_onLangSelectDone();
			}
		}
	}
	private void OnCloseBtn()
	{
		if (m_enableOperation)
		{
			Hide();
		}
	}
	public void Hide()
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
