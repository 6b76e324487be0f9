/*
 * Builds a combatant behavior tree whose root is a selector with one action node for each
 * CombatantStateType value except None. Each node pairs a SoldierEvaluater for its state with a
 * ticker that picks the next state. Aim moves to Attack only on a fire press with a type-1 weapon
 * on an InputSoldierController. Change and Reload return to Aim or fall back to Crouch. Attack
 * gets Aim as its ticker's second argument, and the remaining states get Crouch.
 */
using System;
using UnityEngine;
using Jalrinor.Ai;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using yX.Injectors;

public class InputBehaviorTree : AbsCombatantBehaviorTree
{
    public class AimTicker : ItemStateTicker<CombatantStateType>
    {
        public AimTicker()
            : base(CombatantStateType.Aim)
        {
        }

        public override CombatantStateType NextEnum(ItemInput<CombatantStateType> input)
        {
            CombatantStateType stageType = nextEnum;
            // The checks run in order and short-circuit. The cast to AbsCombatantController
            // happens for any controller and throws if the controller is not one. The fire control
            // lookup runs only once the weapon type is 1 and the controller is an
            // InputSoldierController. Example: type 1, InputSoldierController and pressed gives
            // Attack, while a type 2 weapon stays in Aim.
            if (((AbsCombatantController)(object)input.itemController).CurrentWeapon().GetWeaponInfo().type == 1
                && (object)input.itemController is InputSoldierController
                && GameObjectPool.Instance.FindComponent<UIStateInfo>("war_01_fire_01").isPressed)
            {
                return CombatantStateType.Attack;
            }
            return CombatantStateType.Aim;
        }
    }

    public class ChangeTicker : ItemStateTicker<CombatantStateType>
    {
        public ChangeTicker()
            : base(CombatantStateType.Change)
        {
        }

        public override CombatantStateType NextEnum(ItemInput<CombatantStateType> input)
        {
            CombatantStateType stageType = nextEnum;
            // A change made while in Aim or Attack goes back to Aim, and one from any other state,
            // such as Crouch, ends in Crouch.
            if (input.LastEnum == CombatantStateType.Aim || input.LastEnum == CombatantStateType.Attack)
            {
                return CombatantStateType.Aim;
            }
            return CombatantStateType.Crouch;
        }
    }

    public class ReloadTicker : ItemStateTicker<CombatantStateType>
    {
        public ReloadTicker()
            : base(CombatantStateType.Reload)
        {
        }

        public override CombatantStateType NextEnum(ItemInput<CombatantStateType> input)
        {
            CombatantStateType stageType = nextEnum;
            // The cast throws if the controller does not implement IInputController. An attacking
            // controller resumes Aim after reloading, and otherwise it drops to Crouch.
            if (((IInputController)(object)input.itemController).Attacking)
            {
                return CombatantStateType.Aim;
            }
            return CombatantStateType.Crouch;
        }
    }


    public override void Awake()
    {
        rootNode = new SelectorNode<ItemInput<CombatantStateType>>();
        // Enum.GetValues returns the values sorted by their underlying number, so the enum's
        // numbering sets the order in which children join the selector.
        foreach (CombatantStateType stageType in Enum.GetValues(typeof(CombatantStateType)))
        {
            switch (stageType)
            {
                // None gets no node, so no child of the selector handles that state.
                case CombatantStateType.None:
                    break;
                case CombatantStateType.Crouch:
                    // Crouch uses the plain ticker built with only its own state.
                    var node1 = new ActionNode<ItemInput<CombatantStateType>>(
                        new SoldierBehaviorTree.SoldierEvaluater(stageType),
                        new ItemStateTicker<CombatantStateType>(stageType));
                    rootNode.AddChild(node1);
                    break;
                case CombatantStateType.Change:
                    var node2 = new ActionNode<ItemInput<CombatantStateType>>(
                        new SoldierBehaviorTree.SoldierEvaluater(stageType), new ChangeTicker());
                    rootNode.AddChild(node2);
                    break;
                case CombatantStateType.Reload:
                    var node3 = new ActionNode<ItemInput<CombatantStateType>>(
                        new SoldierBehaviorTree.SoldierEvaluater(stageType), new ReloadTicker());
                    rootNode.AddChild(node3);
                    break;
                case CombatantStateType.Aim:
                    var node4 = new ActionNode<ItemInput<CombatantStateType>>(
                        new SoldierBehaviorTree.SoldierEvaluater(stageType), new AimTicker());
                    rootNode.AddChild(node4);
                    break;
                case CombatantStateType.Attack:
                    var node5 = new ActionNode<ItemInput<CombatantStateType>>(
                        new SoldierBehaviorTree.SoldierEvaluater(stageType),
                        new ItemStateTicker<CombatantStateType>(stageType, CombatantStateType.Aim));
                    rootNode.AddChild(node5);
                    break;
                // Any value not listed above gets a node with Crouch as the ticker's second
                // argument.
                default:
                    var nodec = new ActionNode<ItemInput<CombatantStateType>>(
                        new SoldierBehaviorTree.SoldierEvaluater(stageType),
                        new ItemStateTicker<CombatantStateType>(stageType, CombatantStateType.Crouch));
                    rootNode.AddChild(nodec);
                    break;
            }
        }
        // Keep this call after the loop so that rootNode and all its children exist before the
        // base initialization runs.
        base.Awake();
    }
}
