using UnityEngine;

/// <summary>
/// Base of what a defeated enemy drops (Coin, LootEq, LootExp). It rides a stage layer and is picked
/// up when the party walks over it or when the level is won.
/// </summary>
public abstract class Loot : MonoBehaviour
{
    protected StageLayer m_layer;
    protected LevelDirector m_levelDirector;
    private bool m_triggered = false;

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
            Collect();
            Invoke("PickUp", 0.3f);
        }
    }

    protected abstract void Collect();

    protected abstract void Dettach();

    private void PickUp()
    {
        Dettach();
        Destroy(gameObject);
    }
}
