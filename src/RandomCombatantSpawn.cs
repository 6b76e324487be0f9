/*
 * Registers itself with the combatant spawn manager on Awake. Each Spawn call then yields one
 * object from a random prefab path, until targetCount spawns have been counted; ResetSpawn sets
 * the count back to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;

public class RandomCombatantSpawn : AbsCombatantSpawn
{
	public List<string> prefabPaths = new List<string>();

	public int targetCount = 5;

	public int currentCount;

	public virtual void Awake()
	{
		CombatantSpawnManager.Instance.Register(this);
		ResetSpawn();
	}

	public override bool IsSpawnDone()
	{
		return targetCount <= currentCount;
	}

	public override void ResetSpawn()
	{
		currentCount = 0;
	}

	public override GameObject Spawn()
	{
		if(!IsSpawnDone())
		{
			currentCount++;
			// The count goes up before the spawn. The 0.01 margin keeps the truncated index below
			// prefabPaths.Count.
			return Spawn(prefabPaths[(int)UnityEngine.Random.Range(0, prefabPaths.Count - 0.01f)]);	
		}
		
		return null;
	}
}
