/*
 * Fills the upgrade card from the caller's strings, shows or hides the price block, plays the
 * expand animation and keeps the delegate. Either button reports its side to that delegate and
 * then destroys the dialog.
 */
using UnityEngine;

/// <summary>
/// Shows a property before and after an upgrade with its price; reports the button pressed and
/// destroys itself.
/// </summary>
public class UIUpgradeConfirmDialog : MonoBehaviour
{
    /// <summary>
    /// These values name only the button's position; the caller decides what each side means.
    /// </summary>
    public enum ButtonType { ButtonTypeLeft, ButtonTypeRight }

    public delegate void ButtonSelectDelegate(ButtonType buttonType);

    public tk2dSprite m_icon;
    public UILabel m_currentPropertyHead;
    public UILabel m_upgradedPropertyHead;
    public UILabel m_currentProperty;
    public UILabel m_upgradedProperty;
    public GameObject m_priceObject;
    public UILabel m_price;
    public UILabel m_leftButtonText;
    public UILabel m_rightButtonText;

    private ButtonSelectDelegate m_buttonSelectDelegate;

    public void Show(string iconSpriteName, string currentPropertyHead, string upgradedPropertyHead, string currentProperty, string upgradedProperty, bool showPrice, int price, string leftButtonText, string rightButtonText, ButtonSelectDelegate buttonSelectDelegate)
    {
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
        m_icon.SetSprite(iconSpriteName);
        m_currentPropertyHead.text = currentPropertyHead;
        m_upgradedPropertyHead.text = upgradedPropertyHead;
        m_currentProperty.text = currentProperty;
        m_upgradedProperty.text = upgradedProperty;
        m_priceObject.SetActive(showPrice);
        // The price text is written even when the block is hidden.
        m_price.text = price.ToString();
        m_leftButtonText.text = leftButtonText;
        m_rightButtonText.text = rightButtonText;
        m_buttonSelectDelegate = buttonSelectDelegate;
        GetComponent<Animation>().Play("ExpandDialog");
    }

    private void OnLeftButton()
    {
        Select(ButtonType.ButtonTypeLeft);
    }

    private void OnRightButton()
    {
        Select(ButtonType.ButtonTypeRight);
    }

    /// <summary>
    /// The delegate is called without a null check, so Show must have stored one before any button
    /// is pressed.
    /// </summary>
    private void Select(ButtonType buttonType)
    {
        m_buttonSelectDelegate(buttonType);
        // The dialog is removed after it reports, so any further confirmation needs a new dialog.
        Destroy(gameObject);
    }
}
