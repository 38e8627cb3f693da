// Stands in for Unity's Physics: rays against the boxes of enabled Colliders on active objects.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>The hit nearest the ray's origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component part in go.components)
                {
                    // Colliders act as unrotated, unscaled boxes of their size, unlike Unity's
                    // real shapes.
                    if (!(part is Collider collider) || !collider.enabled) continue;
                    Vector3 centre = go.transform.position;
                    float near = 0f, far = float.MaxValue;
                    for (int i = 0; i < 3 && near <= far; i++)
                    {
                        float o = ray.origin[i], d = ray.direction[i];
                        float lo = centre[i] - collider.size[i] / 2f, hi = centre[i] + collider.size[i] / 2f;
                        if (Math.Abs(d) < 1e-9f)
                        {
                            if (o < lo || o > hi) far = -1f;
                            continue;
                        }
                        float a = (lo - o) / d, b = (hi - o) / d;
                        near = Math.Max(near, Math.Min(a, b));
                        far = Math.Min(far, Math.Max(a, b));
                    }
                    // A ray whose origin is inside a box hits it at distance 0; Unity ignores such
                    // colliders.
                    if (near <= far && near < best)
                    {
                        best = near;
                        hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * near };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }
}
