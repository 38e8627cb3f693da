/*
 * Controls the title scene. GameWiz calls InitialScene, which starts the title music, hides
 * loading and initialises the TitleObject with EnterGame as its continue callback. The title
 * animation starts two seconds later. EnterGame sends a save still at chapter 0, section 1 into
 * the Play scene and any other save to Camp, each after a two-second loading screen. Two Escape
 * presses within half a second toggle a leave-game confirmation.
 */
using System;
using UnityEngine;

public class TitleSceneMage : SceneMage 
{
    public TitleObject m_titleObject;

    private bool m_showingLeaveGameDialog = false;
    /// <summary>
    /// Set in Awake so the first Escape is measured against the moment the scene woke.
    /// </summary>
    protected float m_lastEscPressTime = 0;

    private SelectDialog m_leaveGameDialog = null;

    protected void Awake()
    {
        m_lastEscPressTime = Time.time;
    }

    protected void Update()
    {
        //press esc twice to leave game
        if (m_initialized)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                float t = Time.time;
                // Example: a press at 10.0 stores 10.0, and a press at 10.3 is within 0.5, so it
                // toggles the dialog. The stamp is not updated on a toggle, so a press at 10.4
                // toggles again, while one at 11.0 only restamps.
                if (t - m_lastEscPressTime <= 0.5f)
                {
                    if (!m_showingLeaveGameDialog)
                    {
                        ShowLeaveGameDialog();
                    }
                    else
                    {
                        HideLeaveGameDialog();
                    }
                }
                else
                {
                    m_lastEscPressTime = Time.time;
                }
            }
        }
    }

    public void ShowLeaveGameDialog()
    {
        m_showingLeaveGameDialog = true;

        //instance select dialog
        GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog")) as GameObject;
        resource.transform.parent = Camera.main.transform;
        resource.transform.localPosition = new Vector3(0, 0, 500);
        // Each Show replaces this reference, so HideLeaveGameDialog acts only on the latest
        // dialog.
        m_leaveGameDialog = resource.GetComponent<SelectDialog>();

        if (m_leaveGameDialog != null)
        {
            string textStr = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Confirm_Leave_Game");
            string button01 = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "No");
            string button02 = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Yes");

            m_leaveGameDialog.Show(textStr, button01, button02, OnLeaveGameSelected);

            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_openWindowSE);
        }
    }

    private void OnLeaveGameSelected(SelectDialog.ButtonType btnType)
    {
        // The flag is cleared whichever button is chosen, so the next double Escape opens a fresh
        // dialog.
        m_showingLeaveGameDialog = false;

        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlaySound(soundSpecific.m_closeWindowSE);

        // The left button carries the "No" text and keeps the game running; the right button
        // ("Yes") quits.
        if (btnType == SelectDialog.ButtonType.ButtonTypeLeft)
        {
            //stay in game
        }
        else
        {
            Application.Quit();
        }
    }

    public void HideLeaveGameDialog()
    {
        m_showingLeaveGameDialog = false;

        if (m_leaveGameDialog != null)
        {
            m_leaveGameDialog.Hide();
        }
    }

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
        m_gameWizRef.SceneMageReady();

        // Set before the TitleObject setup so Update starts handling Escape and TrySelfInitialize
        // does nothing.
        m_initialized = true;

        //play title bg
        Ekho.PlayMusic(Hermes.GetSoundSpecific().m_titleBGM);

        m_gameWizRef.HideLoading();

        m_titleObject.Initial();
        m_titleObject.SetContinueDelegate(EnterGame);

        Invoke("PlayTitleAnimarion", 2.0f);

        return true;
    }

    public override bool CleanUpScene()
    {
        return true;
    }

    private void TrySelfInitialize()
    {
        if (!m_initialized)
        {
            //work as a standalone debug scene
            UnityEngine.Object resource = Resources.Load(ResourcePath.GameWizPrefab);
            GameObject ori = UnityEngine.Object.Instantiate(resource) as GameObject;

            GameWiz gameWiz = ori.GetComponent<GameWiz>();
            gameWiz.WakeUp(this);
        }
    }

    private void PlayTitleAnimarion()
    {
        if (m_titleObject != null)
        {
            m_titleObject.Go();
        }
    }

    private void EnterGame()
    {
        Ekho.StopMusic(true);
        
        // A save still at chapter 0, section 1 has not finished the tutorial, so that section is
        // selected and the Play scene is loaded.
        if (SLWiz.GetSave().m_chapterProgress == 0 && SLWiz.GetSave().m_sectionProgress == 1)
        {
            //tutorial
            CrossSceneVars.SelectChapter = 0;
            CrossSceneVars.SelectSection = 1;
            m_gameWizRef.ShowLoading();
            Invoke("SwitchToPlayScene", 2.0f);
        }
        else
        {
            m_gameWizRef.ShowLoading();
            Invoke("SwitchToCampScene", 2.0f);
        }
    }

    private void SwitchToCampScene()
    {
        // Clearing the flag stops Escape handling while the scene switch is under way.
        m_initialized = false;
        m_gameWizRef.SwitchScene("Camp");
    }

    private void SwitchToPlayScene()
    {
        m_initialized = false;
        m_gameWizRef.SwitchScene("Play");
    }
}
