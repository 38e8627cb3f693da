/*
 * Camp panel that opens the buddy collection body and gives it OnBodyClose as its close callback.
 */
using UnityEngine;

public class UIBuddyCollection : UICampPanel
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        OpenBody(ResourcePath.BuddyCollectionBodyObject, onUICloseDelegate);
        m_bodyObject.GetComponent<UIBuddyCollectionBody>().Show(OnBodyClose);
    }
}
