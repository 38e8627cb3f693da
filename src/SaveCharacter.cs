/// <summary>
/// One character the player has: experience, unspent skill levels and the equipped items (an empty
/// ID is an empty slot).
/// </summary>
public class SaveCharacter
{
    public string m_unitID = string.Empty;

    public int m_experience = 0;

    public int m_unspentSkillLevel = 0;

    public string m_weaponID = string.Empty;

    public string m_weaponAdditionID = string.Empty;

    public string m_armorID = string.Empty;

    public string m_armorAdditionID = string.Empty;

    public string m_trinketID = string.Empty;

    public string m_trinketAdditionID = string.Empty;

    public string WeaponID()
    {
        return m_weaponID;
    }

    public string WeaponAdditionID()
    {
        return m_weaponAdditionID;
    }

    public string ArmorID()
    {
        return m_armorID;
    }

    public string ArmorAdditionID()
    {
        return m_armorAdditionID;
    }

    public string TrinketID()
    {
        return m_trinketID;
    }

    public string TrinketAdditionID()
    {
        return m_trinketAdditionID;
    }
}
