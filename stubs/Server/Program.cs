// Stand-in for the shop's back-end: serves on 127.0.0.1, port from SERVER_PORT (default 5080).
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main()
        {
            var port = int.TryParse(Environment.GetEnvironmentVariable("SERVER_PORT"), out var p) ? p : 5080;
            using (var server = new ShopServer(port))
            {
                server.Start();
                Console.WriteLine("[server] listening on " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
