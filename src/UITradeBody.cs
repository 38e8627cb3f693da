using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Trade: the buy tab lists the merchant's goods, the sell tab the storage, and the food tab the
/// food shop. Every purchase is paid from cash, and too little cash is refused with a notice.
/// </summary>
public class UITradeBody : MonoBehaviour
{
    public UIInventory m_inventory;
    public UIFoodTrade m_foodTrade;

    private Camp.OnUICloseDelegate m_onUICloseDelegate;
    private List<Equipment> m_goods;
    private SaveTrunk m_st;
    private UICashDisplay m_cashDisplay;

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate, List<Equipment> goods)
    {
        m_onUICloseDelegate = onUICloseDelegate;
        m_goods = goods;
        LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
        m_st = SLWiz.GetSave();
        m_cashDisplay = (UICashDisplay)FindObjectOfType(typeof(UICashDisplay));
        OnBuyTab();
    }

    private void OnBuyTab()
    {
        m_foodTrade.Hide();
        m_inventory.Show();
        m_inventory.SetDisplayTradeEquipments(m_goods, ShowItemDialog);
    }

    private void OnSellTab()
    {
        m_foodTrade.Hide();
        m_inventory.Show();
        m_inventory.SetDisplayTradeEquipments(UIStorageBody.StorageEquipments(m_st), ShowItemDialog);
    }

    private void OnFoodTab()
    {
        m_inventory.Hide();
        m_foodTrade.Setup(m_st);
        m_foodTrade.Show(UpgradeRestoreLevel, UpgradeCarryLevel, BuyFood);
    }

    private void ShowItemDialog(Equipment eq)
    {
        GameObject dialogObject = Instantiate(Resources.Load(ResourcePath.ItemDialogObject)) as GameObject;
        dialogObject.transform.parent = transform;
        dialogObject.transform.localPosition = new Vector3(0, 0, -5);
        UIItemDialog dialog = dialogObject.GetComponent<UIItemDialog>();

        // Storage items (with a save index) are sold at their sell value, goods bought at their buy value.
        if (eq.m_indexInSave >= 0)
        {
            dialog.ShowEquipment(eq, Sell, Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "trader_sell"), true, false);
        }
        else
        {
            dialog.ShowEquipment(eq, Buy, Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "trader_buy"), true, true);
        }
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_openWindowSE);
    }

    private bool Buy(Equipment eq)
    {
        if (!Pay(eq.BuyValue()))
        {
            return false;
        }
        m_goods.Remove(eq);
        m_st.AddEquipmentToStorage(eq.EqID(), eq.AdditionID());
        OnBuyTab();
        return true;
    }

    private bool Sell(Equipment eq)
    {
        m_st.m_storage.RemoveAt(eq.m_indexInSave);
        m_st.m_cash += eq.SellValue();
        SLWiz.Save();
        m_cashDisplay.SetDisplayValue(m_st.Cash());
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_upgradeSuccessSE);
        OnSellTab();
        return true;
    }

    /// <summary>
    /// Takes the price from cash (the caller saves), or shows the notice and takes nothing.
    /// </summary>
    private bool Pay(int price)
    {
        if (m_st.Cash() < price)
        {
            Notify.Show("Notify_Not_Enough_Cash", false);
            return false;
        }
        m_st.m_cash -= price;
        m_cashDisplay.SetDisplayValue(m_st.Cash());
        return true;
    }

    // The food shop hides each button at its limit.
    private void UpgradeRestoreLevel()
    {
        if (Pay(GameDef.CombatItemUpgradeRestoreFee[m_st.m_combatItemLevel - 1]))
        {
            m_st.m_combatItemLevel++;
            FoodBought();
        }
    }

    private void UpgradeCarryLevel()
    {
        if (Pay(GameDef.CombatItemUpgradeCarryFee[m_st.m_combatItemCarryLevel - 1]))
        {
            m_st.m_combatItemCarryLevel++;
            FoodBought();
        }
    }

    private void BuyFood()
    {
        if (Pay(GameDef.CombatItemSellPrice(m_st.HighestCharacterLevel())))
        {
            m_st.m_combatItemCarryCount++;
            FoodBought();
        }
    }

    private void FoodBought()
    {
        SLWiz.Save();
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_upgradeSuccessSE);
        OnFoodTab();
    }

    private void OnCloseButton()
    {
        m_onUICloseDelegate();
    }
}
