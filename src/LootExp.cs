/// <summary>
/// Experience dropped by a defeated enemy; its value goes to every party member.
/// </summary>
public class LootExp : Loot
{
    private int m_value;

    public void Drop(StageLayer layer, LevelDirector levelDirector, int value)
    {
        m_layer = layer;
        m_levelDirector = levelDirector;
        m_value = value;
        m_layer.AttachLootExp(this);
    }

    protected override void Collect()
    {
        m_levelDirector.CollectExp(m_value);
    }

    protected override void Dettach()
    {
        m_layer.DettachLootExp(this);
    }
}
