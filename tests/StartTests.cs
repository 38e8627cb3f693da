/*
 * Starts the runner on a fresh data dir and checks that the first launch reaches the title, with
 * its music, continue button and language dialog.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartShowsTitleMusicAndLanguageDialog()
    {
        string output = Play.Run("wait 10\nshow\nquit\n");

        Assert.Contains("[scene] Title", output);
        Assert.Contains("TitleObject", output);
        Assert.Contains("ContinueButton", output);
        Assert.Contains("[audio] BGM_Title", output);
        Assert.Contains("LangSelectDialog", output);
        Assert.DoesNotContain("[exception]", output);
    }
}
