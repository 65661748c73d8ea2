using System;
using System.IO;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Układ list (kolumny, szerokości, sortowanie) zapamiętany dla użytkownika pod identyfikatorem
  /// typu listy; trzymany w konfiguracji użytkownika.
  /// </summary>
  public static class UserLayoutService
  {
    private static string _Key(Guid identifier)
    {
      return "PrilaDex.UI.ListLayout." + identifier.ToString("N");
    }

    /// <summary>
    /// Czy dla listy zapamiętano układ
    /// </summary>
    public static bool CheckLayout(Guid identifier)
    {
      bool exists;
      if (FConfig.EntityExists(_Key(identifier), ConfigEntryScope.User, out exists).Error)
        return false;
      return exists;
    }

    /// <summary>
    /// Zapisuje zapamiętany układ do pliku tymczasowego (do usunięcia przez wołającego); bez układu plik jest null.
    /// </summary>
    public static IResult GetLayout(Guid identifier, out string file)
    {
      CResult result = new CResult("UserLayoutService.GetLayout");
      file = null;
      string layout;
      if (!CheckLayout(identifier) || result.Add(FConfig.GetEntityValue(_Key(identifier), ConfigEntryScope.User, out layout)).Error)
        return result;
      if (string.IsNullOrEmpty(layout))
        return result;
      file = Path.GetTempFileName();
      File.WriteAllText(file, layout);
      return result;
    }

    /// <summary>
    /// Zapamiętuje układ zapisany w pliku
    /// </summary>
    public static IResult StoreLayout(Guid identifier, string file)
    {
      CResult result = new CResult("UserLayoutService.StoreLayout");
      try
      {
        string layout = File.ReadAllText(file);
        bool exists = CheckLayout(identifier);
        result.Add(exists ? FConfig.SetEntityValue(_Key(identifier), layout, ConfigEntryScope.User)
                          : FConfig.DefineEntity(_Key(identifier), layout, ConfigEntryScope.User));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
  }
}
