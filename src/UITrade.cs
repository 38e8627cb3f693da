using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The merchant. Its goods are built when the camp loads, at the highest equipment level that the
/// highest character may use; bought goods leave the list until the camp loads again.
/// </summary>
public class UITrade : UICampPanel
{
    private const int GOODS_COUNT = 8;
    private List<Equipment> m_goods = new List<Equipment>();

    public void Show(Camp.OnUICloseDelegate onUICloseDelegate)
    {
        OpenBody(ResourcePath.TradeBodyObject, onUICloseDelegate);
        m_bodyObject.GetComponent<UITradeBody>().Show(OnBodyClose, m_goods);
    }

    public void InitialGoodsList()
    {
        Equipment.EquipmentLevel eqLevel = (Equipment.EquipmentLevel)(SLWiz.GetSave().HighestCharacterLevel() / 5);
        m_goods.Clear();
        for (int i = 0; i < GOODS_COUNT; i++)
        {
            m_goods.Add(EquipmentBuilder.GetEquipment(eqLevel));
        }
    }
}
