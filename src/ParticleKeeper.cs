using UnityEngine;
using System.Collections.Generic;

public static class ParticleKeeper
{
    public static void ShowParticle(string particleName, Vector3 position)
    {
        throw new System.NotImplementedException();
    }
}

