/*
 * Opens the formation body under this panel and gives it the base class's close handler.
 */
using UnityEngine;

public class UIFormation : UICampPanel
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        OpenBody(ResourcePath.TeamFormationBodyObject, onUICloseDelegate);
        m_bodyObject.GetComponent<UIFormationBody>().Show(OnBodyClose);
    }
}
