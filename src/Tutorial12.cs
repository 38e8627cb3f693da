/*
 * Shows tutorial text "12_0"; End is empty, so the chain from 10 through 11 stops here.
 */
using UnityEngine;

public class Tutorial12 : TutorialInterface
{
    public UILabel m_line0;

    private void Awake()
    {
        m_line0.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "12_0");
    }

    public override void End()
    {
    }
}
