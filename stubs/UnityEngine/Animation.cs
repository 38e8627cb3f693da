// Stands in for Unity's Animation: nothing is animated; it records which clip plays and until when. Every
// clip lasts `length` seconds; Play() plays the clip named by `clip`.
using System;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public string clip = "Default";
        public float length = 1f;
        [NonSerialized] private string m_playing;
        [NonSerialized] private double m_end;

        public bool isPlaying { get { return m_playing != null && Time.now < m_end; } }

        public bool IsPlaying(string name)
        {
            return isPlaying && m_playing == name;
        }

        public bool Play()
        {
            return Play(clip);
        }

        public bool Play(string animation)
        {
            m_playing = animation;
            m_end = Time.now + length;
            return true;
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
            return isPlaying ? "anim=" + m_playing : null;
        }
    }
}
