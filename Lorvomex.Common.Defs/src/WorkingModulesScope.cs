namespace Lorvomex.Common.Defs {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Zakres określający kody aktywnych modułów w bieżącej sesji.
  /// </summary>
  public sealed class WorkingModulesScope : IDisposable {
    private class CSessionData {
      public readonly Stack<IList<String>> Stack = new Stack<IList<String>>();
    }

    /// <summary>
    /// Requires an open session and throws otherwise. Data is stored per session under the full
    /// name of WorkingModulesScope.
    /// </summary>
    private static CSessionData SessionData {
      get {
        if( !FCommonServer.CurrentSessionOpened ) {
          throw new SessionScopeNoOpenedSessionException();
        }
        String dataName = typeof(CSessionData).DeclaringType.FullName;
        CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(dataName);
        if( data == null ) {
          data = new CSessionData();
          FCommonServer.CurrentSession[dataName] = data;
        }
        return data;
      }
    }

    /// <summary>
    /// Otwiera zakres z podanymi kodami aktywnych modułów.
    /// </summary>
    /// <param name="activeModulesCodes">Kody aktywnych modułów lub null.</param>
    public WorkingModulesScope(IEnumerable<String> activeModulesCodes) {
      if( activeModulesCodes == null ) {
        // Null is pushed too, so Dispose always pops exactly one entry and a null scope hides the
        // codes of an outer scope.
        SessionData.Stack.Push(null);
        return;
      }
      // Copies the codes at open time, so later changes to the source are not seen.
      SessionData.Stack.Push(new List<String>(activeModulesCodes));
    }

    /// <summary>
    /// Kody aktywnych modułów z bieżącego zakresu lub null, gdy ich nie określono.
    /// </summary>
    public static List<String> ModulesCodes {
      get {
        if( SessionData.Stack.Count == 0 || SessionData.Stack.Peek() == null ) {
          return null;
        }
        // Returns a copy, so callers cannot alter the scope's list.
        return new List<String>(SessionData.Stack.Peek());
      }
    }

    /// <summary>
    /// Zamyka zakres.
    /// </summary>
    public void Dispose() {
      // Disposing twice throws. Scopes must be disposed in reverse order of opening, because
      // Dispose pops the top entry.
      if( this.disposed ) {
        throw new ObjectDisposedException(this.GetType().FullName);
      }
      this.disposed = true;
      SessionData.Stack.Pop();
    }

    private bool disposed;
  }
}
