// Stands in for Unity's AudioSource: a sound played prints `[audio] <clip>` unless the source is muted.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Plays clips by printing their name; isPlaying holds for the clip's one-second length unless
    /// looping.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] private bool m_playing;
        [NonSerialized] private double m_end;

        public bool loop { get; set; }

        public int priority { get; set; }

        public bool mute { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; }

        public AudioClip clip { get; set; }

        public float maxDistance { get; set; }

        public AudioRolloffMode rolloffMode { get; set; }

        public bool playOnAwake { get; set; }

        public bool isPlaying { get { return m_playing && (loop || Time.now < m_end); } }

        public void Play()
        {
            if (clip == null) return;
            m_playing = true;
            m_end = Time.now + clip.length;
            Print(clip, mute);
        }

        /// <summary>
        /// Plays at once, ignoring delay, unlike Unity, which waits delay seconds.
        /// </summary>
        public void PlayDelayed(float delay)
        {
            Play();
        }

        public void PlayOneShot(AudioClip clip)
        {
            Print(clip, mute);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Print(clip, mute);
        }

        public void Stop()
        {
            m_playing = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Print(clip, false);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Print(clip, false);
        }

        private static void Print(AudioClip clip, bool mute)
        {
            if (clip != null && !mute) Console.Out.WriteLine("[audio] " + clip.name);
        }
    }
}
