using UnityEngine;
using System.Collections.Generic;

public class LevelDirector : MonoBehaviour
{
    public void SetLevelFinishDelegate(LevelDirector.LevelFinishDelegate levelFinishDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void Run(float deltaTime)
    {
        throw new System.NotImplementedException();
    }

    public void Preload(ChapterCollection.LineType lineType, SectionData sectionData, int chapter, int section, SectionData.Mode mode)
    {
        throw new System.NotImplementedException();
    }

    public void Play()
    {
        throw new System.NotImplementedException();
    }

    public void StartFight()
    {
        throw new System.NotImplementedException();
    }

    public delegate void LevelFinishDelegate(bool win);
}

