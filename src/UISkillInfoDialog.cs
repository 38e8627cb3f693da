using UnityEngine;
using System.Collections.Generic;

public class UISkillInfoDialog : MonoBehaviour
{
    public void Show(string iconSpriteName, string title, string desc, string property, string closeButtonText, Camp.OnUICloseDelegate onCloseDelegate)
    {
        throw new System.NotImplementedException();
    }
}

