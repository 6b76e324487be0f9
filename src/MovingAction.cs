/*
 * Declares MovingAction as an IdleAction with no members of its own.
 */
using UnityEngine;
using Jalrinor.Cs;

public class MovingAction : IdleAction
{
}
