/*
 * Drives the gameplay scene. Awake hooks the level director's finish callback. InitialScene,
 * called by GameWiz, loads the section chosen in CrossSceneVars and preloads it, HideLoadingDone
 * starts play, and FixedUpdate advances the director each physics step. When the level ends, the
 * result and the section decide the next scene. If no GameWiz has initialised the scene within two
 * seconds, the scene creates one itself so it can run on its own.
 */
using System;

using UnityEngine;

public class PlaySceneMage : SceneMage 
{
    public LevelDirector m_levelDirector;

    //[debug use only]
    public bool m_useTestVars = false;
    public ChapterCollection.LineType m_testLineType = ChapterCollection.LineType.Main;
    public SectionData.Mode m_testMode = SectionData.Mode.Normal;
    public int m_testChapter = 0;
    public int m_testSection = 1;

    private void Awake()
    {
        // Registered in Awake so the callback is in place before InitialScene preloads or
        // HideLoadingDone plays.
        m_levelDirector.SetLevelFinishDelegate(OnLevelFinish);
    }

    private void Start()
    {
        // The two seconds give a GameWiz from an earlier scene time to call InitialScene;
        // TrySelfInitialize only builds one if that has not happened.
        Invoke("TrySelfInitialize", 2.0f);
    }

    private void FixedUpdate()
    {
        // Because this runs in FixedUpdate, both the number of calls and their timing follow
        // Time.timeScale.
        m_levelDirector.Run(Time.fixedDeltaTime);
    }

    public override bool InitialScene(GameWiz gameWiz)
    {
        //adjust for wide-screen adaption
        OrthSizeAdjuster.Work();

        //update text referenced from other language
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage();

        m_gameWizRef = gameWiz;
        m_gameWizRef.SceneMageReady();

        //debug use
        if (m_useTestVars)
        {
            // These overwrite the selection passed from earlier scenes before it is read below, so
            // the inspector values decide which section loads.
            CrossSceneVars.LineType = m_testLineType;
            CrossSceneVars.Mode = m_testMode;
            CrossSceneVars.SelectChapter = m_testChapter;
            CrossSceneVars.SelectSection = m_testSection;
        }

        //preload
        SectionData sectionData = Hermes.GetSectionData(CrossSceneVars.LineType, CrossSceneVars.SelectChapter, CrossSceneVars.SelectSection);
        m_levelDirector.Preload(CrossSceneVars.LineType, sectionData, CrossSceneVars.SelectChapter, CrossSceneVars.SelectSection, CrossSceneVars.Mode);

        m_initialized = true;

        return true;
    }

    public override bool CleanUpScene()
    {
        return true;
    }

    private void TrySelfInitialize()
    {
        // InitialScene sets m_initialized, so this path runs only when no GameWiz reached the
        // scene in time.
        if (!m_initialized)
        {
            //work as a standalone debug scene
            UnityEngine.Object resource = Resources.Load(ResourcePath.GameWizPrefab);
            GameObject ori = UnityEngine.Object.Instantiate(resource) as GameObject;

            GameWiz gameWiz = ori.GetComponent<GameWiz>();
            gameWiz.WakeUp(this);
        }
    }

    public override void HideLoadingDone()
    {
        m_sceneFadeDone = true;

        m_levelDirector.Play();
    }

    private void OnLevelFinish(bool win)
    {
        // Clearing the flag first turns any later finish report into a no-op, so the scene switch
        // is scheduled once.
        if (m_initialized)
        {
            m_initialized = false;

            m_gameWizRef.ShowLoading();
            
            //switch scene
            if (CrossSceneVars.SelectChapter == 7 && CrossSceneVars.SelectSection == 5 && CrossSceneVars.LineType == ChapterCollection.LineType.Main)
            {
                // Only a lost main-line tutorial (chapter 0, section 1) goes to Title. Every other
                // outcome, including chapter 7 section 5, reaches PlayDone and then Camp.
                Invoke("PlayDone", 0.5f);
            }
            else if (CrossSceneVars.SelectChapter == 0 && CrossSceneVars.SelectSection == 1 && CrossSceneVars.LineType == ChapterCollection.LineType.Main)
            {
                if (win)
                {
                    Invoke("PlayDone", 0.5f);
                }
                else
                {
                    Invoke("BackToTitle", 0.5f);
                }
            }
            else
            {
                Invoke("PlayDone", 0.5f);
            }
        }
    }

    private void PlayDone()
    {
        // Camp therefore loads 2.5 seconds after the level finishes (0.5 + 2.0), while BackToTitle
        // runs after 0.5 seconds.
        Invoke("GoCampScene", 2.0f);
    }

    private void GoCampScene()
    {
        // The audio, string and loot caches are cleared and unused assets are unloaded before the
        // switch; BackToTitle repeats the same sequence.
        Ekho.CleanUp();
        Hermes.ClearCache();
        DropLootHelper.ClearCache();
        Resources.UnloadUnusedAssets();
        m_gameWizRef.SwitchScene("Camp");
    }

    private void BackToTitle()
    {
        Ekho.CleanUp();
        Hermes.ClearCache();
        DropLootHelper.ClearCache();
        Resources.UnloadUnusedAssets();
        m_gameWizRef.SwitchScene("Title");
    }
}
