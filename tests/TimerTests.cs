/*
 * Tests the engine's timing pieces on the simulated host: BgTimer items that fire by wall-clock
 * time and persist across a restart, the Java timestamp conversion, ThreadHandler's background
 * queue, the game Timer component, and KeyTickers cooldowns and locks. BgTimer items are driven by
 * RunUntil, which pumps real frames while sleeping so that DateTime.UtcNow actually passes each
 * item's time. Game-time pieces are driven by Host.Run or by the local Run helper, which also
 * updates the tickers each frame. Event listeners are unregistered in finally blocks, so a failed
 * assertion still removes them. Restart rebuilds the host on the same data path so the tests can
 * check what was saved.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Events;
using Jalrinor.Shooter.Messages;
using UnityEngine;
using Xunit;

public class TimerTests : EngineTest
{
    /// <summary>Runs frames until the wall clock has passed the time, as a player left open does.</summary>
    static void RunUntil(DateTime utc)
    {
        // The loop uses <=, so it keeps going until the clock is strictly past utc. The one extra
        // frame after it is the first frame at which an item due at utc is already overdue, so
        // that frame is where it fires.
        while (DateTime.UtcNow <= utc)
        {
            Host.Frame();
            // The short sleep keeps the loop from spinning and lets wall-clock time move on
            // between frames.
            System.Threading.Thread.Sleep(5);
        }
        Host.Frame();
    }

    /// <summary>
    /// The item is only built here, not added to BgTimer. isExtraUpdate is set to false explicitly
    /// because the restart test checks that this flag comes back from saved data.
    /// </summary>
    static BgTimer.BgTimerItem NewItem(string session, string tag, double seconds)
    {
        var item = new BgTimer.BgTimerItem();
        item.session = session;
        item.tag = tag;
        item.time = DateTime.UtcNow.AddSeconds(seconds);
        item.isExtraUpdate = false;
        return item;
    }

    /// <summary>Ends the program and starts it again on the same saved data.</summary>
    void Restart()
    {
        // The fresh host is pointed back at the same dataPath before PlayerPrefs is reloaded, so
        // the reload reads what the previous run saved.
        Host.Reset();
        Host.PersistentDataPath = dataPath;
        PlayerPrefs.Reload();
    }

    [Fact]
    public void FreeRollTimerFiresWhenDueAndItsListenerCanSetTheNextOne()
    {
        // With limit 2: the first firing makes rolls 1, which is below 2, so a new item due in
        // 0.15 s is added. The second firing makes rolls 2, so the fired item is removed and no
        // timer is left.
        int rolls = 0, limit = 2;
        var fired = new List<BgTimer.BgTimerItem>();
        // What FreeRollManager.OnFreeRoll does: grant a roll, set the next timer below the limit.
        Action<BgTimer.BgTimerItem> onFreeRoll = item =>
        {
            fired.Add(item);
            // Calling Equals on the literal keeps the check from throwing when session is null.
            if ("FREE_ROLL".Equals(item.session))
            {
                rolls++;
                if (rolls < limit) BgTimer.Instance.Add(NewItem("FREE_ROLL", null, 0.15));
                else BgTimer.Instance.Remove(item);
            }
        };
        EventManager.Instance.Register(onFreeRoll);
        try
        {
            BgTimer.BgTimerItem first = NewItem("FREE_ROLL", null, 0.5);
            BgTimer.Instance.Add(first);
            // One frame well before the 0.5 s due time: nothing may fire yet, and the item must be
            // findable by its session.
            Host.Frame();
            Assert.Empty(fired);
            Assert.Same(first, BgTimer.Instance.GetItem("FREE_ROLL"));

            RunUntil(first.time);
            Assert.Equal(new[] { first }, fired);
            // The listener added a fresh FREE_ROLL item while handling the first one, so GetItem
            // must now return that new instance.
            BgTimer.BgTimerItem second = BgTimer.Instance.GetItem("FREE_ROLL");
            Assert.NotNull(second);
            Assert.NotSame(first, second);

            RunUntil(second.time);
            // The extra 0.1 s shows that nothing further fires once the listener has removed the
            // last item.
            Host.Run(0.1f);
            Assert.Equal(new[] { first, second }, fired);
            Assert.Equal(2, rolls);
            Assert.Empty(BgTimer.Instance.bgTimerItems);
        }
        finally
        {
            EventManager.Instance.Unregister(onFreeRoll);
        }
    }

    [Fact]
    public void WeaponUpgradeTimerSetBeforeARestartIsBackAfterItAndFiresWhenDue()
    {
        BgTimer.BgTimerItem upgrade = NewItem("WEAPON_UPDATE", "W01-PART_ATT-3", 0.3);
        BgTimer.Instance.Add(upgrade);
        // A bought special sale is ended early (RemoveSpecialSale); another one's item is reused
        // for a new period (AddSpecialSale).
        BgTimer.BgTimerItem bought = NewItem("WEAPON_SPECIALW03", "W03", 0.2);
        BgTimer.Instance.Add(bought);
        // Removed right after being added, so the restart below must not bring it back.
        BgTimer.Instance.Remove(bought);
        BgTimer.BgTimerItem sale = NewItem("WEAPON_SPECIALW02", "W02", 0.2);
        BgTimer.Instance.Add(sale);
        sale.time = DateTime.UtcNow.AddHours(24);
        // The same instance is added again after its time was moved on. After the restart only two
        // items exist and this one keeps the later time, so re-adding it does not duplicate it.
        BgTimer.Instance.Add(sale);

        Restart();
        var fired = new List<BgTimer.BgTimerItem>();
        Action<BgTimer.BgTimerItem> onTimer = fired.Add;
        EventManager.Instance.Register(onTimer);
        try
        {
            Assert.Equal(2, BgTimer.Instance.bgTimerItems.Count);
            BgTimer.BgTimerItem restored = BgTimer.Instance.GetItem("WEAPON_UPDATE");
            Assert.Equal("W01-PART_ATT-3", restored.tag);
            // The times are compared within 1 ms, allowing the restored time to differ slightly
            // from the in-memory value.
            Assert.Equal(upgrade.time, restored.time, TimeSpan.FromMilliseconds(1));
            Assert.False(restored.isExtraUpdate);
            Assert.Equal(sale.time, BgTimer.Instance.GetItem("WEAPON_SPECIALW02").time, TimeSpan.FromMilliseconds(1));
            Assert.Null(BgTimer.Instance.GetItem("WEAPON_SPECIALW03"));

            RunUntil(upgrade.time);
            // The instance that fires is the restored one. No listener removes it, yet it is gone
            // afterwards and stays gone after the next restart, so a fired item is removed and
            // that removal is saved.
            Assert.Same(restored, Assert.Single(fired));
            Assert.Null(BgTimer.Instance.GetItem("WEAPON_UPDATE"));

            Restart();
            Assert.Null(BgTimer.Instance.GetItem("WEAPON_UPDATE"));
            Assert.Equal("W02", BgTimer.Instance.GetItem("WEAPON_SPECIALW02").tag);
        }
        finally
        {
            EventManager.Instance.Unregister(onTimer);
        }
    }

    [Fact]
    public void JavaTimeStampsCountMillisecondsFromTheUnixEpochInUtc()
    {
        // 86400 s is one day. The two asserts pin sFromTime to midnight 1970-01-01 UTC and the
        // timestamp to 86,400,000 ms.
        DateTime day = BgTimer.BgTimerItem.sFromTime.AddSeconds(86400);
        Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), day);
        Assert.Equal(86400000d, BgTimer.BgTimerItem.DateTimeToJavaTimeStamp(day));
    }

    [Fact]
    public void ThreadHandlerRunsWorkInOrderOffTheMainThreadAndHandsResultsBackInALaterFrame()
    {
        int mainThread = Environment.CurrentManagedThreadId;
        var order = new List<string>();
        int workThread = 0, resultThread = 0, resultFrame = -1, result = 0;
        // This job throws, yet the next job still runs and runs after it, so one failing job does
        // not stop the queue.
        ThreadHandler.Instance.Run(() => { lock (order) order.Add("save"); throw new InvalidOperationException("save failed"); });
        ThreadHandler.Instance.Run<int>(() =>
        {
            workThread = Environment.CurrentManagedThreadId;
            lock (order) order.Add("load");
            return 42;
        }, r =>
        {
            resultThread = Environment.CurrentManagedThreadId;
            resultFrame = Time.frameCount;
            result = r;
        });
        // The frame is recorded after queuing, so the result callback must arrive on a later
        // frame.
        int frame = Time.frameCount;
        DateTime end = DateTime.UtcNow.AddSeconds(5);
        while (workThread == 0 && DateTime.UtcNow < end) System.Threading.Thread.Sleep(5);
        // Only the worker is waited for here, with no frames pumped. The extra 20 ms lets the job
        // finish, and result must still be 0 because the callback runs only inside a frame.
        System.Threading.Thread.Sleep(20);
        Assert.Equal(0, result);

        while (result == 0 && DateTime.UtcNow < end)
        {
            Host.Frame();
            System.Threading.Thread.Sleep(5);
        }
        Assert.Equal(42, result);
        Assert.Equal(new[] { "save", "load" }, order);
        Assert.NotEqual(mainThread, workThread);
        Assert.Equal(mainThread, resultThread);
        Assert.True(resultFrame > frame);
    }

    [Fact]
    public void GameTimerCountsGameTimeOnlyWhileRunningAndFiresTimeUpOnce()
    {
        GameObject manager = new GameObject("GameManager");
        // GetInstance attaches to the existing object with that name, which the next assert
        // checks.
        Timer timer = Timer.GetInstance(manager.name);
        Assert.Same(manager, timer.gameObject);
        timer.targetTime = 1f;
        var events = new List<Timer.TimerEvent>();
        timer.onTimerEvent += events.Add;

        // The timer has not been started, so these 0.2 s must not count.
        Host.Run(0.2f);
        Assert.Equal(0f, timer.CurrentTime);
        timer.StartTimer();
        Host.Run(0.4f);
        Assert.True(timer.isRunning);
        Assert.Equal(0.4f, timer.CurrentTime, 3);

        timer.Pause();
        Host.Run(0.4f);
        Assert.Equal(0.4f, timer.CurrentTime, 3);
        timer.Continue();
        // With a time scale of 0.5, 0.4 s of real time adds 0.2 s of game time, so the timer goes
        // from 0.4 to 0.6.
        Time.timeScale = 0.5f;
        Host.Run(0.4f);
        Assert.Equal(0.6f, timer.CurrentTime, 3);
        Time.timeScale = 1f;

        // The timer reaches its 1 s target 0.4 s into this run. It fires OnTimeUp once, stops, and
        // holds CurrentTime at the target. Stop then resets it to 0, and a further second fires
        // nothing.
        Host.Run(1f);
        Assert.Equal(Timer.TimerEvent.OnTimeUp, Assert.Single(events));
        Assert.False(timer.isRunning);
        Assert.Equal(1f, timer.CurrentTime);
        timer.Stop();
        Assert.Equal(0f, timer.CurrentTime);
        Host.Run(1f);
        Assert.Single(events);
    }

    /// <summary>Advances the tickers once per frame, as CampCommander.Update does.</summary>
    static void Run(KeyTickers<MessageType> tickers, float seconds)
    {
        // The frame count is rounded to the nearest whole frame. The host does not update the
        // tickers, so this loop is the only thing that advances them.
        for (int frames = (int)Math.Round(seconds / Host.FrameTime); frames > 0; frames--)
        {
            Host.Frame();
            tickers.Update();
        }
    }

    [Fact]
    public void CooldownBlocksEveryoneForItsTimeAndAKeyWithoutTickerNeverBlocks()
    {
        var tickers = new KeyTickers<MessageType>();
        tickers.AddTicker(MessageType.UseGrenade, 5);
        object soldier = new object();
        // An idle ticker reports 1.
        Assert.Equal(1f, tickers.CountDownPercent(MessageType.UseGrenade));

        tickers.Trigger(MessageType.UseGrenade);
        Run(tickers, 2f);
        Assert.True(tickers.IsRunning(MessageType.UseGrenade));
        Assert.False(tickers.IsVisitable(MessageType.UseGrenade, soldier));
        // 2 s of a 5 s ticker gives 0.4, so CountDownPercent is the elapsed fraction.
        Assert.Equal(0.4f, tickers.CountDownPercent(MessageType.UseGrenade), 3);

        tickers.Trigger(MessageType.UseGrenade);
        // The second trigger restarted the countdown: 6 s after the first trigger it still runs.
        // It ends only after 5.02 s counted from the second trigger.
        Run(tickers, 4f);
        Assert.True(tickers.FindTicker(MessageType.UseGrenade).IsRunning());
        Run(tickers, 1.02f);
        Assert.False(tickers.IsRunning(MessageType.UseGrenade));
        Assert.Equal(1f, tickers.CountDownPercent(MessageType.UseGrenade));

        tickers.Trigger(MessageType.UseGrenade);
        // ResetTicker ends a countdown that has just started, so the key is usable again at once.
        tickers.ResetTicker(MessageType.UseGrenade);
        Assert.True(tickers.IsVisitable(MessageType.UseGrenade, soldier));

        // Skills have no ticker, so they are always ready (AbsCombatantController.IsSkillAvailable).
        tickers.Trigger(MessageType.UseSkill1, soldier);
        Assert.Null(tickers.FindTicker(MessageType.UseSkill1));
        Assert.Equal(1f, tickers.CountDownPercent(MessageType.UseSkill1));
        Assert.False(tickers.IsRunning(MessageType.UseSkill1));
        Assert.True(tickers.IsVisitable(MessageType.UseSkill1, soldier));
    }

    [Fact]
    public void LockLetsOnlyItsLockerVisitUntilUnlockedOrItsTimeIsUp()
    {
        var lockers = new KeyTickers<MessageType>();
        // A 2 s ticker that a visitor can lock. While a holds the lock, only a may visit.
        lockers.AddTicker(MessageType.Aim, 2f);
        object a = new object(), b = new object();

        lockers.Trigger(MessageType.Aim, a);
        KeyTicker<MessageType> aim = lockers.FindTicker(MessageType.Aim);
        Assert.True(aim.IsLocker(a) && aim.IsVisitable(a));
        Assert.False(aim.IsLocker(b) || aim.IsVisitable(b));
        Assert.True(lockers.IsLocker(MessageType.Aim, a));

        lockers.Unlock(MessageType.Aim);
        Assert.False(lockers.IsLocker(MessageType.Aim, a));
        Assert.True(lockers.IsVisitable(MessageType.Aim, b));

        lockers.Trigger(MessageType.Aim, b);
        // Unlocked, then locked by b. Once the 2 s have passed, b's lock has run out and a may
        // visit again.
        Run(lockers, 2.02f);
        Assert.False(aim.IsLocker(b));
        Assert.True(aim.IsVisitable(a));
    }
}
