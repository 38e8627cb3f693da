using UnityEngine;

/// <summary>
/// Bulletin board in the camp. It hands the camp's plot replay, cash display and scene manager to
/// the board body.
/// </summary>
public class UIBulletinBoard : UICampPanel
{
    private UIBulletinBoardBody m_boardBody;

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        OpenBody(ResourcePath.BulletinBoardBodyObject, onUICloseDelegate);

        Camp camp = FindObjectOfType(typeof(Camp)) as Camp;
        m_boardBody = m_bodyObject.GetComponent<UIBulletinBoardBody>();
        m_boardBody.Initialize(camp.PlayPlotDialogue, camp);
        m_boardBody.Show(OnBodyClose, camp.m_cashDisplay, camp.m_campSceneMageRef);
    }

    /// <summary>
    /// Shown again by the camp when a replayed plot ends.
    /// </summary>
    public void ShowArchive()
    {
        if (m_bodyObject != null)
        {
            m_boardBody.ShowArchive();
        }
    }

    /// <summary>
    /// Hidden by the camp while a plot from the archive plays.
    /// </summary>
    public void HideArchive()
    {
        if (m_bodyObject != null)
        {
            m_boardBody.HideArchive();
        }
    }
}
