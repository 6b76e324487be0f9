/*
 * Keeps a singleton list of spawn points, looked up by name or picked at random, and passes reset
 * and done checks on to every registered one.
 */
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;

public class CombatantSpawnManager : SingletonScript<CombatantSpawnManager>, ICombatantSpwan
{
    public List<AbsCombatantSpawn> spawns = new List<AbsCombatantSpawn>();


    public AbsCombatantSpawn Find(string spawnName)
    {
        for (int i = 0; i < spawns.Count; i++)
        {
            if (spawns[i].spawnName.Equals(spawnName))
            {
                return spawns[i];
            }
        }
        return null;
    }

    public AbsCombatantSpawn FindOne()
    {
        // Float Random.Range returns at most Count - 0.01 and the cast truncates, so each index
        // from 0 to Count - 1 can come up; with 3 spawns the value stays below 3 and the index is
        // at most 2. With none registered, index 0 of an empty list is read and the call throws.
        return spawns[(int)Random.Range(0, spawns.Count - 0.01f)];
    }

    public virtual bool IsSpawnDone()
    {
        bool b = true;
        for (int i = 0; i < spawns.Count; i++)
        {
            // The non-short-circuit & calls every spawn's IsSpawnDone; an empty list gives true.
            b = b & spawns[i].IsSpawnDone();
        }
        return b;
    }

    public void Register(AbsCombatantSpawn spawn)
    {
        if (!spawns.Contains(spawn))
        {
            spawns.Add(spawn);
        }
    }

    public virtual void ResetSpawn()
    {
        for (int i = 0; i < spawns.Count; i++)
        {
            spawns[i].ResetSpawn();
        }
    }

    public virtual GameObject Spawn()
    {
        return FindOne().Spawn();
    }

    public virtual GameObject Spawn(string path)
    {
		return FindOne ().Spawn (path);
    }

    public GameObject Spawn(string spawnName, string path)
    {
        AbsCombatantSpawn spawn = Find(spawnName);
        if (spawn != null)
        {
            return spawn.Spawn(path);
        }

        return null;
    }

    public void Unregister(AbsCombatantSpawn spawn)
    {
        if (spawns.Contains(spawn))
        {
            spawns.Remove(spawn);
        }
    }
}
