using UnityEngine;
using System.Collections.Generic;

public class CampSceneMage : SceneMage
{
    public override bool InitialScene(GameWiz gameWiz)
    {
        throw new System.NotImplementedException();
    }

    public override bool CleanUpScene()
    {
        throw new System.NotImplementedException();
    }

    public void PlayChapterSection(ChapterCollection.LineType lineType, int chapter, int section)
    {
        throw new System.NotImplementedException();
    }

    public void ShowBackToTitleDialog()
    {
        throw new System.NotImplementedException();
    }

    public void TryRestoreUnlockHistory()
    {
        throw new System.NotImplementedException();
    }

    public void ExecuteStoryLevelsPurchase()
    {
        throw new System.NotImplementedException();
    }
}

