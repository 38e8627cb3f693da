/*
 * Shows tutorial text "11_0" and on End chains to tutorial 12, if that one has not been shown yet.
 */
using UnityEngine;

public class Tutorial11 : TutorialInterface
{
    public UILabel m_line0;

    private void Awake()
    {
        m_line0.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "11_0");
    }

    public override void End()
    {
        TutoHelper.CheckAndRunTutorial(12);
    }
}
