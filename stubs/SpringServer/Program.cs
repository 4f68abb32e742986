// Stands in for the maker's game server: the console start, `SpringServer <port> [regionVersion | gameCode=regionVersion ...]`.
using System;
using System.Linq;
using System.Threading;

namespace SpringServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if ((args.Length < 1) || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SpringServer <port> [regionVersion | gameCode=regionVersion ...]");
                return 2;
            }
            SpringServer server = new SpringServer(port, args.Skip(1).ToArray());
            server.Log = Console.Out;
            server.Start();
            Console.WriteLine("[SpringServer] stand-in for the game server, listening on 127.0.0.1:" + server.Port + " (Ctrl+C stops it)");

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
