using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Wywołania testu dla okna konfiguracji: serwer aplikacji z ustawień, wynik tekstowy i kod
  /// zwracane przez parametry wyjściowe.
  /// </summary>
  public partial class DTCDiagnoser
  {
    public DTCTestResults TestIntegrated(string server, string database, out string message, out int code)
    {
      DTCTestResults result = TestIntegrated(server, database, FConfig.Host, FConfig.Port);
      message = GetLastTestResult();
      code = (int)result;
      return result;
    }

    public DTCTestResults TestNonIntegrated(string server, string database, string userName,
                                     string userPassword, out string message, out int code)
    {
      DTCTestResults result = TestNonIntegrated(server, database, userName, userPassword, FConfig.Host, FConfig.Port);
      message = GetLastTestResult();
      code = (int)result;
      return result;
    }
  }
}
