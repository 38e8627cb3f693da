using UnityEngine;
using System.Collections.Generic;

public class SaveCharacter
{
    public string m_unitID;

    public int m_experience;

    public string WeaponID()
    {
        throw new System.NotImplementedException();
    }

    public string WeaponAdditionID()
    {
        throw new System.NotImplementedException();
    }

    public string ArmorID()
    {
        throw new System.NotImplementedException();
    }

    public string ArmorAdditionID()
    {
        throw new System.NotImplementedException();
    }

    public string TrinketID()
    {
        throw new System.NotImplementedException();
    }

    public string TrinketAdditionID()
    {
        throw new System.NotImplementedException();
    }
}

