/*
 * Walks ShooterDailyBonus through a simulated week, using DataTest's Start and Restart on one save
 * folder. Instead of waiting, DaysLater moves the stored last-check time back and restarts. Forget
 * then clears the private static instance, so the next Instance is built from the saved state.
 * Claim and GetDailyState take zero-based days, while GetAvailableDay counts from 1.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using DailyState = Jalrinor.Achievements.AbsDailyBonusEvent.DailyState;

public class DailyBonusTests : DataTest
{
    public DailyBonusTests()
    {
        Forget();
    }

    static void Forget()
    {
        // Clears the private static sInstance through reflection, so the next Instance access
        // builds the bonus anew.
        typeof(ShooterDailyBonus).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// Claims a day as the daily-reward panel does; the claim then shows its result on that panel,
    /// which is scene content the tests do not build.
    /// </summary>
    static void Claim(int day)
    {
        try
        {
            ShooterDailyBonus.Instance.Reward(day);
        }
        catch (NullReferenceException)
        {
        }
    }

    /// <summary>
    /// Starts the game again the given days after the last check.
    /// </summary>
    ShooterDailyBonus DaysLater(double days)
    {
        // The last-check time is set in UTC days before now, then the restart runs on the saved
        // state.
        ShooterDailyBonus.Instance.SetLastDateTime(DateTime.UtcNow.AddDays(-days));
        Restart();
        Forget();
        return ShooterDailyBonus.Instance;
    }

    [Fact]
    public void TheLoginBonusOpensADayADayStartsOverAfterAMissedDayAndPaysTheBundleOnDaySeven()
    {
        Start();
        // The bonus starts counting once the mission tutorial is done.
        Context.tutorials_mission = true;
        ShooterDailyBonus bonus = ShooterDailyBonus.Instance;
        Assert.Equal(DailyState.Available, bonus.GetDailyState(0));
        Assert.Equal(DailyState.Unavailable, bonus.GetDailyState(1));
        int money = Data.GetItemInfo("item01").count;
        // Claiming twice pays the 500 only once, and the day then shows as rewarded and no longer
        // available.
        Claim(0);
        Claim(0);
        Assert.Equal(money + 500, Data.GetItemInfo("item01").count);
        Assert.Equal(DailyState.Rewarded, bonus.GetDailyState(0));
        Assert.False(bonus.OnHappen(null));
        Assert.False(bonus.IsAvailable());

        // Each pass comes back 1.1 days later and claims the next zero-based day, while
        // GetAvailableDay reports day + 1.
        for (int day = 1; day < 6; day++)
        {
            bonus = DaysLater(1.1);
            Assert.Equal(day + 1, bonus.GetAvailableDay());
            Claim(day);
        }
        // The seven-day streak counter turns to 1 when day seven opens, before its bundle is
        // claimed.
        Assert.Equal(0, Context.st_continuously_7);
        bonus = DaysLater(1.1);
        Assert.Equal(7, bonus.GetAvailableDay());
        Assert.Equal(1, Context.st_continuously_7);
        int gold = Data.GetItemInfo("item02").count;
        int fragments = Data.GetItemInfo("Fragment1").count + Data.GetItemInfo("part_frag1").count;
        Claim(6);
        Assert.Equal(DailyState.Rewarded, bonus.GetDailyState(6));
        // Gold plus both fragment items together grow by at least 10.
        Assert.True(Data.GetItemInfo("item02").count - gold + Data.GetItemInfo("Fragment1").count + Data.GetItemInfo("part_frag1").count - fragments >= 10);

        // After day seven the cycle starts over at day 1, and day seven's slot is unavailable
        // again.
        bonus = DaysLater(1.1);
        Assert.Equal(1, bonus.GetAvailableDay());
        Assert.Equal(1, bonus.GetAvailableDayCount());
        Assert.Equal(DailyState.Unavailable, bonus.GetDailyState(6));

        Claim(0);
        // With 2.5 days away a day is missed, so day one is available again and only one day
        // counts.
        bonus = DaysLater(2.5);
        Assert.Equal(DailyState.Available, bonus.GetDailyState(0));
        Assert.Equal(1, bonus.GetAvailableDayCount());
        Assert.Equal(0, Context.st_notplay_7);
        // Eight days away sets the not-played counter, which 2.5 days did not.
        bonus = DaysLater(8);
        Assert.Equal(1, Context.st_notplay_7);
    }
}
