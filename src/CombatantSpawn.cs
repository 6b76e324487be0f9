using UnityEngine;

/// <summary>
/// 出生点
/// </summary>
public class CombatantSpawn : AbsCombatantSpawn {
}
