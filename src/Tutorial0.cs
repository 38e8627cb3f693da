/*
 * Shows tutorial text "0_0" and, when ended, chains to tutorial 1 if that one has not been shown
 * yet.
 */
using UnityEngine;

public class Tutorial0 : TutorialInterface
{
    public UILabel m_line0;

    private void Awake()
    {
        m_line0.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "0_0");
    }

    public override void End()
    {
        TutoHelper.CheckAndRunTutorial(1);
    }
}
