/*
 * Scripts camp runs that open the bulletin board and the jukebox through NPC taps, then checks the
 * printed trees, the log lines and the save file left behind. Each run starts from one base save
 * at main chapter 1, section 3 with two characters. That save is extended by XML fragments such as
 * achievement flags, cash or records. Store purchases are set up through RunInProcess, whose
 * callback invokes static test hooks on GoogleIAB. The last fact calls Hermes directly inside
 * Play.InRoot.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The jukebox and bulletin board jobs (issue 6), opened in the camp through the NPCs' actions.
/// </summary>
public class BoardTests
{
    /// <summary>
    /// Same opening as BattleTests, with a shorter last wait.
    /// </summary>
    private const string Enter = "wait 10\nsend TitleObject OnContinueButton\nwait 6\n";
    /// <summary>
    /// Talks to NPC4 and taps away Tutorial37, which the board shows on its first opening.
    /// </summary>
    private const string OpenBoard = "tap NPC4\nwait 2\ntap Tutorial37\n";
    private const string Close = "send BulletinBoardBody OnCloseButton\nwait 2\n";

    /// <summary>
    /// A data dir with a save at main chapter 1, section 3 (the board, the jukebox NPC and three plots
    /// reached), plus the save elements in extra.
    /// </summary>
    private static string Save(string extra = "")
    {
        // Chapter 1, section 3 reached and 1-2 last played, with characters 001 and 002 and no
        // formation; extra is appended after the characters.
        return Play.DataDirWithSave("<m_chapterProgress>1</m_chapterProgress><m_sectionProgress>3</m_sectionProgress>"
            + "<m_lastPlayedChapter>1</m_lastPlayedChapter><m_lastPlayedSection>2</m_lastPlayedSection>"
            + "<m_characters><SaveCharacter><m_unitID>001</m_unitID></SaveCharacter><SaveCharacter><m_unitID>002</m_unitID></SaveCharacter>"
            + "</m_characters>" + extra);
    }

    private static string SavedXml(string dir)
    {
        return File.ReadAllText(Play.SaveFile(dir));
    }

    /// <summary>45 flags with the given ones true, as the save keeps achievements.</summary>
    private static string Flags(string name, params int[] set)
    {
        // Flags("m_earnedAchievement", 0, 22) gives 45 <boolean> elements with true at 0 and 22;
        // indices outside 0 to 44 are ignored, and duplicates change nothing.
        string xml = "<" + name + ">";
        for (int i = 0; i < 45; i++)
        {
            xml += "<boolean>" + (Array.IndexOf(set, i) >= 0 ? "true" : "false") + "</boolean>";
        }
        return xml + "</" + name + ">";
    }

    [Fact]
    public void JukeboxPagesPlaysAndClosesByButtonAndSwipe()
    {
        // NPC8's line trigger opens the jukebox. The shows follow the first page, the right arrow
        // with Item1 played, a swipe, and finally a close by button followed by opening the board.
        string output = Play.Run(Enter + "tap NPC8\nwait 4\ntap NPCLineTrigger\nwait 3\nshow\n"
            + "send JukeboxBody OnRightArrow\nsend JukeboxBody/Item1 OnClicked\nshow\n"
            + "tap JukeboxBody/Item0\nsend JukeboxBody/SwipeDetector OnPress true\ntap JukeboxBody/Item1\n"
            + "send JukeboxBody/SwipeDetector OnPress false\nwait 3\nshow\n"
            + "tap NPC8\nwait 4\ntap NPCLineTrigger\nwait 3\nsend JukeboxBody OnCloseButton\nwait 3\ntap NPC4\nwait 2\nshow\nquit\n", Save());
        // Each shows[n] also holds lines logged after that show, which is why the music started by
        // Item1 is looked for in shows[1].
        string[] shows = output.Split("> show");

        Assert.Contains("label text=\"Sword Of Sun\"", shows[1]);
        Assert.Contains("pageUsingLabel text=\"1/3\"", shows[1]);
        Assert.Contains("label text=\"Hallow Ground\"", shows[2]);
        Assert.Contains("pageUsingLabel text=\"2/3\"", shows[2]);
        Assert.Contains("leftArrow", shows[2]);
        Assert.Contains("[audio] BGM_The_Search", shows[1]);
        // The swipe (press down, tap Item1, release) leaves no jukebox.
        Assert.DoesNotContain("JukeboxBody(Clone)", shows[3]);
        Assert.DoesNotContain("JukeboxBody(Clone)", shows[4]);
        // After the close button, tapping NPC4 opens the board with no jukebox left.
        Assert.Contains("BulletinBoardBody", shows[4]);
        Assert.DoesNotContain("[exception]", output);
    }

    [Fact]
    public void BoardTabsSwitchPanelsAndTheTutorialShowsOnce()
    {
        string dir = Save();
        // The first opening shows Tutorial37 over the Achievement tab. Tabs 1, 2, 3 and 0 follow,
        // then a close and a second opening.
        string output = Play.Run(Enter + "tap NPC4\nwait 2\nshow\ntap Tutorial37\nsend Tabs OnTabButton1\nshow\n"
            + "send Tabs OnTabButton2\nshow\nsend Tabs OnTabButton3\nshow\nsend Tabs OnTabButton0\nshow\n"
            + Close + "tap NPC4\nwait 2\nshow\nquit\n", dir);
        string[] shows = output.Split("> show");

        Assert.Contains("Tutorial37(Clone)", shows[1]);
        Assert.Contains("Achievement", shows[1]);
        Assert.Contains("Tab1 sprite=p02", shows[2]);
        Assert.Contains("Archive", shows[2]);
        // Matching the name with its newline looks for the panel's own line in the tree, not other
        // text beginning with the word.
        Assert.DoesNotContain("Achievement\n", shows[2]);
        Assert.Contains("ScoreSum", shows[3]);
        Assert.DoesNotContain("Archive\n", shows[3]);
        Assert.Contains("Config", shows[4]);
        Assert.Contains("Achievement", shows[5]);
        Assert.DoesNotContain("Config", shows[5]);
        Assert.Contains("BulletinBoardBody", shows[6]);
        // Tutorial37 appears only on the first opening, even within one run.
        Assert.DoesNotContain("Tutorial37", shows[6]);
    }

    [Fact]
    public void ClaimingARewardPaysOnceAndTheRewardsSignFollows()
    {
        // Achievements 0 and 22 are earned and unclaimed, with 50 cash to start.
        string dir = Save(Flags("m_earnedAchievement", 0, 22) + "<m_cash>50</m_cash>");
        string output = Play.Run(Enter + "show\n" + OpenBoard + "show\nsend Achievement/Item0 OnClaimButton\n"
            + "send Achievement/Item0 OnClaimButton\nshow\n" + Close + "show\nquit\n", dir);
        string[] shows = output.Split("> show");

        // shows[1] is the camp before the board opens.
        Assert.Contains("RewardsSign", shows[1]);
        Assert.Contains("titleLabel text=\"Chapter 1 Cleared\"", shows[2]);
        Assert.Contains("rewardLabel text=\"Reward: 100\"", shows[2]);
        Assert.Contains("titleLabel text=\"Battle Feat 1\"", shows[2]);
        Assert.Contains("rewardLabel text=\"Reward claimed\"", shows[3]);
        // Two presses on Item0 pay once: 50 + 100 = 150, where a second payment would give 250.
        Assert.Contains("valueLabel text=\"150\"", shows[3]);
        Assert.DoesNotContain("RewardsSign", shows[4]);
        // The payment is written to the save as well.
        Assert.Contains("<m_cash>150</m_cash>", SavedXml(dir));
    }

    [Fact]
    public void ArchiveListsReachedPlotsAndReplaysOne()
    {
        // Tab 1 lists the plots; Item2 replays its scene, and three taps on PlotDialogue run
        // through it.
        string output = Play.Run(Enter + OpenBoard + "send Tabs OnTabButton1\nshow\nsend Archive/Item2 OnClicked\nwait 1\nshow\n"
            + "tap PlotDialogue\ntap PlotDialogue\ntap PlotDialogue\nwait 1\nshow\nquit\n", Save());
        string[] shows = output.Split("> show");

        Assert.Contains("label text=\"The Journey Begins\"", shows[1]);
        Assert.Contains("label text=\"Night Camp\"", shows[1]);
        Assert.Contains("label text=\"Into the Woods\"", shows[1]);
        // "--" is the label of an entry beyond the three reached plots.
        Assert.Contains("label text=\"--\"", shows[1]);
        Assert.Contains("line text=\"Strangers in my woods?\"", shows[2]);
        Assert.DoesNotContain("Archive\n", shows[2]);
        // After the taps the dialogue is gone and the archive list is back.
        Assert.DoesNotContain("PlotDialogue", shows[3]);
        Assert.Contains("label text=\"Into the Woods\"", shows[3]);
    }

    [Fact]
    public void ScoreTabShowsTheSumSignsInWithRankAndSignsOut()
    {
        // Main chapter 1, section 1 cleared in 80 with two manual units.
        string records = "<m_mainLineRecords>" + string.Concat(Enumerable.Range(0, 40).Select(i =>
            i == 5 ? "<SaveRecord><m_recordTime>80</m_recordTime><m_recordManualUnitCount>2</m_recordManualUnitCount></SaveRecord>" : "<SaveRecord />"))
            + "</m_mainLineRecords>";
        // The score tab, then LoginGPGS, ShowLeaderboard and SignOut on the ScoreSum panel.
        string output = Play.Run(Enter + OpenBoard + "send Tabs OnTabButton2\nshow\nsend ScoreSum LoginGPGS\nwait 2\nshow\n"
            + "send ScoreSum ShowLeaderboard\nsend ScoreSum SignOut\nshow\nquit\n", Save(records));
        string[] shows = output.Split("> show");

        // The sum covers the one record; every other entry is an empty <SaveRecord />.
        Assert.Contains("scoreLabel text=\"Total score: 1500\"", shows[1]);
        Assert.Contains("Hint text=\"Sign in to Google Play Games", shows[1]);
        Assert.Contains("Rank text=\"World rank: 1\"", shows[2]);
        Assert.Contains("signOutBtnObject", shows[2]);
        Assert.DoesNotContain("Hint", shows[2]);
        // The leaderboard log comes after the second show, so it falls in shows[2].
        Assert.Contains("[gpgs] leaderboard", shows[2]);
        Assert.Contains("Hint text=", shows[3]);
        Assert.DoesNotContain("Rank text=", shows[3]);
    }

    [Fact]
    public void SettingsTogglesFacebookRateSouvenirAndDeleteSave()
    {
        string dir = Save();
        // Commands up to the settings tab, shared by both runs on dir.
        string settings = Enter + OpenBoard + "send Tabs OnTabButton3\n";
        // The checkbox, a tab round trip, Facebook on and then off through the confirm dialog,
        // Rate Us, and Souvenir.
        string output = Play.Run(settings + "send Config OnCheckbtnBtn\n"
            + "send Tabs OnTabButton0\nsend Tabs OnTabButton3\nsend Config OnFBBtn\nwait 2\nshow\nsend Config OnFBBtn\nwait 1\n"
            + "send SelectDialog OnRightButton\nsend Config OnRateUsBtn\nwait 4\nshow\nsend Config OnSouvenirBtn\nwait 2\nshow\nquit\n", dir);
        string[] shows = output.Split("> show");

        Assert.Contains("chekboxBtn sprite=checkbox_a", shows[1]);
        Assert.Contains("Label text=\"Facebook connected\"", shows[1]);
        Assert.Contains("Label text=\"Facebook not connected\"", shows[2]);
        Assert.Contains("[url] market://", shows[1]);
        Assert.Contains("title text=\"Rated\"", shows[2]);
        // Souvenir opens DonateDialog in place of the board.
        Assert.Contains("DonateDialog(Clone)", shows[3]);
        Assert.DoesNotContain("BulletinBoardBody", shows[3]);
        string saved = SavedXml(dir);
        // The toggled checkbox is saved as false.
        Assert.Contains("<m_showPlayerHeadHealthbarInBattle>false</m_showPlayerHeadHealthbarInBattle>", saved);
        // The saved Facebook user ID must be digits, read from the save after the whole run.
        Assert.Matches("<m_fbUserID>\\d+</m_fbUserID>", saved);

        // Deleting the save after the confirm starts a new game.
        output = Play.Run(settings + "send Config OnDeleteSaveBtn\nwait 1\nsend SelectDialog OnRightButton\nwait 1\n", dir);
        // The run ends in a quit with no quit command, and the save starts from chapter 0 again.
        Assert.Contains("[quit]", output);
        Assert.Contains("<m_chapterProgress>0</m_chapterProgress>", SavedXml(dir));
    }

    [Fact]
    public void InviteFriendsShowsTheAppRequestDialog()
    {
        string output = Play.Run(Enter + OpenBoard + "send Tabs OnTabButton3\nsend Config OnInviteFriendsBtn\nwait 1\nquit\n", Save());

        // Inviting logs the app request dialog with its message, then its completion with a local
        // apprequest URL.
        Assert.Contains("[facebook] app request dialog {\"message\":", output);
        Assert.Contains("dialog completed with url: local://apprequest/", output);
    }

    [Fact]
    public void UnpaidStoryLevelsStayLockedAndTheFailureShows()
    {
        string dir = Save();
        // With no store hook the purchase fails and the restore finds nothing; settings is opened
        // again to check that the lock stays.
        string output = Play.Run(Enter + OpenBoard + "send Tabs OnTabButton3\nsend Config OnUnlockFullStoryModeBtn\nwait 0.5\nshow\n"
            + OpenBoard + "send Tabs OnTabButton3\nsend Config OnRestoreUnlockHistoryBtn\nwait 0.5\n" + OpenBoard + "send Tabs OnTabButton3\nshow\nquit\n", dir);
        string[] shows = output.Split("> show");

        Assert.Contains("notifyText text=\"Purchase did not go through\"", shows[1]);
        // The restore logs that the store query returned no purchases.
        Assert.Contains("purchases count = 0", output);
        Assert.Contains("UnlockStoryMode", shows[2]);
        // The unlock button stays, and no unlocked label appears.
        Assert.DoesNotContain("unlockStatusLabel", shows[2]);
        Assert.Contains("<m_storyLevelsPurchased>false</m_storyLevelsPurchased>", SavedXml(dir));
    }

    [Fact]
    public void PaidStoryLevelsUnlockAndRestoreFindsThePurchaseAgain()
    {
        const string sku = "lorrato.unlock.allstorylevels";
        string dir = Save();
        string settings = Enter + OpenBoard + "send Tabs OnTabButton3\n";
        // AllowPurchaseForTest lets the buy go through for this SKU; settings is opened again to
        // see the new label.
        string output = Play.RunInProcess(settings + "send Config OnUnlockFullStoryModeBtn\nwait 0.5\nshow\n" + OpenBoard
            + "send Tabs OnTabButton3\nshow\nquit\n", types => types("GoogleIAB").GetMethod("AllowPurchaseForTest").Invoke(null, new object[] { sku }), dir);
        string[] shows = output.Split("> show");

        Assert.Contains("notifyText text=\"Purchase complete\"", shows[1]);
        Assert.Contains("unlockStatusLabel text=\"Unlocked: All story levels\"", shows[2]);
        Assert.DoesNotContain("UnlockStoryMode", shows[2]);

        // A new install of the save: the store still owns the purchase, and the inventory query finds it.
        File.WriteAllText(Play.SaveFile(dir), SavedXml(dir).Replace(
            "<m_storyLevelsPurchased>true</m_storyLevelsPurchased>", "<m_storyLevelsPurchased>false</m_storyLevelsPurchased>"));
        // AddPurchaseForTest places the SKU as already owned, so opening settings without buying
        // brings the label back.
        output = Play.RunInProcess(settings + "show\nquit\n", types => types("GoogleIAB").GetMethod("AddPurchaseForTest").Invoke(null, new object[] { sku }), dir);

        Assert.Contains("Got puchease: " + sku, output);
        Assert.Contains("unlockStatusLabel text=\"Unlocked: All story levels\"", output);
        // The purchase found by the query is written to the save as true again.
        Assert.Contains("<m_storyLevelsPurchased>true</m_storyLevelsPurchased>", SavedXml(dir));
    }

    [Fact]
    public void ArchiveReachesPlotsUpToTheOpenSection()
    {
        // Hermes is called inside Play.InRoot.
        Play.InRoot(() =>
        {
            // The same SaveTrunk is changed between asserts, so each case depends on the fields
            // left by the one before.
            SaveTrunk st = new SaveTrunk();
            st.m_chapterProgress = 0;
            st.m_sectionProgress = 2;
            // Chapter 0 at section progress 2 reaches two plots and at progress 1 only the first;
            // chapter 1 at progress 1 adds 0010101 after both chapter 0 plots.
            Assert.Equal(new[] { "0000101", "0000201" }, Hermes.GetDialogueIDsToProgress(st));
            st.m_sectionProgress = 1;
            Assert.Equal(new[] { "0000101" }, Hermes.GetDialogueIDsToProgress(st));
            st.m_chapterProgress = 1;
            Assert.Equal(new[] { "0000101", "0000201", "0010101" }, Hermes.GetDialogueIDsToProgress(st));
        });
    }
}
