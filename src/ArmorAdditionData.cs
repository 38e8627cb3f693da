using UnityEngine;
using System.Collections.Generic;

public class ArmorAdditionData
{
    public string m_ID;

    public Equipment.EquipmentQuality m_quality;

    public int m_defUp;

    public int m_hpUp;

    public int m_manaUp;

    public float m_manaRecoverUpRate;

    public float m_stamRecoverUpRate;

    public float m_moveSpeedUpRate;
}

