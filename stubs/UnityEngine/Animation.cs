// Stands in for Unity's Animation: nothing is animated; it records which clip plays and until when. Every
// clip lasts `length` seconds; Play() plays the clip named by `clip`, whose animation events (`events`) are sent
// to the object's scripts at their times.
using System;
using System.Collections;
using System.Globalization;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public string clip = "Default";
        public float length = 1f;
        /// <summary>The animation events of `clip`: "TIME Method; ...".</summary>
        public string events;
        [NonSerialized] private string m_playing;
        [NonSerialized] private double m_end;

        public bool Play()
        {
            return Play(clip);
        }

        public bool Play(string animation)
        {
            m_playing = animation;
            m_end = Time.now + length;
            MonoBehaviour owner = GetComponent<MonoBehaviour>();
            if (events != null && animation == clip && owner != null)
            {
                foreach (string e in events.Split(';'))
                {
                    string[] w = e.Trim().Split(' ');
                    owner.StartCoroutine(Fire(float.Parse(w[0], CultureInfo.InvariantCulture), w[1]));
                }
            }
            return true;
        }

        private IEnumerator Fire(float time, string method)
        {
            yield return new WaitForSeconds(time);
            if (m_playing == clip) gameObject.SendMessage(method);
        }

        public void Sample()
        {
        }

        public void Stop()
        {
            m_playing = null;
        }

        public override string Describe()
        {
            return m_playing != null && Time.now < m_end ? "anim=" + m_playing : null;
        }
    }
}
