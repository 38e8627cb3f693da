using UnityEngine;

/// <summary>
/// Prompt shown the first time the bulletin board opens.
/// </summary>
public class Tutorial37 : TutorialInterface
{
    public UILabel m_line0;

    private void Awake()
    {
        m_line0.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "37_0");
    }

    /// <summary>
    /// Nothing follows this prompt.
    /// </summary>
    public override void End()
    {
    }
}
