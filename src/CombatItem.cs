/// <summary>
/// The food carried into battle (sushi). Casting it lets the level director feed the party.
/// </summary>
public class CombatItem
{
    private LevelDirector m_levelDirector;

    public CombatItem(LevelDirector levelDirector)
    {
        m_levelDirector = levelDirector;
    }

    /// <summary>
    /// The food's item id; the button sprites and the shop icon are named after it.
    /// </summary>
    public string ID()
    {
        return "00900000";
    }

    public void Cast()
    {
        m_levelDirector.UseCombatItem();
    }
}
