/*
 * Background timers on the UTC wall clock that outlive the program: the items are saved in
 * PlayerPrefs on every change and read back when the timer wakes. Each frame the items whose time
 * has come leave the list and are posted through EventManager as BgTimerItem events; listeners
 * pick theirs by session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;

public class BgTimer : SingletonScript<BgTimer>
{
    const string PREF_KEY = "bg_timer_items";

    public class BgTimerItem
    {
        /// <summary>
        /// The Unix epoch in UTC; Java time stamps and server seconds count from it.
        /// </summary>
        public static readonly DateTime sFromTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public string session;
        public string tag;
        /// <summary>
        /// When the item is due, in UTC.
        /// </summary>
        public DateTime time;
        public bool isExtraUpdate;

        /// <summary>
        /// Milliseconds from sFromTime.
        /// </summary>
        public static double DateTimeToJavaTimeStamp(DateTime dateTime)
        {
            return (dateTime - sFromTime).TotalMilliseconds;
        }
    }

    public List<BgTimerItem> bgTimerItems = new List<BgTimerItem>();

    /// <summary>
    /// Adding an item already in the list keeps one entry and saves its new values.
    /// </summary>
    public void Add(BgTimerItem item)
    {
        if (!bgTimerItems.Contains(item))
        {
            bgTimerItems.Add(item);
        }
        Save();
    }

    public override void Awake()
    {
        // The timers run on through scene loads.
        IsDontDestroy = true;
        base.Awake();
        Load();
    }

    public BgTimerItem GetItem(string session)
    {
        for (int i = 0; i < bgTimerItems.Count; i++)
        {
            if (bgTimerItems[i].session == session)
            {
                return bgTimerItems[i];
            }
        }
        return null;
    }

    public void Remove(BgTimerItem item)
    {
        if (bgTimerItems.Remove(item))
        {
            Save();
        }
    }

    /// <summary>
    /// One line per item: session, tag, due time as a Java time stamp and isExtraUpdate, split by
    /// tabs.
    /// </summary>
    private void Load()
    {
        bgTimerItems.Clear();
        string text = PlayerPrefs.GetString(PREF_KEY, "");
        foreach (string line in text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] fields = line.Split('\t');
            BgTimerItem item = new BgTimerItem();
            item.session = fields[0];
            item.tag = fields[1];
            item.time = BgTimerItem.sFromTime.AddMilliseconds(long.Parse(fields[2], CultureInfo.InvariantCulture));
            item.isExtraUpdate = fields[3] == "1";
            bgTimerItems.Add(item);
        }
    }

    private void Save()
    {
        List<string> lines = new List<string>();
        for (int i = 0; i < bgTimerItems.Count; i++)
        {
            BgTimerItem item = bgTimerItems[i];
            lines.Add(item.session + "\t" + item.tag + "\t"
                + ((long)BgTimerItem.DateTimeToJavaTimeStamp(item.time)).ToString(CultureInfo.InvariantCulture) + "\t"
                + (item.isExtraUpdate ? "1" : "0"));
        }
        PlayerPrefs.SetString(PREF_KEY, string.Join("\n", lines.ToArray()));
    }

    /// <summary>
    /// Due items are removed and saved before they are posted, so a listener may add a new item
    /// for the same session.
    /// </summary>
    void Update()
    {
        DateTime now = DateTime.UtcNow;
        List<BgTimerItem> dueItems = bgTimerItems.FindAll(item => item.time <= now);
        if (dueItems.Count == 0)
        {
            return;
        }
        bgTimerItems.RemoveAll(item => dueItems.Contains(item));
        Save();
        for (int i = 0; i < dueItems.Count; i++)
        {
            EventManager.Instance.Post<BgTimerItem>(dueItems[i]);
        }
    }
}
