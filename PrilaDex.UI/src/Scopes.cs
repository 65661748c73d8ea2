using System;
using System.Windows.Forms;

namespace PrilaDex.UI
{
  /// <summary>
  /// Zakres, w którym okna komunikatów otwierają pomoc pod podanym numerem
  /// </summary>
  public sealed class HelpNumberScope : IDisposable
  {
    [ThreadStatic]
    private static string _current;

    private readonly string _previous;

    public HelpNumberScope(string helpNumber)
    {
      _previous = _current;
      _current = helpNumber;
    }

    /// <summary>
    /// Numer pomocy otwartego zakresu; null poza zakresem
    /// </summary>
    public static string HelpNumber
    {
      get { return _current; }
    }

    public void Dispose()
    {
      _current = _previous;
    }
  }
}

namespace PrilaDex.UI.Common
{
  /// <summary>
  /// Czy kontrolki powstają na zlecenie modułu, który je posiada (a nie innego modułu, który je pożyczył)
  /// </summary>
  public static class ParentModuleScope
  {
    [ThreadStatic]
    private static bool? _createdByOwnerModule;

    /// <summary>
    /// Stan bieżący; bez zakresu <see cref="TempControlScope"/> kontrolka należy do modułu, który ją tworzy
    /// </summary>
    public static bool CreatedByOwnerModule
    {
      get { return _createdByOwnerModule ?? true; }
      internal set { _createdByOwnerModule = value; }
    }

    internal static bool? Stored
    {
      get { return _createdByOwnerModule; }
      set { _createdByOwnerModule = value; }
    }
  }

  /// <summary>
  /// Zakres działania wywołanego z kontrolki: to, co powstaje w jego trakcie, dziedziczy znacznik
  /// <see cref="ParentModuleScope.CreatedByOwnerModule"/> zapamiętany przy tworzeniu tej kontrolki.
  /// </summary>
  public sealed class TempControlScope : IDisposable
  {
    private readonly bool? _previous;

    public TempControlScope(Control control, bool createdByOwnerModule)
    {
      Control = control;
      _previous = ParentModuleScope.Stored;
      ParentModuleScope.CreatedByOwnerModule = createdByOwnerModule;
    }

    /// <summary>Kontrolka, z której wywołano działanie</summary>
    public Control Control { get; private set; }

    public void Dispose()
    {
      ParentModuleScope.Stored = _previous;
    }
  }
}
