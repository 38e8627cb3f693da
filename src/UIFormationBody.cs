using UnityEngine;

/// <summary>
/// Formation: one row a party member, in the save's order, with its name and whether it is in the
/// formation. A row's button puts the member in or takes it out (at least one stays); the change is
/// saved.
/// </summary>
public class UIFormationBody : MonoBehaviour
{
    public UILabel[] m_memberLabels;

    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    private SaveTrunk m_st;

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
        m_st = SLWiz.GetSave();
        Refresh();
    }

    private void Refresh()
    {
        for (int i = 0; i < m_memberLabels.Length; i++)
        {
            m_memberLabels[i].text = string.Empty;
            if (i < m_st.m_characters.Count)
            {
                string unitID = m_st.m_characters[i].m_unitID;
                m_memberLabels[i].text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Unit, GameDef.UsingLanguage, unitID + "_name") + ": "
                    + Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, m_st.IsMemberInFormation(unitID) ? "Formation_In" : "Formation_Out");
            }
        }
    }

    private void OnMemberButton(int row)
    {
        if (row >= m_st.m_characters.Count)
        {
            return;
        }

        string unitID = m_st.m_characters[row].m_unitID;
        if (m_st.IsMemberInFormation(unitID))
        {
            if (m_st.MemberCountInFormation() <= 1)
            {
                Notify.Show("Notify_Formation_Empty", false);
                return;
            }
            m_st.m_formation.Remove(unitID);
        }
        else
        {
            m_st.m_formation.Add(unitID);
        }
        SLWiz.Save();
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_buttonPressSE);
        Refresh();
    }

    private void OnCloseButton()
    {
        m_onUICloseDelegate();
    }
}
