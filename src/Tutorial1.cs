/*
 * Shows tutorial text "1_0"; when ended, it starts the fight through the scene's LevelDirector.
 */
using UnityEngine;

public class Tutorial1 : TutorialInterface 
{
    public UILabel m_line0;
    
    private void Awake()
    {
        m_line0.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "1_0");
    }

    public override void End()
    {
        // Searches the loaded scene; without a LevelDirector, End does nothing.
        LevelDirector levelDirector = (LevelDirector)FindObjectOfType(typeof(LevelDirector));
        if (levelDirector != null)
        {
            levelDirector.StartFight();
        }
    }
}
