/*
 * Tracks a seven-day login reward streak on top of AbsDailyBonusEvent. A lazily created singleton
 * loads the saved day states and, unless tutorials block it, runs OnHappen to compare the device's
 * UTC time with the stored last date. A gap of one whole day unlocks the next day, or restarts at
 * day one after the seventh. A longer gap resets the streak. FromServer does the same check from
 * server seconds, and both post a null DailyRewardInfo event; OnReward grants a day's reward,
 * shows a popup and posts that reward.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Achievements;
using Jalrinor.Excel;


public class ShooterDailyBonus : AbsDailyBonusEvent
{
    private static ShooterDailyBonus sInstance = null;
    public ShooterDailyBonus()
    {

    }

    public static ShooterDailyBonus Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ShooterDailyBonus();
                sInstance.GetDailyStates(true);

                // Runs the check when tutorials_all is false, or when tutorials_all and
                // tutorials_mission are both true.
                if (!Singleton<GameContext>.Instance.tutorials_all || (Singleton<GameContext>.Instance.tutorials_all && Singleton<GameContext>.Instance.tutorials_mission))
                {
                    sInstance.OnHappen(null);
                }

            }

            return sInstance;
        }
    }

    public bool FromServer(long seconds)
    {

		bool bResult = false;
		DateTime serverLoginTime= BgTimer.BgTimerItem.sFromTime.AddSeconds(seconds);
        DateTime lastTime = BgTimer.BgTimerItem.sFromTime.AddSeconds(seconds - 86400);
        DateTime d1 = new DateTime(serverLoginTime.Year, serverLoginTime.Month, serverLoginTime.Day, 0, 0, 0);
        DateTime d2 = new DateTime(lastTime.Year, lastTime.Month, lastTime.Day, 0, 0, 0);
		// TotalDays is truncated by the int cast, so a gap of 1.9 days counts as 1 and unlocks the
		// next day, while 2.0 counts as 2 and resets the streak.
		TimeSpan diff = serverLoginTime - GetLastDateTime(d2);
		if ((int)diff.TotalDays == 1)
		{
			// Example: if GetLastRewardedDay returns 3, day index 4 becomes available. If it
			// returns 5, index 6 (the seventh day) opens and st_continuously_7 is set. If it
			// returns 6, the sum 7 reaches GetDayCount, so the states are cleared and index 0
			// opens again.
			int lastRewardedDay = GetLastRewardedDay() + 1;
			if (lastRewardedDay >= GetDayCount())
			{
				ClearDailyStates();
				SetDailyState(0, DailyState.Available);
			}
			else
			{
				if (lastRewardedDay == GetDayCount() - 1)
				{
                    Singleton<GameContext>.Instance.st_continuously_7 = 1;
				}
				SetDailyState(lastRewardedDay, DailyState.Available);
			}

			bResult = true;
			// Stores midnight of the server date, not the exact login time, so the next gap is
			// measured from that midnight.
			SetLastDateTime(d1);
		}
		else if ((int)diff.TotalDays > 1)
		{
			// Being away seven or more whole days also sets st_notplay_7 before the reset.
			if ((int)diff.TotalDays >= 7)
			{
                Singleton<GameContext>.Instance.st_notplay_7 = 1;
			}
			ClearDailyStates();
			SetDailyState(0, DailyState.Available);
			bResult = true;
			SetLastDateTime(d1);
		}
        EventManager.Instance.Post<DailyRewardInfo>(null);
        return bResult;
    }

    /// <summary>
    /// Scans from the last day backwards and returns the 1-based number of the latest available
    /// day, or 1 when none is available.
    /// </summary>
    public int GetAvailableDay()
    {
        List<DailyState> states = GetDailyStates(false);
        for(int i=states.Count-1;i>=0;i--)
        {
            if (states[i] == DailyState.Available)
            {
                return i + 1;
            }
        }
        return 1;
    }

    public int GetAvailableDayCount()
    {
        int count = 0;
        List<DailyState> states = GetDailyStates(false);
        for (int i = states.Count - 1; i >= 0; i--)
        {
            if (states[i] == DailyState.Available)
            {
                count++;
            }
        }
        return count;
    }

    public override int GetDayCount()
    {
        return 7;
    }

    public bool IsAvailable()
    {
        List<DailyState> states = GetDailyStates(false);
        for (int i = states.Count - 1; i >= 0; i--)
        {
            if (states[i] == DailyState.Available)
            {
                return true;
            }
        }
        return false;
    }

    public override bool OnHappen(object value)
    {
        bool bResult = false;
        // Uses the device clock instead of server seconds, and SetLastDateTime is called without a
        // date.
        TimeSpan diff = System.DateTime.UtcNow - GetLastDateTime();
        if ((int)diff.TotalDays == 1)
        {
            int lastRewardedDay = GetLastRewardedDay() + 1;
            if (lastRewardedDay >= GetDayCount())
            {
                ClearDailyStates();
                SetDailyState(0, DailyState.Available);
            }
            else
            {
                if (lastRewardedDay == GetDayCount() - 1)
                {
                    Singleton<GameContext>.Instance.st_continuously_7 = 1;
                }
                SetDailyState(lastRewardedDay, DailyState.Available);
            }

            bResult = true;
            SetLastDateTime();
        }
        else if ((int)diff.TotalDays > 1)
        {
            if ((int)diff.TotalDays >= 7)
            {
                Singleton<GameContext>.Instance.st_notplay_7 = 1;
            }
            ClearDailyStates();
            SetDailyState(0, DailyState.Available);
            bResult = true;
            SetLastDateTime();
        }
        EventManager.Instance.Post<DailyRewardInfo>(null);
        return bResult;
    }

    public override void OnReward(int dayIndex)
    {
        // dayIndex is a 0-based position in the full DailyRewardInfo table. Index 6 resolves its
        // reward through Reward and shows the first result's item icon and count. The other days
        // add reward_count of reward_id directly.
        DailyRewardInfo reward = ShooterData.Instance.SelectAll<DailyRewardInfo>()[dayIndex];

        if (dayIndex == 6)
        {
            List<RewardInfo> rewards = ShooterData.Instance.Reward(reward.reward_id, 1, true);
            ItemInfo item = ShooterData.Instance.GetItemInfo(rewards[0].ItemInfo_ID);

            SingletonScript<UIBallon>.Instance.Show_Change((GameObjectPool.Instance.FindComponent<DailyRewardAdapter>("_UI").btnGo).transform.position, item.icon, "x" + rewards[0].rewardCount, new Vector3(0f, 100f, 0f), new Vector3(0f, 0f, 0f), 3.0f);
        }
        else
        {
            ShooterData.Instance.UpdateItemInfo("DailyReward", reward.reward_id, reward.reward_count, true, true);

            SingletonScript<UIBallon>.Instance.Show_Change((GameObjectPool.Instance.FindComponent<DailyRewardAdapter>("_UI").btnGo).transform.position, reward.icon, "x" + reward.reward_count, new Vector3(0f, 100f, 0f), new Vector3(0f, 0f, 0f), 3.0f);
        }

        EventManager.Instance.Post<DailyRewardInfo>(reward);
    }

	public override void SetDailyState(int dayIndex , DailyState state)
    {
        base.SetDailyState(dayIndex, state);
    }

    public static void SetLoginTime()
    {
    }
}
