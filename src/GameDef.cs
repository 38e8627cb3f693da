public static class GameDef
{
    /// <summary>
    /// The language kept in the save: en until the player picks one.
    /// </summary>
    public static GameDef.Language UsingLanguage { get { return SLWiz.GetSave().m_usingLanguage; } }

    /// <summary>
    /// Food (combat item) tables, indexed by level - 1: the carry cap for each carry level, and the
    /// fee from each level to the next (so one entry fewer than the levels).
    /// </summary>
    public static int[] CombatItemCarryCount = new int[] { 3, 4, 5, 6, 7 };

    public static int CombatItemCarryLvMax = 5;

    public static int CombatItemRestoreLvMax = 5;

    public static int[] CombatItemUpgradeCarryFee = new int[] { 100, 300, 600, 1000 };

    public static int[] CombatItemUpgradeRestoreFee = new int[] { 100, 300, 600, 1000 };

    /// <summary>
    /// One food costs 10 plus 5 a level of the highest character.
    /// </summary>
    public static int CombatItemSellPrice(int highestCharacterLevel)
    {
        return 10 + 5 * highestCharacterLevel;
    }

    /// <summary>
    /// Zero-based level (0 to 29) for a total experience: the highest level whose requirement is met.
    /// </summary>
    public static int CurrentLevelByExp(int exp)
    {
        int level = 29;
        while (level > 0 && exp < RequireTotalExpForLevel(level))
        {
            level--;
        }
        return level;
    }

    /// <summary>
    /// Total experience to reach a zero-based level: 50 x level x (level + 1), so 0, 100, 300, 600...
    /// </summary>
    public static int RequireTotalExpForLevel(int level)
    {
        return 50 * level * (level + 1);
    }

    public enum Language
    {
        cht, chs, en, jpn, TW = cht
    }
}
