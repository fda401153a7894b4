// Stand-in for the game's account ("center") server and game server, in one console program on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8765;
            string world = Path.Combine(AppContext.BaseDirectory, "world.json");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--world") world = args[i + 1];
            }
            StandInServer server = new StandInServer(port, File.ReadAllText(world));
            server.Start();
            Console.WriteLine("stand-in server on http://127.0.0.1:" + port + "/ with " + world);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
