/*
 * The teammates' singleton blindage group; all of its behaviour comes from
 * AbsSingletonBlindageGroup, and the controller reads defaultBlindage from its Instance.
 */
using UnityEngine;

using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Shooter;

public class TeammateBlindageGroup : AbsSingletonBlindageGroup<TeammateBlindageGroup> 
{
}
