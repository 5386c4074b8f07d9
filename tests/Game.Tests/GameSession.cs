using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine world is static: tests run one at a time and share one booted game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession> { }

/// One game, started as the program starts it (Boot), against the stand-in servers run in this process on free loopback ports.
/// Use it from a test class marked [Collection("game")] that takes a GameSession in its constructor.
public class GameSession : IDisposable
{
    public static int accounts;
    readonly string persistent;
    /// What the game wrote to its log (Debug.Log...), for failure messages.
    public readonly System.Text.StringBuilder Log = new System.Text.StringBuilder();

    public GameSession()
    {
        Program.WebPort = FreePort();
        Program.GamePort = FreePort();
        WebLogin.Start(Program.WebPort);
        GameHost.Start(Program.GamePort);
        Host.Log = (type, text) => { lock (Log) Log.Append(type == LogType.Log ? "" : "[" + type + "] ").AppendLine(text); };
        Environment.SetEnvironmentVariable("GAME_WEB_HOST", "127.0.0.1:" + Program.WebPort);
        persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        if (Directory.Exists(persistent)) Directory.Delete(persistent, true);
        Boot.Start(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()), "..", "..", "src")), persistent);
        WaitUntil(() => Find("UIRoot/Loginmanager/LoginPanel") != null, 60);
    }

    static string ThisFile([System.Runtime.CompilerServices.CallerFilePath] string path = null) => path;

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// Runs frames (a short real pause each, so replies from the servers come in as game time passes).
    public void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Step();
            Thread.Sleep(2);
        }
    }

    /// Lets `seconds` of game time pass.
    public void Wait(float seconds)
    {
        float end = Time.time + seconds;
        while (Time.time < end) Step();
    }

    /// Runs frames until cond holds; fails the test after maxGameSeconds of game time, and at least 10 real
    /// seconds (server replies and the table threads run in real time, slower on a busy machine).
    public void WaitUntil(Func<bool> cond, float maxGameSeconds = 20)
    {
        float end = Time.time + maxGameSeconds;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!cond())
        {
            if (Time.time > end && clock.Elapsed.TotalSeconds > 10) throw new TimeoutException("condition not met within " + maxGameSeconds + " game seconds; log tail:\n" + LogTail());
            Step();
        }
    }

    public string LogTail(int chars = 4000)
    {
        lock (Log) return Log.Length <= chars ? Log.ToString() : Log.ToString(Log.Length - chars, chars);
    }

    /// The active object at a path from a root's name ("HallUI/UI_Citypanel/..."), or null.
    public GameObject Find(string path) => Shell.Find(path);

    /// Taps the object at path as the host's click does, then runs a frame.
    public void Click(string path)
    {
        Assert.True(Shell.Click(path), "nothing active to click at " + path);
        Step();
    }

    /// Types text into the input at path.
    public void Type(string path, string text)
    {
        Assert.True(Shell.Type(path, text), "no input at " + path);
        Step();
    }

    /// Taps an object as the host's click does, then runs a frame.
    public void Click(GameObject g)
    {
        Shell.Tap(g);
        Step();
    }

    public string Label(string path) => Find(path)?.GetComponent<UILabel>()?.text;

    /// The names of the active children of path (e.g. a panel's open pages).
    public string[] Shown(string path) => Find(path)?.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

    public string Sprite(string path) => Find(path)?.GetComponent<UISprite>()?.spriteName;

    /// The first active child under path that carries T (GetComponents adds nothing to a placeholder).
    public T First<T>(string path) where T : Component
    {
        GameObject parent = Find(path);
        if (parent == null) return null;
        foreach (Transform t in parent.transform)
        {
            T[] components = t.gameObject.GetComponents<T>();
            if (components.Length > 0 && t.gameObject.activeInHierarchy) return components[0];
        }
        return null;
    }

    /// Waits for the game's fly text (its one-line tip) to show text (one of the texts given).
    public void FlyText(params string[] texts) => WaitUntil(() => GameManager.m_flyTextObj != null && GameManager.m_flyTextObj.activeInHierarchy
        && texts.Contains(GameManager.m_flyTextObj.transform.Find("Text").GetComponent<UILabel>().text), 5);

    /// The bag's count of an item (0 when absent).
    public static int BagCount(int id)
    {
        int n = 0;
        foreach (BagItemInfo b in GameManager.bagItemDic.Values) if (b.id == id) n += b.num;
        return n;
    }

    const string RewardPanel = "GuideManager/UI_ShowReward";

    /// Waits for the reward panel to show a cell for item id (its cells show one after another, each by its clip's event).
    public void ShowsReward(int id, float seconds = 5) => WaitUntil(() => Find(RewardPanel + "/Reward/Plane/Table")?
        .GetComponentsInChildren<RewardItemScript>().Any(r => r.m_showId == id) == true, seconds);

    /// Waits for the reward panel to show item id (or, with none named, to show), then closes it as a player does:
    /// taps its mask until it goes (a tap before its last cell has shown is ignored).
    public void ClosesReward(int id = 0, float seconds = 10)
    {
        if (id != 0) ShowsReward(id, seconds);
        else WaitUntil(() => Find(RewardPanel) != null, seconds);
        WaitUntil(() =>
        {
            if (Find(RewardPanel) != null) Shell.Click(RewardPanel + "/Mask/Mask");
            return Find(RewardPanel) == null;
        }, 5);
    }

    /// Waits until the game has its answers (the game ignores a new request while it waits for one).
    public void Settle() => WaitUntil(() => GameManager.instrance.m_waitObj == null, 10);

    /// The Hall's back button, back to the city.
    public void Back()
    {
        Click("HallUI/Hallpanel/UIHall/Anchor_Top/BackBtn");
        WaitUntil(() => CityOpen, 10);
    }

    public bool CityOpen => Find("HallUI/UI_Citypanel") != null;

    /// From the Login scene: registers a fresh account, logs in, enters the server; waits for the Hall with UI_Citypanel.
    /// Once in the Hall, later calls only bring the game back to the city screen.
    public void LoginToHall()
    {
        if (UIManager.instance != null && Find("HallUI") != null)
        {
            BackToCity();
            return;
        }
        const string login = "UIRoot/Loginmanager/LoginPanel/PCLoginPanel/";
        const string register = "UIRoot/Loginmanager/UI_RegisterPanel/";
        const string enter = "UIRoot/Loginmanager/EnterPanel";
        if (Find(enter) == null)
        {
            string user = "t" + Environment.ProcessId + "x" + (++accounts);
            if (Find(register) == null) Click(login + "registerBtn");
            WaitUntil(() => Find(register) != null, 5);
            Type(register + "userName", user);
            Type(register + "password1", "secret1");
            Type(register + "password2", "secret1");
            Click(register + "registerBtn");
            WaitUntil(() => Find(login) != null, 20);
            Type(login + "userName", user);
            Type(login + "passWord", "secret1");
            Click(login + "loginBtn");
            WaitUntil(() => Find(enter) != null, 20);
        }
        // the enter button ignores clicks in the game's first 6 real seconds (and within 6 s of the last one)
        while (Time.realtimeSinceStartup < 6.5f) Step();
        Step(); // the enter panel wires its button in Start, a frame after it shows
        Click(enter + "/EnterBtn");
        WaitUntil(() => CityOpen, 60);
        // a new city asks for the store (a city taken back from the pool does not); its reply opens the last shop tab
        // visited, so wait for the game's wait sign to go and go back to the city
        Settle();
        // the login's own first-recharge offer comes with the notices; closed, as a player does
        const string offer = "HallUI/Hallpanel/UIHall/GrowFund/CloseBtn";
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (Find(offer) == null && clock.Elapsed.TotalSeconds < 3) Step();
        if (Find(offer) != null) Click(offer);
        BackToCity();
    }

    /// On the login panel: logs the account of the last LoginToHall in again and waits for the enter panel (its enter button
    /// listens from the panel's Start, a frame later).
    public void LoginAgain()
    {
        const string login = "UIRoot/Loginmanager/LoginPanel/PCLoginPanel/";
        Type(login + "userName", "t" + Environment.ProcessId + "x" + accounts);
        Type(login + "passWord", "secret1");
        Click(login + "loginBtn");
        WaitUntil(() => Find("UIRoot/Loginmanager/EnterPanel") != null, 20);
        Step();
    }

    /// From the Hall, logs out through the player's details (its setting button) back to the login panel.
    public void Logout()
    {
        Click("HallUI/Hallpanel/UIHall/Anchor_Top/PlayerInfo");
        Click("HallUI/Hallpanel/UIHall/Detail/SettingBtn");
        WaitUntil(() => Find("UIRoot/Loginmanager/LoginPanel") != null, 30);
    }

    /// Back to the city screen of the Hall, with nothing open over it.
    public void BackToCity()
    {
        if (CityOpen && UIManager.instance.uiState == UIState.UI_Citypanel) return;
        UIManager.instance.lastStateList.Clear();
        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
        UIManager.instance.SetState(UIState.UI_Citypanel, false);
        WaitUntil(() => CityOpen, 10);
    }

    public void Dispose()
    {
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }
}
