// Stand-in for the vendor's online licence server: starts LicenceServer at the address given as the
// first argument (default: the client's default service address) and runs until Ctrl+C.
using System;
using System.Threading;

namespace PrilaDex.OnlineLicencing.Server
{
    public static class Program
    {
        private const string DefaultAddress = "http://localhost/OnlineLicencing/";

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };

            using (var server = new LicenceServer(address))
            {
                server.Start();
                Console.WriteLine("Licence server stand-in at {0}: every request is refused (not found). Ctrl+C stops it.", address);
                stop.WaitOne();
            }
        }
    }
}
