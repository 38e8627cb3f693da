using UnityEngine;
using System.Collections.Generic;

public class CrashMaker : MonoBehaviour
{
    public void Show()
    {
        throw new System.NotImplementedException();
    }
}

