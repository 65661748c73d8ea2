using Lorvomex.Common.Defs;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Klasa udostępniająca metody diagnostyczne pozwalające stwierdzić czy w danym systemie zostało
  /// poprawnie skonfigurowane DTC (Distributed Transaction Coordinator).
  /// 
  /// Skonfigurowanie usługi DTC jest czynnością wymaganą podczas pracy z bazą MSSQL w sposób
  /// rozproszony (przez Internet).
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ProgId("LorvomexCOM.DTCDiagnoser.20.0")]
  public class DTCDiagnoser : IDTCDiagnoser
  {
    /// <summary>
    /// COM-visible entry point; the result text and exception are then read through
    /// GetLastTestResult and GetLastException.
    /// </summary>
    public DTCTestResults TestIntegrated(string server, string database, string scsHost, int scsPort)
    {
      return _DTCDiagnoser.TestIntegrated(server, database, scsHost, scsPort);
    }

    public DTCTestResults TestNonIntegrated(string server, string database, string userName, 
                                     string userPassword, string scsHost, int scsPort)
    {
      return _DTCDiagnoser.TestNonIntegrated(server, database, userName, userPassword, scsHost, scsPort);
    }

    public string GetLastTestResult()
    {
      return _DTCDiagnoser.LastTestReturn();
    }

    public Exception GetLastException()
    {
      return _DTCDiagnoser.LastException();
    }

    /// <summary>
    /// Uses the built-in firewall and MSDTC setup; the collected result text is discarded, so
    /// callers see failures only through the callbacks.
    /// </summary>
    public bool SetDefaultConfig(DefaultConfigStageDelegate defConfigStage, 
                                 DefaultConfigExceptionDelegate defConfigException)
    {
      string result;
      return _DTCDiagnoser.SetDefaultConfig(out result, defConfigStage, defConfigException, new SimpleTestDelegate(SetFirewallDefaultConfig), new SimpleTestDelegate(SetDTCDefaultConfig));
    }

    public bool SetDefaultConfig(out string result)
    {
      return _DTCDiagnoser.SetDefaultConfig(out result, null, null, 
                                            new SimpleTestDelegate(SetFirewallDefaultConfig), 
                                            new SimpleTestDelegate(SetDTCDefaultConfig));
    }

    public bool SetDefaultConfig(DefaultConfigStageDelegate defConfigStage, 
                                 DefaultConfigExceptionDelegate defConfigException,
                                 SimpleTestDelegate firewallSetupMethod, SimpleTestDelegate msdtcSetupMethod)
    {
      string result;
      return _DTCDiagnoser.SetDefaultConfig(out result, defConfigStage, defConfigException, 
                                           firewallSetupMethod, msdtcSetupMethod);
    }

    /// <summary>
    /// Poprawia konfigurację zapory systemu Windows Firewall systemu lokalnego zgodnie pod kątem
    /// komunikacji przez Internet wymaganej przez SQL Server
    /// </summary>
    /// <returns>Kod błędu</returns>
    public static DTCTestResults SetFirewallDefaultConfig()
    {
      return _DTCDiagnoser.SetFirewallDefaultConfig();
    }

    public static IResult RemoveDefaultFirewallConfig()
    {
      return _DTCDiagnoser.RemoveFirewallConfig();
    }

    /// <summary>
    /// Poprawia konfigurację DTC systemu lokalnego zgodnie pod kątem komunikacji przez Internet.
    /// </summary>
    /// <returns>Kod błędu</returns>
    public static DTCTestResults SetDTCDefaultConfig()
    {
      return _DTCDiagnoser.SetDTCDefaultConfig();
    }


    /// <summary>
    /// Pobiera informacje na temat wersji usługi MSDTC.
    /// </summary>
    public static string GetDTCInfo()
    {
      return _DTCDiagnoser.GetDTCVersion();
    }

    /// <summary>
    /// Pobiera dodatkowe informacje na temat konfiguracji usługi MSDTC.
    /// </summary>
    /// <returns>Informacje na temat konfiguracji usługi MSDTC</returns>
    public static string GetDTCExtInfo()
    {
      return _DTCDiagnoser.GetDTCExtInfo();
    }

    private static bool GetExecutingAssemblyPath(out string path)
    {
      path = string.Empty;
      Assembly a = Assembly.GetExecutingAssembly();
      if (a != null)
      {
        // Location is empty for assemblies loaded from bytes, which makes the directory null or
        // empty.
        path = Path.GetDirectoryName(a.Location);
        return true;
      }
      return false;
    }

    /// <summary>
    /// When local is true, the path is the executable next to this assembly; otherwise the common
    /// program files location is used. The file's existence is never checked.
    /// </summary>
    public static bool GetDTCDiagnoserPath(out string path, bool local)
    {
      path = string.Empty;
      if (local)
      {
        if (GetExecutingAssemblyPath(out path))
        {
          path = Path.Combine(path, "dtcdiagnoser.exe");
          return true;
        }
        else
          return false;
      }
      else
      {
        path = Path.Combine(FEnvironment.Paths.CommonProgramFilesPathWithCommons, "dtcdiagnoser.exe");
        return true;
      }
    }
  }
}
