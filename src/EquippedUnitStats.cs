using UnityEngine;

/// <summary>
/// A unit's totals at one level with its three items (any may be null). Base stats come from the
/// level row; weapon and trinket add attack, armour and trinket add defence, and the additions add
/// their bonuses. Rates shown with "%" in the item dialog (attack speed, mana recover) are percents.
/// Each Up flag is true when the additions change that stat, which draws it in the magic colour.
/// </summary>
public class EquippedUnitStats
{
    /// <summary>
    /// Every unit recovers 1% of its mana and 10 stamina a second before bonuses.
    /// </summary>
    public const float BASE_MANA_RECOVER_RATE = 0.01f;
    public const int BASE_STAM_RECOVER_AMOUNT = 10;

    public int MaxHP { get; private set; }
    public bool MaxHPUp { get; private set; }
    public int MaxMP { get; private set; }
    public bool MaxMPUp { get; private set; }
    public float ManaRecoverPercentRate { get; private set; }
    public bool ManaRecoverPercentRateUp { get; private set; }
    public int StamRecoverAmount { get; private set; }
    public bool StamRecoverAmountUp { get; private set; }
    public int Atk { get; private set; }
    public bool AtkUp { get; private set; }
    public float ASpd { get; private set; }
    public bool ASpdUp { get; private set; }
    public int Def { get; private set; }
    public bool DefUp { get; private set; }
    public float MoveSpeed { get; private set; }
    public bool MoveSpeedUp { get; private set; }
    public float LifeSteal { get; private set; }
    public bool LifeStealUp { get; private set; }
    public float ManaSteal { get; private set; }
    public bool ManaStealUp { get; private set; }

    public EquippedUnitStats(UnitData unitData, UnitLevelData unitLevelData, Armor armor, Weapon weapon, Trinket trinket)
    {
        WeaponAdditionData wa = (weapon != null) ? weapon.m_weaponAdditionData : null;
        ArmorAdditionData aa = (armor != null) ? armor.m_armorAdditionData : null;
        TrinketAdditionData ta = (trinket != null) ? trinket.m_trinketAdditionData : null;

        int hpUp = (wa != null ? wa.m_hpUp : 0) + (aa != null ? aa.m_hpUp : 0);
        int mpUp = (wa != null ? wa.m_manaUp : 0) + (aa != null ? aa.m_manaUp : 0);
        float mpRecoverUp = (aa != null ? aa.m_manaRecoverUpRate : 0) + (ta != null ? ta.m_manaRecoverUpRate : 0);
        float spRecoverUp = (aa != null ? aa.m_stamRecoverUpRate : 0) + (ta != null ? ta.m_stamRecoverUpRate : 0);
        int dpsUp = (wa != null ? wa.m_dpsUp : 0) + (ta != null ? ta.m_dpsUp : 0);
        float aSpdUp = (wa != null ? wa.m_aSpdUpRate : 0);
        int defUp = (aa != null ? aa.m_defUp : 0) + (ta != null ? ta.m_defUp : 0);
        float movUp = (aa != null ? aa.m_moveSpeedUpRate : 0);

        MaxHP = unitLevelData.m_maxHP + hpUp;
        MaxHPUp = hpUp != 0;
        MaxMP = unitLevelData.m_maxMP + mpUp;
        MaxMPUp = mpUp != 0;
        ManaRecoverPercentRate = BASE_MANA_RECOVER_RATE + mpRecoverUp / 100f;
        ManaRecoverPercentRateUp = mpRecoverUp != 0;
        StamRecoverAmount = BASE_STAM_RECOVER_AMOUNT + (int)spRecoverUp;
        StamRecoverAmountUp = spRecoverUp != 0;

        Atk = unitLevelData.m_atk + (weapon != null ? weapon.m_weaponData.m_atk : 0) + (trinket != null ? trinket.m_trinketData.m_atk : 0) + dpsUp;
        AtkUp = dpsUp != 0;
        // ASpd is the time between attacks: a weapon replaces the unit's own, and the bonus
        // percent shortens it.
        ASpd = (weapon != null ? weapon.m_weaponData.m_aSpd : unitLevelData.m_aSpd) * (1f - aSpdUp / 100f);
        ASpdUp = aSpdUp != 0;
        Def = unitLevelData.m_def + (armor != null ? armor.m_armorData.m_def : 0) + (trinket != null ? trinket.m_trinketData.m_def : 0) + defUp;
        DefUp = defUp != 0;
        MoveSpeed = unitLevelData.m_movSpd + movUp;
        MoveSpeedUp = movUp != 0;
        LifeSteal = (wa != null ? wa.m_lifeStealRate : 0) + (ta != null ? ta.m_lifeStealRate : 0);
        LifeStealUp = LifeSteal != 0;
        ManaSteal = (wa != null ? wa.m_manaStealRate : 0) + (ta != null ? ta.m_manaStealRate : 0);
        ManaStealUp = ManaSteal != 0;
    }
}
