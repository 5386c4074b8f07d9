// Stand-in for the game's web login server and game server (local, in memory).
using System;
using System.Collections.Generic;
using System.Threading;

public static class Program
{
    public static int WebPort = 8080;
    public static int GamePort = 9000;
    // the server's anti-addiction setting: new players are under it (bindIc 1) until an adult identity is bound
    public static bool AntiAddiction;
    // the server holds the arena's tournament (on unless set to 0; off in the tests' in-process server but for its test)
    public static bool Tournament;

    public static int Main(string[] args)
    {
        WebPort = Setting(args, "--web-port", "GAME_WEB_PORT", WebPort);
        GamePort = Setting(args, "--game-port", "GAME_TCP_PORT", GamePort);
        AntiAddiction = Setting(args, "--anti-addiction", "GAME_ANTI_ADDICTION", 0) == 1;
        Tournament = Setting(args, "--tournament", "GAME_TOURNAMENT", 1) == 1;
        WebLogin.Start(WebPort);
        GameHost.Start(GamePort);
        Console.WriteLine("web login on http://127.0.0.1:{0}/user/, game server on 127.0.0.1:{1}", WebPort, GamePort);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static int Setting(string[] args, string flag, string env, int value)
    {
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == flag)
                return int.Parse(args[i + 1]);
        string s = Environment.GetEnvironmentVariable(env);
        return string.IsNullOrEmpty(s) ? value : int.Parse(s);
    }
}

/// <summary>An account of the web login, with the game player it owns.</summary>
public class Account
{
    public string name;
    public string password;
    public string sign;
    public string mac;
    public Player player;
}

public static class Accounts
{
    static readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
    static int nextId = 10001;

    public static Account Find(string name)
    {
        lock (byName)
        {
            Account a;
            return name != null && byName.TryGetValue(name, out a) ? a : null;
        }
    }

    public static Account Add(string name, string password)
    {
        lock (byName)
        {
            if (byName.ContainsKey(name))
                return null;
            Account a = new Account { name = name, password = password, player = new Player(nextId++, name) };
            byName[name] = a;
            return a;
        }
    }

    public static bool Rename(Account a, string newName, string password)
    {
        lock (byName)
        {
            if (byName.ContainsKey(newName))
                return false;
            byName.Remove(a.name);
            a.name = newName;
            a.password = password;
            byName[newName] = a;
            return true;
        }
    }

    public static Account ByMac(string mac)
    {
        lock (byName)
        {
            foreach (Account a in byName.Values)
                if (mac != null && a.mac == mac)
                    return a;
            return null;
        }
    }

    public static Account ByPlayer(Player p)
    {
        lock (byName)
        {
            foreach (Account a in byName.Values)
                if (a.player == p)
                    return a;
            return null;
        }
    }

    public static Player PlayerById(int id)
    {
        return FindPlayer(p => p.userId == id);
    }

    public static Player FindPlayer(Predicate<Player> match)
    {
        lock (byName)
        {
            foreach (Account a in byName.Values)
                if (match(a.player))
                    return a.player;
            return null;
        }
    }
}
