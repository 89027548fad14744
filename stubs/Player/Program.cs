// Stand-in for the Unity player: sets up the first scene, runs frames at about 30 a second and
// reads one command a line from standard input (see PlayerHost).
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new PlayerHost(Environment.GetEnvironmentVariable("PLAYER_SERVER") ?? "http://127.0.0.1:5080",
                Environment.GetEnvironmentVariable("PLAYER_DATA"));
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            host.Start();
            while (!host.Quit)
            {
                if (lines.TryTake(out var line, 0))
                {
                    var output = host.Execute(line);
                    if (output.Length > 0) Console.Write(output);
                    Console.Out.Flush();
                }
                else if (lines.IsCompleted) break;
                else host.RunFrames(PlayerHost.FrameTime);
            }
            return 0;
        }
    }
}
