/*
 * Evaluators that decide, from the running, next and last states, which combatant state branch of
 * the soldier tree may run. SoldierEvaluater ranks states by a priority table. The move evaluators
 * pass half the time and hand a random blindage on through input.messages. CrouchEvaluater passes
 * while an Aimed message ticker is running.
 */
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Times;
using Jalrinor.Shooter.Messages;
using Jalrinor.Cs;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using System.Collections.Generic;

public class SoldierBehaviorTree : AbsCombatantBehaviorTree
{
	public override void Awake()
	{
		base.Awake();
	}

    public class SoldierEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
	{
		public CombatantStateType theEnum;
        /// <summary>
        /// Higher numbers win. Patrol and Idle1 share 10, and the two disappear states share 998;
        /// equal values never count as higher.
        /// </summary>
        private static readonly Dictionary<CombatantStateType, int> sPriorityDict = new Dictionary<CombatantStateType, int>
		{ 
			{CombatantStateType.None, 0},
			{CombatantStateType.Init, 1},
            {CombatantStateType.Idle, 11},
			{CombatantStateType.Stand, 13},
			{CombatantStateType.Crouch, 12},
			{CombatantStateType.Change, 92},
			{CombatantStateType.Reload, 91},
			{CombatantStateType.Aim, 81},
			{CombatantStateType.Attack, 82},
			{CombatantStateType.Goto, 101},
			{CombatantStateType.Patrol, 10},
            {CombatantStateType.Idle1, 10},
			{CombatantStateType.TNT, 102},
			{CombatantStateType.UseSkill, 100},
			{CombatantStateType.Die, 999},
			{CombatantStateType.Disappear, 998},
			{CombatantStateType.DisappearFailed, 998},
		};

        public SoldierEvaluater(CombatantStateType theEnum_)
		{
			this.theEnum = theEnum_;
		}

        public override bool Evaluate(ItemInput<CombatantStateType> input)
		{
            // A pending Die passes only the Die evaluator and blocks every other one.
            if (this.theEnum == CombatantStateType.Die && input.NextEnum == CombatantStateType.Die)
            {
                return true;
            }
            if(input.NextEnum == CombatantStateType.Die)
            {
                return false;
            }
            // Exceptions to the table: Reload may cut into Attack, and Goto may cut into a running
            // Reload, whose own evaluator then gives way.
            if (this.theEnum == CombatantStateType.Reload && input.RunningEnum == CombatantStateType.Attack && input.NextEnum == CombatantStateType.Reload)
            {
                return true;
            }
            if (this.theEnum == CombatantStateType.Goto && input.NextEnum == CombatantStateType.Goto && input.RunningEnum == CombatantStateType.Reload)
            {
                return true;
            }
            if (this.theEnum == CombatantStateType.Reload && input.NextEnum == CombatantStateType.Goto && input.RunningEnum == CombatantStateType.Reload)
            {
                return false;
            }
			// Example: with Aim (81) running and Attack (82) next, the Attack evaluator passes
			// here. The Aim evaluator fails on the next check because 82 outranks 81.
			if (theEnum == input.NextEnum && IsHighPriority(theEnum, input.RunningEnum))
				return true;
			if (IsHighPriority(input.NextEnum, theEnum))
				return false;
			// Otherwise it passes when nothing runs and this state is requested, or when this
			// state is the one already running.
			return input.RunningEnum.Equals(CombatantStateType.None) && input.NextEnum.Equals(theEnum)
				|| input.RunningEnum.Equals(theEnum);
		}

        public static bool IsHighPriority(CombatantStateType left, CombatantStateType right)
		{
			int 
				leftP = -1,
				rightP = -1;
			// TryGetValue writes 0 on a miss, so a state missing from the table ranks 0, the same
			// as None, not -1.
			sPriorityDict.TryGetValue(left, out leftP);
			sPriorityDict.TryGetValue(right, out rightP);
			return leftP > rightP;
		}
	}

    public class MoveEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
	{
        public override bool Evaluate(ItemInput<CombatantStateType> input)
		{
            // Passes half the time, but never right after a Goto. On success the chosen blindage
            // for this controller's object is stored in input.messages.
            bool eval = UnityEngine.Random.value > 0.5f && !(input.LastEnum == CombatantStateType.Goto);
            if (eval) input.messages = new object[] { SingletonScript<BlindageManager>.Instance.RandomAvailbleBlindage(input.itemController.gameObject) };
            return eval;
		}

	}

    public class TeammateMoveEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
    {
        public override bool Evaluate(ItemInput<CombatantStateType> input)
        {
            bool eval = UnityEngine.Random.value > 0.5f;
            if (eval) input.messages = new object[] { AbsSingletonBlindageGroup<TeammateBlindageGroup>.Instance.RandomAvailableBlindage() };
            return eval;
        }

    }

    public class CrouchEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
    {
        public override bool Evaluate(ItemInput<CombatantStateType> input)
        {
            var tickers = ((AbsCombatantController)(object)input.itemController).messageTickers;
            return tickers != null ? tickers.IsRunning(MessageType.Aimed) : false;
        }
    }
}
