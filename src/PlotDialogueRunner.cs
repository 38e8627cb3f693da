/*
 * Lets a user type a plot ID into an OnGUI panel and play it through PlotDialogue. A black screen
 * fades out while the plot runs and fades back in when the finish callback fires. The last ID that
 * started successfully is stored in PlayerPrefs and restored on Start.
 */
using UnityEngine;

public class PlotDialogueRunner : MonoBehaviour 
{
    public PlotDialogue m_plotDialogue;

    public GameObject m_blackScreen;

    private bool m_playingPlot = false;
    private string m_PlotDialogRunnerStoreIDKey = "Debug_PDID";
    private string m_inputPlotID = "0010101";
    private string m_outPut = string.Empty;

    private void Start()
    {
        m_inputPlotID = PlayerPrefs.GetString(m_PlotDialogRunnerStoreIDKey, "0010101");
    }

    private void OnGUI()
    {
        // The input row is hidden while a plot plays, so Run cannot be pressed twice; the status
        // label is always drawn.
        if (!m_playingPlot)
        {
            GUILayout.BeginHorizontal();
                GUILayout.Label("Input plot ID:");
                m_inputPlotID = GUILayout.TextField(m_inputPlotID, GUILayout.Width(150));
                if (GUILayout.Button("Run"))
                {
                    RunPlot();
                }
            GUILayout.EndHorizontal();
        }

        GUI.color = Color.yellow;
        GUILayout.Label(m_outPut);
    }

    private void RunPlot()
    {
        if (!m_playingPlot)
        {
            bool ret = m_plotDialogue.Play(m_inputPlotID, PlotDialogFinish);
            // On failure m_playingPlot stays false and the ID is not saved, so only IDs that
            // actually start are remembered.
            if (!ret)
            {
                m_outPut = "Error: bad plot ID or currently is playing.";
                return;
            }

            m_outPut = string.Empty;
            m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeOut");
            m_playingPlot = true;
            PlayerPrefs.SetString(m_PlotDialogRunnerStoreIDKey, m_inputPlotID);
        }
    }

    private void PlotDialogFinish()
    {
        m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeIn");
        m_outPut = "Plot finish";
        // Clearing the flag brings the input row back on the next OnGUI pass.
        m_playingPlot = false;
    }
}
