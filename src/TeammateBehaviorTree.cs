/*
 * A teammate behaviour tree whose Awake only calls the base, so teammates start exactly as
 * AISoldierBehaviorTree sets them up.
 */
using UnityEngine;

using Jalrinor;
using Jalrinor.Client;
using Jalrinor.Common;
using Jalrinor.Components;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Primitive;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Operations;
using Jalrinor.Shooter.Clues;
using Jalrinor.Shooter.Filters;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;
using Jalrinor.Tasks.Nodes;

public class TeammateBehaviorTree : AISoldierBehaviorTree
{
    public override void Awake()
    {
        base.Awake();
    }
}
