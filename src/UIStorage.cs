/*
 * Loads the storage body under this panel and wires its close to OnBodyClose.
 */
using UnityEngine;

public class UIStorage : UICampPanel
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        OpenBody(ResourcePath.StorageBodyObject, onUICloseDelegate);
        m_bodyObject.GetComponent<UIStorageBody>().Show(OnBodyClose);
    }
}
