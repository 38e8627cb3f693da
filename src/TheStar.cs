/*
 * Keeps the game's time scale in static state: a default scale, the scale in use and a slow-motion
 * flag. One scene instance is needed to run the iTween tweens and Invoke timers. A slow-motion
 * burst tweens down to a fifth of the default over 0.3 seconds, begins easing back at 0.35 seconds
 * over 0.2 seconds, then clears the flag. While paused, new scales are stored and applied only on
 * ResumeTime.
 */
using UnityEngine;

public class TheStar : MonoBehaviour 
{
    private static GameObject GO;
    private static TheStar Instance;

    private static bool IsExecutingSlowMo = false;

    /// <summary>
    /// Kept apart from Time.timeScale because PauseTime sets that to 0; ResumeTime restores this
    /// value.
    /// </summary>
    private static float UsingTimeScale = 1.0f;
    private static float DefaultTimeScale = 1.0f;
    public static float GeneralSlowMoRate = 0.1f;

    private void Awake()
    {
        GO = gameObject;
        Instance = this;

        SetTimeScale(DefaultTimeScale);
    }

    public static void SetDefaultTimeScale(float timeScale)
    {
        DefaultTimeScale = timeScale;
        // During slow motion the new default is only recorded; EndSlowMotion and
        // OnSlowMotionComplete read it when they run.
        if (!IsExecutingSlowMo)
        {
            SetTimeScale(DefaultTimeScale);
        }
    }

    public static void SetTimeScale(float timeScale)
    {
        UsingTimeScale = timeScale;
        if (!IsPauseTime())
        {
            Time.timeScale = UsingTimeScale;
            Ekho.SetSEChannelPitch(timeScale);
        }
    }

    public static float CurrentTimeScale()
    {
        return Time.timeScale;
    }

    public static bool IsPauseTime()
    {
        // A scale of zero or below counts as paused.
        if (Time.timeScale > 0.0f)
        {
            return false;
        }

        return true;
    }

    public static void PauseTime()
    {
        Time.timeScale = 0.0f;
    }

    public static void ResumeTime()
    {
        Time.timeScale = UsingTimeScale;
    }

    public static void ExecuteSlowMotion()
    {
        if (!IsExecutingSlowMo)
        {
            IsExecutingSlowMo = true;

            // Requires a TheStar in the scene whose Awake has run, because the tween and the timer
            // run on Instance.
            Instance.GoSlowMotion();
            Instance.Invoke("EndSlowMotion", 0.35f);
        }
    }

    public static bool ExecuteRandomSlowMotion(float rate)
    {
        // Returns true whenever the roll succeeds, even if a burst was already running and nothing
        // new starts.
        if (Util.RandomBool(rate))
        {
            TheStar.ExecuteSlowMotion();
            return true;
        }

        return false;
    }

    //use for any standard ez slow-motion requirement
    public static bool ExecuteRandomSlowMotion()
    {
        return ExecuteRandomSlowMotion(GeneralSlowMoRate);
    }

    private void GoSlowMotion()
    {
        // Example: with a default of 1.0 the scale falls linearly to 0.2 over 0.3 seconds, and
        // each update goes through SetTimeScale.
        iTween.ValueTo(GO, iTween.Hash("from", DefaultTimeScale, "to", DefaultTimeScale * 0.2, "time", 0.3, 
            "onupdate", "OnGoSlowMotionUpdate", "onupdatetarget", GO, "easetype", iTween.EaseType.linear));
    }

    private void OnGoSlowMotionUpdate(float value)
    {
        SetTimeScale(value);
    }

    private void EndSlowMotion()
    {
        iTween.ValueTo(GO, iTween.Hash("from", DefaultTimeScale * 0.2, "to", DefaultTimeScale, "time", 0.2, 
            "onupdate", "OnEndSlowMotionUpdate", "oncomplete", "OnSlowMotionComplete", "onupdatetarget", GO, "easetype", iTween.EaseType.linear));
    }

    private void OnEndSlowMotionUpdate(float value)
    {
        SetTimeScale(value);
    }

    private void OnSlowMotionComplete()
    {
        // The flag is cleared only here, so new bursts cannot start until the ease-back has
        // finished.
        IsExecutingSlowMo = false;
        SetTimeScale(DefaultTimeScale);
    }
}
