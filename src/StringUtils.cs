/*
 * Static helpers that check, filter and format strings for UI text: character-class tests, regex
 * filters, "r,g,b" colour parsing, and time, byte-size and percentage formatting. Number
 * formatting follows the current culture's separators and symbols.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class StringUtils
{
    /// <summary>
    /// Groups thousands, so 1234567 becomes "1,234,567" with the culture's group separator.
    /// </summary>
    public static string AddComma(int value)
    {
        decimal dValue = decimal.Parse(value.ToString());
        return dValue.ToString("#,##0");
    }

    /// <summary>
    /// True as soon as any character is not a digit, '.' or '-'. "12a" gives true, "-3.5" gives
    /// false, an empty string gives false, and a null string throws.
    /// </summary>
    public static bool ContainsLetter(string str)
    {
        foreach (var item in str)
        {
            if ( (item >= '0') && (item <= '9') || (item == '.') || (item == '-'))
                continue;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Truncates rather than rounds, so "12.7" becomes "12".
    /// </summary>
    public static string FloatStrToIntStr(string str)
    {
        if(string.IsNullOrEmpty(str))
            return str;

        int dotIndex = str.IndexOf(".");
        if (dotIndex < 0)
            return str;

        return str.Substring(0, dotIndex);
    }

    public static bool IsBool(string str)
    {
        if (!string.IsNullOrEmpty(str))
        {
            // The comparison ignores case, so "TRUE" and "False" both pass.
            return (str.ToLower().Equals("true") || str.ToLower().Equals("false"));
        }
        return false;
    }

    public static bool IsChinese(string str)
    {
        // The pattern covers the main CJK Unified Ideographs block; one matching character
        // anywhere is enough.
        string check = @"[\u4e00-\u9fa5]";
        return Regex.IsMatch(str, check);
    }

    public static bool IsInteger(string str)
    {
        // Accepts digits and '-' in any position, so "1-2" passes and an empty string returns
        // true.
        foreach (char item in str)
        {
            if((item >= '0') && (item <= '9') || (item == '-'))
                continue;
            return false;
        }
        return true;
    }

    public static string Name(string str)
    {
        // Removes only a trailing non-alphanumeric character followed by whitespace, then trims:
        // "Tom! " becomes "Tom".
        string text = Regex.Replace(str, @"[^a-zA-Z0-9]\s$", string.Empty);
        return text.Trim();
    }

    //从含有数字、字母、文字的字符串中提取整数
    public static int OnlyInteger(string str)
    {
        string proStr = Regex.Replace(str, @"[^0-9]", string.Empty);
        // "a1b2c3" becomes 123. A string with no digits leaves an empty string, which int.Parse
        // rejects, and a string of more than ten digits overflows int.
        return int.Parse(proStr);
    }

    public static string OnlyLetter(string str)
    {
        return Regex.Replace(str, @"[^a-zA-Z]", string.Empty);
    }

    /// <summary>
    /// "255,128,0" gives (1, 0.502, 0, 1). Any other part count, or a part that fails to convert,
    /// falls back to white.
    /// </summary>
    public static Color ToColor(string colorStr)
    {
        try
        {
            char[] splitChar = { ',' };
            string[] strs = colorStr.Split(splitChar);

            if (strs.Length == 3)
            {
                var color = new Color();
                color.r = Convert.ToSingle(strs[0]) / 255;
                color.g = Convert.ToSingle(strs[1]) / 255;
                color.b = Convert.ToSingle(strs[2]) / 255;
                color.a = 1;

                return color;
            }
        }
        catch (Exception) { }

        return Color.white;
    }

    /// <summary>
    /// Times are in milliseconds. A gap of more than a day gives "1d 3h"; otherwise the result is
    /// "hh:mm:ss", so 3,725,000 ms gives "01:02:05".
    /// </summary>
    public static string ToCountDown(long endTime, long now)
    {
        if (now >= endTime)
            return "00:00:00";

        var timeSpan = TimeSpan.FromMilliseconds(endTime - now);
        if (timeSpan.Days > 0)
        {
            return string.Format("{0}d {1}h", timeSpan.Days, timeSpan.Hours);
        }
        timeSpan = new TimeSpan(timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        return timeSpan.ToString();
    }

    public static string ToHours(double minutes)
    {
        // The minutes part is not zero-padded, so 125 gives "2:5".
        return (int)(minutes / 60) + ":" + ((int)minutes % 60);
    }

    public static string ToKB(long byteCount)
    {
        // 1536 bytes gives "1.5KB".
        return (byteCount * 1f / 1024f).ToString("0.0") + "KB";
    }

    public static string ToMB(long byteCount)
    {
        return (byteCount * 1f / (1024 * 1024)).ToString("0.0") + "MB";
    }

    /// <summary>
    /// Only the minutes and seconds components are shown, so 3725 seconds gives "02:05" and the
    /// hour is dropped.
    /// </summary>
    public static string ToMinutes(int time)
    {
        var timeSpan = new TimeSpan(0, 0, time);
        var minites = timeSpan.Minutes < 10 ? "0" + timeSpan.Minutes.ToString() : timeSpan.Minutes.ToString();
        var seconds = timeSpan.Seconds < 10 ? "0" + timeSpan.Seconds.ToString() : timeSpan.Seconds.ToString();
        return minites + ":" + seconds;
    }

    public static string ToMinutes(float time)
    {
        // Convert.ToInt32 rounds to the nearest integer, with ties going to the even number, so
        // 2.5 gives 2.
        return ToMinutes(Convert.ToInt32(time));
    }
    public static string ToMinutesCountDown(float totalTime, float time)
    {
        return ToMinutes(Convert.ToInt32(totalTime - time));
    }

    public static string ToPercent(float percent)
    {
        // One decimal place with the culture's percent sign, so 0.256 shows as 25.6.
        return string.Format("{0:P1}",percent);
    }

    public static string ToSeconds(int time)
    {
        return time < 10 ? "0" + time.ToString() : time.ToString();
    }

    public static string ToSecondsCountDown(float totalTime, float time)
    {
        return ToSeconds(Convert.ToInt32(totalTime - time));
    }

    public static string ToSize(long byteCount)
    {
        // 1048576 bytes is 1024 × 1024, so sizes from one megabyte up are shown in MB.
        if (byteCount >= 1048576)
            return ToMB(byteCount);
        return ToKB(byteCount);
    }

   
}
