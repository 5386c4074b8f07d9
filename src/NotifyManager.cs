using System.Collections.Generic;

/// <summary>
/// Global event bus keyed by event name (mostly FunctionAction names). Handlers of one name run in
/// the order they were added.
/// </summary>
public static class NotifyManager
{
    public delegate void standardDelegate(params object[] args);

    private static Dictionary<string, standardDelegate> m_events = new Dictionary<string, standardDelegate>();

    public static void AddEventHandle(string name, standardDelegate handle)
    {
        standardDelegate old;
        if (m_events.TryGetValue(name, out old))
        {
            m_events[name] = old + handle;
        }
        else
        {
            m_events.Add(name, handle);
        }
    }

    public static void RemoveEventHandle(string name, standardDelegate handle)
    {
        standardDelegate old;
        if (m_events.TryGetValue(name, out old))
        {
            old -= handle;
            if (old == null)
            {
                m_events.Remove(name);
            }
            else
            {
                m_events[name] = old;
            }
        }
    }

    /// <summary>
    /// A name with no handler is ignored.
    /// </summary>
    public static void RaiseEventHandle(string name, params object[] args)
    {
        standardDelegate handle;
        if (m_events.TryGetValue(name, out handle))
        {
            handle(args);
        }
    }
}
