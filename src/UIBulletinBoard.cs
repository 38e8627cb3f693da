using UnityEngine;
using System.Collections.Generic;

public class UIBulletinBoard : MonoBehaviour
{
    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void ShowArchive()
    {
        throw new System.NotImplementedException();
    }

    public void HideArchive()
    {
        throw new System.NotImplementedException();
    }
}

