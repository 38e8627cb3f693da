using UnityEngine;
using System.Collections.Generic;

public static class DropLootHelper
{
    public static void GetRandomSouvenirArmor(ref string equipmentID, ref string additionID)
    {
        throw new System.NotImplementedException();
    }

    public static void GetRandomSouvenirWeapon(ref string equipmentID, ref string additionID)
    {
        throw new System.NotImplementedException();
    }

    public static void GetRandomSouvenirTrinket(ref string equipmentID, ref string additionID)
    {
        throw new System.NotImplementedException();
    }

    public static void ClearCache()
    {
        throw new System.NotImplementedException();
    }
}

