/*
 * Returns prefab paths in list order, one per Spawn call, and registers itself with the spawn
 * manager on Awake before rewinding to the start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Jalrinor.Cs;

public class OrderCombatantSpawn : AbsCombatantSpawn
{

    public List<string> prefabPaths = new List<string>();

    public int currentIndex = 0;

    public virtual void Awake()
    {
        SingletonScript<CombatantSpawnManager>.Instance.Register(this);

        ResetSpawn();
    }

    public override bool IsSpawnDone()
    {
        return prefabPaths.Count <= currentIndex;
    }

    public override GameObject Spawn()
    {
        // With three paths, the first three calls spawn indices 0, 1 and 2. The fourth returns
        // null until ResetSpawn is called.
        if (!IsSpawnDone())
            return Spawn(prefabPaths[currentIndex++]);
        return null;
    }

    public override void ResetSpawn()
    {
        currentIndex = 0;
    }
}
