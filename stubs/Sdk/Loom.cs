// Replacement for the thread hand-off helper the code calls as Loom: RunAsync runs its work on a worker thread.
using System;
using System.Threading;
using UnityEngine;

public class Loom : MonoBehaviour
{
    static Loom current;

    /// <summary>The live helper object, if one was added; null once it is destroyed.</summary>
    public static Loom Current
    {
        get { return current; }
    }

    void Awake()
    {
        current = this;
    }

    public static void RunAsync(Action action)
    {
        ThreadPool.QueueUserWorkItem(state => action());
    }
}
