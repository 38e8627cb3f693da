using UnityEngine;
using System.Collections.Generic;

public class UIFormation : MonoBehaviour
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        throw new System.NotImplementedException();
    }
}

