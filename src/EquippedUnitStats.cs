using UnityEngine;
using System.Collections.Generic;

public class EquippedUnitStats
{
    public EquippedUnitStats(UnitData unitData, UnitLevelData unitLevelData, Armor armor, Weapon weapon, Trinket trinket)
    {
        throw new System.NotImplementedException();
    }

    public int MaxHP { get { throw new System.NotImplementedException(); } }

    public bool MaxHPUp { get { throw new System.NotImplementedException(); } }

    public int MaxMP { get { throw new System.NotImplementedException(); } }

    public bool MaxMPUp { get { throw new System.NotImplementedException(); } }

    public float ManaRecoverPercentRate { get { throw new System.NotImplementedException(); } }

    public bool ManaRecoverPercentRateUp { get { throw new System.NotImplementedException(); } }

    public int StamRecoverAmount { get { throw new System.NotImplementedException(); } }

    public bool StamRecoverAmountUp { get { throw new System.NotImplementedException(); } }

    public int Atk { get { throw new System.NotImplementedException(); } }

    public bool AtkUp { get { throw new System.NotImplementedException(); } }

    public float ASpd { get { throw new System.NotImplementedException(); } }

    public bool ASpdUp { get { throw new System.NotImplementedException(); } }

    public int Def { get { throw new System.NotImplementedException(); } }

    public bool DefUp { get { throw new System.NotImplementedException(); } }

    public float MoveSpeed { get { throw new System.NotImplementedException(); } }

    public bool MoveSpeedUp { get { throw new System.NotImplementedException(); } }

    public float LifeSteal { get { throw new System.NotImplementedException(); } }

    public bool LifeStealUp { get { throw new System.NotImplementedException(); } }

    public float ManaSteal { get { throw new System.NotImplementedException(); } }

    public bool ManaStealUp { get { throw new System.NotImplementedException(); } }
}

