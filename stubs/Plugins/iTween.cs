// Stand-in for iTween (Bob Berkebile): only Hash, ValueTo and AudioTo, all with linear easing
// over scaled game time. A tween is an iTween component on the target that removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    Hashtable m_args;
    float m_from;
    float m_to;
    float m_time;
    float m_elapsed;
    AudioSource m_audioSource;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// A tween lasts "time" seconds, else one second (as in iTween).
    /// </summary>
    static iTween Launch(GameObject target, Hashtable args, float from, float to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_args = args;
        tween.m_from = from;
        tween.m_to = to;
        tween.m_time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        return tween;
    }

    /// <summary>
    /// Each frame sends "onupdate" with the value between "from" and "to" to "onupdatetarget".
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]));
    }

    /// <summary>
    /// Moves the volume of "audiosource" to "volume".
    /// </summary>
    public static void AudioTo(GameObject target, Hashtable args)
    {
        AudioSource source = (AudioSource)args["audiosource"];
        Launch(target, args, source.volume, Convert.ToSingle(args["volume"])).m_audioSource = source;
    }

    /// <summary>
    /// When done, "oncomplete" goes to the tweened object.
    /// </summary>
    void Update()
    {
        m_elapsed += Time.deltaTime;
        float t = m_time > 0f ? Math.Min(m_elapsed / m_time, 1f) : 1f;
        float value = m_from + (m_to - m_from) * t;
        if (m_audioSource != null)
        {
            m_audioSource.volume = value;
        }
        else
        {
            ((GameObject)m_args["onupdatetarget"]).SendMessage((string)m_args["onupdate"], value);
        }
        if (t >= 1f)
        {
            Destroy(this);
            if (m_args["oncomplete"] is string message)
            {
                gameObject.SendMessage(message);
            }
        }
    }
}
