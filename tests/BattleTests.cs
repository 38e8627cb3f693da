/*
 * Drives the game through scripted runs of Play.Run or Play.RunInProcess and checks the text they
 * print: the camp map, entering a level, losing or winning it, gear in battle, and what a run
 * writes to the save. Each scenario builds a data dir from save XML fragments and sends wait,
 * send, tap and show commands. It then splits the output at each echoed show to inspect the tree
 * printed at that point. Saves are read back into SaveTrunk through XmlSerializer. Two facts check
 * RecordHelper and the game's data files directly, without a run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Xunit;

/// <summary>
/// The map and battle jobs (issue 5): the map in the camp, a level in the Play scene and what a clear
/// leaves in the save and the camp.
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Shared opening of the camp scenarios: wait out the title, press continue, then wait for the
    /// camp to load.
    /// </summary>
    private const string Enter = "wait 10\nsend TitleObject OnContinueButton\nwait 8\n";
    /// <summary>
    /// Talks to NPC0 and taps its line trigger, which opens the map (MapBody) in these scenarios.
    /// </summary>
    private const string OpenMap = "tap NPC0\nwait 3\ntap NPCLineTrigger\nwait 3\n";
    /// <summary>
    /// Three members, 001, 002 and 004, each with 300 experience and all in the formation; the won
    /// level test expects the first to end at 390.
    /// </summary>
    private const string Party = "<m_characters><SaveCharacter><m_unitID>001</m_unitID><m_experience>300</m_experience></SaveCharacter>"
        + "<SaveCharacter><m_unitID>002</m_unitID><m_experience>300</m_experience></SaveCharacter>"
        + "<SaveCharacter><m_unitID>004</m_unitID><m_experience>300</m_experience></SaveCharacter></m_characters>"
        + "<m_formation><string>001</string><string>002</string><string>004</string></m_formation>";

    /// <summary>
    /// A data dir with a save made of these elements (the language already chosen).
    /// </summary>
    private static string Save(string elements)
    {
        return Play.DataDirWithSave(elements);
    }

    /// <summary>
    /// All 40 main line records, those given (index chapter * 5 + section - 1) with a time.
    /// </summary>
    private static string MainRecords(Dictionary<int, int> times)
    {
        // Index i gets times[i], or 0 when absent; for example { 5: 50 } marks main 1-1 (1 * 5 + 1
        // - 1 = 5) with time 50 and leaves the other 39 records at 0.
        return "<m_mainLineRecords>" + string.Concat(Enumerable.Range(0, 40).Select(i => "<SaveRecord><m_recordTime>"
            + (times.ContainsKey(i) ? times[i] : 0) + "</m_recordTime></SaveRecord>")) + "</m_mainLineRecords>";
    }

    private static SaveTrunk Saved(string dir)
    {
        // Reads the save file the run left in dir back into a SaveTrunk, so asserts check fields
        // rather than XML text.
        return (SaveTrunk)new XmlSerializer(typeof(SaveTrunk)).Deserialize(new StringReader(File.ReadAllText(Play.SaveFile(dir))));
    }

    private static string Between(string output, string from, string to)
    {
        int start = output.IndexOf(from);
        // Cuts from the first from up to, but not including, the next to after it; both must be
        // present or Substring throws. Example: Between("a M1 flag mapBG", "M1", "mapBG") gives
        // "M1 flag ".
        return output.Substring(start, output.IndexOf(to, start + from.Length) - start);
    }

    /// <summary>
    /// The HP of 001 in a show.
    /// </summary>
    private static int HP(string show)
    {
        // Reads the number before the slash on the first HP bar under a line "  001", so
        // text="60/60" gives 60; with no such bar the group is empty and int.Parse throws.
        return int.Parse(Regex.Match(show, "  001\n    HPBarObject\\(Clone\\) text=\"(\\d+)/").Groups[1].Value);
    }

    [Fact]
    public void MapPagesThroughChaptersKeepsAFailedSectionAndStartsAPassingOne()
    {
        string output = Play.Run(Enter + OpenMap + "show\nsend MapBody OnRightArrow\nwait 0.5\nshow\nsend MapBody OnLeftArrow\nwait 0.5\n"
            + "send P0/N2 OnNodeBtn\nwait 1\nsend M2/1 OnNodeBtn\nwait 0.5\nshow\nsend M2 OnBackButton\nwait 1\nsend P0/N1 OnNodeBtn\nwait 1\n"
            + "send MapBody SwitchShowRankScore\nshow\nsend M1/3 OnNodeBtn\nwait 1.5\nshow\nwait 8\nsend LoadingObject OnContinueButton\nwait 4\nquit\n",
            Save("<m_chapterProgress>2</m_chapterProgress><m_sectionProgress>1</m_sectionProgress><m_lastPlayedChapter>1</m_lastPlayedChapter>"
                + "<m_lastPlayedSection>5</m_lastPlayedSection>" + Party));
        // shows[n] holds the tree printed by the n-th show plus every line logged by the commands
        // after it, up to the next show; shows[0] is everything before the first show.
        string[] shows = output.Split("> show");
        // After section 5 the map opens on the overview of page 0: main chapters up to the progress,
        // sub chapter 0 (unlocked below chapter 2) but not 1; only the right arrow.
        Assert.Contains("P0\n", shows[1]);
        Assert.Contains("N2", shows[1]);
        Assert.DoesNotContain("N3", shows[1]);
        Assert.Contains("NS0", shows[1]);
        Assert.DoesNotContain("NS1", shows[1]);
        Assert.Contains("rightArrow", shows[1]);
        Assert.DoesNotContain("leftArrow", shows[1]);
        // After the right arrow the map is on page 1, which does offer the left arrow.
        Assert.Contains("P1\n", shows[2]);
        Assert.Contains("leftArrow", shows[2]);
        // The newest section 2-1 needs 007 in the formation: the notice shows and the map stays.
        Assert.Contains("notifyText text=\"Put member 007 in the formation first.\"", shows[3]);
        Assert.Contains("textBody text=\"6\"", shows[3]);
        // Chapter 1 is cleared: five flagged nodes; the switch puts scores where the stars were.
        string chapter1 = Between(shows[4], "M1", "mapBG");
        // Split("flag").Length - 1 counts occurrences: text holding five flags splits into six
        // pieces.
        Assert.Equal(5, chapter1.Split("flag").Length - 1);
        Assert.Equal(5, chapter1.Split("score").Length - 1);
        Assert.DoesNotContain("Rank", chapter1);
        // Replaying 1-3 skips the requirements: the map closes and the level starts.
        Assert.DoesNotContain("MapBody", shows[5]);
        Assert.Contains("LoadingObject(Clone)", shows[5]);
        // The fight line names 1-3 with all three party members, so the replay starts with the
        // formation that was refused for 2-1.
        Assert.Contains("[scene] Play", output);
        Assert.Contains("Fight: Main 1-3, 3 members against 3 enemies", output);
    }

    [Fact]
    public void FreshContinueStartsTheTutorialLevel()
    {
        string output = Play.Run("wait 8\nsend LangSelectDialog OnEnBtn\nwait 2\nsend TitleObject OnContinueButton\nwait 8\n"
            + "send LoadingObject OnContinueButton\nwait 4\nshow\nquit\n");
        // Everything from the only show on, taken before the tutorial panels are tapped.
        string shown = output.Substring(output.IndexOf("> show"));
        Assert.Contains("[scene] Play", output);
        Assert.Contains("Tutorial0(Clone)", shown);
        Assert.Contains("A sprite=zs_s00_1", shown);
        Assert.Contains("  001\n    HPBarObject(Clone) text=\"60/60\"\n  002\n    HPBarObject(Clone) text=\"60/60\"", shown);
        // Exactly two E01 bars at 30/30: the split then gives three pieces.
        Assert.Equal(2, shown.Split("  E01\n    HPBarObject(Clone) text=\"30/30\"").Length - 1);
        Assert.Contains("  E02\n    HPBarObject(Clone) text=\"60/60\"", shown);
        // No fight line is printed before Tutorial0 and Tutorial1 are tapped; the lost tutorial
        // test finds Fight: Main 0-1 only after those taps.
        Assert.DoesNotContain("Fight:", output);
    }

    /// <summary>
    /// Main 3-1 shows its purchase lock while the story levels are unpaid, and a press on it starts
    /// nothing; once the store holds the purchase, the same press starts the level.
    /// </summary>
    [Fact]
    public void LockedStoryLevelStartsOnlyOncePurchased()
    {
        // Chapter 3 reached and 3-1 last played, with nothing yet in the store.
        string dir = Save("<m_chapterProgress>3</m_chapterProgress><m_sectionProgress>2</m_sectionProgress><m_lastPlayedChapter>3</m_lastPlayedChapter>"
            + "<m_lastPlayedSection>1</m_lastPlayedSection>" + Party);
        string press = Enter + OpenMap + "send M3/1 OnNodeBtn\nwait 8\nquit\n";
        string output = Play.Run(press, dir);
        // Without the purchase the node press leaves the camp as it was: no Play scene within
        // eight seconds.
        Assert.DoesNotContain("[scene] Play", output);

        // RunInProcess hands the callback a lookup of the game's types, and the static hook
        // AddPurchaseForTest on GoogleIAB puts the SKU in the store; the same dir and press then
        // reach Play. If the hook is renamed, GetMethod returns null and Invoke throws.
        output = Play.RunInProcess(press, types => types("GoogleIAB").GetMethod("AddPurchaseForTest").Invoke(null, new object[] { "lorrato.unlock.allstorylevels" }), dir);
        Assert.Contains("[scene] Play", output);
    }

    [Fact]
    public void LostTutorialLevelFeedsThePartyShowsMissionFailedAndGoesToTheTitle()
    {
        // A lone 001 with no experience and three combat items to carry, so the fight is one
        // member against the tutorial's three enemies.
        string dir = Save("<m_characters><SaveCharacter><m_unitID>001</m_unitID></SaveCharacter></m_characters>"
            + "<m_formation><string>001</string></m_formation><m_combatItemCarryCount>3</m_combatItemCarryCount>");
        string output = Play.Run(Enter + "send LoadingObject OnContinueButton\nwait 4\ntap Tutorial0\nwait 1\ntap Tutorial1\nwait 6\nshow\n"
            + "send CombatItemButton OnButtonPressed\nshow\nwait 40\nshow\nsend MissionFailed OnContinueButton\nwait 6\nquit\n", dir);
        string[] shows = output.Split("> show");
        Assert.Contains("Fight: Main 0-1, 1 members against 3 enemies", output);
        Assert.Contains("countText text=\"3\"", shows[1]);
        Assert.Contains("countText text=\"2\"", shows[2]);
        // Using the item takes the count from 3 to 2, and 001's HP must be higher in the second
        // show than in the first.
        Assert.True(HP(shows[2]) > HP(shows[1]));
        Assert.Contains("Title text=\"Mission Failed\"", shows[3]);
        Assert.Contains("continueButton text=\"Continue\"", shows[3]);
        // shows[3] also holds the continue press on MissionFailed, so the Title scene line lands
        // in it.
        Assert.Contains("[scene] Title", shows[3]);
        // The loss keeps the spent item (3 down to 2) but writes no time for main 0-1 (record 0 *
        // 5 + 1 - 1 = 0), no progress past section 1 and no cash.
        SaveTrunk st = Saved(dir);
        Assert.Equal(2, st.m_combatItemCarryCount);
        Assert.Equal(0, st.m_mainLineRecords[0].m_recordTime);
        Assert.Equal(1, st.m_sectionProgress);
        Assert.Equal(0, st.m_cash);
    }

    [Fact]
    public void GearOfThePartyCountsInBattle()
    {
        // One show after the tutorial fight starts; HP reads the first 001 bar in the whole
        // output.
        string fight = Enter + "send LoadingObject OnContinueButton\nwait 4\ntap Tutorial0\nwait 1\ntap Tutorial1\nwait 6\nshow\nquit\n";
        // {0} is filled with the gear elements or with nothing, so the two saves differ only in
        // gear.
        string member = "<m_characters><SaveCharacter><m_unitID>001</m_unitID>{0}</SaveCharacter></m_characters><m_formation><string>001</string></m_formation>";
        string bare = Play.Run(fight, Save(string.Format(member, "")));
        string geared = Play.Run(fight, Save(string.Format(member, "<m_weaponID>w30</m_weaponID><m_armorID>a30</m_armorID><m_trinketID>t30</m_trinketID>")));
        Assert.True(HP(geared) > HP(bare));
    }

    [Fact]
    public void WonAdvanceLevelSavesTheClearAndTheCampMapShowsIt()
    {
        // Advance mode is on with advance section progress 2, and only record 5 (main 1-1) has a
        // time, 50.
        string dir = Save("<m_chapterProgress>2</m_chapterProgress><m_sectionProgress>1</m_sectionProgress><m_hasSwitchToInstanceMode>true</m_hasSwitchToInstanceMode>"
            + "<m_advanceSectionProgress>2</m_advanceSectionProgress><m_lastPlayedChapter>1</m_lastPlayedChapter>" + Party
            + MainRecords(new Dictionary<int, int> { { 5, 50 } }));
        // Clears main 1-2, waits out the fight, then reopens the map for the second show.
        string output = Play.Run(Enter + OpenMap + "show\nsend M1/2 OnNodeBtn\nwait 8\nsend LoadingObject OnContinueButton\nwait 40\n"
            + OpenMap + "show\nquit\n", dir);
        string[] shows = output.Split("> show");
        // Before the clear only 1-1 has a record, and the chapter 1 part of the map holds three
        // Star entries.
        Assert.Equal(3, Between(shows[1], "M1", "mapBG").Split("Star").Length - 1);
        Assert.Contains("Fight: Main 1-2, 3 members against 3 enemies", output);
        Assert.Contains("[audio] SE_Enemy_Dead", output);
        Assert.Contains("Level clear", output);
        Assert.Contains("[scene] Camp", output);

        SaveTrunk st = Saved(dir);
        // Record 6 is main 1-2 (1 * 5 + 2 - 1); the fight must have taken from 1 to 40, the wait
        // it was given.
        int time = st.m_mainLineRecords[6].m_recordTime;
        Assert.InRange(time, 1, 40);
        // The clear moves the advance progress from 2 to 3 while main section progress stays at 1.
        Assert.Equal(3, st.m_advanceSectionProgress);
        Assert.Equal(1, st.m_sectionProgress);
        Assert.Equal(2, st.m_lastPlayedSection);
        Assert.True(st.m_cash > 0);
        // Only m_characters[0], which is 001, is checked: it gains 3 * 30 on top of its starting
        // 300.
        Assert.Equal(300 + 3 * 30, st.m_characters[0].m_experience);
        // Section 2 now carries a flag and the stars of its record; section 3 has opened.
        string node2 = Between(shows[2], "    2\n", "    3\n");
        Assert.Contains("flag", node2);
        // The expected star count comes from RecordHelper applied to the saved time with 0 manual
        // units and 110, so it follows whatever time the fight took.
        Assert.Equal(RecordHelper.CalculateRank(RecordHelper.CalculateScore(time, 0, 110)), node2.Split("Star").Length - 1);
        Assert.Contains("    3\n", shows[2]);
    }

    [Fact]
    public void ScoreIsStandardOverTimeWithTheManualBonusAndRanksByThousands()
    {
        SaveRecord record = new SaveRecord();
        // A zero time and a null record both score 0.
        Assert.Equal(0, RecordHelper.CalculateScore(record, 100));
        Assert.Equal(0, RecordHelper.CalculateScore(null, 100));
        record.m_recordTime = 50;
        // Worked pairs: time 50 with 100 gives 2000; time 100 with 2 manual units and 100 gives
        // 1200.
        Assert.Equal(2000, RecordHelper.CalculateScore(record, 100));
        Assert.Equal(1200, RecordHelper.CalculateScore(100, 2, 100));
        // Rank edges: 0 gives 0, 999 gives 1, 1000 up to 1199 give 2, and 1200 gives 3.
        Assert.Equal(0, RecordHelper.CalculateRank(0));
        Assert.Equal(1, RecordHelper.CalculateRank(999));
        Assert.Equal(2, RecordHelper.CalculateRank(1000));
        Assert.Equal(2, RecordHelper.CalculateRank(1199));
        Assert.Equal(3, RecordHelper.CalculateRank(1200));
    }

    /// <summary>
    /// Every unit a battle can field (the party characters and the sections' enemies) has unit data
    /// with a row for each level experience reaches, a character prefab and a name.
    /// </summary>
    [Fact]
    public void EveryBattleUnitHasLevelRowsAPrefabAndAName()
    {
        // Reads the shipped XML under Resources/Data/Nonlocalized directly, without running the
        // game.
        string data = Path.Combine(Play.Root, "Resources", "Data", "Nonlocalized");
        UnitDataCollection units = (UnitDataCollection)new XmlSerializer(typeof(UnitDataCollection)).Deserialize(File.OpenRead(Path.Combine(data, "UnitData", "UnitData.xml")));
        ChapterCollection chapters = (ChapterCollection)new XmlSerializer(typeof(ChapterCollection)).Deserialize(File.OpenRead(Path.Combine(data, "ChapterData", "ChapterData.xml")));
        // Enemy IDs of every section plus the character IDs 001 to 011 (ToString("000") pads 1 to
        // "001"), with duplicates dropped.
        List<string> ids = chapters.m_sections.SelectMany(s => s.m_enemies).Concat(Enumerable.Range(1, 11).Select(i => i.ToString("000"))).Distinct().ToList();
        // Guards the list itself: E03 must come from some section.
        Assert.Contains("E03", ids);
        foreach (string id in ids)
        {
            UnitData unit = null;
            // GetUnitData fills unit through ref and returns whether the ID was found; the ID
            // serves as the assert message.
            Assert.True(units.GetUnitData(id, ref unit), id);
            // Levels must run 1, 2, … up to CurrentLevelByExp(int.MaxValue) + 1 in order, so a
            // gap, a duplicate or an extra row fails; if that call gave 9, the rows would be 1 to
            // 10.
            Assert.Equal(Enumerable.Range(1, GameDef.CurrentLevelByExp(int.MaxValue) + 1), unit.m_unitLevelDataList.Select(u => u.m_level));
            Assert.True(File.Exists(Path.Combine(Play.Root, "Resources", "Prefabs", "Characters", unit.m_characterID + ".prefab")), id);
            // The English name must differ from its key, id + "_name"; the lookup runs inside
            // Play.InRoot.
            Play.InRoot(() => Assert.NotEqual(id + "_name", Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Unit, GameDef.Language.en, id + "_name")));
        }
    }
}
