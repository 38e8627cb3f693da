using UnityEngine;
using System.Collections.Generic;

public class Loading : MonoBehaviour
{
    public void AdjustWithCamera(Camera cam)
    {
        throw new System.NotImplementedException();
    }

    public void Show(Loading.OnContinueButtonDelegate onContinueButtonDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void DisplayLoadReady()
    {
        throw new System.NotImplementedException();
    }

    public void Hide()
    {
        throw new System.NotImplementedException();
    }

    public delegate void OnContinueButtonDelegate();
}

