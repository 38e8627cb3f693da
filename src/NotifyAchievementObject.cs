/*
 * Shows one achievement banner. Show sets the icon, the reward marker and the title, then plays an
 * expand animation. Timed Invoke calls collapse the banner after 2.5 seconds and fire the end
 * callback after 3 seconds. Notify's callback destroys the banner and then shows the next queued
 * achievement.
 */
using UnityEngine;

public class NotifyAchievementObject : MonoBehaviour 
{
    public delegate void OnNotifyEndDelegate();

    private OnNotifyEndDelegate m_onNotifyEndDelegate = null;

    public tk2dSprite m_achievementIcon;
    public tk2dSprite m_rewardIcon;
    public UILabel m_title;

    /// <summary>
    /// m_showTime must stay below m_timeKeep so the collapse animation starts before the end
    /// callback; with 2.5 and 3 the collapse gets half a second.
    /// </summary>
    private float m_showTime = 2.5f;
    private float m_timeKeep = 3f;

    public void Show(string iconSpriteFilename, bool hasReward, string title, OnNotifyEndDelegate onNotifyEndDelegate)
    {
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);

        m_achievementIcon.SetSprite(iconSpriteFilename);

        if (hasReward)
        {
            m_rewardIcon.gameObject.SetActive(true);
        }
        else
        {
            m_rewardIcon.gameObject.SetActive(false);
        }

        m_title.text = title;

        m_onNotifyEndDelegate = onNotifyEndDelegate;

        Expand();

        // Pending calls are cancelled first, so a second Show on the same object restarts both
        // timers instead of stacking them.
        CancelInvoke("Collapse");
        CancelInvoke("NotifyEnd");
        Invoke("Collapse", m_showTime);
        Invoke("NotifyEnd", m_timeKeep);
    }

    private void Expand()
    {
        GetComponent<Animation>().Play("ExpandDialog");
    }

    private void Collapse()
    {
        GetComponent<Animation>().Play("CollapseDialog");
    }

    /// <summary>
    /// Reached only through Invoke by its name string, so renaming it stops the callback without
    /// any compile error.
    /// </summary>
    private void NotifyEnd()
    {
        if (m_onNotifyEndDelegate != null)
        {
            m_onNotifyEndDelegate();
        }
    }
}
