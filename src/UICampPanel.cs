using UnityEngine;

/// <summary>
/// Base of the camp panels opened by Camp.OpenUI: the body prefab is loaded on each open and
/// destroyed on close, and then the camp's close delegate unlocks the camp.
/// </summary>
public class UICampPanel : MonoBehaviour
{
    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    protected GameObject m_bodyObject;

    protected void OpenBody(string bodyPath, Camp.OnUICloseDelegate onUICloseDelegate)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        m_bodyObject = Instantiate(Resources.Load(bodyPath), transform.position, Quaternion.identity) as GameObject;
        m_bodyObject.transform.parent = transform;
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_openWindowSE);
    }

    protected void OnBodyClose()
    {
        Destroy(m_bodyObject);
        m_bodyObject = null;
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_closeWindowSE);
        m_onUICloseDelegate();
    }
}
