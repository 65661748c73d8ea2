using System;
using System.Linq;
using PrilaDex.Payroll.Application;

namespace PayrollHost
{
    /// <summary>
    /// Does what the native (MFC) payroll program does with the .NET part: starts it through
    /// BootstrapperRunner.Initialize when the program starts and ends it through
    /// BootstrapperRunner.Close when the program ends.
    /// Arguments: --no-splash (no splash screen), --ole (the embedded, OLE version: no splash, no
    /// theme, no company services).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            bool showSplash = !args.Contains("--no-splash");
            bool isOleVersion = args.Contains("--ole");

            BootstrapperRunner.Initialize(showSplash, isOleVersion);
            Console.WriteLine("PayrollHost: the payroll application's start has run (splash: {0}, OLE version: {1}).", showSplash, isOleVersion);

            BootstrapperRunner.Close();
            return 0;
        }
    }
}
