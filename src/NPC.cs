using UnityEngine;
using System.Collections.Generic;

public class NPC : MonoBehaviour
{
    public void Setup(string npcID, UnitDefine.UnitFacing facing)
    {
        throw new System.NotImplementedException();
    }

    public void ShowTag()
    {
        throw new System.NotImplementedException();
    }

    public void HideTag()
    {
        throw new System.NotImplementedException();
    }

    public void ResetFacing()
    {
        throw new System.NotImplementedException();
    }

    public void NextLine()
    {
        throw new System.NotImplementedException();
    }

    public void HideLine()
    {
        throw new System.NotImplementedException();
    }

    public void DisplayLine(string line)
    {
        throw new System.NotImplementedException();
    }

    public string ID()
    {
        throw new System.NotImplementedException();
    }
}

