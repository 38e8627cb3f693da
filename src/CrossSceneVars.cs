/// <summary>
/// Static picks CampSceneMage sets before switching to the Play scene.
/// </summary>
public static class CrossSceneVars
{
    public static ChapterCollection.LineType LineType;

    public static SectionData.Mode Mode;

    public static int SelectChapter;

    public static int SelectSection;
}

