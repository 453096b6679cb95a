// Runs the server stand-in alone: dotnet run --project stubs/Server -- <port>
using System;
using System.Threading;

namespace ServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 5080;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: Server [port]");
                return 2;
            }
            GameServer server = GameServer.Start(port);
            Console.WriteLine("Server stand-in listening on " + server.Url + " (GAME_SERVER=" + server.Url + "); Ctrl+C stops it.");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
