/*
 * Base for per-scene controllers that GameWiz finds by tag, initializes, and tells when loading
 * has been hidden.
 */
using UnityEngine;

public abstract class SceneMage : MonoBehaviour
{
    protected GameWiz m_gameWizRef;
    protected bool m_initialized = false;
    protected bool m_sceneFadeDone = false;

    public abstract bool InitialScene(GameWiz gameWiz);
    public abstract bool CleanUpScene();

    public virtual void HideLoadingDone() {
        m_sceneFadeDone = true;
    }
}
