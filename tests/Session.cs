using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The server stand-in on a free loopback port and the player with a fresh data folder.</summary>
public sealed class Session : IDisposable
{
    public readonly ShopServer Server = new ShopServer(0);
    public readonly string Data = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter console = new StringWriter();
    readonly TextWriter consoleWriter;
    readonly TextWriter original = Console.Out;
    public PlayerHost Host;

    /// <summary>Starts both; prefs are PlayerPrefs saved before the start, as a returning user has them.</summary>
    public Session(Dictionary<string, string> prefs = null, bool start = true)
    {
        Server.Start();
        Directory.CreateDirectory(Data);
        if (prefs != null)
            File.WriteAllLines(Path.Combine(Data, "PlayerPrefs.txt"), prefs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
        consoleWriter = TextWriter.Synchronized(console);
        Console.SetOut(consoleWriter);
        Host = new PlayerHost(Server.Url, Data);
        if (start) Host.Start();
    }

    /// <summary>Logged in with the seeded partner's saved account, then a home-menu entry clicked.</summary>
    public static Session AtHome(string entry, string shows)
    {
        var s = new Session(SavedAccount("13800000001", "123456"));
        s.WaitFor("WindowsRoot/ProductListWnd");
        s.Run("click WindowsRoot/ProductListWnd/Bg/" + entry);
        s.WaitFor(shows);
        return s;
    }

    public static Dictionary<string, string> SavedAccount(string name, string pass)
    {
        return new Dictionary<string, string> { { "UserName", name }, { "UserPass", pass } };
    }

    public string Run(params string[] commands)
    {
        var output = "";
        foreach (var c in commands) output += Host.Execute(c);
        return output;
    }

    /// <summary>Runs frames until the screen shows the text, or the seconds run out.</summary>
    public string WaitFor(string text, float seconds = 5)
    {
        for (float t = 0; t < seconds && !Show().Contains(text); t += 0.1f) Host.RunFrames(0.1f);
        return Show();
    }

    /// <summary>Runs frames until the condition holds, or the seconds run out; returns the condition.</summary>
    public bool Until(Func<bool> condition, float seconds = 5)
    {
        // The server's threads may be changing the state being read: a failed read is tried again.
        bool Holds() { try { return condition(); } catch (Exception) { return false; } }
        for (float t = 0; t < seconds && !Holds(); t += 0.1f) Host.RunFrames(0.1f);
        return condition();
    }

    /// <summary>The SMS code the server sent to the mobile, once it has.</summary>
    public string Code(string mobile)
    {
        Assert.True(Until(() => Server.State.Codes.ContainsKey(mobile)));
        return Server.State.Codes[mobile];
    }

    public string Show() { return Host.Show(); }

    /// <summary>What the program printed: its log and the phone plug-in's [device] calls.</summary>
    public string Log { get { lock (consoleWriter) return console.ToString(); } }

    public void Dispose()
    {
        UnityEngine.Runtime.Reset();
        Console.SetOut(original);
        Server.Dispose();
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
