// Entry point of the reports server stand-in: starts the API and dashboard listeners and runs until killed.
using System;
using System.IO;
using System.Threading;

namespace ReportServer
{
    public class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: ReportServer <apiPort> <dashboardPort> [dataFile]");
                Environment.Exit(2);
            }
            var apiPort = int.Parse(args[0]);
            var dashboardPort = int.Parse(args[1]);
            var dataFile = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "reports.json");
            var server = new Server(apiPort, dashboardPort, dataFile);
            server.Start();
            Console.WriteLine($"Reports server stand-in: API on http://127.0.0.1:{apiPort}/, dashboards on http://127.0.0.1:{dashboardPort}/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
