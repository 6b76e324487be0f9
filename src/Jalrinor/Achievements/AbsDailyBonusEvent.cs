/*
 * A bonus that comes back every day for a run of GetDayCount() days: each day of the run is
 * Unavailable, Available or Rewarded. The states and the time of the last check are saved in
 * PlayerPrefs under the name of the subclass; OnHappen decides when days open and OnReward pays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Jalrinor.Achievements
{
    public abstract class AbsDailyBonusEvent
    {
        public enum DailyState
        {
            Unavailable,
            Available,
            Rewarded
        }

        private List<DailyState> dailyStates;

        /// <summary>
        /// Today's midnight, in UTC like the clock the checks use.
        /// </summary>
        public static DateTime GetToday()
        {
            return DateTime.UtcNow.Date;
        }

        public static DateTime GetYestoday()
        {
            return GetToday().AddDays(-1);
        }

        public abstract int GetDayCount();

        public abstract bool OnHappen(object value);

        public abstract void OnReward(int dayIndex);

        private string StatesKey()
        {
            return GetType().Name + "_daily_states";
        }

        private string LastDateTimeKey()
        {
            return GetType().Name + "_last_date_time";
        }

        public void ClearDailyStates()
        {
            List<DailyState> states = GetDailyStates(false);
            for (int i = 0; i < states.Count; i++)
            {
                states[i] = DailyState.Unavailable;
            }
            SaveDailyStates();
        }

        public DailyState GetDailyState(int dayIndex)
        {
            return GetDailyStates(false)[dayIndex];
        }

        /// <summary>
        /// With reload the states are read again from PlayerPrefs; days never saved are Unavailable.
        /// </summary>
        public List<DailyState> GetDailyStates(bool reload)
        {
            if (reload || dailyStates == null)
            {
                dailyStates = new List<DailyState>();
                string[] values = PlayerPrefs.GetString(StatesKey(), string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < GetDayCount(); i++)
                {
                    dailyStates.Add(i < values.Length ? (DailyState)int.Parse(values[i]) : DailyState.Unavailable);
                }
            }
            return dailyStates;
        }

        /// <summary>
        /// The index of the last Rewarded day, or -1 when none is.
        /// </summary>
        public int GetLastRewardedDay()
        {
            List<DailyState> states = GetDailyStates(false);
            for (int i = states.Count - 1; i >= 0; i--)
            {
                if (states[i] == DailyState.Rewarded)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Yesterday's midnight when no time was saved yet, so the first check opens the first day.
        /// </summary>
        public DateTime GetLastDateTime()
        {
            return GetLastDateTime(GetYestoday());
        }

        public DateTime GetLastDateTime(DateTime defaultValue)
        {
            string value = PlayerPrefs.GetString(LastDateTimeKey(), string.Empty);
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            return new DateTime(long.Parse(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Pays an Available day and marks it Rewarded; any other day is left as it is.
        /// </summary>
        public void Reward(int dayIndex)
        {
            if (GetDailyState(dayIndex) == DailyState.Available)
            {
                SetDailyState(dayIndex, DailyState.Rewarded);
                OnReward(dayIndex);
            }
        }

        public virtual void SetDailyState(int dayIndex, DailyState state)
        {
            GetDailyStates(false)[dayIndex] = state;
            SaveDailyStates();
        }

        public void SetLastDateTime()
        {
            SetLastDateTime(DateTime.UtcNow);
        }

        public void SetLastDateTime(DateTime dateTime)
        {
            PlayerPrefs.SetString(LastDateTimeKey(), dateTime.Ticks.ToString(CultureInfo.InvariantCulture));
        }

        private void SaveDailyStates()
        {
            List<string> values = new List<string>();
            for (int i = 0; i < dailyStates.Count; i++)
            {
                values.Add(((int)dailyStates[i]).ToString());
            }
            PlayerPrefs.SetString(StatesKey(), string.Join(",", values.ToArray()));
        }
    }
}
