/*
 * Fills the card's icon and labels from the caller's strings and plays the expand animation. On
 * close it calls the stored delegate, if any, and then destroys the whole dialog object.
 */
using UnityEngine;

/// <summary>
/// Read-only info card (icon, title, description, property lines) with one close button.
/// </summary>
public class UISkillInfoDialog : MonoBehaviour
{
    public tk2dSprite m_icon;
    public UILabel m_title;
    public UILabel m_desc;
    public UILabel m_property;
    public UILabel m_closeButtonText;

    private Camp.OnUICloseDelegate m_onCloseDelegate;

    public void Show(string iconSpriteName, string title, string desc, string property, string closeButtonText, Camp.OnUICloseDelegate onCloseDelegate)
    {
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
        m_icon.SetSprite(iconSpriteName);
        m_title.text = title;
        m_desc.text = desc;
        m_property.text = property;
        m_closeButtonText.text = closeButtonText;
        m_onCloseDelegate = onCloseDelegate;
        GetComponent<Animation>().Play("ExpandDialog");
    }

    private void OnCloseButton()
    {
        // A null delegate is allowed, and the dialog then only destroys itself.
        if (m_onCloseDelegate != null)
        {
            m_onCloseDelegate();
        }
        // Destroys this dialog's own object, so each Show needs a freshly instantiated dialog.
        Destroy(gameObject);
    }
}
