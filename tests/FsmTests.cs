/*
 * Runs CrFSMMachine state machines frame by frame and checks how they order their phases. A queued
 * ChangeState runs Exit and Enter for each target in turn, an InterruptState waits for the running
 * phase, then pauses the current state, enters and exits the interrupting one and continues the
 * paused one before the queue resumes. Update is called only while no phase runs, and CanChange is
 * false while any change is pending.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Jalrinor.FSM;
using UnityEngine;
using Xunit;

public class FsmTests : EngineTest
{
    [Fact]
    public void DemoMachineRunsItsSixChangesAroundTheInterruptionAndThenSettles()
    {
        // Clears the demo machine's static sInstance so this test builds a fresh one, not one left
        // by an earlier test.
        typeof(CrFSMTest.FSMMachineTest).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        new GameObject("demo").AddComponent<CrFSMTest>();
        CrFSMTest.FSMMachineTest machine = CrFSMTest.FSMMachineTest.Instance;

        var currents = new List<string>();
        bool canChangeAt17 = true;
        // Loops for 35 seconds of engine time, whatever the frame length.
        for (int frame = 0; frame < 35 / Host.FrameTime; frame++)
        {
            Host.Frame();
            string current = machine.Current.enumValue + " at " + System.Math.Round(Time.time);
            // Logs a state only when the current state's name changes, stamped with the rounded
            // time.
            if (currents.Count == 0 || !currents[currents.Count - 1].StartsWith(machine.Current.enumValue + " "))
                currents.Add(current);
            // At 17.5 s the machine is between State3 (from 14 s) and State1 (at 18 s), so a
            // change is in progress.
            if (Mathf.Abs(Time.time - 17.5f) < 0.01f)
                canChangeAt17 = machine.CanChange();
        }

        // Exit 1 and Enter 2 run first; the interruption at 2.1 s waits for them, then State2 pauses
        // (2 s), State3 enters and exits (4 s) and State2 continues (2 s) before the queue goes on.
        Assert.Equal(new[]
        {
            "State1 at 0", "State2 at 2", "State3 at 6", "State2 at 10",
            "State3 at 14", "State1 at 18", "State2 at 22", "State3 at 26", "State1 at 30",
        }, currents);
        Assert.False(canChangeAt17);
        Assert.True(machine.CanChange());
    }

    public enum Step { A, B, C }

    /// <summary>
    /// Three LoggingStates share the machine's target list as their log, so the whole run reads as
    /// one sequence; the machine starts idle in A.
    /// </summary>
    class Machine : CrFSMMachine<List<string>, Step>
    {
        protected override void Init()
        {
            base.Init();
            target = new List<string>();
            states.Add(new LoggingState(target, Step.A, this));
            states.Add(new LoggingState(target, Step.B, this));
            states.Add(new LoggingState(target, Step.C, this));
            Current = states[0];
        }

        public List<string> Log { get { return target; } }
    }

    /// <summary>Each phase logs its start and its end half a second later; Update logs too.</summary>
    class LoggingState : CrFSMState<List<string>, Step>
    {
        public LoggingState(List<string> log, Step step, Machine machine) : base(log, step, machine) { }

        /// <summary>
        /// Each phase spans frames: the start line at once, the done line half a second of engine
        /// time later.
        /// </summary>
        IEnumerator Phase(string name)
        {
            target.Add(name + " " + enumValue);
            yield return new WaitForSeconds(0.5f);
            target.Add(name + " " + enumValue + " done");
        }

        protected override IEnumerator Enter() { return Phase("Enter"); }
        protected override IEnumerator Exit() { return Phase("Exit"); }
        protected override IEnumerator Pause() { return Phase("Pause"); }
        protected override IEnumerator Continue() { return Phase("Continue"); }
        public override void SetMessage(params object[] messageParams) { }
        public override void Update() { target.Add("Update " + enumValue); }
    }

    class Runner : MonoBehaviour { }

    [Fact]
    public void PhasesNeverOverlapAnInterruptionGoesBeforeQueuedChangesAndUpdateRunsOnlyWhenIdle()
    {
        var machine = new Machine();
        // Starting MainLoop runs its first pass at once, which is why "Update A" is already
        // logged.
        new GameObject("runner").AddComponent<Runner>().StartCoroutine(machine.MainLoop());
        Assert.Equal(new[] { "Update A" }, machine.Log);
        Assert.True(machine.CanChange());

        machine.ChangeState(Step.B, Step.C);
        Assert.False(machine.CanChange());
        // Exit A takes 0 to 0.5 s and Enter B starts at 0.5 s, so at 0.6 s the interruption
        // arrives while Enter B runs; the log shows it waits until Enter B is done.
        Host.Run(0.6f);
        machine.InterruptState(Step.A);
        Host.Run(10f);

        Assert.Equal(new[]
        {
            "Update A",
            "Exit A", "Exit A done", "Enter B", "Enter B done",
            "Pause B", "Pause B done", "Enter A", "Enter A done", "Exit A", "Exit A done", "Continue B", "Continue B done",
            "Exit B", "Exit B done", "Enter C", "Enter C done",
            "Update C",
        }, machine.Log.GetRange(0, 18));
        // Everything after the first eighteen lines is "Update C": the machine has settled with
        // nothing queued.
        Assert.All(machine.Log.GetRange(18, machine.Log.Count - 18), line => Assert.Equal("Update C", line));
        Assert.Equal(Step.C, machine.Current.enumValue);
        Assert.True(machine.CanChange());
    }
}
