/*
 * Drives the Commander singleton with small command classes: plain, failing, result-returning,
 * delayed, queued, coroutine-based and per-frame update commands. Each nested command writes to
 * one shared static log, stamping its entries with the game time. The tests then step the engine
 * with Host.Frame or Host.Run and compare the log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Jalrinor.Commands;
using UnityEngine;
using Xunit;

public class CommandTests : EngineTest
{
    /// <summary>
    /// This is static so the nested command classes can write to it. Because it outlives each test
    /// instance, the constructor must empty it.
    /// </summary>
    static readonly List<string> log = new List<string>();

    public CommandTests()
    {
        // xUnit builds a new instance for each test, so clearing here gives every test an empty
        // log.
        log.Clear();
    }

    class Step : AbsCommand
    {
        readonly string name;
        readonly bool ends;

        public Step(string name, bool ends = true)
        {
            this.name = name;
            this.ends = ends;
        }

        public override void Execute(Commander commander, object obj)
        {
            // The invariant culture keeps the decimal point a dot whatever the machine's culture,
            // because the tests match these strings exactly.
            log.Add(name + ":" + obj + "@" + Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            // A step built with ends false never signals its end. A queue therefore stops on it.
            if (ends) OnExecuteEnd(commander, obj);
        }
    }

    class Failing : AbsCommand
    {
        public override void Execute(Commander commander, object obj)
        {
            throw new InvalidOperationException("command broke");
        }
    }

    class Twice : AbsResultCommand<int>
    {
        public override int Execute(Commander commander, object obj)
        {
            // With no argument obj is null, and the test shows this exception reaches the caller
            // of Execute.
            if (obj == null) throw new InvalidOperationException("no value");
            return 2 * (int)obj;
        }
    }

    /// <summary>
    /// Runs across frames. Execute arms a count of three, and Update logs one "frame" per frame. On
    /// the third frame the count reaches zero and Update calls OnExecuteEnd, which starts any
    /// nextCommand with the stored value.
    /// </summary>
    class CountFrames : AbsUpdateCommand
    {
        public int calls;
        int framesLeft;
        Commander commander;
        object value;

        public override void Execute(Commander commander, object obj)
        {
            calls++;
            this.commander = commander;
            value = obj;
            framesLeft = 3;
        }

        void Update()
        {
            // Before Execute, or once the count has run out, Update logs nothing.
            if (framesLeft <= 0) return;
            log.Add("frame");
            if (--framesLeft == 0) OnExecuteEnd(commander, value);
        }
    }

    /// <summary>
    /// Handed to Execute(Type) to show that a type which is not a command adds nothing to the log.
    /// </summary>
    class NotACommand : MonoBehaviour { }

    static IEnumerator TwoFrames()
    {
        log.Add("co start");
        yield return null;
        log.Add("co end");
    }

    [Fact]
    public void CommanderRunsACommandAtOnceAndReturnsTheValueOfAResultCommand()
    {
        Commander.Instance.Execute(new Step("hit"), "enemy");

        Assert.Equal(new[] { "hit:enemy@0.00" }, log);
        Assert.Equal(42, Commander.Instance.Execute(new Twice(), 21));
    }

    [Fact]
    public void DelayedCommandRunsOnceInTheFirstFrameAtOrAfterTheDelay()
    {
        // A float argument is taken as the delay, not passed on: the logged entry has an empty
        // value after "late:".
        Commander.Instance.Execute(new Step("late"), 0.1f);

        Host.Run(0.08f);
        Assert.Empty(log);
        Host.Run(0.1f);
        Assert.Single(log);
        // The logged time is the first frame time at or after 0.1 s, so it is 0.10 or 0.12
        // depending on where the frame steps land.
        Assert.Matches("^late:@0\\.1[02]$", log[0]);
    }

    [Fact]
    public void ExceptionOfACommandIsLoggedAndOfAResultCommandReachesTheCaller()
    {
        // Console is captured to count the logged failures. The finally block puts it back even
        // when an assertion fails.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Commander.Instance.Execute(new Failing());
            Commander.Instance.Execute(new Failing(), 0.02f);
            Host.Run(0.06f);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Splitting on the message and subtracting one counts its occurrences. That gives two: one
        // from the immediate run and one from the delayed run.
        Assert.Equal(2, output.ToString().Split(new[] { "command broke" }, StringSplitOptions.None).Length - 1);

        Commander.Instance.Execute(new Step("after"));
        Assert.Single(log);
        // Twice with no argument sees null and throws, and this exception is not swallowed the way
        // Failing's is.
        Assert.Throws<InvalidOperationException>(() => Commander.Instance.Execute(new Twice()));
    }

    [Fact]
    public void QueueRunsInOrderWithOneArgumentAndGoesOnOnlyWhenACommandEnds()
    {
        Commander.Instance.ExecuteCommandQueue("x",
            new Step("a"), new CoroutineCommand(TwoFrames()), new Step("b", false), new Step("never"));

        // The coroutine has started and yielded, so the queue waits for it to finish.
        Assert.Equal(new[] { "a:x@0.00", "co start" }, log);
        Host.Frame();
        // One frame later the coroutine ends at 0.02. "b" then runs with "x" but never ends, so
        // "never" is not reached.
        Assert.Equal(new[] { "a:x@0.00", "co start", "co end", "b:x@0.02" }, log);

        log.Clear();
        // An empty queue logs nothing. A queue without an argument passes an empty value to its
        // steps.
        Commander.Instance.ExecuteCommandQueue();
        Commander.Instance.ExecuteCommandQueue(new Step("only"));
        Assert.Equal(new[] { "only:@0.02" }, log);
    }

    [Fact]
    public void UpdateCommandLivesOnAChildNamedAfterItsTypeIsReusedAndChainsWhenItEnds()
    {
        Commander commander = Commander.Instance;
        // Creating the child first lets nextCommand be set before the command runs.
        commander.FindOrNewUpdateCommand(typeof(CountFrames)).nextCommand = new Step("next");

        commander.Execute(typeof(CountFrames), "go");
        commander.Execute(typeof(NotACommand));
        Host.Run(0.1f);

        Transform child = commander.transform.Find("CountFrames");
        Assert.NotNull(child);
        CountFrames update = child.GetComponent<CountFrames>();
        Assert.Equal(1, update.calls);
        // Three frames of 0.02 s each put "next" at 0.06. It receives the "go" given to Execute.
        Assert.Equal(new[] { "frame", "frame", "frame", "next:go@0.06" }, log);

        // A second Execute reuses the same component: there is still one CountFrames, and its call
        // count rises to 2.
        commander.Execute(typeof(CountFrames));
        Assert.Single(child.GetComponents<CountFrames>());
        Assert.Equal(2, update.calls);
    }
}
