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
        int level = SLWiz.GetSave().HighestCharacterLevel();
        int eqLevel = 0;
        for (int i = 0; i < Equipment.EquipmentLevelTypeCount; i++)
        {
            if (Equipment.EQUIPMENT_LEVEL_LIMIT[i] <= level)
            {
                eqLevel = i;
            }
        }

        m_goods.Clear();
        for (int i = 0; i < GOODS_COUNT; i++)
        {
            Equipment eq = EquipmentBuilder.GetEquipment((Equipment.EquipmentLevel)eqLevel);
            if (eq != null)
            {
                m_goods.Add(eq);
            }
        }
    }
}
