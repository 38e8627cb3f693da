using UnityEngine;
using System.Collections.Generic;

public class WeaponData
{
    public int m_atk;

    public float m_aSpd;

    public Equipment.EquipmentLevel m_eqLevel;
}

