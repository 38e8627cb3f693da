using UnityEngine;
using System.Collections.Generic;

public class SaveTrunk
{
    public string m_fbUserID;

    public bool[] m_sharedAchievement;

    public bool[] m_earnedAchievement;

    public bool[] m_tutorialFlags;

    public int m_chapterProgress;

    public int m_sectionProgress;

    public int[] m_subLineProgress;

    public int m_advanceChapterProgress;

    public int m_advanceSectionProgress;

    public int[] m_advanceSubLineProgress;

    public bool m_hasSwitchToInstanceMode;

    public ChapterCollection.LineType m_lastPlayedLineType;

    public int m_lastPlayedChapter;

    public int m_lastPlayedSection;

    public bool m_showPlayerHeadHealthbarInBattle;

    public bool m_hasDoneFirstTimeSelectLang;

    public bool HasCompleteNormalMainline()
    {
        throw new System.NotImplementedException();
    }

    public bool HasCompleteSublineChapterA()
    {
        throw new System.NotImplementedException();
    }

    public bool HasCompleteSublineChapterB()
    {
        throw new System.NotImplementedException();
    }

    public bool HasCompleteSublineChapterC()
    {
        throw new System.NotImplementedException();
    }

    public bool HasRewardNotClaimed()
    {
        throw new System.NotImplementedException();
    }

    public bool HasUnspentSkillLevel()
    {
        throw new System.NotImplementedException();
    }

    public bool CharacterExist(string unitID)
    {
        throw new System.NotImplementedException();
    }

    public void AddEquipmentToStorage(string equipmentID, string additionID)
    {
        throw new System.NotImplementedException();
    }

    public int Cash()
    {
        throw new System.NotImplementedException();
    }

    public int CombatItemLevel()
    {
        throw new System.NotImplementedException();
    }

    public int CombatItemCarryLevel()
    {
        throw new System.NotImplementedException();
    }

    public int CombatItemCarryCount()
    {
        throw new System.NotImplementedException();
    }

    public int HighestCharacterLevel()
    {
        throw new System.NotImplementedException();
    }

    public int MaxCharacterLevel()
    {
        throw new System.NotImplementedException();
    }

    public SaveRecord GetRecord(ChapterCollection.LineType lineType, int chapter, int section)
    {
        throw new System.NotImplementedException();
    }

    public bool IsMemberInFormation(string unitID)
    {
        throw new System.NotImplementedException();
    }

    public int MemberCountInFormation()
    {
        throw new System.NotImplementedException();
    }

    public bool IsNewestNormalProgress(ChapterCollection.LineType lineType, int chapter, int section)
    {
        throw new System.NotImplementedException();
    }

    public void RestoreDefault()
    {
        throw new System.NotImplementedException();
    }

    public void SaveAdvanceModeSwitcher()
    {
        throw new System.NotImplementedException();
    }

    public void SaveConfig()
    {
        throw new System.NotImplementedException();
    }

    public void SaveEarnedAchievement()
    {
        throw new System.NotImplementedException();
    }

    public void SaveSharedAchievement()
    {
        throw new System.NotImplementedException();
    }

    public void SaveFBUserID()
    {
        throw new System.NotImplementedException();
    }

    public void SaveTutorialProgress()
    {
        throw new System.NotImplementedException();
    }

    public void SetUsingLanguage(GameDef.Language lang)
    {
        throw new System.NotImplementedException();
    }

    public void SaveUsingLanguage()
    {
        throw new System.NotImplementedException();
    }

    public void SaveHasDoneFirstTimeSelectLang()
    {
        throw new System.NotImplementedException();
    }

    public bool IsStoryLevelsPurchased()
    {
        throw new System.NotImplementedException();
    }

    public void SetStoryLevelsPurchased()
    {
        throw new System.NotImplementedException();
    }

    public void UnPurchaseStoryLevels()
    {
        throw new System.NotImplementedException();
    }
}

