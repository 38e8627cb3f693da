using UnityEngine;
using System.Collections.Generic;

public class LootEq : MonoBehaviour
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

