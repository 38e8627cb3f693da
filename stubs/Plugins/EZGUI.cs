using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

public class EZScreenPlacement : MonoBehaviour
{
    public void PositionOnScreen()
    {
        throw new System.NotImplementedException();
    }
}

