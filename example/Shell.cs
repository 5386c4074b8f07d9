// The typed input of the host: show, click, type, wait, quit; and the frame loop that runs them between frames.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Shell
{
    /// The active object at a `/`-separated path from a root object's name, or null. A name may end in `#n`:
    /// the n-th (from 1) active object of that name there, e.g. the second of a list's same-named rows.
    public static GameObject Find(string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        path = path.Trim().Trim('/');
        if (!path.Contains('#')) return GameObject.Find("/" + path);
        Transform at = null;
        foreach (string part in path.Split('/'))
        {
            string[] nameAndN = part.Split('#');
            int n = nameAndN.Length > 1 && int.TryParse(nameAndN[1], out int i) ? i : 1;
            var children = at == null ? UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null) : at.Cast<Transform>();
            at = children.Where(t => t.name == nameAndN[0] && t.gameObject.activeInHierarchy).Skip(n - 1).FirstOrDefault();
            if (at == null) return null;
        }
        return at.gameObject;
    }

    /// Taps the object at path: the engine's mouse messages and NGUI's press and click, in a tap's order; false if there is no active object there.
    public static bool Click(string path)
    {
        GameObject g = Find(path);
        if (g == null) return false;
        Tap(g);
        return true;
    }

    /// What a tap on g sends, in order, to the receivers that have them.
    public static void Tap(GameObject g)
    {
        g.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        g.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        g.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
        g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// Sets the input's value at path, as typing would.
    public static bool Type(string path, string text)
    {
        GameObject g = Find(path);
        UIInput input = g != null ? g.GetComponents<UIInput>().FirstOrDefault() : null;
        if (input == null) return false;
        input.value = text;
        return true;
    }

    /// The active tree under path (all roots when empty): names, label texts, sprite names, input values.
    public static string Show(string path = null)
    {
        var sb = new StringBuilder();
        if (string.IsNullOrEmpty(path))
        {
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                Print(t, 0, sb);
        }
        else
        {
            GameObject g = Find(path);
            if (g == null) sb.AppendLine("(nothing active at " + path + ")");
            else Print(g.transform, 0, sb);
        }
        return sb.ToString();
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        sb.Append(' ', depth * 2).Append(t.name);
        UILabel label = t.GetComponents<UILabel>().FirstOrDefault();
        UIInput input = t.GetComponents<UIInput>().FirstOrDefault();
        UISprite sprite = t.GetComponents<UISprite>().FirstOrDefault();
        if (input != null) sb.Append(" [input \"").Append(input.value).Append("\"]");
        else if (label != null && !string.IsNullOrEmpty(label.text)) sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(" <").Append(sprite.spriteName).Append('>');
        sb.AppendLine();
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
    }

    /// Runs frames in real time until `seconds` of unscaled game time have passed (frames also run while the game is paused).
    public static void Wait(float seconds)
    {
        float end = Time.unscaledTime + seconds;
        var clock = Stopwatch.StartNew();
        for (long frame = 1; Time.unscaledTime < end && !Host.Quitting; frame++)
        {
            Host.Step();
            long wait = (long)(frame * 1000 / 30.0) - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
        }
    }

    /// Runs one typed command; false for quit. Output goes to `output`.
    public static bool Execute(string line, Action<string> output)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        switch (cmd)
        {
            case "quit": return false;
            case "show": output(Show(rest)); break;
            case "click":
                if (!Click(rest)) output("click: nothing active at " + rest);
                break;
            case "type":
                int p = rest.IndexOf(' ');
                string path = p < 0 ? rest : rest.Substring(0, p), text = p < 0 ? "" : rest.Substring(p + 1);
                if (!Type(path, text)) output("type: no input at " + path);
                break;
            case "wait":
                float s;
                if (float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s)) Wait(s);
                else output("wait <seconds>");
                break;
            default: output("commands: show [path] | click <path> | type <path> <text> | wait <seconds> | quit"); break;
        }
        return true;
    }

    /// The frame loop in real time; lines from `input` (read on their own thread) run in order between frames, one a frame.
    public static void Run(System.IO.TextReader input, Action<string> output)
    {
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string l;
            while ((l = input.ReadLine()) != null) lines.Add(l);
            lines.Add("quit");
        }) { IsBackground = true };
        reader.Start();
        var clock = Stopwatch.StartNew();
        long frame = 0;
        while (!Host.Quitting)
        {
            string line;
            if (lines.TryTake(out line))
            {
                // one command a frame, as a user's input comes
                if (!Execute(line, output)) Host.Quit();
                clock.Restart();
                frame = 0;
            }
            if (Host.Quitting) break;
            Host.Step();
            frame++;
            long wait = (long)(frame * 1000 / 30.0) - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
        }
    }
}
