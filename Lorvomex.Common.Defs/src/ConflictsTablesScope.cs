/*
 * Keeps one current conflicts-table scope per session, stored in the session data under this
 * type's name. The constructor links the new scope to the one it replaces and makes itself
 * current, and Dispose puts the earlier scope back. Nested using blocks therefore unwind in order.
 * ContainsTable asks only whether any scope is open and whether the name falls outside a fixed set
 * of exceptions.
 */
namespace Lorvomex.Common.Defs {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Scope mówiący o tym, że tabele, które są użyte to tabele konfliktów
  /// </summary>
  public class ConflictsTablesScope : IDisposable {
    private class SessionData {
      public ConflictsTablesScope m_CurrentScope = null;
    }

    /// <summary>
    /// Every read goes through the current session and adds an empty entry when none is stored yet,
    /// so all scopes in one session share this single slot.
    /// </summary>
    private static SessionData m_SessionData {
      get {
        String dataName = typeof(ConflictsTablesScope).Name;
        SessionData data = FCommonServer.CurrentSession.GetData<SessionData>(dataName);
        if (data == null) {
          data = new SessionData();
          FCommonServer.CurrentSession[dataName] = data;
        }
        return data;
      }
    }

    public static ConflictsTablesScope CurrentScope { get { return m_SessionData.m_CurrentScope; } }

    public static Boolean InScope { get { return m_SessionData.m_CurrentScope != null; } }

    public static readonly String TableNameSuffix = "Con";


    public static Boolean ContainsTable(String tableName) {
      if (CurrentScope == null) return false;
      // With a scope open, "Orders" gives true, while "OrdersCon", "EffPerm", "ElementKinds" and
      // any name starting with "Clasification" give false.
      if (tableName.EndsWith("Con") || tableName == "EffPerm" || tableName == "ElementKinds" || tableName.StartsWith("Clasification")) return false;
      return true;
    }

    //-------------------------------------------------------------------------

    private List<String> m_TableNames = new List<String>();


    //-------------------------------------------------------------------------

    public ConflictsTablesScope(params String[] tableNames) {
      // Saving the previous scope before replacing it forms the chain that Dispose walks back.
      m_PreviousScope = m_SessionData.m_CurrentScope;
      m_SessionData.m_CurrentScope = this;
      m_TableNames.AddRange(tableNames);
    }

    ~ConflictsTablesScope() {
      this.Dispose(false);
    }

    //------------------
    #region IDisposable Members

    /// <summary>
    /// Dispose - niszczy obiekt.
    /// </summary>
    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Przywraca poprzedni zakres, jeśli ten jest bieżący.
    /// </summary>
    /// <param name="disposing">Czy niszczyć?</param>
    private void Dispose(Boolean disposing) {
      if (this.disposed == false) {
        // Restoring only when this scope is still current keeps a dispose out of order from
        // replacing a newer inner scope.
        if (m_SessionData.m_CurrentScope == this) {
          m_SessionData.m_CurrentScope = m_PreviousScope;
        }
        this.disposed = true;
      }
    }
    #endregion

    private ConflictsTablesScope m_PreviousScope;

    /// <summary>
    /// Czy już zniszczony?
    /// </summary>
    private Boolean disposed = false;
  }
}
