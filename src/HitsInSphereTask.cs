/*
 * Task that collects the hit objects inside a sphere and stores them in the task context under
 * HITS_IN_SPHERE. It also stores the AbsItem components on those objects under ITEMS, minus any
 * whose name is matched by ignoreNames.
 */
using System.Collections.Generic;

using UnityEngine;

using Jalrinor.Tasks;

public class HitsInSphereTask : AbsNormalTask
{
    public Vector3 position;
    public float radius;
    string ignoreNames;
    private bool isGetPosition;
    public HitsInSphereTask(Vector3 position, float radius, bool isGetPosition, string ignoreNames = "")
    {
        this.position = position;
        this.radius = radius;
        this.isGetPosition = isGetPosition;

        this.ignoreNames = ignoreNames;
    }

    public override void OnProccess()
    {
        // With isGetPosition set, the centre comes from the context value under POSITION and
        // replaces the one given to the constructor.
        if (isGetPosition) position = Get<Vector3>(TaskKey.POSITION);

        AbsShooterHit[] hits = ShooterHitHelper.OverlapSphere(position, radius);
        
        Set<AbsShooterHit[]>(TaskKey.HITS_IN_SPHERE, hits);

        // Find AbsItem
        List<AbsItem> items = new List<AbsItem>();
        for (int i = 0; i < hits.Length; i++)
        {
            GameObject go = hits[i].gameObject;

            if (go != null)
            {
                AbsItem item = go.GetComponent<AbsItem>();

                // This is a substring test: with ignoreNames "EnemyA,EnemyB", items named "EnemyA"
                // and "Enemy" are both skipped.
                if (item != null && !ignoreNames.Contains(item.name))
                {
                    items.Add(item);
                }
            }
        }

        Set<List<AbsItem>>(TaskKey.ITEMS, items);
    }
}
