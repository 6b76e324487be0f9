using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Res;

/// <summary>
/// A spawn point: Spawn(path) puts a combatant of the prefab at path here, taken from this point's
/// recycle list of that prefab, so a released combatant is used again before a new one is made. The point
/// itself holds no prefabs; the subclasses say what Spawn() gives.
/// </summary>
public abstract class AbsCombatantSpawn : MonoBehaviour, ICombatantSpwan
{
    // 出生点名称
    public string spawnName;

    // 每个预制体的回收列表
    private Dictionary<string, GameObjectRecycle> recycles = new Dictionary<string, GameObjectRecycle>();

    public virtual bool IsSpawnDone()
    {
        return true;
    }

    public virtual void ResetSpawn()
    {
    }

    public virtual GameObject Spawn()
    {
        return null;
    }

    public virtual GameObject Spawn(string path)
    {
        GameObjectRecycle recycle;
        if (!recycles.TryGetValue(path, out recycle))
        {
            recycle = new GameObjectRecycle();
            recycles[path] = recycle;
        }

        GameObjectRecycle.GoRecycleItem recycleItem = recycle.Retain(ResManager.Load<GameObject>(path));
        GameObject go = recycleItem.go;
        go.transform.position = transform.position;
        go.transform.rotation = transform.rotation;
        go.SetActiveRecursively(true);

        // The combatant hands itself back to the list when it dies or leaves.
        AbsCombatantController combatant = go.GetComponentInChildren<AbsCombatantController>();
        if (combatant != null)
        {
            combatant.recycleItem = recycleItem;
        }
        return go;
    }
}
