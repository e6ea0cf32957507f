// Stand-in for the game's own score server (written here, not the real one): the program's start.
// Usage: dotnet run --project stubs/ScoreServer -- PORT   (PORT 0 picks a free port)
using System;
using System.Threading;

namespace ScoreServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: ScoreServer PORT");
                return 2;
            }
            var server = new ScoreServer(port);
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            done.Wait();
            server.Stop();
            return 0;
        }
    }
}
