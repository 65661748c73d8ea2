namespace Lorvomex.Common.Defs {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Zakres określający limit czasu operacji (np. poleceń SQL, połączeń sieciowych) dla bieżącego wątku.
  /// </summary>
  public sealed class TimeoutScope : IDisposable {
    /// <summary>
    /// Limit czasu obowiązujący poza jakimkolwiek zakresem (30 s, domyślny limit polecenia SQL).
    /// </summary>
    public static readonly TimeSpan defaultTimeout = TimeSpan.FromSeconds(30);

    /// <summary>
    /// One stack per thread, seeded with the default timeout.
    /// </summary>
    [ThreadStatic]
    private static Stack<TimeSpan> stack;

    private bool disposed;

    private static Stack<TimeSpan> _TimeoutStack {
      get {
        if( stack == null ) {
          stack = new Stack<TimeSpan>();
          stack.Push(defaultTimeout);
        }
        return stack;
      }
    }

    /// <summary>
    /// Otwiera zakres z podanym limitem czasu.
    /// </summary>
    /// <param name="timeout">Limit czasu.</param>
    public TimeoutScope(TimeSpan timeout) {
      _TimeoutStack.Push(timeout);
    }

    /// <summary>
    /// Bieżący limit czasu.
    /// </summary>
    public static TimeSpan CurrentTimeout {
      get { return _TimeoutStack.Peek(); }
    }

    /// <summary>
    /// Bieżący limit czasu w sekundach (zaokrąglony w górę, co najmniej 1).
    /// </summary>
    public static int CurrentTimeoutSeconds {
      get {
        double seconds = Math.Ceiling(CurrentTimeout.TotalSeconds);
        if( seconds > int.MaxValue )
          return int.MaxValue;
        return Math.Max(1, (int)seconds);
      }
    }

    /// <summary>
    /// Zamyka zakres.
    /// </summary>
    public void Dispose() {
      if( !this.disposed ) {
        _TimeoutStack.Pop();
        this.disposed = true;
      }
    }
  }
}
