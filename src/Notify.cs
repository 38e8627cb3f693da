using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Static helper for on-screen notices, a queue of achievement pop-ups and a full-screen busy
/// blocker. Each kind lives in a single static slot, so only one of each kind is on screen at a
/// time.
/// </summary>
public class Notify : MonoBehaviour
{
    private static NotifyObject m_notifyObject = null;
    private static Queue<int> m_notifyAchievementsQueue = new Queue<int>();
    private static NotifyAchievementObject m_notifyAchievementObject = null;
    private static GameObject m_workingBlockObject = null;

    //notify two-line string on screen to display info to player
    //colliderBlock mean screen is blocked and player input will be disable when notify is showing
    public static void ShowString(string str, bool colliderBlock)
    {
        // Only one notice at a time. A call made while another notice is still showing is dropped,
        // not queued and not replacing it.
        if (m_notifyObject == null)
        {
            GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "NotifyObject")) as GameObject;
            if (resource != null)
            {
                // The notice is parented to the main camera so it follows the view. A local z of
                // 50 places it in front of the camera.
                resource.transform.parent = Camera.main.transform;
                resource.transform.localPosition = new Vector3(0, 0, 50);

                m_notifyObject = resource.GetComponent<NotifyObject>();
                m_notifyObject.Show(
                    str,
                    OnNotifyEnd,
                    colliderBlock
                    );
            }
        }
    }

    //notify two-line string on screen to display info to player
    //colliderBlock mean screen is blocked and player input will be disable when notify is showing
    //keepTime mean how long the notify keep display
    public static void ShowString(string str, bool colliderBlock, float keepTime)
    {
        if (m_notifyObject == null)
        {
            GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "NotifyObject")) as GameObject;
            if (resource != null)
            {
                resource.transform.parent = Camera.main.transform;
                resource.transform.localPosition = new Vector3(0, 0, 50);

                m_notifyObject = resource.GetComponent<NotifyObject>();
                m_notifyObject.Show(
                    str,
                    OnNotifyEnd,
                    colliderBlock,
                    keepTime
                    );
            }
        }
    }

    //notify two-line string on screen to display info to player
    //id mean the id in json file to look up string
    //colliderBlock mean screen is blocked and player input will be disable when notify is showing
    public static void Show(string id, bool colliderBlock)
    {
        if (m_notifyObject == null)
        {
            GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "NotifyObject")) as GameObject;
            if (resource != null)
            {
                resource.transform.parent = Camera.main.transform;
                resource.transform.localPosition = new Vector3(0, 0, 50);

                m_notifyObject = resource.GetComponent<NotifyObject>();
                m_notifyObject.Show(
                    Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, id),
                    OnNotifyEnd,
                    colliderBlock
                    );
            }
        }
    }

    //notify two-line string on screen to display info to player
    //id mean the id in json file to look up string
    //colliderBlock mean screen is blocked and player input will be disable when notify is showing
    //keepTime mean how long the notify keep display
    public static void Show(string id, bool colliderBlock, float keepTime)
    {
        if (m_notifyObject == null)
        {
            GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "NotifyObject")) as GameObject;
            if (resource != null)
            {
                resource.transform.parent = Camera.main.transform;
                resource.transform.localPosition = new Vector3(0, 0, 50);

                m_notifyObject = resource.GetComponent<NotifyObject>();
                m_notifyObject.Show(
                    Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, id),
                    OnNotifyEnd,
                    colliderBlock,
                    keepTime
                    );
            }
        }
    }

    //notify two-line string on screen to display info to player
    //id mean the id in json file to look up string
    //colliderBlock mean screen is blocked and player input will be disable when notify is showing
    public static void Show(string id, Hermes.LocalizedStringCatType catType, bool colliderBlock)
    {
        if (m_notifyObject == null)
        {
            GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "NotifyObject")) as GameObject;
            if (resource != null)
            {
                resource.transform.parent = Camera.main.transform;
                resource.transform.localPosition = new Vector3(0, 0, 50);

                m_notifyObject = resource.GetComponent<NotifyObject>();
                m_notifyObject.Show(
                    Hermes.GetLocalizedString(catType, GameDef.UsingLanguage, id),
                    OnNotifyEnd,
                    colliderBlock
                    );
            }
        }
    }

    /// <summary>
    /// Called by NotifyObject when its timer runs out. Clearing the slot here is what lets the next
    /// Show call go through.
    /// </summary>
    private static void OnNotifyEnd()
    {
        if (m_notifyObject != null)
        {
            UnityEngine.Object.Destroy(m_notifyObject.gameObject);
            m_notifyObject = null;
        }
    }

    //notify an achievement come true
    public static void ShowAchievement(int id)
    {
        // Ids are queued so that achievements unlocked close together show one after another
        // instead of being lost.
        m_notifyAchievementsQueue.Enqueue(id);
        ProcessOneNotifyAchievement();

        //publish achievement unlock to fb
        LorratoFBApp.MonkeyPublishAchievement(GameDef.UsingLanguage, id);
    }

    private static void ProcessOneNotifyAchievement()
    {
        // A pop-up starts only when the slot is free. Otherwise the id waits until
        // OnNotifyAchievementEnd pumps the queue again.
        if (m_notifyAchievementsQueue.Count > 0 && m_notifyAchievementObject == null)
        {
            // The id is dequeued before the prefab load. If the load fails, this achievement is
            // skipped and the rest stay queued.
            int id = m_notifyAchievementsQueue.Dequeue();

            GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "NotifyAchievementObject")) as GameObject;
            if (resource != null)
            {
                resource.transform.parent = Camera.main.transform;
                m_notifyAchievementObject = resource.GetComponent<NotifyAchievementObject>();

                bool hasReward = (AchievementHelper.GetReward(id) > 0) ? true : false;

                // Ids are zero-padded to three digits for both the icon sprite and the string key,
                // e.g. 7 becomes "007" and "007_title".
                string title = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Achievement, GameDef.UsingLanguage, id.ToString("000") + "_title");

                m_notifyAchievementObject.Show(id.ToString("000"), hasReward, title, OnNotifyAchievementEnd);
            }
        }
    }

    private static void OnNotifyAchievementEnd()
    {
        if (m_notifyAchievementObject != null)
        {
            Destroy(m_notifyAchievementObject.gameObject);
            m_notifyAchievementObject = null;
        }

        // Pump the queue so the next waiting achievement shows after this one is destroyed.
        ProcessOneNotifyAchievement();
    }

    public static void ShowWorkingBlocker()
    {
        // Calls while a blocker is already up do nothing, so repeated shows never stack blockers.
        if (m_workingBlockObject == null)
        {
            m_workingBlockObject = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "WorkingBlocker")) as GameObject;
            if (m_workingBlockObject != null)
            {
                m_workingBlockObject.transform.parent = Camera.main.transform;
                m_workingBlockObject.transform.localPosition = new Vector3(0, 0, 50);
            }
        }
    }

    public static void HideWorkingBlocker()
    {
        if (m_workingBlockObject != null)
        {
            // Destroy waits for the end of the frame, so the reference is cleared now: a
            // ShowWorkingBlocker in the same frame makes a new blocker.
            Destroy(m_workingBlockObject);
            m_workingBlockObject = null;
        }
    }
}
