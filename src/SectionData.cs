using UnityEngine;
using System.Collections.Generic;

public class SectionData
{
    public string m_stageID;

    public string[] m_npcs;

    public UnitDefine.UnitFacing[] m_npcFacing;

    public float m_campExtant;

    public bool m_forceNightTime;

    public int m_tutorialWhenCampInitial;

    public int m_sectionLevel;

    public bool m_possibleFog;

    public bool m_possibleRain;

    public bool m_possibleSnow;

    public bool m_possibleSakura;

    public bool m_possibleBamboo;

    public bool m_possibleLeaf;

    public int AdvanceStandardClearTime()
    {
        throw new System.NotImplementedException();
    }

    public enum Mode
    {
        Normal
    }
}

