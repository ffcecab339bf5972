// Stands in for the music and update services: starts the replacement on loopback and runs until
// it is stopped. Arguments: [port, 8090] [latest version, 6] [reporting period in s, 60].
using System;
using System.IO;
using System.Threading;

namespace MusicService {
    static class Program {
        static void Main(string[] args) {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            int latestVersion = args.Length > 1 ? int.Parse(args[1]) : 6;
            int period = args.Length > 2 ? int.Parse(args[2]) : 60;
            string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            new Server(port, latestVersion, period, dataFolder, Console.Out).Start();
            Console.WriteLine("Serving altevio.example and musichub.example on loopback port " + port + " from " + dataFolder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
