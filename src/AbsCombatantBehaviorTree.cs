using UnityEngine;

/// <summary>
/// 作战人员状态基类
/// </summary>
public class AbsCombatantBehaviorTree : AbsItemBehaviorTree<CombatantStateType>
{
}
