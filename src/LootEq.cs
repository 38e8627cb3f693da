using UnityEngine;

/// <summary>
/// A piece of equipment dropped by a defeated enemy. It rides a stage layer and is picked up when the
/// party walks over it or when the level is won; it goes to the storage when the level is won.
/// </summary>
public class LootEq : MonoBehaviour
{
    private Equipment m_equipment;
    private StageLayer m_layer;
    private LevelDirector m_levelDirector;
    private bool m_triggered = false;

    public void Drop(StageLayer layer, LevelDirector levelDirector, Equipment equipment)
    {
        m_layer = layer;
        m_levelDirector = levelDirector;
        m_equipment = equipment;
        m_layer.AttachLootEq(this);
    }

    public void ShiftOffset(float offset)
    {
        transform.localPosition = new Vector3(transform.localPosition.x + offset, transform.localPosition.y, transform.localPosition.z);
    }

    /// <summary>
    /// StageLayer calls this while it walks its list, so the loot leaves the list later, in PickUp.
    /// </summary>
    public void OnTrigger()
    {
        if (!m_triggered)
        {
            m_triggered = true;
            m_levelDirector.CollectEquipment(m_equipment);
            Invoke("PickUp", 0.3f);
        }
    }

    private void PickUp()
    {
        m_layer.DettachLootEq(this);
        Destroy(gameObject);
    }
}
