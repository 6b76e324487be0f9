using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Shooter;

/// <summary>
/// Ray and sphere tests against the game's own mesh colliders (StaticMeshCollider and
/// SkinnedMeshCollider), which test triangles on the CPU. A skinned hit carries the tag of the
/// object hit ("Head", "Body", "Legs"), which decides the damage.
/// </summary>
public static class ShooterHitHelper
{
    /// <summary>
    /// The nearest hit in front of the ray, on any layer but "Ignore Raycast"; every hit behind it
    /// is chained through extraHit, nearest first.
    /// </summary>
    public static bool Raycast(Ray ray, out AbsShooterHit hit)
    {
        return Raycast(ray, out hit, Mathf.Infinity, LayerHelper.ExceptLayer("Ignore Raycast"));
    }

    public static bool Raycast(Ray ray, out AbsShooterHit hit, float maxDistance, int layerMask)
    {
        List<AbsShooterHit> hits = new List<AbsShooterHit>();

        List<StaticMeshCollider.HitInfo> staticHitInfos = new List<StaticMeshCollider.HitInfo>();
        foreach (StaticMeshCollider collider in Object.FindObjectsOfType(typeof(StaticMeshCollider)))
        {
            if (!collider.enabled || !LayerHelper.IsLayerMask(layerMask, collider.gameObject))
            {
                continue;
            }
            // The collider tests the mesh in its own coordinates, so the ray goes into them and the
            // hits come back into the world.
            Matrix4x4 toLocal = collider.transform.worldToLocalMatrix;
            Matrix4x4 toWorld = collider.transform.localToWorldMatrix;
            Vector3 localOrigin = toLocal.MultiplyPoint3x4(ray.origin);
            Ray localRay = new Ray(localOrigin, toLocal.MultiplyPoint3x4(ray.origin + ray.direction) - localOrigin);
            staticHitInfos.Clear();
            collider.RayCast(localRay, ref staticHitInfos);
            foreach (StaticMeshCollider.HitInfo localHit in staticHitInfos)
            {
                StaticMeshCollider.HitInfo hitInfo = localHit;
                hitInfo.point = toWorld.MultiplyPoint3x4(localHit.point);
                hitInfo.normal = toWorld.MultiplyPoint3x4(localHit.normal) - toWorld.MultiplyPoint3x4(Vector3.zero);
                hitInfo.distance = Vector3.Distance(hitInfo.point, ray.origin);
                if (hitInfo.distance <= maxDistance)
                {
                    hits.Add(new ShooterStaticMeshHit(hitInfo));
                }
            }
        }

        List<SkinnedMeshCollider.HitInfo> skinnedHitInfos = new List<SkinnedMeshCollider.HitInfo>();
        foreach (SkinnedMeshCollider collider in Object.FindObjectsOfType(typeof(SkinnedMeshCollider)))
        {
            if (!collider.enabled || !LayerHelper.IsLayerMask(layerMask, collider.gameObject))
            {
                continue;
            }
            // The skinned mesh is posed in world coordinates already.
            skinnedHitInfos.Clear();
            collider.RayCast(ray, ref skinnedHitInfos);
            foreach (SkinnedMeshCollider.HitInfo hitInfo in skinnedHitInfos)
            {
                if (hitInfo.distance <= maxDistance)
                {
                    hits.Add(new ShooterSkinnedMeshHit(hitInfo, collider.gameObject.tag));
                }
            }
        }

        hits.Sort((a, b) => a.distance.CompareTo(b.distance));
        for (int i = 0; i < hits.Count - 1; i++)
        {
            hits[i].extraHit = hits[i + 1];
        }

        hit = hits.Count > 0 ? hits[0] : null;
        return hit != null;
    }

    /// <summary>
    /// One hit for each mesh-collider object whose position lies within radius of position.
    /// </summary>
    public static AbsShooterHit[] OverlapSphere(Vector3 position, float radius)
    {
        List<GameObject> gameObjects = new List<GameObject>();
        foreach (Object found in Object.FindObjectsOfType(typeof(StaticMeshCollider)))
        {
            AddInSphere(gameObjects, (MonoBehaviour)found, position, radius);
        }
        foreach (Object found in Object.FindObjectsOfType(typeof(SkinnedMeshCollider)))
        {
            AddInSphere(gameObjects, (MonoBehaviour)found, position, radius);
        }

        AbsShooterHit[] hits = new AbsShooterHit[gameObjects.Count];
        for (int i = 0; i < gameObjects.Count; i++)
        {
            hits[i] = new ShooterGameObjectHit(gameObjects[i]);
        }
        return hits;
    }

    private static void AddInSphere(List<GameObject> gameObjects, MonoBehaviour collider, Vector3 position, float radius)
    {
        if (collider.enabled && !gameObjects.Contains(collider.gameObject) && Vector3.Distance(collider.transform.position, position) <= radius)
        {
            gameObjects.Add(collider.gameObject);
        }
    }
}
