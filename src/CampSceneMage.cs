using UnityEngine;

/// <summary>
/// Camp scene manager: builds the camp while the loading screen is up, starts it once the screen is
/// gone, and leaves for a level (Play) or the title.
/// </summary>
public class CampSceneMage : SceneMage
{
    public Camp m_camp;

    private int m_progressChapter;
    private int m_progressSection;

    private void Start()
    {
        Invoke("TrySelfInitialize", 2.0f);
    }

    public override bool InitialScene(GameWiz gameWiz)
    {
        //adjust for wide-screen adaption
        OrthSizeAdjuster.Work();

        //update text referenced from other language
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInSceneByUsingLanguage();

        m_gameWizRef = gameWiz;

        // Past the end of the normal main line the camp is that of its last section.
        SaveTrunk st = SLWiz.GetSave();
        m_progressChapter = st.m_chapterProgress;
        m_progressSection = st.m_sectionProgress;
        if (st.HasCompleteNormalMainline())
        {
            m_progressChapter = SaveTrunk.MAIN_CHAPTER_COUNT - 1;
            m_progressSection = SaveTrunk.SECTION_COUNT;
        }
        m_camp.Preload(m_progressChapter, m_progressSection, st.m_lastPlayedLineType, st.m_lastPlayedChapter, st.m_lastPlayedSection, st.Cash());

        m_gameWizRef.SceneMageReady();
        m_initialized = true;

        // The camp needs no continue tap on the loading screen.
        m_gameWizRef.HideLoading();

        return true;
    }

    public override bool CleanUpScene()
    {
        return true;
    }

    /// <summary>
    /// Starts the camp once; a standalone start (TrySelfInitialize) hides the loading twice.
    /// </summary>
    public override void HideLoadingDone()
    {
        if (!m_sceneFadeDone)
        {
            base.HideLoadingDone();
            SaveTrunk st = SLWiz.GetSave();
            m_camp.Initial(m_progressChapter, m_progressSection, st.m_lastPlayedLineType, st.m_lastPlayedChapter, st.m_lastPlayedSection);
        }
    }

    public void PlayChapterSection(ChapterCollection.LineType lineType, int chapter, int section)
    {
        if (m_initialized)
        {
            m_initialized = false;
            CrossSceneVars.LineType = lineType;
            CrossSceneVars.SelectChapter = chapter;
            CrossSceneVars.SelectSection = section;
            CrossSceneVars.Mode = SLWiz.GetSave().m_hasSwitchToInstanceMode ? SectionData.Mode.Advance : SectionData.Mode.Normal;

            Ekho.StopMusic(true);
            m_gameWizRef.ShowLoading();
            Invoke("SwitchToPlayScene", 2.0f);
        }
    }

    public void ShowBackToTitleDialog()
    {
        GameObject selectDialogObject = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog")) as GameObject;
        selectDialogObject.transform.parent = Camera.main.transform;
        selectDialogObject.transform.localPosition = new Vector3(0.0f, 0.0f, 700.0f);
        string questionString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Ask_Back_To_Title");
        string cancelString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "No");
        string submitString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Yes");

        selectDialogObject.GetComponent<SelectDialog>().Show(questionString, cancelString, submitString, OnBackToTitleSelected);
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_openWindowSE);
    }

    /// <summary>
    /// Asks the store again for the purchases made before; the store then marks the story levels as
    /// bought or not.
    /// </summary>
    public void TryRestoreUnlockHistory()
    {
        LorratoStoreAndroid.QueryInventory();
    }

    public void ExecuteStoryLevelsPurchase()
    {
        Notify.ShowWorkingBlocker();
        LorratoStoreAndroid.PurchaseStoryLevels(OnStoryLevelsPurchased);
    }

    private void OnStoryLevelsPurchased(bool success)
    {
        Notify.HideWorkingBlocker();
        if (success)
        {
            SLWiz.GetSave().SetStoryLevelsPurchased();
            Notify.Show("Purchase_Successful", false);
        }
        else
        {
            Notify.Show("Purchase_Unsuccessful", false);
        }
    }

    private void OnBackToTitleSelected(SelectDialog.ButtonType buttonSelect)
    {
        // The left button is "No" and keeps the camp.
        if (buttonSelect == SelectDialog.ButtonType.ButtonTypeLeft)
        {
            Ekho.PlaySound(Hermes.GetSoundSpecific().m_closeWindowSE);
        }
        else if (m_initialized)
        {
            m_initialized = false;
            Ekho.StopMusic(true);
            m_gameWizRef.ShowLoading();
            Invoke("SwitchToTitleScene", 2.0f);
        }
    }

    private void SwitchToPlayScene()
    {
        SwitchScene("Play");
    }

    private void SwitchToTitleScene()
    {
        SwitchScene("Title");
    }

    private void SwitchScene(string sceneName)
    {
        Ekho.CleanUp();
        Hermes.ClearCache();
        DropLootHelper.ClearCache();
        Resources.UnloadUnusedAssets();
        m_gameWizRef.SwitchScene(sceneName);
    }

    private void TrySelfInitialize()
    {
        if (!m_initialized)
        {
            //work as a standalone debug scene
            GameObject ori = Instantiate(Resources.Load(ResourcePath.GameWizPrefab)) as GameObject;
            ori.GetComponent<GameWiz>().WakeUp(this);
        }
    }
}
