using UnityEngine;
using System.Collections.Generic;

public class Coin : MonoBehaviour
{
    public void ShiftOffset(float offset)
    {
        throw new System.NotImplementedException();
    }

    public void OnTrigger()
    {
        throw new System.NotImplementedException();
    }
}

