/*
 * Shows a text notice, with a collider that can block input, then calls back after a delay so the
 * owner can remove it. The delay is 2 seconds by default, or keepTime in the four-argument Show.
 * Only the three-argument Show re-applies localized fonts.
 */
using UnityEngine;

public class NotifyObject : MonoBehaviour 
{
    public delegate void OnNotifyEndDelegate();

    private OnNotifyEndDelegate m_onNotifyEndDelegate = null;

    public tk2dSprite m_notifyBG;
    public UILabel m_notifyText;
    public Collider m_blockCollider;

    private float m_timeKeep = 2.0f;

    public void Show(string contentStr, OnNotifyEndDelegate onNotifyEndDelegate, bool colliderBlock)
    {
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);

        if (colliderBlock)
        {
            m_blockCollider.enabled = true;
        }
        else
        {
            m_blockCollider.enabled = false;
        }

        m_notifyText.text = contentStr;

        m_onNotifyEndDelegate = onNotifyEndDelegate;

        // Cancelling first means a repeated Show on the same object restarts the delay instead of
        // firing the callback twice.
        CancelInvoke("NotifyEnd");
        Invoke("NotifyEnd", m_timeKeep);
    }

    public void Show(string contentStr, OnNotifyEndDelegate onNotifyEndDelegate, bool colliderBlock, float keepTime)
    {
        if (colliderBlock)
        {
            m_blockCollider.enabled = true;
        }
        else
        {
            m_blockCollider.enabled = false;
        }

        m_notifyText.text = contentStr;

        m_onNotifyEndDelegate = onNotifyEndDelegate;

        CancelInvoke("NotifyEnd");
        Invoke("NotifyEnd", keepTime);
    }

    /// <summary>
    /// Reached only through Invoke by its name string, so renaming it silently stops the timer from
    /// ending the notice.
    /// </summary>
    private void NotifyEnd()
    {
        if (m_onNotifyEndDelegate != null)
        {
            m_onNotifyEndDelegate();
        }
    }
}
