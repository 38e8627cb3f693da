/*
 * Each GetRandomSouvenir method first calls PickSouvenirAdditions, then makes two independent
 * uniform picks into its ref outputs: a base item of its kind from Hermes.GetEquipmentCollection,
 * and an addition ID from the cached list for that kind.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Souvenirs, the rewards of a donation: a random base item of the kind with a random Souvenir
/// quality addition. The souvenir additions are picked out of the data once and kept until
/// ClearCache.
/// </summary>
public static class DropLootHelper
{
    private static List<string> m_souvenirArmorAdditions = null;
    private static List<string> m_souvenirWeaponAdditions = null;
    private static List<string> m_souvenirTrinketAdditions = null;

    public static void GetRandomSouvenirArmor(ref string equipmentID, ref string additionID)
    {
        PickSouvenirAdditions();
        List<ArmorData> armors = Hermes.GetEquipmentCollection().m_armors;
        // Random.Range with ints excludes the max, so with 3 armours the index is 0, 1 or 2; with
        // an empty list it is 0 and the list lookup throws.
        equipmentID = armors[Random.Range(0, armors.Count)].m_ID;
        additionID = m_souvenirArmorAdditions[Random.Range(0, m_souvenirArmorAdditions.Count)];
    }

    public static void GetRandomSouvenirWeapon(ref string equipmentID, ref string additionID)
    {
        PickSouvenirAdditions();
        List<WeaponData> weapons = Hermes.GetEquipmentCollection().m_weapons;
        equipmentID = weapons[Random.Range(0, weapons.Count)].m_ID;
        additionID = m_souvenirWeaponAdditions[Random.Range(0, m_souvenirWeaponAdditions.Count)];
    }

    public static void GetRandomSouvenirTrinket(ref string equipmentID, ref string additionID)
    {
        PickSouvenirAdditions();
        List<TrinketData> trinkets = Hermes.GetEquipmentCollection().m_trinkets;
        equipmentID = trinkets[Random.Range(0, trinkets.Count)].m_ID;
        additionID = m_souvenirTrinketAdditions[Random.Range(0, m_souvenirTrinketAdditions.Count)];
    }

    /// <summary>
    /// CampSceneMage calls this on a scene switch, so the next pick reads Hermes' additions afresh.
    /// </summary>
    public static void ClearCache()
    {
        m_souvenirArmorAdditions = null;
        m_souvenirWeaponAdditions = null;
        m_souvenirTrinketAdditions = null;
    }

    private static void PickSouvenirAdditions()
    {
        // Only the armour list is tested, since all three lists are set together here and cleared
        // together in ClearCache.
        if (m_souvenirArmorAdditions == null)
        {
            AdditionCollection ac = Hermes.GetAdditionCollection();
            // FindAll keeps the additions whose quality is Souvenir, and ConvertAll maps them to
            // their m_ID strings in a new list.
            m_souvenirArmorAdditions = ac.m_armorAdditions.FindAll(a => a.m_quality == Equipment.EquipmentQuality.Souvenir).ConvertAll(a => a.m_ID);
            m_souvenirWeaponAdditions = ac.m_weaponAdditions.FindAll(a => a.m_quality == Equipment.EquipmentQuality.Souvenir).ConvertAll(a => a.m_ID);
            m_souvenirTrinketAdditions = ac.m_trinketAdditions.FindAll(a => a.m_quality == Equipment.EquipmentQuality.Souvenir).ConvertAll(a => a.m_ID);
        }
    }
}
