using UnityEngine;

/// <summary>
/// Base of the tutorial prompts (TutoHelper makes them from ResourcePath.TutorialObject + index). A
/// tap ends the prompt: it goes away and End runs.
/// </summary>
public abstract class TutorialInterface : MonoBehaviour
{
    protected void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Destroy(gameObject);
            End();
        }
    }

    public abstract void End();
}
