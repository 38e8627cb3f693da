using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public bool loop { get; set; }

        public int priority { get; set; }

        public bool mute { get; set; }

        public float volume { get; set; }

        public float pitch { get; set; }

        public AudioClip clip { get; set; }

        public bool isPlaying { get; set; }

        public float maxDistance { get; set; }

        public AudioRolloffMode rolloffMode { get; set; }

        public bool playOnAwake { get; set; }

        public void Play()
        {
            throw new System.NotImplementedException();
        }

        public void PlayDelayed(float delay)
        {
            throw new System.NotImplementedException();
        }

        public void PlayOneShot(AudioClip clip)
        {
            throw new System.NotImplementedException();
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            throw new System.NotImplementedException();
        }

        public void Stop()
        {
            throw new System.NotImplementedException();
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            throw new System.NotImplementedException();
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            throw new System.NotImplementedException();
        }
    }
}

