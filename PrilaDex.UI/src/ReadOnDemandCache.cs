using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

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
    [ThreadStatic]
    private static ReadOnDemandCache _outermost;

    private bool _disposed;

    public ReadOnDemandCache()
    {
      if (_depth++ == 0)
      {
        _current = new Dictionary<object, object>();
        _outermost = this;
      }
    }

    /// <summary>
    /// Otwarty zakres bieżącego wątku (zewnętrzny, którego bufor dzielą zagnieżdżone); null poza zakresem.
    /// </summary>
    public static ReadOnDemandCache Cache
    {
      get { return _current != null ? _outermost : null; }
    }

    /// <summary>
    /// Dane elementu słownika o identyfikatorze z bufora zakresu; gdy ich tam nie ma, a readIfMissing, czyta element
    /// (FElements) i zapamiętuje go w buforze. Elementu brak: null.
    /// </summary>
    public IResult GetObjectDataFromCache(IIdentifier elementId, out IElement element, bool readIfMissing)
    {
      CResult result = new CResult("ReadOnDemandCache.GetObjectDataFromCache");
      element = null;
      if (CIdentifier.IsNullOrEmpty(elementId) || _current == null)
        return result;
      object key = ElementKey(elementId);
      object cached;
      if (_current.TryGetValue(key, out cached))
      {
        element = cached as IElement;
        return result;
      }
      if (readIfMissing && result.Check(FElements.GetElement(elementId, out element)).Success && element != null)
        _current[key] = element;
      return result;
    }

    /// <summary>
    /// Zapamiętuje dane elementu w buforze otwartego zakresu (poza zakresem nic nie robi).
    /// </summary>
    internal static void Store(IIdentifier elementId, IElement element)
    {
      if (_current != null && element != null && !CIdentifier.IsNullOrEmpty(elementId))
        _current[ElementKey(elementId)] = element;
    }

    private static object ElementKey(IIdentifier elementId)
    {
      return "Element:" + (elementId.GuidId != Guid.Empty ? elementId.GuidId.ToString() : elementId.IntId.ToString());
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
      {
        _current = null;
        _outermost = null;
      }
    }
  }
}
