/*
 * A teammate behaviour tree whose Awake only calls the base, so teammates start exactly as
 * AISoldierBehaviorTree sets them up.
 */
using UnityEngine;

using Jalrinor;
using Jalrinor.Components;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;

public class TeammateBehaviorTree : AISoldierBehaviorTree
{
    public override void Awake()
    {
        base.Awake();
    }
}
