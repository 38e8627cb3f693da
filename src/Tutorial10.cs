/*
 * Shows tutorial text "10_0" and on End chains to tutorial 11, which runs only if its flag is
 * still unset.
 */
using UnityEngine;

public class Tutorial10 : TutorialInterface 
{
    public UILabel m_line0;

    private void Awake()
    {
        m_line0.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "10_0");
    }

    public override void End()
    {
        TutoHelper.CheckAndRunTutorial(11);
    }
}
