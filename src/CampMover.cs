using UnityEngine;
using System.Collections.Generic;

public class CampMover : MonoBehaviour
{
    public void Initial(float campExtant)
    {
        throw new System.NotImplementedException();
    }

    public void CommandMoveToLocalPosition(Vector3 position)
    {
        throw new System.NotImplementedException();
    }

    public void CommandMoveToNPC(NPC npc)
    {
        throw new System.NotImplementedException();
    }

    public void DisplayLine(string line)
    {
        throw new System.NotImplementedException();
    }

    public void HideLine()
    {
        throw new System.NotImplementedException();
    }
}

