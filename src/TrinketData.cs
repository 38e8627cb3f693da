using UnityEngine;
using System.Collections.Generic;

public class TrinketData
{
    public string m_ID;

    public int m_atk;

    public int m_def;

    public Equipment.EquipmentLevel m_eqLevel;

    public int m_value;
}

