// The game's start under the stand-in engine: boots the game, then runs frames and typed commands until quit.
using System;
using System.IO;
using UnityEngine;

public static class ExampleMain
{
    public static int Main(string[] args)
    {
        Boot.Start(args.Length > 0 ? args[0] : null);
        Shell.Run(Console.In, Console.WriteLine);
        // a run's own persistent folder (prefs, table copies) goes with it, unless GAME_PERSISTENT_PATH named one
        if (Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH") == null)
            try { Directory.Delete(Host.PersistentDataPath, true); } catch (IOException) { }
        return 0;
    }
}
