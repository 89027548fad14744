using System;
using System.IO;
using Player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The player with a fresh data folder, driven by its commands.</summary>
public sealed class Session : IDisposable
{
    public readonly PlayerHost Host;
    public readonly string Data = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));

    public Session(string server)
    {
        Host = new PlayerHost(server, Data);
        Host.Start();
    }

    public string Run(params string[] commands)
    {
        var output = "";
        foreach (var c in commands) output += Host.Execute(c);
        return output;
    }

    public string Show() { return Host.Show(); }

    public void Dispose()
    {
        UnityEngine.Runtime.Reset();
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
