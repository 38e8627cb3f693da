using UnityEngine;
using System.Collections.Generic;

public class Weapon : Equipment
{
    public WeaponData m_weaponData;

    public WeaponAdditionData m_weaponAdditionData;

    public Weapon(WeaponData weaponData, WeaponAdditionData weaponAdditionData)
    {
        throw new System.NotImplementedException();
    }

    public override int BuyValue()
    {
        throw new System.NotImplementedException();
    }

    public override int SellValue()
    {
        throw new System.NotImplementedException();
    }

    public override string EqID()
    {
        throw new System.NotImplementedException();
    }

    public override string AdditionID()
    {
        throw new System.NotImplementedException();
    }

    public override Equipment.EquipmentQuality Quality()
    {
        throw new System.NotImplementedException();
    }

    public override string TypeString(GameDef.Language lang)
    {
        throw new System.NotImplementedException();
    }

    public override string LocalizedName(GameDef.Language lang)
    {
        throw new System.NotImplementedException();
    }

    public override string LocalizedDesc(GameDef.Language lang)
    {
        throw new System.NotImplementedException();
    }

    public override string SpriteName()
    {
        throw new System.NotImplementedException();
    }

    public enum WeaponType
    {
        Bracer
    }
}

