/*
 * Runs the title screen UI. Initial shows the language and cloud buttons, and either opens the
 * language dialog on first launch or sets the localized hint. Go plays the title animation and
 * enables the buttons half a second later. The continue, language and cloud handlers do nothing
 * until then, and continue disables itself after one use. An inline Android web view can also be
 * opened, and Escape closes it.
 */
using UnityEngine;

public class TitleObject : MonoBehaviour 
{
    public static string BAHA_TALK_URL = "http://m.gamer.com.tw/forum/B.php?bsn=25782";

    public delegate void ContinueDelegate();
    private ContinueDelegate m_continueDelegate = null;

    private bool m_enableContinue = false;

    public GameObject m_bg2Object;
    public UILabel m_hint;

    public GameObject m_langSelectBtn;
    public GameObject m_cloudBtn;
    public GameObject m_bahaTalkBtn;

    public LorratoParse m_lorratoParse;

    public GameObject m_webViewBackObject;

    public void Initial()
    {
        m_langSelectBtn.SetActive(true);

        // On first launch the hint is left unset here; OnLangSelectDone fills it in after a
        // language is picked.
        if (!SLWiz.GetSave().m_hasDoneFirstTimeSelectLang)
        {
            ShowLangSelectDialog();
        }
        else if (m_hint != null)
        {
            m_hint.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "title_hint");
            NGUITools.Broadcast("Refresh");
        }

        m_cloudBtn.SetActive(true);
    }

    public void SetContinueDelegate(ContinueDelegate continueDelegate)
    {
        m_continueDelegate = continueDelegate;
    }

    public void Go()
    {
        GetComponent<Animation>().Play();

        Invoke("EnableContinue", 0.5f);
    }

    private void OnContinueButton()
    {
        if (m_enableContinue)
        {
            // Cleared before the delegate runs so a second press cannot enter twice; only a new Go
            // sets it again.
            m_enableContinue = false;

            if (m_continueDelegate != null)
            {
                m_continueDelegate();
            }
        }
    }

    private void EnableContinue()
    {
        m_enableContinue = true;
    }

    private void OnLangBtn()
    {
        if (m_enableContinue)
        {
            ShowLangSelectDialog();
        }
    }

    private void ShowLangSelectDialog()
    {
        // No reference is kept, so each call instantiates a separate dialog.
        GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "LangSelectDialog")) as GameObject;
        resource.transform.parent = Camera.main.transform;
        resource.transform.localPosition = new Vector3(0, 0, 400);
        LangSelectDialog langSelectDialog = resource.GetComponent<LangSelectDialog>();
        if (langSelectDialog != null)
        {
            langSelectDialog.Show(OnLangSelectDone);
        }
    }

    private void OnCloudBtn()
    {
        if (m_enableContinue)
        {
            ShowCloudSLDialog();
        }
    }

    private void ShowCloudSLDialog()
    {
        GameObject resource = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "CloudSLDialog")) as GameObject;
        resource.transform.parent = Camera.main.transform;
        resource.transform.localPosition = new Vector3(0, 0, 400);
        CloudSLDialog cloudSLDialog = resource.GetComponent<CloudSLDialog>();
        if (cloudSLDialog != null)
        {
            cloudSLDialog.Show(m_lorratoParse);
        }
    }

    private void OnLangSelectDone()
    {
        if (SLWiz.GetSave() != null)
        {
            // Persisting the flag makes the next Initial skip the dialog and show the hint
            // directly.
            SLWiz.GetSave().m_hasDoneFirstTimeSelectLang = true;
            SLWiz.GetSave().SaveHasDoneFirstTimeSelectLang();
        }

        if (m_hint != null)
        {
            m_hint.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "title_hint");
            NGUITools.Broadcast("Refresh");
        }
    }

    private void OnBahaTalkWebSiteBtn()
    {
        // The view spans the full width and the top 90% of the screen; for example, at 1280x720 it
        // is 648 pixels tall.
        EtceteraAndroid.inlineWebViewShow(BAHA_TALK_URL, 0, 0, Screen.width, (int)(Screen.height * 0.9f));
        m_webViewBackObject.SetActive(true);
    }

    private void OnCloseWebviewBtn()
    {
        EtceteraAndroid.inlineWebViewClose();
        m_webViewBackObject.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // This runs on every Escape release, even when no web view is open.
            OnCloseWebviewBtn();
        }
    }
}
