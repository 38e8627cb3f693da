using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The player's save, written whole as XML by SLWiz. Progress names the newest open section that is
/// not cleared yet: a new game stands at main chapter 0, section 1 (the tutorial level); clearing
/// section 5 of a chapter opens section 1 of the next, so main progress past chapter 7 means the
/// normal main line is complete. Sub-line progress is kept per sub chapter (0 to 3) the same way, and
/// a value above 5 means that sub chapter is complete. Sections count from 1, records from 0.
/// </summary>
public class SaveTrunk
{
    public const int MAIN_CHAPTER_COUNT = 8;
    public const int SUB_CHAPTER_COUNT = 4;
    public const int SECTION_COUNT = 5;
    public const int ACHIEVEMENT_COUNT = 45;
    public const int TUTORIAL_COUNT = 64;

    /// <summary>
    /// A new game starts with these characters, all of them in the formation.
    /// </summary>
    private static string[] START_PARTY = new string[] { "001", "002" };

    public string m_fbUserID = string.Empty;

    public bool[] m_sharedAchievement = new bool[ACHIEVEMENT_COUNT];

    public bool[] m_earnedAchievement = new bool[ACHIEVEMENT_COUNT];

    /// <summary>
    /// Set when the reward of an earned achievement has been collected.
    /// </summary>
    public bool[] m_claimedAchievementReward = new bool[ACHIEVEMENT_COUNT];

    public bool[] m_tutorialFlags = new bool[TUTORIAL_COUNT];

    public int m_chapterProgress = 0;

    public int m_sectionProgress = 1;

    public int[] m_subLineProgress = new int[] { 1, 1, 1, 1 };

    /// <summary>
    /// Instance (advance) mode replays the chapters from chapter 1 with progress of its own.
    /// </summary>
    public int m_advanceChapterProgress = 1;

    public int m_advanceSectionProgress = 1;

    public int[] m_advanceSubLineProgress = new int[] { 1, 1, 1, 1 };

    public bool m_hasSwitchToInstanceMode = false;

    public ChapterCollection.LineType m_lastPlayedLineType = ChapterCollection.LineType.Main;

    public int m_lastPlayedChapter = 0;

    public int m_lastPlayedSection = 1;

    /// <summary>
    /// Best clear records, SECTION_COUNT a chapter: index chapter * SECTION_COUNT + zero-based section.
    /// </summary>
    public SaveRecord[] m_mainLineRecords = NewRecords(MAIN_CHAPTER_COUNT);

    public SaveRecord[] m_subLineRecords = NewRecords(SUB_CHAPTER_COUNT);

    public List<SaveCharacter> m_characters = new List<SaveCharacter>();

    /// <summary>
    /// Unit IDs of the characters in the formation.
    /// </summary>
    public List<string> m_formation = new List<string>();

    public List<SaveEquipment> m_storage = new List<SaveEquipment>();

    public int m_cash = 0;

    /// <summary>
    /// Food (combat item) levels start at 1; the carry count is the food the player has.
    /// </summary>
    public int m_combatItemLevel = 1;

    public int m_combatItemCarryLevel = 1;

    public int m_combatItemCarryCount = 0;

    public bool m_showPlayerHeadHealthbarInBattle = true;

    public bool m_hasDoneFirstTimeSelectLang = false;

    public GameDef.Language m_usingLanguage = GameDef.Language.en;

    public bool m_storyLevelsPurchased = false;

    private static SaveRecord[] NewRecords(int chapterCount)
    {
        SaveRecord[] records = new SaveRecord[chapterCount * SECTION_COUNT];
        for (int i = 0; i < records.Length; i++)
        {
            records[i] = new SaveRecord();
        }
        return records;
    }

    public bool HasCompleteNormalMainline()
    {
        return m_chapterProgress >= MAIN_CHAPTER_COUNT;
    }

    public bool HasCompleteSublineChapterA()
    {
        return m_subLineProgress[0] > SECTION_COUNT;
    }

    public bool HasCompleteSublineChapterB()
    {
        return m_subLineProgress[1] > SECTION_COUNT;
    }

    public bool HasCompleteSublineChapterC()
    {
        return m_subLineProgress[2] > SECTION_COUNT;
    }

    /// <summary>
    /// True while an earned achievement that carries a reward has not had it collected.
    /// </summary>
    public bool HasRewardNotClaimed()
    {
        for (int i = 0; i < ACHIEVEMENT_COUNT; i++)
        {
            if (m_earnedAchievement[i] && !m_claimedAchievementReward[i] && AchievementHelper.GetReward(i) > 0)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasUnspentSkillLevel()
    {
        foreach (SaveCharacter character in m_characters)
        {
            if (character.m_unspentSkillLevel > 0)
            {
                return true;
            }
        }
        return false;
    }

    public bool CharacterExist(string unitID)
    {
        foreach (SaveCharacter character in m_characters)
        {
            if (character.m_unitID == unitID)
            {
                return true;
            }
        }
        return false;
    }

    public void AddEquipmentToStorage(string equipmentID, string additionID)
    {
        SaveEquipment equipment = new SaveEquipment();
        equipment.m_equipmentID = equipmentID;
        equipment.m_additionID = additionID;
        m_storage.Add(equipment);
        SLWiz.Save();
    }

    public int Cash()
    {
        return m_cash;
    }

    public int CombatItemLevel()
    {
        return m_combatItemLevel;
    }

    public int CombatItemCarryLevel()
    {
        return m_combatItemCarryLevel;
    }

    public int CombatItemCarryCount()
    {
        return m_combatItemCarryCount;
    }

    /// <summary>
    /// The highest one-based level among all the characters.
    /// </summary>
    public int HighestCharacterLevel()
    {
        int highest = 0;
        foreach (SaveCharacter character in m_characters)
        {
            highest = System.Math.Max(highest, GameDef.CurrentLevelByExp(character.m_experience) + 1);
        }
        return highest;
    }

    /// <summary>
    /// The highest one-based level among the characters in the formation.
    /// </summary>
    public int MaxCharacterLevel()
    {
        int highest = 0;
        foreach (SaveCharacter character in m_characters)
        {
            if (IsMemberInFormation(character.m_unitID))
            {
                highest = System.Math.Max(highest, GameDef.CurrentLevelByExp(character.m_experience) + 1);
            }
        }
        return highest;
    }

    public SaveRecord GetRecord(ChapterCollection.LineType lineType, int chapter, int section)
    {
        SaveRecord[] records = (lineType == ChapterCollection.LineType.Main) ? m_mainLineRecords : m_subLineRecords;
        return records[chapter * SECTION_COUNT + section];
    }

    public bool IsMemberInFormation(string unitID)
    {
        return m_formation.Contains(unitID);
    }

    public int MemberCountInFormation()
    {
        return m_formation.Count;
    }

    public bool IsNewestNormalProgress(ChapterCollection.LineType lineType, int chapter, int section)
    {
        if (lineType == ChapterCollection.LineType.Main)
        {
            return chapter == m_chapterProgress && section == m_sectionProgress;
        }
        return m_subLineProgress[chapter] == section;
    }

    /// <summary>
    /// Turns this save, in place (callers keep it), into a new game and writes it.
    /// </summary>
    public void RestoreDefault()
    {
        SaveTrunk newSave = new SaveTrunk();
        foreach (FieldInfo field in typeof(SaveTrunk).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            field.SetValue(this, field.GetValue(newSave));
        }

        foreach (string unitID in START_PARTY)
        {
            SaveCharacter character = new SaveCharacter();
            character.m_unitID = unitID;
            m_characters.Add(character);
            m_formation.Add(unitID);
        }

        SLWiz.Save();
    }

    public void SaveAdvanceModeSwitcher()
    {
        SLWiz.Save();
    }

    public void SaveConfig()
    {
        SLWiz.Save();
    }

    public void SaveEarnedAchievement()
    {
        SLWiz.Save();
    }

    public void SaveSharedAchievement()
    {
        SLWiz.Save();
    }

    public void SaveFBUserID()
    {
        SLWiz.Save();
    }

    public void SaveTutorialProgress()
    {
        SLWiz.Save();
    }

    public void SetUsingLanguage(GameDef.Language lang)
    {
        m_usingLanguage = lang;
    }

    public void SaveUsingLanguage()
    {
        SLWiz.Save();
    }

    public void SaveHasDoneFirstTimeSelectLang()
    {
        SLWiz.Save();
    }

    public bool IsStoryLevelsPurchased()
    {
        return m_storyLevelsPurchased;
    }

    public void SetStoryLevelsPurchased()
    {
        m_storyLevelsPurchased = true;
        SLWiz.Save();
    }

    public void UnPurchaseStoryLevels()
    {
        m_storyLevelsPurchased = false;
        SLWiz.Save();
    }
}
