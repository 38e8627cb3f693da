using UnityEngine;
using System.Collections.Generic;

public class NPCLine
{
    public NPCLine.Speaker m_speaker;

    public string m_line;

    public enum Speaker
    {
        Player
    }
}

