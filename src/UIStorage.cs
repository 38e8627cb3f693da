using UnityEngine;
using System.Collections.Generic;

public class UIStorage : MonoBehaviour
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        throw new System.NotImplementedException();
    }
}

