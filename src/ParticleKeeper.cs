using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one-shot particles (prefabs in ResourcePath.SharePrefabPath), keeping one object of each
/// name and playing it again where it is shown next.
/// </summary>
public static class ParticleKeeper
{
    private static Dictionary<string, GameObject> m_particles = new Dictionary<string, GameObject>();

    public static void ShowParticle(string particleName, Vector3 position)
    {
        GameObject particle;
        // A kept particle is gone (null) once its scene is unloaded.
        if (!m_particles.TryGetValue(particleName, out particle) || particle == null)
        {
            particle = Object.Instantiate(Resources.Load(ResourcePath.SharePrefabPath + particleName)) as GameObject;
            m_particles[particleName] = particle;
        }
        particle.transform.position = position;
        particle.SetActive(false);
        particle.SetActive(true);
    }
}
