using UnityEngine;
using System.Collections.Generic;

public class UISwipeDetector : MonoBehaviour
{
    public void SetOnSwipeRightDelegate(UISwipeDetector.OnSwipeDelegate onSwipeRightDelegate)
    {
        throw new System.NotImplementedException();
    }

    public delegate void OnSwipeDelegate();
}

