using UnityEngine;

/// <summary>
/// Debug panel of the camp (the Debug NPC): makes the game crash on purpose, to try the crash
/// handling, or closes and gives the camp back.
/// </summary>
public class CrashMaker : MonoBehaviour
{
    public Camp m_camp;

    private bool m_showing = false;

    public void Show()
    {
        m_showing = true;
    }

    private void OnGUI()
    {
        if (m_showing)
        {
            if (GUILayout.Button("Crash"))
            {
                throw new System.InvalidOperationException("CrashMaker: crash on purpose");
            }
            if (GUILayout.Button("Close"))
            {
                m_showing = false;
                m_camp.OnNPCActionEnd();
            }
        }
    }
}
