using UnityEngine;
using System.Collections.Generic;

public class WeaponAdditionData
{
    public Equipment.EquipmentQuality m_quality;

    public int m_dpsUp;

    public int m_hpUp;

    public int m_manaUp;

    public float m_aSpdUpRate;

    public float m_lifeStealRate;

    public float m_manaStealRate;
}

