/// <summary>
/// A piece of equipment dropped by a defeated enemy; it goes to the storage when the level is won.
/// </summary>
public class LootEq : Loot
{
    private Equipment m_equipment;

    public void Drop(StageLayer layer, LevelDirector levelDirector, Equipment equipment)
    {
        m_layer = layer;
        m_levelDirector = levelDirector;
        m_equipment = equipment;
        m_layer.AttachLootEq(this);
    }

    protected override void Collect()
    {
        m_levelDirector.CollectEquipment(m_equipment);
    }

    protected override void Dettach()
    {
        m_layer.DettachLootEq(this);
    }
}
