using UnityEngine;

/// <summary>
/// Base of the tutorial prompts (TutoHelper makes them from ResourcePath.TutorialObject + index). A
/// tap ends the prompt: it goes away and End runs.
/// </summary>
public abstract class TutorialInterface : MonoBehaviour
{
    //a tap sooner than this after the prompt appears is not taken, so the tap that ended the
    //previous prompt of a chain does not end this one too
    private const float IGNORE_TAP_TIME = 0.5f;

    private float m_shownTime = 0.0f;

    protected void OnEnable()
    {
        m_shownTime = Time.time;
    }

    protected void Update()
    {
        if (Input.GetMouseButtonUp(0) && Time.time - m_shownTime > IGNORE_TAP_TIME)
        {
            Destroy(gameObject);
            End();
        }
    }

    public abstract void End();
}
