namespace Lorvomex.Common.Defs
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using Lorvomex.Common.Resources;

  /// <summary>
  /// Kilka opakowań wokół komunikatów wyświetlanych w konsoli.
  /// </summary>
  public static class EVRIVIKConsole
  {
    /// <summary>
    /// Wypisuje zielony test.
    /// </summary>
    /// <param name="str">Tekst do wypisania.</param>
    public static void WriteGreen(string str)
    {
      Console.ForegroundColor = ConsoleColor.Green;
      Write(str);
      Console.ResetColor();
    }

    /// <summary>
    /// Wypisuje zielona linię.
    /// </summary>
    /// <param name="str">Tekst do wypisania.</param>
    public static void WriteGreenLine(string str)
    {
      Console.ForegroundColor = ConsoleColor.Green;
      WriteLine(str);
      Console.ResetColor();
    }

    /// <summary>
    /// Wypisuje czerwoną linię.
    /// </summary>
    /// <param name="str">Tekst do wypisania.</param>
    public static void WriteRedLine(string str)
    {
      Console.ForegroundColor = ConsoleColor.Red;
      WriteLine(str);
      Console.ResetColor();
    }

    /// <summary>
    /// Wypisuje na cyan.
    /// </summary>
    /// <param name="msg">Tekst do wypisania.</param>
    public static void WriteCyanLine(string msg)
    {
      Console.ForegroundColor = ConsoleColor.Cyan;
      WriteLine(msg);
      Console.ResetColor();
    }

    /// <summary>
    /// Wypisuje na cyan.
    /// </summary>
    /// <param name="msg">Tekst do wypisania.</param>
    public static void WriteCyan(string msg)
    {
      Console.ForegroundColor = ConsoleColor.Cyan;
      Write(msg);
      Console.ResetColor();
    }

    /// <summary>
    /// Wypisuje na czerwono.
    /// </summary>
    /// <param name="msg">Tekst do wypisania.</param>
    public static void WriteRed(string msg)
    {
      Console.ForegroundColor = ConsoleColor.Red;
      Write(msg);
      Console.ResetColor();
    }

    /// <summary>
    /// Wypisuje tekst.
    /// </summary>
    /// <param name="msg">Tekst do wypisania.</param>
    /// <param name="p">Dodatkowe parametry.</param>
    public static void Write(string msg, params object[] p)
    {
      try
      {
        Console.Write(EVRIVIKUtility.FormatString(msg, p));
      }
      catch (Exception lastException)
      {
        Console.WriteLine("Error formatting: '{0}' - '{1}'", msg, lastException.Message);
      }
    }

    /// <summary>
    /// Wypisuje tekst zakończony enterm.
    /// </summary>
    /// <param name="msg">Tekst do wypisania.</param>
    /// <param name="p">Dodatkowe parametry.</param>
    public static void WriteLine(string msg, params object[] p)
    {
      try
      {
        Console.WriteLine(EVRIVIKUtility.FormatString(msg, p));
      }
      catch (Exception lastException)
      {
        Console.WriteLine("Error formatting: '{0}' - '{1}'", msg, lastException.Message);
      }
    }

    /// <summary>
    /// Zapisuje do konsoli informacje o aplikacji np. z deskryptorów.
    /// </summary>
    /// <param name="type">Assembly (zbiór) z którego zostaną zaczytane informacje o aplikacji</param>
    /// <param name="internalUseOnly">Jeżeli <b>true</b> dopyanie komentarź "Do użytku wewnętrznego"</param>
    public static void WriteApplicationIntroduction(Type type, bool internalUseOnly)
    {
      ApplicationInfo.Info.ApplicationAssembly = type.Assembly;
      WriteApplicationIntroduction(internalUseOnly);
    }

    /// <summary>
    /// Zapisuje do konsoli informacje o aplikacji np. z deskryptorów.
    /// </summary>
    public static void WriteApplicationIntroduction()
    {
      WriteApplicationIntroduction(false);
    }

    /// <summary>
    /// Zapisuje do konsoli informacje o aplikacji np. z deskryptorów.
    /// </summary>
    /// <param name="internalUseOnly">Jeżeli <b>true</b> dopyanie komentarź "Do użytku wewnętrznego"</param>
    public static void WriteApplicationIntroduction(bool internalUseOnly)
    {
      WriteLine(string.Empty);
      WriteLine(FResources.CommandLineToolName);

      string moduleDesc = FResources.ModuleDescription;
      if (!string.IsNullOrEmpty(moduleDesc))
      {
        WriteLine(moduleDesc);
      }

      WriteLine(FResources.Copyright);

      if (internalUseOnly)
      {
        Write("Tylko do użytku wewnętrznego {0}", FResources.CompanyName);
      }

      WriteLine(string.Empty);
    }

    /// <summary>
    ///  Opakowanie dla Iresult.
    /// </summary>
    /// <param name="res">Dodatkowe parametry.</param>
    public static void DrawInfos(IResult res)
    {
      _DrawInfos(res, 1);
      Console.ResetColor();
    }

    /// <summary>
    /// Parsuje zmienną IResult.
    /// </summary>
    /// <param name="res">IResult.</param>
    /// <param name="wc">Licznik wywołań rekurencyjnych.</param>
    private static void _DrawInfos(IResult res, int wc)
    {
      if (res.Error == false)
      {
        return;
      }

      string indention = "";
      for (int i = 0; i < wc; ++i)
      {
        indention += " ";
      }

      if (Console.CursorLeft > 0)
      {
        Console.WriteLine();
      }

      foreach (string s in res.UsersInfos)
      {
        Console.ForegroundColor = ConsoleColor.Red;
        Console.WriteLine(indention + s);
      }

      List<string> strict = new List<string>();

      foreach (IResult s in res.Subresults)
      {
        if (!strict.Contains(s.ToString()))
        {
          _DrawInfos(s, wc + 1);
          strict.Add(s.ToString());
        }
      }
    }
  }
}
