using System;
using System.Transactions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Obsługa izolacji bloków kodu bieżącego wątku dostępu wewnątrz danej sesji <see cref="FCommonServer.CurrentSession"/>.
  /// </summary>
  /// <remarks>
  /// <para>
  /// Stosuj używając {using}.
  /// </para>
  /// </remarks>
  public sealed class SessionScope : IDisposable
  {
    /// <summary>
    /// Inicjowanie obiektu, zapisanie do okresu jego dzialania sesji wewnątrz biezącego wątku, jeżeli istnieje.
    /// </summary>
    public SessionScope()
      : this(FCommonServer.CurrentSessionOpened
      ? FCommonServer.CurrentSession.SessionId : null)
    {
    }
    /// <summary>
    /// Inicjowanie obiektu, zapisanie do okresu jego dzialania sesji wewnątrz biezącego wątku sesji o podanym identyfikatorze.
    /// </summary>
    /// <param name="sessionToUse"></param>
    /// <exception cref="TransScopeInvalidOperationException">
    /// Rzucany wyjątek, gdy w bieżącej sesji otwarty jest współdzielony zasięg transakcyjny,
    /// a żądana jest inna sesja.
    /// </exception>
    public SessionScope(string sessionToUse)
    {
      // ... przełączenie do innej sesji przy otwartym współdzielonym w sesji zasięgu 
      // ... transakcyjnym jest niedozwolone

      if (FCommonServer.CurrentSessionOpened)
      {
        // Inside a transaction scope shared in the session, only the same session is allowed. A
        // different id, or null, throws before anything is switched.
        if (TransScope.Current != null
          && TransScope.Mode == DTCMode.Simulated)
        {
          if (sessionToUse != FCommonServer.CurrentSession.SessionId)
          {
            throw new TransScopeInvalidOperationException(
              TransactionScopeResources.EX_INVALID_OPERATION_CROSS_SESSION);
          }
        }
      }

      // Passing true records the session in effect before the switch, which Dispose returns to.
      Switch(sessionToUse, true);
    }

    /// <summary>
    /// Przełącza do podanej sesji, o ile nie jest już bieżąca
    /// </summary>
    /// <param name="sessionToSwitchTo"></param>
    /// <returns></returns>
    private string SmartSwitch(string sessionToSwitchTo)
    {
      string result;

      // Null or empty returns String.Empty without switching. If the target is already current,
      // SwitchSession is not called and the current id is returned.
      if (!String.IsNullOrEmpty(sessionToSwitchTo))
      {
        if (FCommonServer.CurrentSessionOpened)
        {
          if (FCommonServer.CurrentSession.SessionId != sessionToSwitchTo)
          {
            result = FCommonServer.SwitchSession(sessionToSwitchTo);
          }
          else
          {
            result = FCommonServer.CurrentSession.SessionId;
          }
        }
        else
        {
          result = FCommonServer.SwitchSession(sessionToSwitchTo);
        }
      }
      else
      {
        result = String.Empty;
      }


      return result;
    }

    /// <summary>
    /// Przelczanie do danej sesji 
    /// </summary>
    /// <param name="sessionToUse"></param>
    /// <returns></returns>
    public void Switch(string sessionToUse)
    {
      this.Switch(sessionToUse, false);
    }

    /// <summary>
    /// Przelaczanie do danej sesji
    /// </summary>
    /// <param name="sessionToUse"></param>
    /// <param name="rememberCurrentAsOriginal"></param>
    /// <returns></returns>
    private void Switch(string sessionToUse, bool rememberCurrentAsOriginal)
    {

      // Null means no switch: both ids are cleared and Dispose has nothing to restore.
      if (sessionToUse != null)
      {
        string oldSession = SmartSwitch(sessionToUse);
        // Only the constructor records the original, so later Switch calls do not change where
        // Dispose returns.
        if (rememberCurrentAsOriginal)
          this.sessionOld = oldSession;
        

        this.sessionSwitched = sessionToUse;

        // Throws when no original is recorded, even though the switch has already been made. So
        // Switch after UseCurrentOnLeave or Dispose throws.
        if (this.sessionOld == null ||
            FCommonServer.CurrentSession.SessionId != sessionToUse)
          throw new SessionScopeSwitchException();
      }
      else
      {
        this.sessionOld = this.sessionSwitched = null;
      }
    }

    /// <summary>
    /// Zwraca do bieżącej sesji.
    /// </summary>
    public void SwitchToOriginal()
    {
      // ... próba przywrócenia prawidłowej sesji bieżącej

      if (!String.IsNullOrEmpty(sessionOld))
      {
        // sessionOld is kept, so a later Dispose finds it current and does not switch again.
        Switch(sessionOld, false);
      }
      else
      {
        // There is no original after a null scope, UseCurrentOnLeave or Dispose.
        throw new SessionScopeSwitchException(Resources.EX_SESS_MSG_SWITCH_TO_ORIGINAL);
      }
    }

    /// <summary>
    /// Pozostaje do ostatniej otwartej sesji wewnątrz bieżącego wątku.
    /// </summary>
    public void UseCurrentOnLeave()
    {
      if (FCommonServer.CurrentSessionOpened && FCommonServer.CurrentSession.State == ESessionState.Open)
      {
        // Clearing the original makes Dispose leave the thread in whatever session is current.
        this.sessionOld = null;
      }
      else
      {
        throw new SessionScopeNoOpenedSessionException("Nie można pozostawić bieżącej sesji - brak sesji bądź sesja zamknięta");
      }
    }
    /// <summary>
    /// Dispose obiektu, przywrócenie sesji pierwotnej - sprzed wejścia do bloku
    /// </summary>
    /// <remarks>
    /// Dispose gwarantuje powrót do sesji pierwotnej przy wyjściu z bloku { using(SessionScope){ ... } }.
    /// </remarks>
    public void Dispose()
    {
      if (!this.disposed)
      {
        // ... jeżeli zapamiętano sesję pierwotną,
        // ... wtedy mozna przywrocic jej uzywanie - sprzed wejscia
        if (!String.IsNullOrEmpty(sessionOld))
        {
          // The check below runs only if a session is open after the switch back.
          string oldSession = SmartSwitch(sessionOld);

          // ... powrót do sesji....
          if (FCommonServer.CurrentSessionOpened)
          {
            if (FCommonServer.CurrentSession.SessionId != sessionOld
                || oldSession == null)
              throw new SessionScopeSwitchException(Resources.EX_SESS_MSG_DISPOSE_2);
          }
          // Cleared only after a successful return. If the check throws, disposed stays false and
          // Dispose can be called again.
          this.sessionOld = null;
        }
        // Any later Dispose does nothing.
        this.disposed = true;
      }
    }

    /// <summary>
    /// Identyfikator sesji sprzed wejścia do bloku.
    /// </summary>
    private string sessionOld;
    /// <summary>
    /// Identyfikator sesji, do której przełączono; null, jeżeli nie przełączano.
    /// </summary>
    private string sessionSwitched;

    /// <summary>
    /// Flaga, informuje czy wykonano metodę Dispose danego obiektu SessionScope.
    /// </summary>
    private bool disposed;
  }
}
