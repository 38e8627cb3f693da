/// <summary>
/// A coin dropped by a defeated enemy; its value goes to the level's cash.
/// </summary>
public class Coin : Loot
{
    private int m_value;

    public void Drop(StageLayer layer, LevelDirector levelDirector, int value)
    {
        m_layer = layer;
        m_levelDirector = levelDirector;
        m_value = value;
        m_layer.AttachCoin(this);
    }

    protected override void Collect()
    {
        m_levelDirector.CollectCash(m_value);
    }

    protected override void Dettach()
    {
        m_layer.DettachCoin(this);
    }
}
