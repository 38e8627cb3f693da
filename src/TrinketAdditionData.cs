using UnityEngine;
using System.Collections.Generic;

public class TrinketAdditionData
{
    public string m_ID;

    public Equipment.EquipmentQuality m_quality;

    public int m_dpsUp;

    public int m_defUp;

    public float m_manaRecoverUpRate;

    public float m_stamRecoverUpRate;

    public float m_lifeStealRate;

    public float m_manaStealRate;
}

