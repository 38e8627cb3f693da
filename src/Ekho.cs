using UnityEngine;


/// <summary>
/// Static audio front end: the one instance's Awake binds the shared channels, so every static call
/// below assumes that object exists and has already woken.
/// </summary>
public class Ekho : MonoBehaviour
{
    #region Public Field: Audio source channels

    /// <summary>
    /// Looping background channel, bound to the first AudioSource on the object; null until Awake
    /// finds exactly three sources.
    /// </summary>
    public static AudioSource m_audioSourceMainBGMChannel;
    /// <summary>
    /// One-shot effect channel, bound to the third AudioSource; the second source is never used
    /// here.
    /// </summary>
    public static AudioSource m_audioSourceSEChannel;

    #endregion

    #region Internal Field: Pool to store audioclip

    /// <summary>
    /// Pool stores name and audioclip
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, AudioClip> m_audioClipPool = new System.Collections.Generic.Dictionary<string, AudioClip>();

    #endregion

    #region Private Field: Game object reference
    /// <summary>
    /// Kept so StopMusic can hand iTween an object whose component receives the
    /// StopPlayingMainChannel callback.
    /// </summary>
    private static GameObject m_gameObject;
    #endregion

    #region System Pref const

    private static string m_BGMVolumePrefName = "BGMVolume";
    private static string m_SEVolumePrefName = "SEVolume";
    /// <summary>
    /// Cached mute flags default to unmuted and are overwritten in Awake from PlayerPrefs when a
    /// saved value exists.
    /// </summary>
    private static bool m_BGMMute = false;
    private static bool m_SEMute = false;
    private static string m_BGMMutePrefName = "BGMMute";
    private static string m_SEMutePrefName = "SEMute";

    /// <summary>
    /// Restores mute flags before binding the channels, so each channel starts with its saved mute
    /// state.
    /// </summary>
    private void Awake()
    {
        base.useGUILayout = false;
        if (PlayerPrefs.HasKey(m_BGMMutePrefName))
        {
            // Any stored value other than 0 counts as muted, matching the 1 or 0 written by
            // SetBGMMute.
            m_BGMMute = (PlayerPrefs.GetInt(m_BGMMutePrefName) == 0) ? false : true;
        }
        if (PlayerPrefs.HasKey(m_SEMutePrefName))
        {
            m_SEMute = (PlayerPrefs.GetInt(m_SEMutePrefName) == 0) ? false : true;
        }

        AudioSource[] sources = GetComponents<AudioSource>();

        m_gameObject = gameObject;
        // Requires exactly three AudioSource components even though the log text says two; with
        // any other count both channels stay null and later static calls will throw.
        if (sources.Length == 3)
        {
            // BGM Main Channel
            m_audioSourceMainBGMChannel = sources[0];

            m_audioSourceMainBGMChannel.loop = true;
            m_audioSourceMainBGMChannel.priority = 128;
            m_audioSourceMainBGMChannel.mute = m_BGMMute;
            // Starts playback at once, so a clip already assigned in the editor plays as the first
            // music.
            m_audioSourceMainBGMChannel.PlayDelayed(0.0f);

            // Effect Channel
            m_audioSourceSEChannel = sources[2];
            m_audioSourceSEChannel.loop = false;
            // Priority 127 ranks the effect channel just above the music channel at 128, because a
            // lower number is kept first when voices run out.
            m_audioSourceSEChannel.priority = 127;
            m_audioSourceSEChannel.mute = m_SEMute;
            m_audioSourceSEChannel.PlayDelayed(0.0f);
            // Volumes are loaded last because LoadVolumePref skips any channel that is still null.
            LoadVolumePref();
        }
        else
        {
            UnityEngine.Debug.Log("Oops! Make sure there are exactly two audio sources component on GlobalSoundManager.");
        }
    }
    #endregion

    #region System Initial and CleanUp

    /// <summary>
    /// Clean the audioClipPool, this is needed when do scene switch to make sure everything is clean
    /// </summary>
    public static void CleanUp()
    {
        // Removes only the cache entries; the clips themselves are not unloaded here.
        m_audioClipPool.Clear();
    }

    #endregion Initial and CleanUp

    #region About Music

    /// <summary>
    /// Load Volume from pref
    /// </summary>
    public static void LoadVolumePref()
    {
        // Volume is set only when a key exists, so a first run keeps the inspector volume and the
        // 0.38 and 0.58 fallbacks are never used.
        if (m_audioSourceMainBGMChannel != null && PlayerPrefs.HasKey(m_BGMVolumePrefName))
        {
            m_audioSourceMainBGMChannel.volume = PlayerPrefs.GetFloat(m_BGMVolumePrefName, 0.38f);
        }

        if (m_audioSourceSEChannel != null && PlayerPrefs.HasKey(m_SEVolumePrefName))
        {
            m_audioSourceSEChannel.volume = PlayerPrefs.GetFloat(m_SEVolumePrefName, 0.58f);
        }
    }

    /// <summary>
    /// Save Volume to pref
    /// </summary>
    public static void SaveVolumePref()
    {
        // Writes only to PlayerPrefs; nothing in this class calls PlayerPrefs.Save.
        if (m_audioSourceMainBGMChannel != null)
        {
            PlayerPrefs.SetFloat(m_BGMVolumePrefName, m_audioSourceMainBGMChannel.volume);
        }

        if (m_audioSourceSEChannel != null)
        {
            PlayerPrefs.SetFloat(m_SEVolumePrefName, m_audioSourceSEChannel.volume);
        }
    }

    //Is BGM muted?
    public static void SetBGMMute(bool b)
    {
        m_BGMMute = b;
        m_audioSourceMainBGMChannel.mute = b;

        if (b)
            PlayerPrefs.SetInt(m_BGMMutePrefName, 1);
        else
            PlayerPrefs.SetInt(m_BGMMutePrefName, 0);
    }

    //Is SE muted?
    public static void SetSEMute(bool b)
    {
        m_SEMute = b;
        m_audioSourceSEChannel.mute = b;

        if (b)
            PlayerPrefs.SetInt(m_SEMutePrefName, 1);
        else
            PlayerPrefs.SetInt(m_SEMutePrefName, 0);
    }

    public static bool GetBGMMute()
    {
        return m_BGMMute;
    }

    public static bool GetSEMute()
    {
        return m_SEMute;
    }

    #endregion

    #region About Effects

    /// <summary>
    /// Play the sound in Effect Sound Channel with specific volume
    /// Becareful since the sound is playing in static channel, it will get destroyed if we destroy this game object. 
    /// </summary>
    /// <param name="clipName">Clip name in root sound folder</param>
    /// <param name="volume">Volume</param>
    public static void PlaySound(string clipName, float volume)
    {
        // This overload has no empty-name check; an unknown name gives PlayOneShot a null clip.
        if (!m_SEMute)
        {
            m_audioSourceSEChannel.PlayOneShot(GrabAudioClip(clipName), volume);
        }
    }

    /// <summary>
    /// Play the sound in Effect Sound Channel
    /// </summary>
    /// <param name="clipName">Clip name in root sound folder</param>
    public static void PlaySound(string clipName)
    {
        if (!string.IsNullOrEmpty(clipName))
        {
            if (!m_SEMute)
            {
                m_audioSourceSEChannel.PlayOneShot(GrabAudioClip(clipName));
            }
        }
    }

    /// <summary>
    /// Set SE channel pitch
    /// </summary>
    /// <param name="pitch">Pitch</param>
    public static void SetSEChannelPitch(float pitch)
    {
        m_audioSourceSEChannel.pitch = pitch;
    }

    /// <summary>
    /// Play the sound in Local(3D) Sound Channel with specific volume
    /// </summary>
    /// <param name="clipName">Clip name in root sound folder</param>
    /// <param name="position">Play position</param>
    /// <param name="volume">Volume</param>
    public static void PlaySound(string clipName, Vector3 position, float volume)
    {
        if (!m_SEMute)
        {
            AudioSource.PlayClipAtPoint(GrabAudioClip(clipName), position, volume);
        }
    }

    /// <summary>
    /// Play the sound in Local(3D) Sound Channel
    /// </summary>
    /// <param name="clipName">Clip name in root sound folder</param>
    /// <param name="position">Play position</param>
    public static void PlaySound(string clipName, Vector3 position)
    {
        if (!m_SEMute)
        {
            AudioSource.PlayClipAtPoint(GrabAudioClip(clipName), position);
        }
    }

    /// <summary>
    /// Play the sound in Local(3D) Sound Channel with specific volume on specific game object
    /// 
    /// PLAYBACK: Use Overloads of this method with looping flag specified to set the playback behavior.
    /// 
    /// </summary>
    /// <param name="clipName">Clip name in root sound folder</param>
    /// <param name="gameObject">Play on</param>
    /// <param name="volume">Volume</param>
    public static void PlaySound(string clipName, GameObject gameObject, float volume)
    {
        if (!m_SEMute)
        {
            // Reuses any AudioSource already on the target, even one set up elsewhere; only a
            // newly added source gets these 3D settings.
            AudioSource audioSourceChannel = gameObject.GetComponent<AudioSource>();

            if (audioSourceChannel == null)
            {
                audioSourceChannel = gameObject.AddComponent<AudioSource>();
                audioSourceChannel.priority = 126;
                audioSourceChannel.rolloffMode = AudioRolloffMode.Linear;
                audioSourceChannel.maxDistance = 100.0f;
            }

            audioSourceChannel.PlayOneShot(GrabAudioClip(clipName), volume);
        }
    }

    /// <summary>
    /// Play the sound in Local(3D) Sound Channel with specific volume and looping flag on specific game object
    /// </summary>
    /// <param name="clipName">Clip name in root sound folder</param>
    /// <param name="gameObject">Play on</param>
    /// <param name="volume">Volume</param>
    public static void PlaySound(string clipName, GameObject gameObject, float volume, bool loop)
    {
        if (!m_SEMute)
        {
            AudioSource audioSourceChannel = gameObject.GetComponent<AudioSource>();

            if (audioSourceChannel == null)
            {
                audioSourceChannel = gameObject.AddComponent<AudioSource>();
                audioSourceChannel.priority = 126;
                audioSourceChannel.rolloffMode = AudioRolloffMode.Linear;
                audioSourceChannel.maxDistance = 100.0f;
                audioSourceChannel.playOnAwake = false;
            }

            AudioClip clipToBePlayed = GrabAudioClip(clipName);

            if (clipToBePlayed == null)
            {
                return;
            }

            // Skip replaying
            if ((audioSourceChannel.clip != null) && (audioSourceChannel.clip.name == clipToBePlayed.name)
                && (audioSourceChannel.isPlaying) && (loop))
            {
                return;
            }

            audioSourceChannel.loop = loop;
            audioSourceChannel.volume = volume;
            audioSourceChannel.clip = clipToBePlayed;
            audioSourceChannel.Play();
        }
    }

    #endregion

    #region About Background music (Ambient situlation)

    /// <summary>
    /// Play clip in background music channel
    /// </summary>
    /// <param name="clipName">Clip name</param>
    public static void PlayMusic(string clipName)
    {
        AudioClip clipToBePlayed = GrabAudioClip(clipName);

        if (clipToBePlayed != null)
        {
            if (m_audioSourceMainBGMChannel.clip != clipToBePlayed)
            {
                m_audioSourceMainBGMChannel.clip = clipToBePlayed;
                m_audioSourceMainBGMChannel.Play();
            }
            else if (!m_audioSourceMainBGMChannel.isPlaying)
            {
                m_audioSourceMainBGMChannel.Play();
            }

        }
    }

    /// <summary>
    /// Stop the main BGM channel
    /// </summary>
    /// <param name="fade">Do we want to make the transition smooth?</param>
    public static void StopMusic(bool fade)
    {
        if (fade)
        {
            // Fades the music to 0 and then calls StopPlayingMainChannel on m_gameObject, which
            // resets the volume so the next PlayMusic is not silent.
            iTween.AudioTo(m_gameObject, (iTween.Hash("audiosource", m_audioSourceMainBGMChannel, "volume", 0f, "oncomplete", "StopPlayingMainChannel")));
        }
        else
        {
            m_audioSourceMainBGMChannel.Stop();
        }
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Clean up after fade
    /// </summary>
    private void StopPlayingMainChannel()
    {
        // Restores the saved volume after the fade; with no saved key the fallback is 0.35, which
        // differs from the 0.38 fallback in LoadVolumePref.
        m_audioSourceMainBGMChannel.volume = PlayerPrefs.GetFloat(m_BGMVolumePrefName, 0.35f);
        m_audioSourceMainBGMChannel.Stop();
    }

    /// <summary>
    /// Get AudioClip from pool. Load clip if not in the pool.
    /// </summary>
    /// <param name="clipName">Clip name</param>
    /// <returns>Reference of the audio clip</returns>
    public static AudioClip GrabAudioClip(string clipName)
    {
        if (!string.IsNullOrEmpty(clipName))
        {
            // A name is cached only after a load succeeds, so a missing clip is looked up again
            // and warned about on every call.
            if (m_audioClipPool.ContainsKey(clipName))
            {
                return m_audioClipPool[clipName];
            }
            else
            {
                // Loads from Resources under ResourcePath.SoundPath; for example "Hit" loads
                // "Sounds/Hit".
                AudioClip audio = (AudioClip)Resources.Load(ResourcePath.SoundPath + clipName);

                if (audio != null)
                {
                    m_audioClipPool.Add(clipName, audio);
                    return audio;
                }
                else
                {
                    Debug.LogWarning("Clip not found: " + clipName);
                    return null;
                }
            }
        }

        return null;
    }

    #endregion
}
