/*
 * Presents a localized donation prompt with three action buttons and a close label, and each
 * button forwards to a callback supplied by the caller. Show stores the callbacks and plays the
 * expand animation. Pressing an action button runs its callback and then Hide. Hide runs the close
 * callback, plays the collapse animation and schedules destruction of the object.
 */
using UnityEngine;
public class DonateDialog : MonoBehaviour {
	public delegate void UICloaseDelegate();

	public delegate void UIActionDelegate();

	private UICloaseDelegate m_uiCloaseDelegate = null;
	private UIActionDelegate m_uiL1BtnDelegate = null;
	private UIActionDelegate m_uiL2BtnDelegate = null;
	private UIActionDelegate m_uiL3BtnDelegate = null;

	public UILabel m_displayText = null;
	public UILabel m_closeButtonText = null;
	public void Show(UICloaseDelegate uiCloaseDelegate, SaveTrunk st, UIActionDelegate uiL1BtnDelegate, UIActionDelegate uiL2BtnDelegate, UIActionDelegate uiL3BtnDelegate)
	{
		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(this.gameObject);
		m_uiL1BtnDelegate = uiL1BtnDelegate;
		m_uiL2BtnDelegate = uiL2BtnDelegate;
		m_uiL3BtnDelegate = uiL3BtnDelegate;
		m_uiCloaseDelegate = uiCloaseDelegate;
		m_displayText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Ask_Donate");
		m_closeButtonText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "close");
		GetComponent<Animation>().Play("ExpandDialog");
	}
	/// <summary>
	/// A button whose callback is null does nothing at all, and the dialog stays open.
	/// </summary>
	private void OnL1Btn()
	{
		if (m_uiL1BtnDelegate != null)
		{
			m_uiL1BtnDelegate();
			this.Hide();
		}
	}
	private void OnL2Btn()
	{
		if (m_uiL2BtnDelegate != null)
		{
			m_uiL2BtnDelegate();
			this.Hide();
		}
	}
	private void OnL3Btn()
	{
		if (m_uiL3BtnDelegate != null)
		{
			m_uiL3BtnDelegate();
			this.Hide();
		}
	}
	public void Hide()
	{
		if (m_uiCloaseDelegate != null)
		{
			m_uiCloaseDelegate();
		}
		GetComponent<Animation>().Play("CollapseDialog");
		// Invoke takes seconds, so the object lingers for a minute after the collapse animation
		// starts.
		Invoke("Sucide", 60);
	}
	private void Sucide()
	{
		Destroy(this.gameObject);
	}
}
