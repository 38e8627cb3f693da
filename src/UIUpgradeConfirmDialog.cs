using UnityEngine;
using System.Collections.Generic;

public class UIUpgradeConfirmDialog : MonoBehaviour
{
    public void Show(string iconSpriteName, string currentPropertyHead, string upgradedPropertyHead, string currentProperty, string upgradedProperty, bool showPrice, int price, string leftButtonText, string rightButtonText, UIUpgradeConfirmDialog.ButtonSelectDelegate buttonSelectDelegate)
    {
        throw new System.NotImplementedException();
    }

    public enum ButtonType
    {
        ButtonTypeRight
    }

    public delegate void ButtonSelectDelegate(UIUpgradeConfirmDialog.ButtonType buttonType);
}

