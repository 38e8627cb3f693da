using UnityEngine;
using System.Collections.Generic;

public class UIBulletinBoardAchievement : MonoBehaviour
{
    public void Setup(SaveTrunk st, UIBulletinBoardAchievement.OnRefreshCashDisplayDelegate onRefreshCashDisplay)
    {
        throw new System.NotImplementedException();
    }

    public void Show()
    {
        throw new System.NotImplementedException();
    }

    public void Hide()
    {
        throw new System.NotImplementedException();
    }

    public delegate void OnRefreshCashDisplayDelegate();
}

