/*
 * Each test starts from the title with a prepared save, scripts commands into the game's runner
 * through Play.Run or Play.RunInProcess, and checks the printed scene dumps, audio and runner
 * messages, plus the save file written back. Save builds each data dir from progress numbers and
 * extra XML, CompleteSave is one fixed late-game save, and SavedXml reads the save after a run.
 * Several tests split the output on "> show", so index n holds what followed the nth show command
 * and index 0 everything before the first.
 */
using System.IO;
using Xunit;

/// <summary>
/// The camp jobs (issue 4), run from the title with a save that stands past the tutorial level.
/// </summary>
public class CampTests
{
    /// <summary>
    /// Waits out the title, presses continue by sending the button's message, then waits for the
    /// camp scene to load; every test here starts its script with it.
    /// </summary>
    private const string Enter = "wait 10\nsend TitleObject OnContinueButton\nwait 6\n";
    /// <summary>
    /// One whole conversation with NPC3: a tap to start it, then two taps on the line trigger, one
    /// for each of the two lines the talk test expects.
    /// </summary>
    private const string Talk3 = "tap NPC3\nwait 1\ntap NPCLineTrigger\nwait 0.3\ntap NPCLineTrigger\nwait 0.3\n";

    /// <summary>
    /// A data dir with a save at main progress chapter/section, last played main lastChapter/lastSection;
    /// the characters 001 and 002, and more save elements in extra.
    /// </summary>
    private static string Save(int chapter, int section, int lastChapter, int lastSection, string extra = "")
    {
        // The extra XML is appended after the characters element, inside the SaveTrunk root that
        // Play.DataDirWithSave wraps around it.
        return Play.DataDirWithSave("<m_chapterProgress>" + chapter + "</m_chapterProgress><m_sectionProgress>" + section + "</m_sectionProgress>"
            + "<m_lastPlayedChapter>" + lastChapter + "</m_lastPlayedChapter><m_lastPlayedSection>" + lastSection + "</m_lastPlayedSection>"
            + "<m_characters><SaveCharacter><m_unitID>001</m_unitID></SaveCharacter><SaveCharacter><m_unitID>002</m_unitID></SaveCharacter>"
            + "</m_characters>" + extra);
    }

    /// <summary>
    /// Read after the run has returned, so the text is what the game wrote during that run.
    /// </summary>
    private static string SavedXml(string dir)
    {
        return File.ReadAllText(Play.SaveFile(dir));
    }

    /// <summary>Normal main line complete, sub chapter A too: the advance layout with Papa and UFO02.</summary>
    private static string CompleteSave()
    {
        // Main progress 8/1, last played 7/5, and sub-line progress 6,1,1,1; the layout, switch
        // and donation tests rely on it for the Papa, Board, Storage and UFO02 NPCs.
        return Save(8, 1, 7, 5, "<m_subLineProgress><int>6</int><int>1</int><int>1</int><int>1</int></m_subLineProgress>");
    }

    [Fact]
    public void EnterCampPlacesTheSectionAndShowsItsTutorialOnce()
    {
        // Chapter 0 section 2 progress puts the camp on the first section's background, and the
        // tutorial has not been seen yet.
        string dir = Save(0, 2, 0, 1);
        // Three shows: right after entry, after one Camp tap, and after two more taps, so shows[1]
        // to shows[3] follow the tutorial step by step.
        string output = Play.Run(Enter + "show\ntap Camp\nwait 1\nshow\ntap Camp\nwait 1\ntap Camp\nwait 1\nshow\nquit\n", dir);
        string[] shows = output.Split("> show");
        Assert.Contains("[scene] Camp", output);
        Assert.Contains("BG1 sprite=zs_s00_1", output);
        Assert.Contains("body sprite=002", output);
        Assert.Contains("[audio] BGM_CampNight", output);
        Assert.Contains("candle", output);
        Assert.Contains("line0 text=\"This is the camp. Tap the ground to walk.\"", shows[1]);
        Assert.Contains("Tutorial11(Clone)", shows[2]);
        // The substring Tutorial1 also matches Tutorial10 and Tutorial11, so this proves no
        // tutorial of those numbers is left after the last taps.
        Assert.DoesNotContain("Tutorial1", shows[3]);

        // A second run on the same dir reads the save the first run wrote, so the tutorial seen
        // once is not shown again.
        Assert.DoesNotContain("Tutorial10(Clone)", Play.Run(Enter + "show\nquit\n", dir));
    }

    [Fact]
    public void TalkPlaysTheLinesInBubblesAndFiveRepeatsEarnAchievement41()
    {
        // The first talk is spelled out with shows between its lines; four Talk3 then make talks
        // two to five, a show, then a sixth talk and a final show.
        string output = Play.Run(Enter + "tap Camp\nwait 1\ntap NPC3\nwait 1\nshow\ntap NPCLineTrigger\nwait 0.3\nshow\ntap NPCLineTrigger\nwait 0.3\n"
            + Talk3 + Talk3 + Talk3 + Talk3 + "show\n" + Talk3 + "show\nquit\n", Save(1, 1, 0, 2));
        Assert.Contains("TargetGround(Clone)", output);
        Assert.Contains("LineBubble(Clone) text=\"Nice night for a walk.\"", output);
        Assert.Contains("LineBubble(Clone) text=\"It is.\"", output);
        // Only the text after the last show may hold the achievement: it comes after the sixth
        // talk, which is the fifth repeat, and not after the fifth.
        int lastShow = output.LastIndexOf("> show");
        Assert.DoesNotContain("Chatterbox", output.Substring(0, lastShow));
        Assert.Contains("title text=\"Chatterbox\"", output.Substring(lastShow));
    }

    [Fact]
    public void AnNpcActionLocksTheCampUntilItsPanelCloses()
    {
        // NPC2's action opens the trade panel; NPC3 is tapped while it is open, the panel is
        // closed by its button's message, then NPC3 is tapped again.
        string output = Play.Run(Enter + "tap NPC2\nwait 2\ntap NPCLineTrigger\nwait 1\ntap NPC3\nwait 2\nshow\n"
            + "send TradeBody OnCloseButton\nwait 1\ntap NPC3\nwait 2\nshow\nquit\n", Save(1, 1, 0, 2));
        // The text between the first and the last show is the dump taken while the trade panel was
        // open.
        string locked = output.Substring(output.IndexOf("> show"), output.LastIndexOf("> show") - output.IndexOf("> show"));
        Assert.Contains("TradeBody(Clone)", locked);
        Assert.DoesNotContain("Nice night for a walk.", locked);
        // After the close, the same tap on NPC3 starts its line again.
        Assert.Contains("Nice night for a walk.", output.Substring(output.LastIndexOf("> show")));

        // The system config action opens no panel, so it leaves the camp answering taps.
        Assert.Contains("Nice night for a walk.", Play.Run(Enter + "send Camp OpenUI 7\ntap NPC3\nwait 1\nshow\nquit\n", Save(1, 1, 0, 2)));
    }

    [Fact]
    public void SwitchAdvanceAsksSwitchesAndSaves()
    {
        string dir = CompleteSave();
        // The Papa talk ends in a select dialog, and its right button is taken as the yes answer
        // that switches the mode.
        string output = Play.Run(Enter + "show\ntap Papa\nwait 3\ntap NPCLineTrigger\nwait 0.3\nshow\n"
            + "send SelectDialog(Clone) OnRightButton\nwait 0.5\nshow\nquit\n", dir);
        // The dump indents children under their object, so the newline and four spaces tie the
        // sprite to that NPC and not to another.
        Assert.Contains("NPC4\n    body sprite=Board", output);
        Assert.Contains("NPC8\n    body sprite=Storage", output);
        Assert.Contains("Shuten\n    body sprite=012", output);
        Assert.Contains("displayText text=\"Switch to advance mode? Levels get harder.\"", output);
        Assert.Contains("notifyText text=\"Advance mode on\"", output);
        // The switch is written to the save before the run quits.
        Assert.Contains("<m_hasSwitchToInstanceMode>true</m_hasSwitchToInstanceMode>", SavedXml(dir));
    }

    [Fact]
    public void Enter0_2AsksAndStartsChapter0Section2()
    {
        // Three Camp taps go through the tutorial that a 0/2 save shows, as in the first test,
        // before NPC0 is tapped.
        string output = Play.Run(Enter + "tap Camp\nwait 1\ntap Camp\nwait 1\ntap Camp\nwait 1\n"
            + "tap NPC0\nwait 3\ntap NPCLineTrigger\nwait 0.3\ntap NPCLineTrigger\nwait 0.3\nshow\n"
            + "send SelectDialog(Clone) OnRightButton\nwait 5\nquit\n", Save(0, 2, 0, 1));
        Assert.Contains("displayText text=\"Go on with the journey?\"", output);
        Assert.Contains("[scene] Play", output);
    }

    [Fact]
    public void DebugOpensCrashMakerAndTheTentGoesBackToTheTitle()
    {
        // Tapping UFO opens a debug GUI whose Crash button throws on purpose; the run goes on
        // afterwards to tap the tent.
        string output = Play.Run(Enter + "tap UFO\nwait 2\ngui Crash\nwait 0.1\ngui Close\nwait 0.1\n"
            + "tap Tent\nwait 0.5\nshow\nsend SelectDialog(Clone) OnRightButton\nwait 8\nquit\n", Save(1, 1, 0, 2));
        // The thrown exception is printed by the runner and does not end the run.
        Assert.Contains("[exception] InvalidOperationException: CrashMaker: crash on purpose", output);
        Assert.Contains("displayText text=\"Go back to the title?\"", output);
        // Searched only after the camp scene loaded, so the title shown at start cannot satisfy
        // it.
        Assert.Contains("[scene] Title", output.Substring(output.IndexOf("[scene] Camp")));
    }

    [Fact]
    public void PlotShowsSpeakersHidesTheCampUiAndRestoresIt()
    {
        // The first line stays past the one-second fade of the camp music, so the music is off when the plot ends.
        string output = Play.Run(Enter + "send Camp PlayPlotDialogue \"0010101\"\nwait 1.2\nshow\n"
            + "tap PlotDialogue(Clone)\nwait 0.2\nshow\ntap PlotDialogue(Clone)\nwait 0.2\ntap PlotDialogue(Clone)\nwait 1\nshow\n"
            + "send Camp PlayPlotDialogue \"0099999\"\ntap NPC3\nwait 1\nshow\nquit\n", Save(1, 1, 0, 2));
        // The unknown plot id is reported and played as nothing.
        Assert.Contains("Cannot play plot: 0099999", output);
        // shows[1] during the first line, shows[2] after one tap, shows[3] after the plot has
        // closed, shows[4] after the unknown plot and an NPC3 tap.
        string[] shows = output.Split("> show");
        Assert.Contains("speakerName text=\"Wanderer\"", shows[1]);
        Assert.Contains("line text=\"Strangers in my woods?\"", shows[1]);
        Assert.Contains("characterBody sprite=003", shows[1]);
        // The camp UI, with its cash display, is hidden while a plot line is on screen.
        Assert.DoesNotContain("cashDisplay", shows[1]);
        Assert.Contains("speakerName text=\"Hero\"", shows[2]);
        Assert.Contains("[audio] BGM_Camp", shows[2]);
        Assert.Contains("cashDisplay", shows[3]);
        Assert.DoesNotContain("PlotDialogue(Clone)", shows[3]);
        // An unknown plot plays nothing and leaves the NPCs answering.
        Assert.Contains("LineBubble(Clone) text=\"Nice night for a walk.\"", shows[4]);
    }

    [Fact]
    public void ClearedChaptersEarnAchievementsOnceQueuedAndPublished()
    {
        // Main chapters 1 and 2, sub chapter A and advance chapter 1 cleared; signed in to Facebook.
        string dir = Save(3, 1, 2, 5, "<m_fbUserID>42</m_fbUserID><m_advanceChapterProgress>2</m_advanceChapterProgress>"
            + "<m_subLineProgress><int>6</int><int>1</int><int>1</int><int>1</int></m_subLineProgress>");
        // A token file in the save folder counts as being signed in; the run later appends to it
        // what it published.
        File.WriteAllText(Path.Combine(dir, "save", "facebook.txt"), "token\tt\n");
        // Each achievement notice is checked in its own show, taken three seconds apart, in the
        // order of the chapters cleared.
        string output = Play.Run(Enter + "wait 1\nshow\nwait 3\nshow\nwait 3\nshow\nwait 3\nshow\nquit\n", dir);
        string[] shows = output.Split("> show");
        Assert.Contains("title text=\"Chapter 1 Cleared\"", shows[1]);
        Assert.Contains("title text=\"Chapter 2 Cleared\"", shows[2]);
        Assert.Contains("title text=\"Side Story A Cleared\"", shows[3]);
        Assert.Contains("title text=\"Chapter 1 Cleared (Advance)\"", shows[4]);
        // Main progress 3 means only chapters 1 and 2 are cleared, so there is no notice for
        // chapter 3.
        Assert.DoesNotContain("Chapter 3 Cleared", output);
        Assert.Contains("Publish 11 suuccess!", output);
        Assert.Contains("42/achievements", File.ReadAllText(Path.Combine(dir, "save", "facebook.txt")));

        // A second run on the same dir finds the achievements already stored and queues no notice.
        Assert.DoesNotContain("NotifyAchievementObject", Play.Run(Enter + "wait 2\nshow\nquit\n", dir));
    }

    [Fact]
    public void UnpaidDonationShowsTheBlockerThenTipUnsuccessful()
    {
        string dir = CompleteSave();
        // The L1 button starts a purchase; the first show is taken 0.1 s in, while it is pending,
        // the second after 1.5 s, when it has failed.
        string output = Play.Run(Enter + "tap UFO02\nwait 3\ntap NPCLineTrigger\nwait 0.3\nsend DonateDialog(Clone) OnL1Btn\nwait 0.1\nshow\nwait 1.5\nshow\n"
            + "send Camp OnDonateSuccessL1 true\nsend Camp RewardSouvenirL2\nsend CampSceneMage OnStoryLevelsPurchased true\nwait 1.5\nquit\n", dir);
        string[] shows = output.Split("> show");
        // The blocker covers the camp while the store answer is awaited.
        Assert.Contains("WorkingBlocker(Clone)", shows[1]);
        Assert.DoesNotContain("WorkingBlocker(Clone)", shows[2]);
        Assert.Contains("notifyText text=\"The gift did not go through.\"", shows[2]);

        // No button sends the store's answers: the runner refuses them, as a player can't reach them.
        Assert.Contains("[runner] no button sends OnDonateSuccessL1 to Camp", output);
        Assert.Contains("[runner] no button sends OnStoryLevelsPurchased to CampSceneMage", output);
        Assert.DoesNotContain("Purchase complete", output);
        // Souvenirs are saved as addition ids beginning with "as", as the paid test's as0 shows,
        // so none was added here.
        Assert.DoesNotContain("<m_additionID>as", SavedXml(dir));
        Assert.DoesNotContain("<m_storyLevelsPurchased>true", SavedXml(dir));
    }

    [Fact]
    public void PaidDonationPutsASouvenirInTheStorage()
    {
        string dir = CompleteSave();
        // The in-process run lets prepare call the store type's test hook in the run's own load
        // context before the runner starts, so this purchase succeeds.
        string output = Play.RunInProcess(Enter + "tap UFO02\nwait 3\ntap NPCLineTrigger\nwait 0.3\nsend DonateDialog(Clone) OnL1Btn\nwait 1.5\nshow\nquit\n",
            types => types("GoogleIAB").GetMethod("AllowPurchaseForTest").Invoke(null, new object[] { "lorrato.donate.l1" }), dir);
        Assert.Contains("You received a souvenir:", output);
        Assert.Contains("Traveller Mantle", output);
        // The souvenir is the first of its kind, stored as as0.
        Assert.Contains("<m_additionID>as0</m_additionID>", SavedXml(dir));
    }

    [Fact]
    public void SublineCampIsUsedJustAfterItsSectionAndAvatarNeedsCharacter006()
    {
        // Sub chapter 1 section 2 just cleared (its progress is 3), and 006 has joined.
        string output = Play.Run(Enter + "show\nquit\n", Save(1, 1, 1, 2, "<m_lastPlayedLineType>Sub</m_lastPlayedLineType>"
            + "<m_subLineProgress><int>1</int><int>3</int><int>1</int><int>1</int></m_subLineProgress>"
            + "<m_characters><SaveCharacter><m_unitID>006</m_unitID></SaveCharacter></m_characters>"));
        // Last played on the sub line with its progress 3 selects the sub-line camp background
        // instead of the main one.
        Assert.Contains("BG1 sprite=zs_sb1_1", output);
        Assert.Contains("NPC3\n    body sprite=008", output);
        // Character 006 joined through the extra characters element and stands as NPC5.
        Assert.Contains("NPC5\n    body sprite=006", output);
    }
}
