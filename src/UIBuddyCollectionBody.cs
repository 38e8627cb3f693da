/*
 * Fills the buddy labels from the live save each time Show runs, and passes closing back to the
 * delegate given to Show.
 */
using UnityEngine;

/// <summary>
/// One label a buddy, in BUDDY_IDS order: the buddy's name once met (SaveTrunk.CharacterExist),
/// "???" before.
/// </summary>
public class UIBuddyCollectionBody : MonoBehaviour
{
    private string[] BUDDY_IDS = new string[] { "001", "002", "003", "004", "005", "006", "007", "008", "009", "010", "011" };

    /// <summary>
    /// Needs at least as many labels as BUDDY_IDS has entries, since Show indexes both arrays with
    /// the same i.
    /// </summary>
    public UILabel[] m_buddyLabels;

    private Camp.OnUICloseDelegate m_onUICloseDelegate;

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);

        SaveTrunk st = SLWiz.GetSave();
        for (int i = 0; i < BUDDY_IDS.Length; i++)
        {
            m_buddyLabels[i].text = st.CharacterExist(BUDDY_IDS[i]) ? Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Unit, GameDef.UsingLanguage, BUDDY_IDS[i] + "_name") : "???";
        }
    }

    /// <summary>
    /// Runs the delegate stored by the last Show call.
    /// </summary>
    private void OnCloseButton()
    {
        m_onUICloseDelegate();
    }
}
