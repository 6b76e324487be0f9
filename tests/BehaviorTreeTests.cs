/*
 * Exercises the behavior tree library three ways: two MonoBehaviour trees run frame by frame
 * through Host, group nodes evaluated and ticked by hand, and the cap on a group's children.
 * Leaves are ActionNodes whose FlagEvaluater calls a lambda on the shared Flags input and whose
 * StepTicker writes to Flags.log. Each test then checks the order of ticks, completions and
 * transitions in that log. A tick waits one second between its two entries and a transition waits
 * half a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;
using UnityEngine;
using Xunit;

public class BehaviorTreeTests : EngineTest
{
    [Fact]
    public void TestBehaviorTreeTicksTheNodeOfThePressedKeyAndLeavesTheRunningOne()
    {
        TestBehaviorTree tree = new GameObject("bt").AddComponent<TestBehaviorTree>();
        // Both keys12 and keys33 are groups under the root's first child; the test expects keys 1
        // and 2 to reach children of keys12 and key 3 to reach the first child of keys33.
        var keys12 = (AbsGroupNode<TestInput>)((AbsGroupNode<TestInput>)tree.rootNode.GetChild(0)).GetChild(0);
        var keys33 = (AbsGroupNode<TestInput>)((AbsGroupNode<TestInput>)tree.rootNode.GetChild(0)).GetChild(1);

        Host.Run(0.1f);
        Assert.Null(tree.currentNode);

        Input.Press(KeyCode.Alpha1);
        Host.Frame();
        Assert.Same(keys12.GetChild(0), tree.currentNode);

        // Key 2 during the six-second tick of key 1: key 1's transition runs first.
        Host.Run(1f);
        Input.Press(KeyCode.Alpha2);
        Host.Frame();
        Assert.Same(keys12.GetChild(1), tree.currentNode);
        Assert.NotNull(tree.currentTransitionCoroutine);
        // At 0.1 s past six seconds the transition is over and key 2's tick has started; the
        // second 6.1 s lets that tick end too.
        Host.Run(6.1f);
        Assert.Null(tree.currentTransitionCoroutine);
        Assert.NotNull(tree.currentTickCoroutine);
        Host.Run(6.1f);
        Assert.Null(tree.currentTickCoroutine);

        Input.Press(KeyCode.Alpha3);
        Host.Frame();
        Assert.Same(keys33.GetChild(0), tree.currentNode);
    }

    [Fact]
    public void TheRunnerTicksTheFirstRunnableLeafAndTransitionsWhenAnotherTakesOver()
    {
        FlagTree tree = new GameObject("bt").AddComponent<FlagTree>();
        List<string> log = tree.input.log;

        Host.Run(0.1f);
        Assert.Empty(log);

        tree.input.b = true;
        Host.Frame();
        // B is cleared right after the frame, so it is runnable during that one frame only.
        tree.input.b = false;
        Assert.Equal(new[] { "B tick" }, log);
        // Nothing can run now, so B's tick goes on.
        Host.Run(0.5f);
        Assert.Equal(new[] { "B tick" }, log);

        // A comes first in the tree; B is left before its tick ends and never finishes.
        tree.input.a = true;
        tree.input.b = true;
        Host.Frame();
        Assert.Equal(new[] { "B tick", "B leave" }, log);
        Host.Run(0.6f);
        // The 0.5 s transition logs "B left" before A's tick begins; B never logs "B done" because
        // its one-second tick was cut short.
        Assert.Equal(new[] { "B tick", "B leave", "B left", "A tick" }, log);

        // A picked again while it runs is not restarted; once ended it starts over.
        Host.Run(0.8f);
        Assert.Equal(4, log.Count);
        // Together, 0.8 s and 0.3 s pass A's one-second wait, so "A done" is logged and, with a
        // still set, A is picked and ticks again.
        Host.Run(0.3f);
        Assert.Equal(new[] { "B tick", "B leave", "B left", "A tick", "A done", "A tick" }, log);
    }

    [Fact]
    public void GroupNodesEvaluateAndTickTheirChildrenByTheirOwnRules()
    {
        var flags = new Flags();

        var selector = new SelectorNode<Flags>(Leaf("A", f => f.a), Leaf("B", f => f.b));
        flags.b = true;
        Assert.True(selector.Evaluate(flags));
        // B is the second child, at index 1; A's flag is false, so the selector moved past it.
        Assert.Equal(1, selector.CurrentSelectNode);
        flags.b = false;
        Assert.False(selector.Evaluate(flags));

        var decorator = new DecoratorNode<Flags>(Leaf("A", f => f.a));
        Assert.False(decorator.Evaluate(flags));
        flags.a = true;
        Assert.True(decorator.Evaluate(flags));

        var loop = new LoopNode<Flags>(Leaf("L", f => f.a));
        loop.LoopCount = 2;
        Assert.True(loop.Evaluate(flags));
        Drain(loop.Tick(flags));
        Assert.Equal(new[] { "L tick", "L done", "L tick", "L done" }, flags.log);
        loop.CurrentLoopCount = 2;
        // With CurrentLoopCount at LoopCount the loop no longer evaluates true, even though its
        // leaf would.
        Assert.False(loop.Evaluate(flags));

        // A sequence left part way through resumes at the child it stopped at.
        flags.log.Clear();
        var sequence = new SequenceNode<Flags>(Leaf("S1", f => true), Leaf("S2", f => f.b));
        IEnumerator tick = sequence.Tick(flags);
        while (flags.log.Count < 3) tick.MoveNext();
        Assert.Equal(new[] { "S1 tick", "S1 done", "S2 tick" }, flags.log);
        // This is false although S1 always passes: the sequence resumes at S2, whose flag b is
        // still false.
        Assert.False(sequence.Evaluate(flags));
        flags.b = true;
        Assert.True(sequence.Evaluate(flags));
        Drain(sequence.Transition(flags));
        Assert.Equal(new[] { "S1 tick", "S1 done", "S2 tick", "S2 leave", "S2 left" }, flags.log);

        var random = new RandomSelectorNode<Flags>(Leaf("R1", f => true), Leaf("R2", f => false));
        random.GetChild(0).Weight = 0f;
        random.GetChild(1).Weight = 1f;
        // Weights 0 and 1 leave only R2 to pick, and R2's condition is false.
        Assert.False(random.Evaluate(flags));
        Assert.Equal(1, random.CurrentSelectNode);

        var or = new EvaluaterOR<Flags>(new FlagEvaluater(f => false), new FlagEvaluater(f => f.a));
        var xor = new EvaluaterXOR<Flags>(new FlagEvaluater(f => f.a), new FlagEvaluater(f => f.b));
        Assert.True(or.Evaluate(flags));
        // a is true, so false OR a gives true; a and b are both true here, so the XOR gives false.
        Assert.False(xor.Evaluate(flags));
    }

    [Fact]
    public void AGroupNodeRefusesMoreChildrenThanItsCap()
    {
        var loop = new LoopNode<Flags>();
        loop.AddChild(Leaf("A", f => true));
        // A LoopNode takes one child, so a second child throws BehaviorTreeException whether it is
        // added or passed to the constructor.
        Assert.Throws<BehaviorTreeException>(() => loop.AddChild(Leaf("B", f => true)));
        Assert.Throws<BehaviorTreeException>(() => new LoopNode<Flags>(Leaf("A", f => true), Leaf("B", f => true)));
    }

    static ActionNode<Flags> Leaf(string name, Func<Flags, bool> when)
    {
        return new ActionNode<Flags>(new FlagEvaluater(when), new StepTicker(name));
    }

    static void Drain(IEnumerator steps)
    {
        // Anything yielded, WaitForSeconds included, is ignored, so the steps run at once with no
        // frames.
        while (steps.MoveNext()) { }
    }

    public class Flags
    {
        public bool a, b;
        public List<string> log = new List<string>();
    }

    class FlagEvaluater : AbsEvaluater<Flags>
    {
        Func<Flags, bool> when;

        public FlagEvaluater(Func<Flags, bool> when)
        {
            this.when = when;
        }

        public override bool Evaluate(Flags input)
        {
            return when(input);
        }
    }

    class StepTicker : AbsTicker<Flags>
    {
        string name;

        public StepTicker(string name)
        {
            this.name = name;
        }

        public override IEnumerator Tick(Flags input)
        {
            input.log.Add(name + " tick");
            yield return new WaitForSeconds(1f);
            input.log.Add(name + " done");
        }

        public override IEnumerator Transition(Flags input)
        {
            input.log.Add(name + " leave");
            yield return new WaitForSeconds(0.5f);
            input.log.Add(name + " left");
        }
    }

    /// <summary>
    /// A selector over a selector of A and B, as the game's trees are built in Awake.
    /// </summary>
    public class FlagTree : AbsBehaviorTree<Flags>
    {
        public override void Awake()
        {
            input = new Flags();
            rootNode = new SelectorNode<Flags>();
            // The root holds one selector whose children are A then B; that order is what lets A
            // take over from B in the runner test.
            rootNode.AddChild(new SelectorNode<Flags>(Leaf("A", f => f.a), Leaf("B", f => f.b)));
            base.Awake();
        }
    }
}
