using System;
using System.IO;
using System.Xml.Serialization;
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

    [Fact]
    public void ChosenLanguageIsKeptAcrossRestart()
    {
        string dataDir = Play.NewDataDir();
        Play.Run("wait 10\nsend LangSelectDialog OnJpnBtn\nwait 1\nquit\n", dataDir);

        string output = Play.Run("wait 10\nshow\nquit\n", dataDir);

        Assert.DoesNotContain("LangSelectDialog", output);
        Assert.Contains("タップして続ける", output);
    }

    [Fact]
    public void CloudSaveOverridesAndRestoreDefaultStartsANewGame()
    {
        string dataDir = Play.NewDataDir();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        try
        {
            SLWiz.OverrideFromXMLString("<SaveTrunk><m_chapterProgress>3</m_chapterProgress><m_usingLanguage>jpn</m_usingLanguage></SaveTrunk>");
            SaveTrunk save = SLWiz.GetSave();
            Assert.Equal(3, save.m_chapterProgress);
            Assert.Equal(GameDef.Language.jpn, GameDef.UsingLanguage);

            save.RestoreDefault();
            Assert.Same(save, SLWiz.GetSave());

            XmlSerializer serializer = new XmlSerializer(typeof(SaveTrunk));
            SaveTrunk written = (SaveTrunk)serializer.Deserialize(new StringReader(File.ReadAllText(Path.Combine(UnityEngine.Application.persistentDataPath, "SaveTrunk.xml"))));
            Assert.Equal(0, written.m_chapterProgress);
            Assert.Equal(1, written.m_sectionProgress);
            Assert.Equal(GameDef.Language.en, written.m_usingLanguage);
            Assert.Equal(2, written.MemberCountInFormation());
            Assert.Equal(2, written.m_characters.Count);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        }
    }
}
