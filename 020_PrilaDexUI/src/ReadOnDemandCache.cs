using System;
using System.Collections.Generic;

namespace PrilaDex.OnDemand
{
  /// <summary>
  /// Zakres, w którym wartości czytane na żądanie (np. przez elementy listy w czasie odświeżania
  /// lub sortowania) są zapamiętywane i dzielone; zakresy zagnieżdżone w jednym wątku dzielą jeden
  /// bufor, który znika po zamknięciu zewnętrznego.
  /// </summary>
  public sealed class ReadOnDemandCache : IDisposable
  {
    [ThreadStatic]
    private static Dictionary<object, object> _current;
    [ThreadStatic]
    private static int _depth;

    private bool _disposed;

    public ReadOnDemandCache()
    {
      if (_depth++ == 0)
        _current = new Dictionary<object, object>();
    }

    /// <summary>
    /// Bufor otwartego zakresu bieżącego wątku; null poza zakresem.
    /// </summary>
    public static Dictionary<object, object> Current
    {
      get { return _current; }
    }

    public void Dispose()
    {
      if (_disposed)
        return;
      _disposed = true;
      if (--_depth == 0)
        _current = null;
    }
  }
}
