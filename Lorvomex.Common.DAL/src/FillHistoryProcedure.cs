using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
  /// <summary>
  /// Obiekt przechowujący nazwę tablicy oraz i mapę 
  /// parametrów procedury pobierającej historię
  /// Typ używany przy tworzeniu map użytkownika
  /// </summary>
  public class FillHistoryProcedure
  {
    public string ProcedureName;
    public Dictionary<string, string> ParamsAndValues;

    /// <summary>
    /// Both fields start non-null so a map can be filled in without null checks.
    /// </summary>
    public FillHistoryProcedure()
    {
      ProcedureName = string.Empty;
      ParamsAndValues = new Dictionary<string,string>();
    }
  }
}
