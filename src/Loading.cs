using UnityEngine;

/// <summary>
/// The loading screen GameWiz shows over a scene switch: "loading" until the new scene is ready, then
/// a continue button that hands control back to GameWiz.
/// </summary>
public class Loading : MonoBehaviour
{
    public GameObject m_loadingHint;
    public GameObject m_continueButton;

    private OnContinueButtonDelegate m_onContinueButtonDelegate = null;

    /// <summary>
    /// Puts the screen in front of the camera that draws it.
    /// </summary>
    public void AdjustWithCamera(Camera cam)
    {
        transform.position = cam.transform.position + new Vector3(0, 0, 10);
    }

    public void Show(Loading.OnContinueButtonDelegate onContinueButtonDelegate)
    {
        m_onContinueButtonDelegate = onContinueButtonDelegate;
        GetComponent<Animation>().Play("LoadingShow");
    }

    public void DisplayLoadReady()
    {
        m_loadingHint.SetActive(false);
        m_continueButton.SetActive(true);
    }

    public void Hide()
    {
        m_continueButton.SetActive(false);
        GetComponent<Animation>().Play("LoadingHide");
    }

    private void OnContinueButton()
    {
        m_onContinueButtonDelegate();
    }

    public delegate void OnContinueButtonDelegate();
}
