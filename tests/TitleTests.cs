/*
 * Runs the game from its title screen with scripted commands and checks the output, split at each
 * show. It covers the double-Escape quit dialog, the language picker and its persistence, the
 * community web view, and cloud save upload and download. Cloud tests reuse one data dir across
 * runs, so a later run sees the save, the language and the cloud files left by the previous one.
 * The failure test blocks the cloud file store by putting a plain file where its directory would
 * go.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class TitleTests
{
    /// <summary>The output after each `show` command, up to the next one.</summary>
    private static string[] Shows(string output)
    {
        Assert.DoesNotContain("[exception]", output);
        // Element 0 is the output before the first show, so element n holds what show number n
        // printed. A show that never runs adds no element.
        return output.Split("> show");
    }

    [Fact]
    public void DoubleEscapeAsksToLeaveAndTheRightButtonQuits()
    {
        // The first Escape pair opens the leave dialog, and the left button dismisses it. The next
        // two pairs are 0.6 s apart, more than the 0.5 s window, so the second toggles the dialog
        // the first opened.
        string[] shows = Shows(Play.Run("wait 8\nkey Escape\nkey Escape\nwait 1\nshow\n"
            + "send SelectDialog OnLeftButton\nwait 1\nshow\n"
            + "key Escape\nkey Escape\nwait 0.6\nkey Escape\nkey Escape\nwait 1\nshow\n"
            + "key Escape\nkey Escape\nwait 1\nsend SelectDialog OnRightButton\nwait 1\nshow\nquit\n"));

        Assert.Contains("displayText text=\"Leave the game?\"", shows[1]);
        Assert.Contains("Label text=\"No\"", shows[1]);
        Assert.Contains("Label text=\"Yes\"", shows[1]);
        Assert.DoesNotContain("Leave the game?", shows[2]);
        // The second pair, more than 0.5 s after the first, takes the dialog away again.
        Assert.DoesNotContain("Leave the game?", shows[3]);
        // The right button ends the run before the last show.
        Assert.Equal(4, shows.Length);
        Assert.Contains("[quit]", shows[3]);
    }

    [Fact]
    public void EachLanguageButtonRelabelsTheHintAndTheCloseButtonOnlyCloses()
    {
        string dataDir = Play.NewDataDir();
        string[] shows = Shows(Play.Run("wait 8\nsend LangSelectDialog OnCloseBtn\nwait 1\nshow\n"
            + "send TitleObject OnLangBtn\nwait 0.5\nsend LangSelectDialog OnChsBtn\nwait 0.5\nshow\n"
            + "send TitleObject OnLangBtn\nwait 0.5\nsend LangSelectDialog OnChtBtn\nwait 0.5\nshow\n"
            + "send TitleObject OnLangBtn\nwait 0.5\nsend LangSelectDialog OnEnBtn\nwait 0.5\nshow\n"
            + "send TitleObject OnLangBtn\nwait 0.5\nsend LangSelectDialog OnJpnBtn\nwait 0.5\nshow\n"
            + "send TitleObject OnLangBtn\nwait 0.5\nsend LangSelectDialog OnCloseBtn\nwait 0.5\nshow\nquit\n", dataDir));

        Assert.DoesNotContain("LangSelectDialog(Clone)", shows[1]);
        // Closing the picker without a choice leaves the hint line with no text attribute.
        Assert.Contains("hint\n", shows[1]);
        Assert.Contains("hint text=\"点击继续\"", shows[2]);
        Assert.Contains("hint text=\"點擊繼續\"", shows[3]);
        Assert.Contains("hint text=\"Tap to continue\"", shows[4]);
        Assert.Contains("hint text=\"タップして続ける\"", shows[5]);
        // Opening the picker and closing it keeps the last chosen language, Japanese.
        Assert.Contains("hint text=\"タップして続ける\"", shows[6]);
        Assert.DoesNotContain("LangSelectDialog(Clone)", shows[6]);

        // The same data dir is reused, so the stored choice skips the picker on restart and keeps
        // the Japanese hint.
        string restart = Play.Run("wait 9\nshow\nquit\n", dataDir);
        Assert.DoesNotContain("LangSelectDialog", restart);
        Assert.Contains("hint text=\"タップして続ける\"", restart);
    }

    [Fact]
    public void CommunityPageShowsAndClosesTheWebView()
    {
        string[] shows = Shows(Play.Run("wait 8\nsend TitleObject OnBahaTalkWebSiteBtn\nshow\n"
            + "send TitleObject OnCloseWebviewBtn\nshow\nsend TitleObject OnBahaTalkWebSiteBtn\nkey Escape\nshow\nquit\n"));

        // The web view opens at a fixed position and size that the test checks exactly.
        Assert.Contains("[webview] http://m.gamer.com.tw/forum/B.php?bsn=25782 0,0 960x576", shows[0]);
        Assert.Contains("WebViewBack text=\"Back\"", shows[1]);
        Assert.Contains("[webview] closed", shows[1]);
        Assert.DoesNotContain("WebViewBack", shows[2]);
        // Escape closes the web view in the same way as the close button, and removes the back
        // label.
        Assert.Contains("[webview] closed", shows[2]);
        Assert.DoesNotContain("WebViewBack", shows[3]);
    }

    [Fact]
    public void CloudSaveUploadsOnceAndLoadsByTypedId()
    {
        string dataDir = Play.NewDataDir();
        // The first run picks Japanese, uploads, and confirms with the right button. After the
        // upload it presses save again to trigger the refusal.
        string[] up = Shows(Play.Run("wait 8\nsend LangSelectDialog OnJpnBtn\nwait 1\n"
            + "send TitleObject OnCloudBtn\nwait 0.5\nsend CloudSLDialog OnSaveBtn\nwait 0.5\nshow\n"
            + "send SelectDialog OnRightButton\nwait 1.9\nshow\n"
            + "wait 2.5\nsend CloudSLDialog OnSaveBtn\nwait 0.5\nshow\nquit\n", dataDir));

        Assert.Contains("displayText text=\"セーブをアップロードしますか？この端末のセーブは初期化されます。\"", up[1]);
        string id = Regex.Match(up[2], "ObjectID text=\"(\\w+)\"").Groups[1].Value;
        // The cloud object is stored as a file named after the shown ObjectID, under cloud/Save in
        // the data dir.
        Assert.True(File.Exists(Path.Combine(dataDir, "cloud", "Save", id)));
        Assert.Matches("UpdatedTime text=\"[^-]", up[2]);
        Assert.Contains("KeepIDHint", up[2]);
        // The local save is reset to a new game, so the notice is in English.
        Assert.Contains("notifyText text=\"Upload complete\"", up[2]);
        Assert.Contains("notifyText text=\"A save is already uploaded. Download it first.\"", up[3]);

        // The second run reuses the data dir. A bad id fails first, then the real id is
        // downloaded, and then save is pressed again.
        string[] down = Shows(Play.Run("wait 8\nsend LangSelectDialog OnCloseBtn\nwait 1\n"
            + "send TitleObject OnCloudBtn\nwait 1.9\nshow\n"
            + "send CloudSLDialog OnLoadBtn\nwait 0.5\ninput saveIDLabel nosuchid\nsend CloudLoadingDialog OnDownloadBtn\nwait 1.9\nshow\n"
            + "wait 2.5\nsend CloudSLDialog OnLoadBtn\nwait 0.5\ninput saveIDLabel " + id + "\nsend CloudLoadingDialog OnDownloadBtn\nwait 1.9\nshow\n"
            + "wait 2.5\nsend CloudSLDialog OnSaveBtn\nwait 0.5\nshow\nquit\n", dataDir));

        Assert.Contains("ObjectID text=\"" + id + "\"", down[1]);
        Assert.Contains("notifyText text=\"Download failed\"", down[2]);
        Assert.Contains("notifyText text=\"ダウンロード完了\"", down[3]);
        // After a successful download, the ObjectID label shows "--" and the cloud object file is
        // deleted.
        Assert.Contains("ObjectID text=\"--\"", down[3]);
        Assert.False(File.Exists(Path.Combine(dataDir, "cloud", "Save", id)));
        // The stored id is cleared, so a new upload is asked for again.
        Assert.Contains("displayText text=\"セーブをアップロードしますか？この端末のセーブは初期化されます。\"", down[4]);
    }

    [Fact]
    public void CloudSaveKeepsTheLocalSaveAndTheBackupWhenATransferFails()
    {
        const string Upload = "wait 10\nsend TitleObject OnCloudBtn\nwait 0.5\nsend CloudSLDialog OnSaveBtn\nwait 0.5\n"
            + "send SelectDialog OnRightButton\nwait 1.9\nshow\nquit\n";
        string dataDir = Play.DataDirWithSave("<m_chapterProgress>1</m_chapterProgress>");
        // The file store cannot be written, so the object that would hold the save is not written either.
        Directory.CreateDirectory(Path.Combine(dataDir, "cloud"));
        // The cloud store expects a directory at cloud/files. A plain file at that path makes the
        // write fail.
        File.WriteAllText(Path.Combine(dataDir, "cloud", "files"), "");
        string[] failed = Shows(Play.Run(Upload, dataDir));
        Assert.Contains("notifyText text=\"Upload failed\"", failed[1]);
        Assert.Contains("<m_chapterProgress>1</m_chapterProgress>", File.ReadAllText(Play.SaveFile(dataDir)));
        // The upload stopped before writing any object, so no Save directory was created.
        Assert.False(Directory.Exists(Path.Combine(dataDir, "cloud", "Save")));

        // A backup whose file cannot be downloaded is kept, and so is the local save.
        File.Delete(Path.Combine(dataDir, "cloud", "files"));
        string id = Regex.Match(Shows(Play.Run(Upload, dataDir))[1], "ObjectID text=\"(\\w+)\"").Groups[1].Value;
        // Deleting the uploaded file data while keeping the object makes the next download fail
        // partway.
        foreach (string file in Directory.GetFiles(Path.Combine(dataDir, "cloud", "files"))) File.Delete(file);
        string save = File.ReadAllText(Play.SaveFile(dataDir));
        string[] down = Shows(Play.Run("wait 10\nsend TitleObject OnCloudBtn\nwait 1.9\nsend CloudSLDialog OnLoadBtn\nwait 0.5\n"
            + "input saveIDLabel " + id + "\nsend CloudLoadingDialog OnDownloadBtn\nwait 1.9\nshow\nquit\n", dataDir));
        Assert.Contains("notifyText text=\"Download failed\"", down[1]);
        // The busy blocker is removed after the failure, so the dialog can be used again.
        Assert.DoesNotContain("WorkingBlocker", down[1]);
        Assert.True(File.Exists(Path.Combine(dataDir, "cloud", "Save", id)));
        // The failed download leaves both the cloud object and the local save byte-for-byte
        // unchanged.
        Assert.Equal(save, File.ReadAllText(Play.SaveFile(dataDir)));
    }
}
