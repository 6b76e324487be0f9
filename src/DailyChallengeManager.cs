/*
 * Picks six daily challenges from the data, at most one per group, and saves their ids and the
 * pick date in PlayerPrefs so the same set comes back until a day has passed. GetTodayChallenges
 * either draws and saves a new set or rebuilds the saved one, and caches the result; the count and
 * availability checks call it first so the list is always loaded.
 */
using Jalrinor.Excel;
using Jalrinor.Achievements;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DailyChallengeManager : Singleton<DailyChallengeManager>
{
    public const int CHALLENGE_COUNT = 6;

    public const string KEY_CHALLENGE_IDS = "KEY_CHALLENGE_IDS";

    public const string KEY_CHALLENGE_DATE = "KEY_CHALLENGE_DATE";

    private List<Jalrinor.Excel.DailyChallengeInfo> todayChallenges;

    public int AvailableCount()
    {
        int count = 0;
        GetTodayChallenges();
        for (int i = 0; i < todayChallenges.Count; i++)
        {
            Jalrinor.Excel.DailyChallengeInfo info = todayChallenges[i];

            if (!info.is_rewarded)
            {
                if (info.isDone)
                {
                    count++;
                }
            }
        }
        return count;
    }

    public List<Jalrinor.Excel.DailyChallengeInfo> GetChallenges()
    {
        List<Jalrinor.Excel.DailyChallengeInfo> all = ShooterData.Instance.SelectAll<Jalrinor.Excel.DailyChallengeInfo>();

        List<Jalrinor.Excel.DailyChallengeInfo> result = new List<Jalrinor.Excel.DailyChallengeInfo>();
        // Ids are stored comma separated; an id no longer present in the data is skipped.
        string[] ids = PlayerPrefs.GetString(KEY_CHALLENGE_IDS).Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            // Where is lazy and FirstOrDefault stops at the first match, so Register runs only on
            // the matched challenge, once per stored id.
            Jalrinor.Excel.DailyChallengeInfo found = all.Where(info =>
            {
                if (ids[i] == info.id)
                {
                    info.Register();
                    return true;
                }
                return false;
            }).FirstOrDefault();
            if (found != null)
            {
                result.Add(found);
            }
        }
        return result;
    }

    public List<Jalrinor.Excel.DailyChallengeInfo> GetTodayChallenges()
    {
        // Computed once per instance; later calls return the cached list even after the day
        // changes.
        if (todayChallenges == null)
        {
            DateTime todayDate = Jalrinor.Achievements.AbsDailyBonusEvent.GetToday();
            // Without a saved date the default is yesterday, so the first run sees about a day's
            // gap and draws a fresh set.
            DateTime lastChallengeDate = DateTime.Parse(PlayerPrefs.GetString(KEY_CHALLENGE_DATE, Jalrinor.Achievements.AbsDailyBonusEvent.GetYestoday().ToString()));


            TimeSpan delta = todayDate - lastChallengeDate;

            // A new set is drawn when at least 0.99 days have passed since the saved date or no
            // ids are saved; the date is written before the ids.
            if (delta.TotalDays >= 0.99f || string.IsNullOrEmpty(PlayerPrefs.GetString(KEY_CHALLENGE_IDS, string.Empty)))
            {
                PlayerPrefs.SetString(KEY_CHALLENGE_DATE, todayDate.ToString());

                todayChallenges = RandomChallenges();
                SetChallenges(todayChallenges);
            }
            else
            {
                todayChallenges = GetChallenges();
            }
        }
        return todayChallenges;
    }

    public bool IsAvailable()
    {
        GetTodayChallenges();
        for (int i = 0; i < todayChallenges.Count; i++)
        {
            Jalrinor.Excel.DailyChallengeInfo info = todayChallenges[i];

            if (!info.is_rewarded)
            {
                if (info.isDone)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public List<Jalrinor.Excel.DailyChallengeInfo> RandomChallenges()
    {
        int count = 0;


        HashSet<int> groups = new HashSet<int>();

        List<Jalrinor.Excel.DailyChallengeInfo> all = ShooterData.Instance.SelectAll<Jalrinor.Excel.DailyChallengeInfo>();

        List<Jalrinor.Excel.DailyChallengeInfo> result = new List<Jalrinor.Excel.DailyChallengeInfo>();
        while (count < CHALLENGE_COUNT)
        {
            for (int i = 0; i < all.Count; i++)
            {
                // Selection sampling: row i is taken with chance needed/remaining, e.g. with 20
                // rows and none picked the first passes when value < 6, a 30% chance; near the end
                // of a pass the chance reaches 1.
                float value = UnityEngine.Random.value * (all.Count - i);

                if (value < (CHALLENGE_COUNT - count))
                {
                    Jalrinor.Excel.DailyChallengeInfo info = all[i];

                    // A row whose group is already used is skipped without counting, so a pass can
                    // end short and another pass follows; the data needs at least six distinct
                    // groups or the loop never ends. Once six are taken, needed is 0 and nothing
                    // else passes.
                    if (!groups.Contains(info.group_id))
                    {
                        groups.Add(info.group_id);
                        count++;
                        info.Reset();
                        result.Add(info);
                    }
                }
            }
        }
        // Sorted by ascending group id, which is also the order SetChallenges saves and
        // GetChallenges restores.
        result.Sort((d1, d2) =>
        {
            return d1.group_id - d2.group_id;
        });
        return result;
    }

    public void SetChallenges(List<Jalrinor.Excel.DailyChallengeInfo> challenges)
    {
        string str = string.Empty;
        for (int i = 0; i < challenges.Count; i++)
        {
            if (i == 0)
            {
                // Ids are joined with commas and no trailing separator, e.g. ids a, b, c become
                // "a,b,c".
                str += challenges[i].id;
            }
            else
            {
                str += "," + challenges[i].id;
            }
        }

        PlayerPrefs.SetString(KEY_CHALLENGE_IDS, str);
    }
}
