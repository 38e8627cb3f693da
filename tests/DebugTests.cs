/*
 * Covers the debug scene's test panels run through the runner process, and, in the test process
 * itself, the XML round trips of the unit, stage and skill data and the animation helper
 * components stepped frame by frame. Panels wraps a command script with a one-second start and a
 * quit, runs it in the Debug scene and fails on any printed exception. Read and Write use
 * XmlSerializer for the two directions, and Frames advances the engine by whole frames at sixty
 * per second.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

public class DebugTests
{
    /// <summary>The debug scene with its test panels: the commands, then quit.</summary>
    private static string Panels(string commands, string dataDir = null)
    {
        // The third argument starts the runner in the Debug scene instead of the title.
        string output = Play.Run("wait 1\n" + commands + "quit\n", dataDir, "Debug");
        Assert.DoesNotContain("[exception]", output);
        return output;
    }

    private static T Read<T>(string text)
    {
        return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(text));
    }

    private static string Write<T>(T value)
    {
        StringWriter writer = new StringWriter();
        new XmlSerializer(typeof(T)).Serialize(writer, value);
        return writer.ToString();
    }

    private static void Frames(float seconds)
    {
        // The frame count is seconds times 60, compared as a float: 0.25 s runs 15 frames and 0.5
        // s runs 30.
        for (int i = 0; i < seconds * 60; i++) Engine.Frame();
    }

    [Fact]
    public void GameServicePanelSignsInSubmitsTypedScoresAndRanks()
    {
        // The score field is filled by type before each submit: "abc" is refused, 120 is submitted
        // and then ranked.
        string output = Panels("gui Initial\ngui Authenticate\nwait 0.2\ngui Get local player info\n"
            + "gui Score:\ntype abc\ngui Submit score\ntype 120\ngui Submit score\nwait 0.2\ngui Get world rank\nwait 0.2\n"
            + "gui Signed out\nwait 0.2\ngui Is signed in?\ngui Show Presist Path\nshow\n");

        Assert.Contains("AuthenticateResult: True", output);
        Assert.Matches("Local Player \\| \\d+", output);
        Assert.Contains("Illegal string: abc", output);
        Assert.Contains("SubmitScoreResult: True", output);
        Assert.Contains("Local Player | score:120 | rank:1 |", output);
        Assert.Contains("GetWorldRankResult: 1", output);
        // The sign-out event is printed before the signed-in question is answered with No.
        Assert.Contains("userSignedOutEvent\n> gui Is signed in?\nNo", output);
        // MineProbe's storage path, and the frame rate in FPS's text mesh.
        Assert.Contains("Show Presist Path\n" + Path.DirectorySeparatorChar, output);
        Assert.Contains("fpsSpriteText text=\"60\"", output);
    }

    [Fact]
    public void CloudPanelUploadsThenFetchesAndOverridesByTypedId()
    {
        string dataDir = Play.NewDataDir();
        Directory.CreateDirectory(Path.Combine(dataDir, "save"));
        string saveFile = Path.Combine(dataDir, "save", "SaveTrunk.xml");
        // A local save at chapter 3 progress, so the later override can be seen restoring it.
        File.WriteAllText(saveFile, "<SaveTrunk><m_chapterProgress>3</m_chapterProgress></SaveTrunk>");

        string upload = Panels("gui UploadSaveTrunkToParse\nwait 0.5\n", dataDir);
        // The object id is the word after "objectId: " in the upload's result line.
        string id = System.Text.RegularExpressions.Regex.Match(upload, "OnUploadSaveTrunkFinish: True \\| objectId: (\\w+)").Groups[1].Value;
        Assert.NotEmpty(id);
        // The upload resets the local save.
        Assert.DoesNotContain("<m_chapterProgress>3<", File.ReadAllText(saveFile));

        // Each button is pressed once before an id is typed and once after, so each prints one
        // failing and one succeeding result.
        string output = Panels("gui GetSaveObject\nwait 0.5\ntype " + id + "\ngui GetSaveObject\nwait 0.5\n"
            + "gui OverrideSaveTrunkFromParse\nwait 0.5\ntype " + id + "\ngui OverrideSaveTrunkFromParse\nwait 1\n", dataDir);

        Assert.Contains("OnGetSaveObjectFinish: False | objectId: --", output);
        Assert.Contains("OnGetSaveObjectFinish: True | objectId: " + id, output);
        Assert.Contains("OnOverrideSaveTrunkFinish: False | objectId: --", output);
        Assert.Contains("OnOverrideSaveTrunkFinish: True | objectId: " + id, output);
        // Overriding from the uploaded object brings the chapter 3 save back into the local file.
        Assert.Contains("<m_chapterProgress>3<", File.ReadAllText(saveFile));
    }

    [Fact]
    public void SocialPanelRegistersPublishesAndReportsInTypedLanguages()
    {
        // Lang "x" is refused, 2 is used for the four batches, then 3 for the report; logout and a
        // second login close the script.
        string output = Panels("gui Initial LorratoFBUser\ngui Login\nwait 0.2\ngui Get UserID\nwait 0.2\n"
            + "gui Lang:\ntype x\ngui Ultra Reg\ntype 2\ngui Ultra Reg\nwait 1.5\ngui Ultra Publish\nwait 1.5\n"
            + "gui Ultra Delete\nwait 1.5\ngui Ultra UnReg\nwait 1.5\ngui Lang\ntype 3\ngui Post battle report\nwait 0.2\n"
            + "gui CLR\ngui Logout\nwait 0.2\ngui Login\nwait 0.2\n");

        Assert.Contains("Login successful.", output);
        Assert.Matches("Got User id: \\d+", output);
        Assert.Contains("Oops! Illegal language!", output);
        // Each batch prints a line at 0 and a last line at 44 followed directly by Complete!.
        foreach (string batch in new[] { "Reg", "Publish", "Delete", "UnReg" })
        {
            Assert.Contains("\n" + batch + " 2 : 0 suuccess!", output);
            Assert.Contains("\n" + batch + " 2 : 44 suuccess!\nComplete!", output);
        }
        // The report URL carries the typed language 3.
        Assert.Contains("Battle.php?lang=3&mode=0&linetype=0&chapter=1&section=1", output);
        Assert.Contains("Report suuccess!", output);
        Assert.Contains("> gui CLR\n[console] cleared\n", output);
        // The output ends with the second login, so the logout did not stop a later login.
        Assert.EndsWith("[Success]: session opened\nLogin successful.\n> quit\n[quit]\n", output);
    }

    [Fact]
    public void PlotRunnerPlaysATypedPlotOverBlackAndKeepsItsId()
    {
        string dataDir = Play.NewDataDir();
        // 9999999 is refused, then 0000201 is typed and plays; two taps on the dialogue take it
        // through to the fade back.
        string output = Panels("gui Input plot ID:\ntype 9999999\ngui Run\ntype 0000201\ngui Run\nwait 0.1\nshow\n"
            + "tap PlotDialogue\ntap PlotDialogue\nwait 0.1\nshow\n", dataDir);

        Assert.Contains("Cannot play plot: 9999999", output);
        Assert.Contains("BlackScreen anim=BlackScreenFadeOut", output);
        Assert.Contains("line text=\"We made it through the night.\"", output);
        Assert.Contains("BlackScreen anim=BlackScreenFadeIn", output);

        // The next start offers the id that played last.
        output = Panels("gui Run\nwait 0.1\nshow\n", dataDir);
        // The same data dir keeps the id, so a plain Run replays that plot.
        Assert.Contains("line text=\"We made it through the night.\"", output);
    }

    [Fact]
    public void UnitAndStageCollectionsEditAndRoundTripWithTheirDefaults()
    {
        UnitDataCollection units = Read<UnitDataCollection>(File.ReadAllText(Path.Combine(Play.Root, "Resources/Data/Nonlocalized/UnitData/UnitData.xml")));
        Assert.Contains("E03", units.GetAllUnitDataID());
        // Adding an id already present returns false and adds nothing.
        Assert.True(units.AddUnit("X1"));
        Assert.False(units.AddUnit("X1"));
        UnitData found = null;
        // A missing id returns false and leaves the ref null.
        Assert.False(units.GetUnitData("X2", ref found));
        Assert.Null(found);
        Assert.True(units.GetUnitData("X1", ref found));
        // A new unit gets 30 level entries numbered from 1, so index 29 is level 30.
        Assert.Equal(30, found.m_unitLevelDataList[29].m_level);

        // The round trip through Write and Read keeps every id and its order.
        UnitDataCollection back = Read<UnitDataCollection>(Write(units));
        Assert.Equal(units.GetAllUnitDataID(), back.GetAllUnitDataID());
        Assert.True(back.DeleteUnit("X1"));
        Assert.False(back.DeleteUnit("X1"));
        // Deleting X1 from the copy leaves one unit fewer than the original.
        Assert.Equal(units.m_unitDataList.Count - 1, back.m_unitDataList.Count);

        // Absent elements keep the declared defaults.
        UnitData bare = Read<UnitDataCollection>("<UDC><UDL><UD uID=\"Z\"><ULDL><U l=\"3\" /></ULDL></UD></UDL></UDC>").m_unitDataList[0];
        // These defaults come from the declarations, as the bare XML sets only the id and one
        // level.
        Assert.Equal("SE_Enemy_Dead", bare.m_deathSoundEffect);
        Assert.Equal(15f, bare.m_projectileLaunchPositionFix[0].x);
        Assert.Equal(5, bare.m_hitSound.Length);
        Assert.Equal(Equipment.EquipmentQuality.Trash, bare.m_limitLowestEqQuality);
        Assert.Equal(50, bare.m_unitLevelDataList[0].m_maxHP);
        // The level is read from its attribute, while max HP keeps its default of 50.
        Assert.Equal(3, bare.m_unitLevelDataList[0].m_level);

        StageCollection stages = Read<StageCollection>(File.ReadAllText(Path.Combine(Play.Root, "Resources/Data/Nonlocalized/Stage/Stage.xml")));
        int count = stages.Count();
        Assert.True(stages.AddStage("t0"));
        // s00 is already in the file, so adding it fails.
        Assert.False(stages.AddStage("s00"));
        // Serialized and read back before the lookups, so the new stage is checked after a round
        // trip.
        stages = Read<StageCollection>(Write(stages));
        StageCompound stage = null;
        Assert.False(stages.GetStageCompound("t1", ref stage));
        Assert.True(stages.GetStageCompound("t0", ref stage));
        Assert.Equal(1f, stage.m_layer03_2DisplayRate);
        // A new stage has no sprite, while the stored s00 keeps its own.
        Assert.Equal(string.Empty, stage.m_layer01Sprite);
        Assert.True(stages.GetStageCompound("s00", ref stage));
        Assert.Equal("s00_1", stage.m_layer01Sprite);
        Assert.Equal(1f, stage.m_layer03_1DisplayRate);
        // One stage more than the file held: the added t0.
        Assert.Equal(count + 1, stages.GetAllStageID().Count);

        SkillSpecific skills = Read<SkillSpecific>(File.ReadAllText(Path.Combine(Play.Root, "Resources/Data/Nonlocalized/SkillData/SkillSpecific.xml")));
        Assert.Equal(new float[] { 4f, 5f, 6f, 6f, 6f, 6f, 6f }, skills.s00900701_tauntEffectTime);
        skills.s00900501_range = 90f;
        skills.s00900301_atkMultiply = new float[] { 2f };
        string text = Write(skills);
        // The range field is written under a shorter element name, which this check on the written
        // text pins down.
        Assert.Contains("<s00501_rng>90</s00501_rng>", text);
        skills = Read<SkillSpecific>(text);
        Assert.Equal(90f, skills.s00900501_range);
        Assert.Equal(new float[] { 2f }, skills.s00900301_atkMultiply);
        // A field never set is read back as the empty string.
        Assert.Equal(string.Empty, skills.s00900601_activeSound);
    }

    [Fact]
    public void SplashEventsAndTheOutdatedBuildDialog()
    {
        // The splash's animation events: LogoAni's slash half a second into the logo.
        string output = Play.Run("wait 0.9\nshow\nwait 0.3\nquit\n");
        Assert.Contains("LogoCam anim=LogoAni", output);
        // The punch sound is printed inside the second wait, so it fires between 0.9 and 1.2
        // seconds after start.
        Assert.Contains("> wait 0.3\n[audio] SE_Punch_01", output);

        output = Panels("send DepWarningDialog OnCloseBtn\nshow\nsend DepWarningDialog Show\nshow\n"
            + "send DepWarningDialog OnDownloadButton\nsend DepWarningDialog OnCloseBtn\nwait 0.5\nshow\n");
        // Closing does nothing before Show.
        Assert.Contains("DepWarningDialog\n  warningLabel\n", output);
        Assert.Contains("DepWarningDialog anim=ExpandDialog", output);
        Assert.Contains("warningLabel text=\"This version is out of date. Please download the new version.\"", output);
        Assert.Contains("downLoadNewVersionLabel text=\"Download\"", output);
        Assert.Contains("[url] http://goo.gl/v4uxqa", output);
        // After the download and close messages and half a second, the dialog is gone from the
        // last dump.
        Assert.DoesNotContain("DepWarningDialog", output.Substring(output.LastIndexOf("> show")));
    }

    [Fact]
    public void AnimationHelpersFadeClipAndAdaptTheirWidgets()
    {
        GameObject go = new GameObject("Helpers");
        tk2dSprite sprite = go.AddComponent<tk2dSprite>();
        go.AddComponent<tk2dSpriteFader>();
        tk2dAniFadeHelper helper = go.AddComponent<tk2dAniFadeHelper>();
        GameObject textGo = new GameObject("Text");
        tk2dClippedSprite clipped = textGo.AddComponent<tk2dClippedSprite>();
        tk2dTextMesh text = textGo.AddComponent<tk2dTextMesh>();
        UILabel label = textGo.AddComponent<UILabel>();
        helper.m_spriteFaders = go.GetComponents<tk2dSpriteFader>();
        helper.m_spriteClipper = new[] { textGo.AddComponent<tk2dSpriteCliper>() };
        helper.m_textMeshFader = new[] { textGo.AddComponent<tk2dTextMeshFader>() };
        NAniFadeHelper labels = textGo.AddComponent<NAniFadeHelper>();
        labels.m_labels = new[] { label };
        labels.m_minAlpha = new[] { 0.25f };
        labels.m_maxAlpha = new float[0];
        // Used with int 0 and float 0.5 for each helper that receives it: the first entry of each
        // array, over half a second.
        AnimationEvent first = new AnimationEvent { intParameter = 0, floatParameter = 0.5f };

        go.SendMessage("FadeOutSprite", first);
        go.SendMessage("ClipInSprite", first);
        // Index 1 has no fader in the one-element array, and the alpha check below shows the text
        // mesh unchanged.
        go.SendMessage("FadeOutTextMesh", new AnimationEvent { intParameter = 1, floatParameter = 0.5f });
        textGo.SendMessage("FadeOutLabel", first);
        textGo.SendMessage("FadeInLabel", first);
        // After 15 of 30 frames the sprite is halfway faded, checked to one decimal place.
        Frames(0.25f);
        Assert.Equal(0.5f, sprite.color.a, 1);
        Frames(0.5f);
        Assert.Equal(0f, sprite.color.a);
        Assert.Equal(1f, clipped._clipBottomLeft.x);
        Assert.Equal(1f, text.color.a);
        // The label fades in only as far as its minimum alpha of 0.25, its maximum array being
        // empty.
        Assert.Equal(0.25f, label.color.a);
        go.SendMessage("FadeOutTextMesh", first);
        Frames(0.6f);
        // With index 0 the text mesh fader works, and its second color reaches zero alpha too.
        Assert.Equal(0f, text.color2.a);

        // The adapters copy their animated fields onto the widget.
        go.AddComponent<tk2dSpriteAnimationAdapter>().color = Color.red;
        textGo.AddComponent<tk2dClipSpriteAnimationAdapter>().clipTopRight = new Vector2(0.5f, 1f);
        textGo.AddComponent<tk2dTextMeshAnimationAdapter>();
        Frames(0.1f);
        // Changed after the adapter has run for a few frames, so the later frames must copy the
        // new value.
        textGo.GetComponent<tk2dTextMeshAnimationAdapter>().color = Color.green;
        Frames(0.1f);
        Assert.Equal(Color.red, sprite.color);
        Assert.Equal(0.5f, clipped._clipTopRight.x);
        Assert.Equal(Color.green, text.color);

        tk2dAnimatedSprite random = go.AddComponent<tk2dAnimatedSprite>();
        tk2dSimpleRandomPlay play = go.AddComponent<tk2dSimpleRandomPlay>();
        // Equal bounds make the random play fire after exactly 0.2 seconds.
        play.m_minRandomTime = play.m_maxRandomTime = 0.2f;
        go.AddComponent<SelfDestroy>().m_time = 0.5f;
        Camera camera = textGo.AddComponent<Camera>();
        camera.orthographicSize = 1f;
        // The adjuster sets the camera's size from 1 to 100.
        OrthSizeAdjuster.Work();
        Assert.Equal(100f, camera.orthographicSize);
        Frames(0.3f);
        Assert.Equal("anim=default", random.Describe());
        Frames(0.3f);
        // A destroyed Unity object compares equal to null through ==, so this shows SelfDestroy
        // removed the object after 0.5 seconds.
        Assert.True(go == null);
        Object.DestroyImmediate(textGo);

        // Components of 255 map to 1.
        Assert.Equal(new Color(1f, 0f, 0f, 1f), Util.ColorConvert(255, 0, 0));
        Assert.True(Util.VecEqual(new Vector3(1f, 2f, 3f), new Vector3(1f, 2f, 3f)));
        Assert.False(Util.RandomBool(0f));
        // The iOS point size is 480 by 320.
        Util.GetIOSPointWidthHeight(out int width, out int height);
        Assert.Equal(480, width);
        Assert.Equal(320, height);
    }
}
