/*
 * The teammates' singleton blindage group; all of its behaviour comes from
 * AbsSingletonBlindageGroup, and the controller reads defaultBlindage from its Instance.
 */
using UnityEngine;

using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Math;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Clues;
using Jalrinor.Shooter.Filters;
using Jalrinor.Shooter.Operations;
using Pathfinding;

public class TeammateBlindageGroup : AbsSingletonBlindageGroup<TeammateBlindageGroup> 
{
}
