using UnityEngine;
using System.Collections.Generic;

public class PlotDialogue : MonoBehaviour
{
    public bool Play(string plotID, PlotDialogue.OnPlotDialogueFinishDelegate onFinish)
    {
        throw new System.NotImplementedException();
    }

    public delegate void OnPlotDialogueFinishDelegate();
}

