/*
 * Keeps one persistent object that runs the boot sequence and every scene change. Awake configures
 * the app and keeps the object across loads; Start, unless WakeUp ran first, plays a timed fade,
 * logo and switch to the Title scene. SwitchScene sets a busy flag, cleans up the current
 * SceneMage, loads the target and polls every 0.1 s for the new tagged SceneMage, which receives
 * this object through InitialScene. SceneMageReady clears the busy flag, and HideLoading then
 * removes the loading object, fades the black screen out and calls HideLoadingDone on the mage on
 * a timed schedule.
 */
using UnityEngine;

public class GameWiz : MonoBehaviour
{
    /// <summary>
    /// Scenemages
    /// </summary>
    private SceneMage m_currentSceneMage = null;

    /// <summary>
    /// Flag is bool by mage
    /// </summary>
    private bool m_wakeUpByMage = false;

    /// <summary>
    /// Switch scene flag
    /// </summary>
    private bool m_switchingScene = false;
    private string m_targetSceneName = string.Empty;

    // Black Screen
    public GameObject m_blackScreen = null;

    /// <summary>
    /// Loading Scene
    /// </summary>
    private Loading m_loading = null;

    private Camera m_wizCam = null;

    #region Unity Method(s)

    void Awake()
    {
        Application.targetFrameRate = 60;
        // Needed because StartSwitchScene loads the Empty scene non-additively, which would
        // otherwise destroy this object, its children and its pending Invoke calls.
        DontDestroyOnLoad(gameObject);

        // Trun off standby
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // A GameObject named WizCam must exist when Awake runs; Find returns null otherwise and
        // this line throws.
        m_wizCam = GameObject.Find("WizCam").GetComponent<Camera>() as Camera;

        // Initial Facebook
        LorratoFBUser.Initial(SLWiz.GetSave());
        LorratoStoreAndroid.Initial();
        LorratoGPGS.Initial();
        
        Input.multiTouchEnabled = false;
    }

    void Start()
    {
        // True only if WakeUp ran between Awake and Start, in which case the logo sequence and the
        // automatic switch to Title are skipped.
        if (!m_wakeUpByMage)
        {
            m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeOut");

            // Timeline from Start: logo at 0.5 s, fade to black at 4.5 s, load Title at 5.5 s,
            // leaving one second for the fade-in before the load.
            Invoke("PlayLogoAni", 0.5f);
            Invoke("BlackOut", 4.5f);
            Invoke("SwitchToTitleScene", 5.5f);
        }
    }

    void BlackOut()
    {
        m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeIn");
    }

    void PlayLogoAni()
    {
        GameObject go = GameObject.Find("LogoCam");
        if (go != null)
        {
            go.GetComponent<Animation>().Play();
        }
    }

    void OnApplicationQuit()
    {
    }

    void OnApplicationPause(bool pause)
    {
    }

    void OnApplicationFocus(bool focus)
    {
    }

    void FixedUpdate()
    {
    }

    #endregion

    #region Main Scene switching

    /// <summary>
    /// Delay the switching to make sure the new scenemage are actually wake up
    /// </summary>
    void SwitchToTitleScene()
    {
        SwitchScene("Title");
    }

    /// <summary>
    /// Title Scene is a preserve file that will only switch itself to new scene
    /// when it wanders back to game wiz
    /// </summary>
    /// <param name="sceneMage">Title's SceneMage</param>
    public void WakeUp(SceneMage sceneMage)
    {
        m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeIn");
        m_wakeUpByMage = true;

        InitialSceneMage(sceneMage);
    }

    public void ShowLoading()
    {
        m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeIn");
        // The one-second delay lets the fade-in run before the loading object is created.
        Invoke("GetLoadIngObjectAndShow", 1f);
    }

    void GetLoadIngObjectAndShow()
    {
        // Loads Prefabs/Shared/LoadingObject; parenting it under this persistent object keeps it
        // alive through the Empty scene load.
        GameObject loadingObj = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + ResourcePath.LoadingObjectName)) as GameObject;
        loadingObj.transform.parent = transform;
        m_loading = loadingObj.GetComponent<Loading>();
        m_loading.AdjustWithCamera(m_wizCam);
        m_loading.Show(new Loading.OnContinueButtonDelegate(HideLoading));        
    }

    /// <summary>
    /// Do the actual scene switching. The delay in this function should be cover up by the translusant version of Loading
    /// </summary>
    /// <param name="sceneName"></param>
    /// <returns></returns>
    public bool SwitchScene(string sceneName)
    {
        // A call made while a switch is in progress returns false and is dropped; the flag is
        // cleared only in SceneMageReady.
        if (!m_switchingScene)
        {            
            m_targetSceneName = sceneName;

            m_switchingScene = true;
            SwitchToTargetScene();

            return true;
        }

        return false;
    }

    void SwitchToTargetScene()
    {
        if (Application.CanStreamedLevelBeLoaded(m_targetSceneName))
        {

            if (m_currentSceneMage != null)
            {
                m_currentSceneMage.CleanUpScene();
            }

            StartSwitchScene(m_targetSceneName);
        }
        else
        {
            Debug.LogError("Oops! GameGod.SwitchScene() failed! " + m_targetSceneName + " cannot be loaded.");
        }
    }

    void StartSwitchScene(string sceneName)
    {
        // Polling starts before the loads; Empty is loaded first, then the target additively, and
        // the poll repeats until a SceneMage other than the current one is found.
        InvokeRepeating("SeachForNewSceneMage", 0.1f, 0.1f);

        // Switch to empty to destroy the GUI camera
        Application.LoadLevel("Empty");

        //Blocking call
        Application.LoadLevelAdditive(sceneName);
    }

    void SeachForNewSceneMage()
    {
        GameObject go = GameObject.FindGameObjectWithTag("SceneMage");

        if (go != null)
        {
            SceneMage sceneMage = go.GetComponent<SceneMage>();
            // Comparing with the current mage means only a newly found one ends the polling.
            if (sceneMage != null && sceneMage != m_currentSceneMage)
            {
                InitialSceneMage(sceneMage);
                CancelInvoke("SeachForNewSceneMage");
            }
        }
    }

    void InitialSceneMage(SceneMage sceneMage)
    {
        m_currentSceneMage = sceneMage;
        m_currentSceneMage.InitialScene(this);
    }

    public void SceneMageReady()
    {
        GameObject go = GameObject.Find("LogoCam");
        if (go != null)
        {
            Destroy(go);
        }

        // Send signal to loading
        if (m_loading != null)
        {
            m_loading.DisplayLoadReady();
        }

        m_switchingScene = false;

        // After WakeUp the loading screen is hidden at once instead of waiting for its continue
        // button, which also calls HideLoading.
        if (m_wakeUpByMage)
        {
            HideLoading();
        }
    }

    public void HideLoading()
    {
        if (m_loading != null)
        {
            m_loading.Hide();
        }
            
        // Schedule from this call: loading object destroyed at 1 s, black screen fades out at 2 s,
        // and the mage is told at 2.5 s.
        Invoke("KillLoading", 1.0f);

        Invoke("BlackScreenFadeOut", 2.0f);
        Invoke("HIdeLoadingDone", 2.5f);
    }

    void KillLoading()
    {
        if (m_loading != null)
        {
            Destroy(m_loading.gameObject);
        }
    }

    void BlackScreenFadeOut()
    {
        m_blackScreen.GetComponent<Animation>().Play("BlackScreenFadeOut");
    }

    void HIdeLoadingDone()
    {
        m_currentSceneMage.HideLoadingDone();

        if (m_wakeUpByMage)
        {
            // Cleared here so later switches go back to waiting for the continue button.
            m_wakeUpByMage = false;
        }
    }

    #endregion

}
