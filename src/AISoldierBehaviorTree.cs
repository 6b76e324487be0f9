/*
 * Builds the behavior tree for an AI soldier. Awake fills one selector root with action nodes,
 * each pairing an evaluater that returns whether the node may run with a ticker that runs it, and
 * then hands over to the base class. A pause node comes first, then six nodes for boss controllers
 * only, which react to the global player state by rolling a weighted next state into the shared
 * ItemInput, then the nodes for each CombatantStateType. Evaluaters and tickers talk only through
 * that shared input: NextEnum, RunningEnum, messages and tags are written by one and read by
 * another. Message-bound states lock their message type on the controller's commander before
 * ticking, then unlock, perform and trigger it afterwards.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Jalrinor.Shooter.Skills;

public class AISoldierBehaviorTree : AbsCombatantBehaviorTree
{
    /// <summary>
    /// Set this to true, for example from the inspector, to have the next Update stop and restart
    /// the tree once.
    /// </summary>
    public bool restart = false;

    public override void Awake()
    {
        // The input object is shared by every evaluater and ticker below, so it must exist before
        // any node is built.
        input = new ItemInput<CombatantStateType>();
        // Every evaluater and ticker reads input.itemController, and several cast it to
        // AbsCombatantController, so this object needs such a component.
        input.itemController = GetComponent<AbsItemController<CombatantStateType>>();

        rootNode = new SelectorNode<ItemInput<CombatantStateType>>();

        // Added first so it comes before every other child in the selector's order; while game
        // time is frozen it takes the frame and does nothing.
        rootNode.AddChild(
            new ActionNode<ItemInput<CombatantStateType>>(new StopEvaluater(), new StopTicker())
        );

        // Boss nodes are given an evaluater and no ticker, and PlayerStateEvaluater always returns
        // false. They therefore never run themselves, and only write NextEnum and messages for the
        // state nodes added after them.
        if (input.itemController is BossSoldierController)
        {
            BossSoldierController itemController = (BossSoldierController)input.itemController;
            // Each weight is lerped on level / 30, and Mathf.Lerp clamps t to 0..1, so level 30
            // and above all act as 30. At level 15 (t = 0.5) this Goto node gets aim 0.7, crouch
            // 0.1, goto 0.1 and skill 0.1. The four weights of every boss node add up to 1 at any
            // level.
            rootNode.AddChild(
                new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Goto, Mathf.Lerp(0.6f, 0.8f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.2f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.2f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.0f, 0.2f, itemController.characterInfo.level / 30f)))
            );
            rootNode.AddChild(
                new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Crouch, Mathf.Lerp(0.3f, 0.5f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.1f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.2f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.4f, 0.5f, itemController.characterInfo.level / 30f)))
            );
            rootNode.AddChild(
                new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Reload, Mathf.Lerp(0.3f, 0.5f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.1f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.2f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.4f, 0.5f, itemController.characterInfo.level / 30f)))
            );
            rootNode.AddChild(
                new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Aim, Mathf.Lerp(0.2f, 0.5f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.3f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.3f, 0.3f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.2f, 0.2f, itemController.characterInfo.level / 30f)))
            );
            rootNode.AddChild(
                new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Attack, Mathf.Lerp(0.2f, 0.5f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.3f, 0.0f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.3f, 0.1f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.2f, 0.4f, itemController.characterInfo.level / 30f)))
            );
            rootNode.AddChild(
                new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.UseSkill, Mathf.Lerp(0.3f, 0.1f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.1f, 0.1f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.5f, 0.8f, itemController.characterInfo.level / 30f), Mathf.Lerp(0.1f, 0.0f, itemController.characterInfo.level / 30f)))
            );
        }

        // Enum.GetValues returns the values sorted by their underlying number, so the order of
        // these children follows the numeric order of CombatantStateType.
        foreach (CombatantStateType theEnum in System.Enum.GetValues(typeof(CombatantStateType)))
        {
            switch (theEnum)
            {
                // Crouch is the fallback state of the other tickers, so its own ticker is given no
                // following state.
                case CombatantStateType.Crouch:
                    AbsNode<ItemInput<CombatantStateType>> crouchNextNode = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum), new ItemStateTicker<CombatantStateType>(theEnum));
                    rootNode.AddChild(crouchNextNode);
                    break;
                case CombatantStateType.Aim:
                    // The ticker locks the Aim message while aiming and names Attack as the state
                    // that follows.
                    ActionNode<ItemInput<CombatantStateType>> aimNode = new ActionNode<ItemInput<CombatantStateType>>(new AimEvaluater(), new MessageTicker(CombatantStateType.Aim, CombatantStateType.Attack, Jalrinor.Shooter.Messages.MessageType.Aim));

                    rootNode.AddChild(aimNode);
                    break;
                case CombatantStateType.Attack:
                    // After Attack, the ticker returns to Crouch.
                    AbsNode<ItemInput<CombatantStateType>> attackNode = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum), new ItemStateTicker<CombatantStateType>(CombatantStateType.Attack, CombatantStateType.Crouch));

                    rootNode.AddChild(attackNode);
                    break;
                // Three nodes, one for each skill slot 0, 1 and 2, all competing for the single
                // UseSkill state. Which one keeps running is decided by the skill type stored in
                // input.tags.
                case CombatantStateType.UseSkill:
                    ActionNode<ItemInput<CombatantStateType>> useSkillNode1 = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(0), new UseSkillTicker(0));
                    ActionNode<ItemInput<CombatantStateType>> useSkillNode2 = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(1), new UseSkillTicker(1));
                    ActionNode<ItemInput<CombatantStateType>> useSkillNode3 = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(2), new UseSkillTicker(2));

                    rootNode.AddChild(useSkillNode1);
                    rootNode.AddChild(useSkillNode2);
                    rootNode.AddChild(useSkillNode3);
                    break;
                // None gets no node, because the evaluaters use it to mean that nothing is queued
                // in NextEnum.
                case CombatantStateType.None:
                    break;
                default:
                    // Every other state uses the generic soldier evaluater and falls back to
                    // Crouch when it finishes.
                    AbsNode<ItemInput<CombatantStateType>> nextNode = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum), new ItemStateTicker<CombatantStateType>(theEnum, CombatantStateType.Crouch));
                    rootNode.AddChild(nextNode);
                    break;
            }
        }

        // Called last, once input and rootNode are fully built.
        base.Awake();
    }

    private void Update()
    {
        // The flag is cleared before the restart, so one request causes exactly one stop and
        // start.
        if (restart)
        {
            restart = false;
            StopBt();
            StartBt();
        }
    }

    /// <summary>
    /// Passes only while GameManager reports a game delta time of exactly zero, so the tree idles
    /// during a freeze.
    /// </summary>
    public class StopEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
    {
        public override bool Evaluate(ItemInput<CombatantStateType> input)
        {
            return SingletonScript<GameManager>.Instance.DeltaTimeGame == 0;
        }
    }

    public class StopTicker : AbsTicker<ItemInput<CombatantStateType>>
    {
        /// <summary>
        /// Both coroutines yield null once and end, so the node costs one frame per selection.
        /// </summary>
        public override IEnumerator Tick(ItemInput<CombatantStateType> input)
        {
            yield return null;
        }

        public override IEnumerator Transition(ItemInput<CombatantStateType> input)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Soldier evaluater for states tied to a message type. It also refuses when that message's
    /// ticker exists on the controller but is not currently visitable.
    /// </summary>
    public class MessageEvaluater : SoldierBehaviorTree.SoldierEvaluater
    {
        public Jalrinor.Shooter.Messages.MessageType messageType;
        public MessageEvaluater(CombatantStateType stateType, Jalrinor.Shooter.Messages.MessageType messageType)
            : base(stateType)
        {
            this.messageType = messageType;
        }

        /// <summary>
        /// Hook for subclasses. The default only checks whether the current state can be left.
        /// </summary>
        public virtual bool _Evaluate(ItemInput<CombatantStateType> input)
        {
            return CanChangeState(input.CurrentEnum);
        }

        /// <summary>
        /// Only Idle, Stand and Crouch can be interrupted by a message state; every other state
        /// returns false.
        /// </summary>
        public virtual bool CanChangeState(CombatantStateType state)
        {
            switch (state)
            {
                case CombatantStateType.Idle:
                case CombatantStateType.Stand:
                case CombatantStateType.Crouch:
                    return true;
                default:
                    return false;
            }
        }

        public override bool Evaluate(ItemInput<CombatantStateType> input)
        {
            // Refuses when Die appears in any of the last, current or next slots, when a different
            // state is already queued, or when the message is registered but not visitable. A null
            // messageTickers skips that last test.
            if (input.LastEnum == CombatantStateType.Die ||
                input.CurrentEnum == CombatantStateType.Die ||
                input.NextEnum == CombatantStateType.Die ||
                (input.NextEnum != CombatantStateType.None && !input.NextEnum.Equals(theEnum)) ||
                (input.itemController.messageTickers != null && input.itemController.messageTickers.FindTicker(this.messageType) != null && !input.itemController.messageTickers.IsVisitable(this.messageType, input.itemController))) { return false; }

            // Keeps the state once it is queued or already running, so it is not re-rolled every
            // evaluation.
            if (input.NextEnum.Equals(theEnum) || input.RunningEnum.Equals(theEnum)) { return true; }

            if (theEnum == input.NextEnum && IsHighPriority(theEnum, input.RunningEnum)) { return true; }

            // Past the checks above, NextEnum can only be None here.
            if (IsHighPriority(input.NextEnum, theEnum)) { return false; }

            return _Evaluate(input);
        }
    }

    /// <summary>
    /// State ticker that holds a commander lock on its message type for as long as the state ticks.
    /// </summary>
    public class MessageTicker : ItemStateTicker<CombatantStateType>
    {
        public Jalrinor.Shooter.Messages.MessageType messageType;
        public MessageTicker(CombatantStateType theEnum, CombatantStateType nextEnum, Jalrinor.Shooter.Messages.MessageType messageType)
            : base(theEnum, nextEnum)
        {
            this.messageType = messageType;
        }

        /// <summary>
        /// Releases the lock, then performs and triggers the message on the controller's tickers,
        /// in that order.
        /// </summary>
        public override void TickAfter(ItemInput<CombatantStateType> input)
        {
            input.itemController.commander.Unlock(messageType, input.itemController);
            input.itemController.commander.Do(messageType);
            input.itemController.messageTickers.Trigger(messageType, input.itemController);
        }

        /// <summary>
        /// Locks the message for this controller before the state's work starts.
        /// </summary>
        public override void TickBefore(ItemInput<CombatantStateType> input)
        {
            input.itemController.commander.Lock(messageType, input.itemController);
        }

        /// <summary>
        /// Repeats the release, perform and trigger done in TickAfter, so that leaving through
        /// Transition also frees the lock taken in TickBefore.
        /// </summary>
        public override IEnumerator Transition(ItemInput<CombatantStateType> input)
        {
            input.itemController.commander.Unlock(messageType, input.itemController);
            input.itemController.commander.Do(messageType);
            input.itemController.messageTickers.Trigger(messageType, input.itemController);

            // Steps the base transition inline and passes on each value it yields, so its frames
            // still reach the runner of this coroutine.
            IEnumerator coroutine = base.Transition(input);
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
        }
    }

    public class AimEvaluater : MessageEvaluater
    {
        public AimEvaluater() : base(CombatantStateType.Aim, Jalrinor.Shooter.Messages.MessageType.Aim) { }

        /// <summary>
        /// The cast requires an AbsCombatantController and throws for any other controller type.
        /// </summary>
        public override bool _Evaluate(ItemInput<CombatantStateType> input)
        {
            bool result = false;
            AbsCombatantController cc = (AbsCombatantController)input.itemController;

            // Aim is never started from Patrol, Idle1 or TNT, whether current or queued, nor when
            // the commander or the Aim ticker is missing, not visitable or not allowed.
            if (input.CurrentEnum == CombatantStateType.Patrol || input.NextEnum == CombatantStateType.Patrol ||
                input.CurrentEnum == CombatantStateType.Idle1 || input.NextEnum == CombatantStateType.Idle1 ||
                input.CurrentEnum == CombatantStateType.TNT || input.NextEnum == CombatantStateType.TNT ||
                input.itemController.commander == null ||
                input.itemController.messageTickers == null ||
                input.itemController.messageTickers.FindTicker(messageType) == null ||
                !input.itemController.messageTickers.IsVisitable(messageType, input.itemController) ||
                !input.itemController.commander.CanDo(messageType, input.itemController)) { return result; }

            // Picks a new random enemy of another camp and stores it as Target, even if this call
            // then returns false.
            input.itemController.Target = SingletonScript<GameCommander>.Instance.RandomEnemy(input.itemController.camp);
            // A target that answers IsShow with true gives the full chance. For example, with rage
            // 0.5 the node passes about half the time.
            if (input.itemController.Target != null && input.itemController.Target.Handle<bool>(input.itemController, Jalrinor.Shooter.Messages.MessageType.IsShow, new object[0]))
            {
                return CanChangeState(input.CurrentEnum) && UnityEngine.Random.value < cc.characterInfo.rage;
            }

            // With no target, or one that is not shown, the chance drops to a tenth of rage: rage
            // 0.5 gives about 5%.
            return CanChangeState(input.CurrentEnum) && UnityEngine.Random.value < cc.characterInfo.rage * 0.1f;
        }
    }

    /// <summary>
    /// Watches the global player state and, when it matches, rolls a weighted next state for the
    /// boss. It never selects its own node.
    /// </summary>
    public class PlayerStateEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
    {
        private CombatantStateType playerState;
        private float aimWeight;
        private float skillWeight;
        private float gotoWeight;
        private float crouchWeight;
        private float totalWeight;
        /// <summary>
        /// Kept separately by each instance; it starts at 0, so no roll happens before five seconds
        /// of game time.
        /// </summary>
        private float lastTime = 0f;
        public PlayerStateEvaluater(CombatantStateType playerState, float aimWeight, float crouchWeight, float gotoWeight, float skillWeight)
        {
            this.playerState = playerState;
            this.aimWeight = aimWeight;
            this.crouchWeight = crouchWeight;
            this.gotoWeight = gotoWeight;
            this.skillWeight = skillWeight;

            // The roll is taken against this sum, so the weights do not need to be normalised.
            totalWeight = aimWeight + crouchWeight + gotoWeight + skillWeight;
        }

        public override bool Evaluate(ItemInput<CombatantStateType> input)
        {
            // Rolls at most once every five seconds, and only while the player is in the watched
            // state and the soldier is not patrolling, idling in Idle1, or dying in any slot.
            if (Singleton<GameContext>.Instance.playerState == playerState && Time.time - lastTime > 5f && input.CurrentEnum != CombatantStateType.Patrol
                && input.CurrentEnum != CombatantStateType.Idle1 && input.CurrentEnum != CombatantStateType.Die
                && input.LastEnum != CombatantStateType.Die && input.NextEnum != CombatantStateType.Die)
            {
                lastTime = Time.time;
                // Random.Range on floats includes both ends. With every weight at zero the roll is
                // 0, which passes the first test and picks Aim.
                float rdm = Random.Range(0f, totalWeight);

                // Cumulative bands. With Goto weights at level 0 (0.6, 0.2, 0.2, 0), a roll of 0.7
                // fails 0.6 but passes 0.8 and picks Crouch.
                if (rdm <= aimWeight)
                {
                    input.NextEnum = CombatantStateType.Aim;
                }
                else if (rdm <= aimWeight + crouchWeight)
                {
                    input.NextEnum = CombatantStateType.Crouch;
                }
                else if (rdm <= aimWeight + crouchWeight + gotoWeight)
                {
                    input.NextEnum = CombatantStateType.Goto;
                    // The cover chosen for Goto is passed to the ticker through input.messages.
                    input.messages = new object[] { AbsSingletonBlindageGroup<BossBlindageGroup>.Instance.RandomAvailableBlindage() };
                }
                else if (rdm <= aimWeight + crouchWeight + gotoWeight + skillWeight)
                {
                    input.NextEnum = CombatantStateType.UseSkill;
                    // The skill chosen is passed to the ticker through input.messages.
                    input.messages = new object[] { ((AbsCombatantController)input.itemController).RandomSkill() };
                }

                // When the watched player state is Goto, NextEnum ends as Reload whatever the roll
                // chose, and any messages the roll set stay.
                if (playerState == CombatantStateType.Goto)
                {
                    input.NextEnum = CombatantStateType.Reload;
                }
            }
            // Always false: the evaluater only acts through the input it writes.
            return false;
        }
    }

    /// <summary>
    /// One instance per skill slot. Its message type starts as the generic UseSkill and is replaced
    /// by the slot's own skill type.
    /// </summary>
    public class UseSkillEvaluater : MessageEvaluater
    {
        public int skillIndex;

        public UseSkillEvaluater(int skillIndex) : base(CombatantStateType.UseSkill, Jalrinor.Shooter.Messages.MessageType.UseSkill)
        {
            this.skillIndex = skillIndex;
        }

        public override bool _Evaluate(ItemInput<CombatantStateType> input)
        {
            bool result = false;
            AbsCombatantController cc = (AbsCombatantController)input.itemController;

            // Requires the commander, its lockers, the controller's tickers and a ticker for this
            // message; otherwise it returns false and triggers nothing.
            if (input.itemController.commander != null && input.itemController.commander.messagelockers != null && input.itemController.messageTickers != null && input.itemController.messageTickers.FindTicker(this.messageType) != null)
            {
                // If this controller already holds the lock, its skill is under way, so the node
                // passes without a new roll.
                if (input.itemController.commander.messagelockers.IsLocker(messageType, input.itemController))
                {
                    result = true;
                }
                else if (input.itemController.commander.messageTickers.IsVisitable(messageType, input.itemController) && input.itemController.commander.CanDo(messageType, input.itemController))
                {
                    // A fresh start needs the commander's ticker to be visitable, the message to
                    // be allowed, a state that can be left, and a roll at or below rage.
                    result = CanChangeState(input.CurrentEnum) && UnityEngine.Random.value <= cc.characterInfo.rage;
                }

                // Passing also fires the commander's ticker for this message, so the trigger
                // happens during evaluation.
                if (result)
                {
                    input.itemController.commander.messageTickers.Trigger(messageType, input.itemController);
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the MessageEvaluater rules entirely. Only NextEnum is checked for Die here, and
        /// the visitability test is left to _Evaluate.
        /// </summary>
        public override bool Evaluate(ItemInput<CombatantStateType> input)
        {
            AbsCombatantController cic = (AbsCombatantController)input.itemController;

            // The slot's skill type is resolved once, after the controller has started. After that
            // the message type is no longer UseSkill and this line does nothing.
            if (messageType == Jalrinor.Shooter.Messages.MessageType.UseSkill && input.itemController.started) { messageType = cic.GetSkillType(skillIndex); }

            // Refuses when Die or another state is queued, or when Patrol, Idle1 or TNT is current
            // or queued.
            if (input.NextEnum == CombatantStateType.Die ||
                (input.NextEnum != CombatantStateType.None && !input.NextEnum.Equals(theEnum)) ||
                input.CurrentEnum == CombatantStateType.Patrol || input.NextEnum == CombatantStateType.Patrol ||
                input.CurrentEnum == CombatantStateType.Idle1 || input.NextEnum == CombatantStateType.Idle1 ||
                input.CurrentEnum == CombatantStateType.TNT || input.NextEnum == CombatantStateType.TNT) { return false; }

            if (input.NextEnum.Equals(theEnum) || input.RunningEnum.Equals(theEnum))
            {
                // Among the three skill nodes, only the one whose message type equals the single
                // tag written by UseSkillTicker keeps the running state.
                if (input.tags != null && input.tags.Length == 1 && input.tags[0] != null && input.tags[0] is Jalrinor.Shooter.Messages.MessageType && (Jalrinor.Shooter.Messages.MessageType)input.tags[0] == messageType)
                {
                    return true;
                }
            }

            if (theEnum == input.NextEnum && IsHighPriority(theEnum, input.RunningEnum) &&
                        input.tags != null && input.tags.Length == 1 && input.tags[0] != null && input.tags[0] is Jalrinor.Shooter.Messages.MessageType && (Jalrinor.Shooter.Messages.MessageType)input.tags[0] == messageType) { return true; }

            // Past the checks above, NextEnum is None or this state's own value.
            if (IsHighPriority(input.NextEnum, theEnum)) { return false; }

            // The slot's skill must be available before the chance roll in _Evaluate runs, and
            // that roll may trigger the ticker.
            return cic.IsSkillAvailable(skillIndex) && _Evaluate(input);
        }
    }

    /// <summary>
    /// Skill ticker. Grenade and RPG lock each other while either one is in use, and their release
    /// releases both.
    /// </summary>
    public class UseSkillTicker : MessageTicker
    {
        public int skillIndex;
        /// <summary>
        /// Filled from the slot only while the message type is still generic UseSkill; later calls
        /// reuse it.
        /// </summary>
        public AbsSkill skill;
        public UseSkillTicker(int skillIndex) : base(CombatantStateType.UseSkill, CombatantStateType.Crouch, Jalrinor.Shooter.Messages.MessageType.UseSkill)
        {
            this.skillIndex = skillIndex;
        }

        /// <summary>
        /// The base class releases this skill's own message first; then the paired grenade or RPG
        /// message is released, performed and triggered.
        /// </summary>
        public override void TickAfter(ItemInput<CombatantStateType> input)
        {
            base.TickAfter(input);

            if (messageType == Jalrinor.Shooter.Messages.MessageType.UseGrenade)
            {
                input.itemController.commander.Unlock(Jalrinor.Shooter.Messages.MessageType.UseRpg, input.itemController);
                input.itemController.commander.Do(Jalrinor.Shooter.Messages.MessageType.UseRpg);
                input.itemController.messageTickers.Trigger(Jalrinor.Shooter.Messages.MessageType.UseRpg, input.itemController);
            }
            else if (messageType == Jalrinor.Shooter.Messages.MessageType.UseRpg)
            {
                input.itemController.commander.Unlock(Jalrinor.Shooter.Messages.MessageType.UseGrenade, input.itemController);
                input.itemController.commander.Do(Jalrinor.Shooter.Messages.MessageType.UseGrenade);
                input.itemController.messageTickers.Trigger(Jalrinor.Shooter.Messages.MessageType.UseGrenade, input.itemController);
            }
        }

        public override void TickBefore(ItemInput<CombatantStateType> input)
        {
            // Resolves the slot's skill type and skill object on first use. The ticker keeps its
            // own message type apart from the evaluater's.
            if (messageType == Jalrinor.Shooter.Messages.MessageType.UseSkill)
            {
                AbsCombatantController cc = (AbsCombatantController)input.itemController;
                messageType = cc.GetSkillType(skillIndex);
                skill = cc.GetSkill(skillIndex);
            }
            input.itemController.commander.Lock(messageType, input.itemController);
            input.messages = new object[] { skill };
            // UseSkillEvaluater compares this tag to its own message type to keep the same slot
            // running.
            input.tags = new object[] { messageType };
            // Locks the paired weapon too, so a grenade and an RPG can't be fired together.
            if (messageType == Jalrinor.Shooter.Messages.MessageType.UseGrenade)
            {
                input.itemController.commander.Lock(Jalrinor.Shooter.Messages.MessageType.UseRpg, input.itemController);
            }
            else if (messageType == Jalrinor.Shooter.Messages.MessageType.UseRpg)
            {
                input.itemController.commander.Lock(Jalrinor.Shooter.Messages.MessageType.UseGrenade, input.itemController);
            }
        }

        /// <summary>
        /// Releases the paired weapon first. The base transition that follows releases this skill's
        /// own message.
        /// </summary>
        public override IEnumerator Transition(ItemInput<CombatantStateType> input)
        {
            if (messageType == Jalrinor.Shooter.Messages.MessageType.UseGrenade)
            {
                input.itemController.commander.Unlock(Jalrinor.Shooter.Messages.MessageType.UseRpg, input.itemController);
                input.itemController.commander.Do(Jalrinor.Shooter.Messages.MessageType.UseRpg);
                input.itemController.messageTickers.Trigger(Jalrinor.Shooter.Messages.MessageType.UseRpg, input.itemController);
            }
            else if (messageType == Jalrinor.Shooter.Messages.MessageType.UseRpg)
            {
                input.itemController.commander.Unlock(Jalrinor.Shooter.Messages.MessageType.UseGrenade, input.itemController);
                input.itemController.commander.Do(Jalrinor.Shooter.Messages.MessageType.UseGrenade);
                input.itemController.messageTickers.Trigger(Jalrinor.Shooter.Messages.MessageType.UseGrenade, input.itemController);
            }

            IEnumerator coroutine = base.Transition(input);
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
        }
    }
}
