using UnityEngine;
using System.Collections.Generic;

public class CombatItem
{
    public string ID()
    {
        throw new System.NotImplementedException();
    }

    public void Cast()
    {
        throw new System.NotImplementedException();
    }
}

