// Stands in for the audio-over-IP device: starts its HTTP JSON API on the given address and
// answers from the data file (the shipped device.json by default) until stopped.
using System;
using System.IO;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/Device -- <ip:port> [data file]");
                return 2;
            }
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "device.json");
            DeviceServer server = new DeviceServer(args[0], dataFile);
            server.Start();
            Console.WriteLine("device stand-in listening on {0}", args[0]);
            server.WaitForShutdown();
            return 0;
        }
    }
}
