using UnityEngine;

/// <summary>
/// Experience dropped by a defeated enemy. It rides a stage layer and is picked up when the party
/// walks over it or when the level is won; its value goes to every party member.
/// </summary>
public class LootExp : MonoBehaviour
{
    private int m_value;
    private StageLayer m_layer;
    private LevelDirector m_levelDirector;
    private bool m_triggered = false;

    public void Drop(StageLayer layer, LevelDirector levelDirector, int value)
    {
        m_layer = layer;
        m_levelDirector = levelDirector;
        m_value = value;
        m_layer.AttachLootExp(this);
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
            m_levelDirector.CollectExp(m_value);
            Invoke("PickUp", 0.3f);
        }
    }

    private void PickUp()
    {
        m_layer.DettachLootExp(this);
        Destroy(gameObject);
    }
}
