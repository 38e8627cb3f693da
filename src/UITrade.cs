using UnityEngine;
using System.Collections.Generic;

public class UITrade : MonoBehaviour
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void InitialGoodsList()
    {
        throw new System.NotImplementedException();
    }
}

