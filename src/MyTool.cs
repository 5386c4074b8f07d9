using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Table-cell parsers and time/file helpers. A flat list cell is '#'-separated ("1#2#3"); a nested
/// list cell is ','-separated entries, each a flat list ("1#100#2,3#50#1"). Empty pieces are skipped,
/// so an empty cell gives an empty list.
/// </summary>
public static class MyTool
{
    private static readonly DateTime m_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static List<string> GetXmlChildToString(string text)
    {
        List<string> list = new List<string>();
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        foreach (string s in text.Split('#'))
        {
            if (s.Trim().Length > 0)
            {
                list.Add(s.Trim());
            }
        }
        return list;
    }

    public static List<int> GetXmlChild(string text)
    {
        List<int> list = new List<int>();
        foreach (string s in GetXmlChildToString(text))
        {
            list.Add(int.Parse(s));
        }
        return list;
    }

    public static List<float> GetXmlChildToFloat(string text)
    {
        List<float> list = new List<float>();
        foreach (string s in GetXmlChildToString(text))
        {
            list.Add(float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
        }
        return list;
    }

    public static List<List<string>> GetXmlSecondaryChildToString(string text)
    {
        List<List<string>> list = new List<List<string>>();
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        foreach (string s in text.Split(','))
        {
            if (s.Trim().Length > 0)
            {
                list.Add(GetXmlChildToString(s));
            }
        }
        return list;
    }

    public static List<List<int>> GetXmlSecondaryChild(string text)
    {
        List<List<int>> list = new List<List<int>>();
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        foreach (string s in text.Split(','))
        {
            if (s.Trim().Length > 0)
            {
                list.Add(GetXmlChild(s));
            }
        }
        return list;
    }

    /// <summary>
    /// A count of seconds as a clock: format 1 "ss", 2 "mm:ss", 3 (the default) "hh:mm:ss", where
    /// the highest field is not wrapped (e.g. 3725 s with 2 gives "62:05"). Negative counts show as 0.
    /// </summary>
    public static string TimeFormat(int seconds, int format = 3)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        if (format == 1)
        {
            return seconds.ToString("00");
        }
        if (format == 2)
        {
            return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }
        return (seconds / 3600).ToString("00") + ":" + (seconds % 3600 / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }

    /// <summary>
    /// A time stamp in seconds since 1970, shown as is (callers add the server's zone offset,
    /// GlobelManager.CHAT_TIMER, themselves): 2 "[HH:mm]", 3 "[HH:mm:ss]", 6 "[yyyy-MM-dd HH:mm]".
    /// Callers cut the brackets off by position, e.g. Substring(1, 2) for the hour of format 2.
    /// </summary>
    public static string GetSystemTime(double time, int format)
    {
        DateTime t = m_epoch.AddSeconds(time);
        switch (format)
        {
            case 2:
                return "[" + t.ToString("HH:mm") + "]";
            case 6:
                return "[" + t.ToString("yyyy-MM-dd HH:mm") + "]";
            default:
                return "[" + t.ToString("HH:mm:ss") + "]";
        }
    }

    /// <summary>
    /// Time since a friend was last on line, seconds in; 0 means on line now.
    /// </summary>
    public static string GetLoginTime(int seconds)
    {
        if (seconds <= 0)
        {
            return "在线";
        }
        if (seconds < 3600)
        {
            return Math.Max(1, seconds / 60) + "分钟前";
        }
        if (seconds < 86400)
        {
            return seconds / 3600 + "小时前";
        }
        return seconds / 86400 + "天前";
    }

    /// <summary>
    /// Writes the first len bytes of data to path/name, making the folder when missing and
    /// replacing an older file.
    /// </summary>
    public static void CreateModelFile(string path, string name, byte[] data, int len)
    {
        Directory.CreateDirectory(path);
        using (FileStream fs = new FileStream(Path.Combine(path, name), FileMode.Create, FileAccess.Write))
        {
            fs.Write(data, 0, len);
        }
    }
}
