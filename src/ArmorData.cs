using UnityEngine;
using System.Collections.Generic;

public class ArmorData
{
    public string m_ID;

    public Armor.ArmorType m_armorType;

    public int m_def;

    public Equipment.EquipmentLevel m_eqLevel;

    public int m_value;
}

