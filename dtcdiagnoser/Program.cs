using System;
using System.Windows.Forms;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// dtcdiagnoser.exe. The exit code is read by the caller as a DTCTestResults value:
  /// /installer opens the DTC test and configuration window (DTCConfigInstallerHelper),
  /// /cfgfirewall and /cfgmsdtc apply the default firewall or MSDTC setup (DTCConfigForm with
  /// UseExternalCall). Any other command line gives CmdLineProcessingError.
  /// </summary>
  internal static class Program
  {
    [STAThread]
    private static int Main(string[] args)
    {
      string command = args.Length == 1 ? args[0].ToLowerInvariant() : string.Empty;
      switch (command)
      {
        case "/installer":
          Application.EnableVisualStyles();
          using (DTCConfigForm form = new DTCConfigForm())
          {
            form.ShowDialog();
          }
          return (int)DTCTestResults.OK;
        case "/cfgfirewall":
          return (int)DTCDiagnoser.SetFirewallDefaultConfig();
        case "/cfgmsdtc":
          return (int)DTCDiagnoser.SetDTCDefaultConfig();
        default:
          return (int)DTCTestResults.CmdLineProcessingError;
      }
    }
  }
}
