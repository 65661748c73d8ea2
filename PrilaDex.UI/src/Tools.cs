using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Lorvomex.Common.Defs;

namespace PrilaDex.Tools
{
  /// <summary>
  /// Katalog, który okna zapisu plików proponują na start (zapamiętuje ostatnio wybrany)
  /// </summary>
  public static class FileTools
  {
    private static string _defaultDocumentPath;

    public static string DefaultDocumentPath
    {
      get
      {
        if (string.IsNullOrEmpty(_defaultDocumentPath))
          _defaultDocumentPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        return _defaultDocumentPath;
      }
      set { _defaultDocumentPath = value; }
    }
  }

  /// <summary>
  /// Zapis wyniku operacji (z wynikami podrzędnymi) do pliku tekstowego
  /// </summary>
  public static class ResultLogWriter
  {
    public static void WriteLogFile(IResult result, string fileName)
    {
      StringBuilder sb = new StringBuilder();
      _Write(sb, result, 0);
      File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
    }

    private static void _Write(StringBuilder sb, IResult result, int level)
    {
      sb.Append(new string(' ', level * 2)).AppendLine(result.ToString(true, true));
      foreach (IResult sub in result.Subresults)
        _Write(sb, sub, level + 1);
    }
  }

  /// <summary>
  /// Dane wspólne firmy czytane przez listy
  /// </summary>
  public static class CommonDataService
  {
    /// <summary>
    /// Sposób autoryzacji plików JPK ustawiony w firmie (np. "ePUAP"); null, gdy nie ustawiony
    /// </summary>
    public static string JpkAuthorization { get; set; }
  }
}

namespace PrilaDex.UI
{
  /// <summary>
  /// Wywołania Windows dla kontrolek
  /// </summary>
  public static class WinFormsExtensions
  {
    [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "SetWindowTheme")]
    private static extern int _SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

    /// <summary>
    /// Nadaje oknu motyw (np. "Explorer"); bez biblioteki motywów (poza Windows) okno zostaje jak jest.
    /// </summary>
    public static int SetWindowTheme(IntPtr hWnd, string subAppName, string subIdList)
    {
      try
      {
        return _SetWindowTheme(hWnd, subAppName, subIdList);
      }
      catch (DllNotFoundException)
      {
        return 0;
      }
      catch (EntryPointNotFoundException)
      {
        return 0;
      }
    }
  }
}

namespace PrilaDex.UI.Forms
{
  /// <summary>
  /// Pokazanie okna modalnego z właścicielem (wołane przez Invoke w wątku właściciela)
  /// </summary>
  public delegate System.Windows.Forms.DialogResult WindowDialog(System.Windows.Forms.IWin32Window owner);
}

namespace PrilaDex.Tools
{
  /// <summary>
  /// Ustawienia wyglądu okna głównego zapamiętane dla użytkownika
  /// </summary>
  public static class UISettingsService
  {
    private const string LeftBarSizeKey = "PrilaDex.UI.LeftBarSize";

    /// <summary>
    /// Szerokość lewego panelu (nawigacji); ujemna, gdy nie zapamiętano
    /// </summary>
    public static float CurrentLeftBarSize
    {
      get
      {
        bool exists;
        float size;
        if (FConfig.EntityExists(LeftBarSizeKey, ConfigEntryScope.User, out exists).Error || !exists
            || FConfig.GetEntityValue<float>(LeftBarSizeKey, ConfigEntryScope.User, out size).Error)
          return -1;
        return size;
      }
      set
      {
        bool exists;
        if (FConfig.EntityExists(LeftBarSizeKey, ConfigEntryScope.User, out exists).Error)
          return;
        if (exists)
          FConfig.SetEntityValue(LeftBarSizeKey, value, ConfigEntryScope.User);
        else
          FConfig.DefineEntity(LeftBarSizeKey, value, ConfigEntryScope.User);
      }
    }
  }
}
