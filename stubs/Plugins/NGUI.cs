// Stand-in for NGUI (Tasharen): only the members the game calls. There is no drawing here: a
// label keeps its text and colour, and the tween changes the label's alpha over time.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text { get; set; }

    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

    public Font trueTypeFont;

    public override string Describe()
    {
        return Quoted("text", text);
    }
}

public static class NGUITools
{
    /// <summary>
    /// Sends the message to every active object, each root passing it down its hierarchy.
    /// </summary>
    public static void Broadcast(string funcName)
    {
        foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
        {
            if (t.parent == null)
            {
                t.gameObject.BroadcastMessage(funcName);
            }
        }
    }

    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(0f, 0f, 0f);
        return go;
    }
}

/// <summary>
/// Fades the alpha of the UILabel on its object from its current value to the target.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
    float m_from;
    float m_to;
    float m_duration;
    float m_elapsed;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenAlpha>();
        }
        tween.m_from = go.GetComponent<UILabel>().color.a;
        tween.m_to = alpha;
        tween.m_duration = duration;
        tween.m_elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        m_elapsed += Time.deltaTime;
        float t = m_duration > 0f ? System.Math.Min(m_elapsed / m_duration, 1f) : 1f;
        UILabel label = GetComponent<UILabel>();
        Color c = label.color;
        label.color = new Color(c.r, c.g, c.b, m_from + (m_to - m_from) * t);
        if (t >= 1f)
        {
            enabled = false;
        }
    }
}
