using UnityEngine;
using System.Collections.Generic;

public class ChapterCollection
{
    public SectionData GetSectionData(ChapterCollection.LineType lineType, int chapter, int section)
    {
        throw new System.NotImplementedException();
    }

    public enum LineType
    {
        Main, Sub
    }
}

