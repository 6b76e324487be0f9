/*
 * Runs task chains through TaskManager under the Host frame loop. Submit takes tasks in order: a
 * normal task runs its OnProccess at once, a coroutine task holds the chain until its coroutine
 * ends, and a ParallelTask starts all its parts and lets the chain go on only after the last part
 * ends. Tasks read and write values under string keys with Get and Set, and Note and Wait log what
 * they read, so the tests can check both order and the values seen. The last test pauses, unpauses
 * and stops a CoroutineTask started directly on the Handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using UnityEngine;
using Xunit;

public class TaskTests : EngineTest
{
    [Fact]
    public void TaskTestDemoRunsItsChainUnderTheFrameLoop()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            new GameObject("demo").AddComponent<TaskTest>();
            // The TaskTest chain traced in the next test finishes at about 7.4 s, so 8 s covers
            // it.
            Host.Run(8f);
        }
        finally
        {
            Console.SetOut(console);
        }

        // The coroutine tasks of the chain ran on the Handler, and no step threw.
        Assert.NotNull(GameObject.Find("_Handler"));
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void TaskTestChainRunsInOrderAndHandsValuesOn()
    {
        var first = new TaskTest.Task1();
        var second = new TaskTest.Task2();
        var part = new TaskTest.Task4();
        var third = new TaskTest.Task3();
        var last = new TaskTest.Task4();

        Singleton<TaskManager>.Instance.Submit(first, second, new ParallelTask(new TaskTest.Task1(), part), third, last);

        // Task2's value is already set when Submit returns, before any frame runs.
        Assert.Equal(222, second.Get<int>("2"));
        Host.Run(1.9f);
        // At 1.9 s the parallel part has not set its value, and by 2.1 s it has.
        Assert.Equal(0, part.Get<int>("4"));
        Host.Run(0.2f);
        Assert.Equal(444, part.Get<int>("4"));
        // Task3 starts once the parallel task has ended and takes three seconds.
        Host.Run(2.8f);
        // Game time is 4.9 s here and 5.3 s after the next run, one on each side of Task3's end.
        Assert.Equal(0, third.Get<int>("3"));
        Host.Run(0.4f);
        Assert.Equal(333, third.Get<int>("3"));
        Host.Run(1.6f);
        // At 6.9 s the last Task4 has not set its value, and at 7.4 s it has.
        Assert.Equal(0, last.Get<int>("4"));
        Host.Run(0.5f);
        Assert.Equal(444, last.Get<int>("4"));
    }

    [Fact]
    public void ACoroutineTaskHoldsItsChainAndEachTaskReadsTheNearestEarlierValue()
    {
        var log = new List<string>();

        Singleton<TaskManager>.Instance.Submit(new Note("a", log), new Wait("w", 1f, log), new Note("b", log));
        // Another chain does not wait for the one that is held.
        Singleton<TaskManager>.Instance.Submit(new Note("other", log));

        // a reads an empty value because nothing was set before it, and w reads "a".
        Assert.Equal(new[] { "a read ", "w start a", "other read " }, log);
        Host.Run(0.9f);
        // Nothing more is logged before the one-second wait ends.
        Assert.Equal(3, log.Count);
        Host.Run(0.2f);
        // After w ends, b reads "w", the nearest value set earlier in its chain.
        Assert.Equal(new[] { "a read ", "w start a", "other read ", "w end", "b read w" }, log);
    }

    [Fact]
    public void AParallelTaskEndsWhenAllItsPartsHaveAndItsPartsReadEarlierValues()
    {
        var log = new List<string>();

        Singleton<TaskManager>.Instance.Submit(new Note("a", log),
            new ParallelTask(new Wait("p1", 1f, log), new Wait("p2", 2f, log), new Note("p3", log)),
            new Note("b", log));

        // All three parts start at once and each reads "a", while b waits for the parallel task to
        // end.
        Assert.Equal(new[] { "a read ", "p1 start a", "p2 start a", "p3 read a" }, log);
        Host.Run(1.1f);
        Assert.Equal("p1 end", log[log.Count - 1]);
        Host.Run(0.8f);
        // At 1.9 s only p1 has ended, so b has not run yet.
        Assert.Equal(5, log.Count);
        Host.Run(0.2f);
        Assert.Equal("p2 end", log[5]);
        // b runs only after p2 ends at 2 s; the value it read is not asserted.
        Assert.StartsWith("b read", log[6]);
    }

    [Fact]
    public void APausedCoroutineWrapperStepsNoMoreUntilUnpausedAndStopEndsIt()
    {
        int steps = 0;
        bool? manual = null;
        CoroutineTask task = SingletonScript<Handler>.Instance.StartCoroutineWrapper(Count(() => steps++));
        task.Finished += m => manual = m;
        Host.Run(0.1f);
        int before = steps;
        // The wrapped coroutine steps once per frame, so 0.1 s gives at least one step.
        Assert.True(before > 0);

        task.Pause();
        Host.Run(0.4f);
        // No step runs during the 0.4 s pause.
        Assert.Equal(before, steps);
        task.Unpause();
        Host.Run(0.1f);
        Assert.True(steps > before);

        task.Pause();
        task.Stop();
        Host.Run(0.1f);
        // Finished reports true for a stop through Stop, even while the task is paused.
        Assert.True(manual.Value);
    }

    /// <summary>
    /// Endless coroutine that calls step every frame, so only Pause or Stop halts it.
    /// </summary>
    static IEnumerator Count(Action step)
    {
        while (true)
        {
            step();
            yield return null;
        }
    }

    /// <summary>
    /// Normal task that logs the "from" value it read, then sets "from" to its own name for the
    /// tasks after it.
    /// </summary>
    class Note : AbsNormalTask
    {
        string name;
        List<string> log;

        public Note(string name, List<string> log)
        {
            this.name = name;
            this.log = log;
        }

        public override void OnProccess()
        {
            log.Add(name + " read " + Get<string>("from"));
            Set("from", name);
        }
    }

    /// <summary>
    /// Coroutine task that logs "from" at its start, waits the given seconds, then logs its end and
    /// sets "from" to its own name.
    /// </summary>
    class Wait : AbsCoroutineTask
    {
        string name;
        float seconds;
        List<string> log;

        public Wait(string name, float seconds, List<string> log)
        {
            this.name = name;
            this.seconds = seconds;
            this.log = log;
        }

        public override IEnumerator OnProccess()
        {
            log.Add(name + " start " + Get<string>("from"));
            yield return new WaitForSeconds(seconds);
            log.Add(name + " end");
            Set("from", name);
        }
    }
}
