/// <summary>
/// The achievement checks. An achievement is earned once: its flag is saved and its notice queued
/// (Notify.ShowAchievement, which also publishes it on Facebook).
/// </summary>
public static class AchievementChecker
{
    private static int[] CHARACTER_LEVEL_GOALS = new int[] { 10, 20, 30 };
    private static int CASH_GOAL = 10000;
    private static int[] SCORE_SUM_GOALS = new int[] { 20000, 60000 };

    /// <summary>
    /// 000 to 006: main chapters 1 to 7 cleared; 007 to 009: sub chapters A to C (0 to 2) cleared;
    /// 010: all of these. Normal mode progress.
    /// </summary>
    public static void CheckAchievement_000To010()
    {
        SaveTrunk st = SLWiz.GetSave();
        CheckStory(st, 0, st.m_chapterProgress, st.m_subLineProgress);
    }

    /// <summary>
    /// 011 to 021: the same as 000 to 010 in advance mode.
    /// </summary>
    public static void CheckAchievement_011To021()
    {
        SaveTrunk st = SLWiz.GetSave();
        CheckStory(st, 11, st.m_advanceChapterProgress, st.m_advanceSubLineProgress);
    }

    /// <summary>
    /// 032 to 034: a character reaches level 10, 20, 30.
    /// </summary>
    public static void CheckAchievement_032To034()
    {
        SaveTrunk st = SLWiz.GetSave();
        for (int i = 0; i < CHARACTER_LEVEL_GOALS.Length; i++)
        {
            Check(st, 32 + i, st.HighestCharacterLevel() >= CHARACTER_LEVEL_GOALS[i]);
        }
    }

    /// <summary>
    /// 035: the player has 10000 cash.
    /// </summary>
    public static void CheckAchievement_035()
    {
        SaveTrunk st = SLWiz.GetSave();
        Check(st, 35, st.Cash() >= CASH_GOAL);
    }

    /// <summary>
    /// 036: the food (combat item) is upgraded to the top restore and carry levels.
    /// </summary>
    public static void CheckAchievement_036()
    {
        SaveTrunk st = SLWiz.GetSave();
        Check(st, 36, st.CombatItemLevel() >= GameDef.CombatItemRestoreLvMax && st.CombatItemCarryLevel() >= GameDef.CombatItemCarryLvMax);
    }

    /// <summary>
    /// 037 and 038: the score sum of the advance records reaches 20000, 60000.
    /// </summary>
    public static void CheckAchievement_037To038()
    {
        SaveTrunk st = SLWiz.GetSave();
        int scoreSum = RecordHelper.CalculateScoreSum(st, Hermes.GetChapterCollection());
        for (int i = 0; i < SCORE_SUM_GOALS.Length; i++)
        {
            Check(st, 37 + i, scoreSum >= SCORE_SUM_GOALS[i]);
        }
    }

    /// <summary>
    /// Publishes on Facebook every earned achievement that is not shared yet.
    /// </summary>
    public static void CheckAllUnsharedAchievements()
    {
        SaveTrunk st = SLWiz.GetSave();
        for (int i = 0; i < st.m_earnedAchievement.Length; i++)
        {
            if (st.m_earnedAchievement[i] && !st.m_sharedAchievement[i])
            {
                LorratoFBApp.MonkeyPublishAchievement(GameDef.UsingLanguage, i);
            }
        }
    }

    /// <summary>
    /// Progress names the newest open section, so a chapter is cleared once the progress is past it.
    /// </summary>
    private static void CheckStory(SaveTrunk st, int firstID, int chapterProgress, int[] subLineProgress)
    {
        bool all = true;
        for (int chapter = 1; chapter < SaveTrunk.MAIN_CHAPTER_COUNT; chapter++)
        {
            all &= Check(st, firstID + chapter - 1, chapterProgress > chapter);
        }
        for (int sub = 0; sub < 3; sub++)
        {
            all &= Check(st, firstID + 7 + sub, subLineProgress[sub] > SaveTrunk.SECTION_COUNT);
        }
        Check(st, firstID + 10, all);
    }

    /// <summary>
    /// Earns the achievement where the condition holds; true where it is earned.
    /// </summary>
    private static bool Check(SaveTrunk st, int id, bool condition)
    {
        if (condition && !st.m_earnedAchievement[id])
        {
            st.m_earnedAchievement[id] = true;
            st.SaveEarnedAchievement();
            Notify.ShowAchievement(id);
        }
        return st.m_earnedAchievement[id];
    }
}
