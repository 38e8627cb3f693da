/*
 * Holds two inspector-set arrays of assets; the class adds no behavior.
 */
using UnityEngine;

public class ObjectPreloader : MonoBehaviour
{
    public Object[] m_preloadObjects = null;
    public AudioClip[] m_preloadAudios = null;
}
