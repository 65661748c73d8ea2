using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using System.ServiceProcess.Design;
using System.Threading;
using Lorvomex.Common.Defs.Server;
using Lorvomex.Common.Defs.Tracing;


namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Base service that hosts a ServerGroup, tracks each server's Done event, restarts servers
  /// around sleep and resume, and writes to both trace and event log.
  /// </summary>
  public abstract class EVRIVIKWindowsService : ServiceBase
  {
    /// <summary>
    ///   Długość nazwy serwisu wg narzuconej przez Microsoft maksymalnej długości.
    /// </summary>
    public const Int32 MAX_SERVICE_NAME_LENGTH = 256;

    /// <summary>
    ///   Klucz wartosci kontekstu wyslany poprzez ServiceEvent dla <see cref="EVRIVIKWindowsService.OnPowerEvent(PowerBroadcastStatus)"/>, wartość jest typu <see cref="PowerBroadcastStatus"/>
    /// </summary>
    public static readonly IContextKey CTX_KEY_SERVICE_POWER_CHANGE = new CContextKey("PowerChange_{E8589C54-BBC0-4e37-B180-F955ACB8741B}");

    /// <summary>
    /// Both events start signalled so the first suspend or resume does not wait. Each power handler
    /// resets its own event while working, and the opposite handler waits on it.
    /// </summary>
    private ManualResetEvent handlingSuspend = new ManualResetEvent(true);
    private ManualResetEvent handlingResumeSuspend = new ManualResetEvent(true);
    #region Metody operujące na serwerach usługi

    private Server.ServerGroup servers;
    
    private bool autoStartServers;
    private bool autoStopServers;
    private bool eventLogWriteFailureNotified;
    private bool suppressServerDoneEvent;
    private bool shutdownInitiated;
    private bool autoStopWhenNoServerRunning = true;


    //Znak logowania z usługi
    private short serviceIdCode = -1;

    public EVRIVIKWindowsService(params Server.EVRIVIKServer[] servers)
    {
        
        // A unique placeholder name that derived services are expected to replace through
        // ServiceName.
        ServiceName = EVRIVIKUtility.FormatString("Unnamed_EVRIVIKWindows_Service_{0}",Guid.NewGuid());

        CanPauseAndContinue = false;
        // Without this flag ServiceBase never calls OnPowerEvent.
        CanHandlePowerEvent = true;

        this.servers = new Server.ServerGroup();
        // Done is attached through ServerAdded/ServerRemoved so that servers added later are
        // tracked too. These handlers must be hooked before AddRange, or the initial servers would
        // get no srv_Done.
        this.servers.ServerAdded += new EventHandler<ItemEventArgs<EVRIVIKServer>>(servers_ServerAdded);
        this.servers.ServerRemoved += new EventHandler<ItemEventArgs<EVRIVIKServer>>(servers_ServerRemoved);

        this.servers.AddRange(servers);
    }

    private void servers_ServerRemoved(object sender, ItemEventArgs<Server.EVRIVIKServer> e)
    {
        // Removal works with a new delegate because delegates compare equal by target and method.
        e.Item.Done -= new EventHandler(srv_Done);
    }

    private void servers_ServerAdded(object sender, ItemEventArgs<Server.EVRIVIKServer> e)
    {
        e.Item.Done += new EventHandler(srv_Done);
    }

    /// <summary>
    /// Zwraca identyfikator usługi używany przy zapisie do dziennika zdarzeń (obecnie zawsze -1).
    /// </summary>
    private short _GenerateServiceId()
    {

        return -1;

    }

    /// <summary>
    /// Ustala czy usługa ma wystartować z serwerami zawartymi w tej usłudze
    /// </summary>
    protected bool AutoStartServers
    {
     
      get { return autoStartServers; }
      set { autoStartServers = value; }
    }
    /// <summary>
    /// Ustala czy usługa ma zatrzymać serwery zawarte w tej usłudze przed zakończeniem swojej pracy
    /// </summary>
    protected bool AutoStopServers
    {
      get { return autoStopServers; }
      set { autoStopServers = value; }
    }
    /// <summary>
    /// Wlacza i wylacza zatrzymywanie uslugi, gdy wszystkie serwery zawarte w tej usłudze skończą swoją pracę
    /// </summary>
    protected bool AutoStopWhenNoServerRunning
    {
      get { return autoStopWhenNoServerRunning; }
      set
      {
        autoStopWhenNoServerRunning = value;
        // Turning the option on while no server runs stops the service at once.
        if (value && !IsAnyServerRunning)
          _StopDueToServersEnded();
      }
    }
    /// <summary>
    ///  Nazwa usługi.
    /// </summary>
    public string ServiceName
    {
      get { return base.ServiceName; }
      set
      {
        base.ServiceName = value;
        _GenerateServiceId();
      }
    }
    /// <summary>
    /// Removes null entries in place. n is not advanced after RemoveAt because the next item shifts
    /// into slot n. Callers hold lock(servers).
    /// </summary>
    private void _CheckServersReferences()
    {
      //Wyrzucamy wszystkie puste odwołania do serwerów
      int n = 0;
      while (n < servers.Count)
      {
        EVRIVIKServer server = servers[n];
        if (server == null)
        {
          servers.RemoveAt(n);
          continue;
        }
        n++;
      }
    }
          /// <summary>
    /// Właściwość zwracająca prawdę o ile jakikolwiek z serwerów usługi jest właczony
    /// </summary>
    protected bool IsAnyServerRunning
    {

      get
      {

        // The lock keeps the pruning and the scan from interleaving with another caller of this
        // property.
        lock (servers)
        {
          _CheckServersReferences();
          foreach (EVRIVIKServer server in servers)
          {
            if (server.Running)
            {
              return true;
            }
          }
          return false;
        }
      }
    }
    /// <summary>
    /// Obsługa zakończenia pracy jednego z serwerów usługi.
    /// </summary>
    /// <param name="sender">
    /// Nadawca <see cref="EVRIVIKServer"/>
    /// </param>
    /// <param name="e">
    /// Argumenty typu <see cref="EventArgs"/>
    /// </param>
    private void srv_Done(object sender, EventArgs e)
    {
	  // Senders that are not EVRIVIKServer instances are ignored entirely.
	  if (sender is Server.EVRIVIKServer)
      {
        EVRIVIKServer server = (Server.EVRIVIKServer)sender;

        // Only StopReason.Unexpected is logged as an error; every other reason is logged as
        // information.
        Log(server.StopReason != ServerStopReason.Unexpected ?
          EventLogEntryType.Information : EventLogEntryType.Error,
          "Serwer '{0}' zatrzymał się. Powód zatrzymania: '{1}'.",
          server.Name,
          server.StopReason
          );
        // Set while the service stops servers itself, so deliberate stops neither call
        // OnServerDone nor trigger a self-stop. The flag is a plain field, so a Done from any
        // server in that window is ignored too.
        if (!suppressServerDoneEvent)
        {
          // Exceptions from OnServerDone are swallowed so the running check below always happens.
          try
          {
            OnServerDone(server);
          }
          catch
          {

          }

          // When the last server has finished, the service stops itself.
          if (autoStopWhenNoServerRunning && !IsAnyServerRunning)
          {
            _StopDueToServersEnded();
          }
        }
      }
    }
    /// <summary>
    /// Metoda wywolywana, gdy jeden z serwerów usługi poinformuje o zakończeniu swojej pracy
    /// </summary>
    /// <param name="server">
    /// Referencja do typu <see cref="EVRIVIKServer"/> reprezentująca serwer, który zakończył swoją pracę
    /// </param>
    protected virtual void OnServerDone(EVRIVIKServer server)
    {

    }

    private void _StopDueToServersEnded()
    {
      // Stop is requested only when the Service Control Manager reports Running, so a call while
      // starting or already stopping does nothing.
      ServiceController sc = new ServiceController(ServiceName);
      if (sc.Status == ServiceControllerStatus.Running)
      {
        Log(EventLogEntryType.Warning, "Stopping Service because of all servers have finished their work2");
        this.Stop();
      }
    }

    #endregion
    #region Metody Skeletona usługi Windows

    protected override void OnStart(string[] args)
    {

        // Re-arms the one-time report of event log write failures for this run.
        eventLogWriteFailureNotified = false;
      base.OnStart(args);

      if (autoStartServers)
      {
          
        servers.RunAll();
      }

    }

    protected override void OnStop()
    {

      if (autoStopServers)
      {

        // Servers are stopped with Done suppressed so their completion does not re-enter Stop.
        _StopAllNoProcessOnServerDone();
      }

      base.OnStop();

    }

    private void _StopAllNoProcessOnServerDone()
    {

      // Restored in finally so a failing StopAll does not leave Done handling disabled.
      suppressServerDoneEvent = true;
      try
      {
        servers.StopAll();
      }
      finally
      {
        suppressServerDoneEvent = false;
      }

    }

    private bool _SetPowerEventContextFlag(PowerBroadcastStatus powerStatus)
    {
      // Runs once per session through RunDelegateInAllSessions. It always returns true, so a
      // failure here is only logged.
      if (FCommonServer.CurrentSessionOpened)
      {
        if (FContext.initialized)
        {
          // Dodaj informację o zdarzeniu zasilania PowerStatus do kontekstu
          IResult resultValueContext = FContext.SetValue(CTX_KEY_SERVICE_POWER_CHANGE, powerStatus);
          if (resultValueContext.Error)
          {
            Log(EventLogEntryType.Error, "Nie udało się wysłanie zdarzenia OnPowerEvent '{0}' przez kontekst: '{1}'",
              powerStatus,
              resultValueContext);
          }
        }
        else
        {
          Log(EventLogEntryType.Information, "Brak otwartych sesji S.Common aby wysłać zdarzenie OnPowerEvent '{0}'",
            powerStatus);
        }
      }
      return true;
    }


    protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
    {
      
      try
      {
        // Rozsylka zdarzenia OnPowerEvent do wszystkich otwartych sesji
        if (FCommonServer.SessionsActive > 0)
        {
          // Sessions are notified first, for every status, including those passed on to
          // ServiceBase.
          FCommonServer.RunDelegateInAllSessions<PowerBroadcastStatus>(_SetPowerEventContextFlag, powerStatus);
        }

          switch (powerStatus)
        {
          case PowerBroadcastStatus.BatteryLow:
            Log(EventLogEntryType.Warning, "Niski stan naładowania baterii zasilającej");
            break;

          case PowerBroadcastStatus.PowerStatusChange:
            Log(EventLogEntryType.Warning, "Zmiana stanu zasilania komputera.");
            break;

          case PowerBroadcastStatus.Suspend:

            // Waits up to 2 minutes for a resume in progress to finish. On timeout it only logs
            // and goes on with the suspend.
            if (!handlingResumeSuspend.WaitOne(TimeSpan.FromMinutes(2)))
              Log(EventLogEntryType.Error, "Upłynął okres czasu oczekiwania przeznaczony na wejście do obsługi PowerBroadcastStatus.Suspend");

            // Marks a suspend as in progress for ResumeSuspend to wait on. The finally block sets
            // it again even if stopping throws.
            handlingSuspend.Reset();
            try
            {

            Log(EventLogEntryType.Information, "Przygotowywanie usługi '{0}' do stanu uśpienia", ServiceName);

            // Done is detached before stopping, so the stopped servers stay quiet until resume
            // re-attaches it.
            _UnPinOnDoneEvent();

            _StopAllNoProcessOnServerDone();

            Log(EventLogEntryType.Information, "Usługa '{0}' zakończyła przygotowanie do stanu uśpienia", ServiceName);
            }
            finally
            {
              handlingSuspend.Set();
            }
            break;
          case PowerBroadcastStatus.ResumeSuspend:

            if (!handlingSuspend.WaitOne(TimeSpan.FromMinutes(2)))
              Log(EventLogEntryType.Error, "Upłynął okres czasu oczekiwania przeznaczony na wejście do obsługi PowerBroadcastStatus.ResumeSuspend");

            handlingResumeSuspend.Reset();
            try
            {

            Log(EventLogEntryType.Information, "Wybudzanie usługi '{0}' ze stanu uśpienia", ServiceName);

            // Done is re-attached before RunAll, so a server that ends during start-up is still
            // reported.
            _PinOnDoneEvent();
            servers.RunAll();

            Log(EventLogEntryType.Information, "Usługa '{0}' zakończyła wybudzanie ze stanu uśpienia", ServiceName);
            }
            finally
            {
              handlingResumeSuspend.Set();
            }
            break;
          case PowerBroadcastStatus.ResumeCritical:

            // ResumeCritical waits for both the suspend and resume handlers, then blocks both
            // while it restarts.
            if (!EVRIVIKUtility.WaitAll(new WaitHandle[] { handlingSuspend, handlingResumeSuspend }, TimeSpan.FromMinutes(2)))
              Log(EventLogEntryType.Error, "Upłynął okres czasu oczekiwania przeznaczony na wejście do obsługi PowerBroadcastStatus.ResumeCritical");

            handlingResumeSuspend.Reset();
            handlingSuspend.Reset();
            try
            {
            Log(EventLogEntryType.Warning, "Nastąpiło wznowienie pracy po krytycznym zatrzymaniu systemu. Usługa zostanie zrestartowana.");
            // Restart serwerów: odpięcie zdarzenia Done, zatrzymanie, ponowne uruchomienie i przypięcie zdarzenia

            if (servers != null)
            {
              // Restart order: detach Done, stop, run, and only then attach Done again.
              _UnPinOnDoneEvent();

              _StopAllNoProcessOnServerDone();

              servers.RunAll();

              // Attached after RunAll, so a server that finishes while starting is not reported
              // through srv_Done.
              _PinOnDoneEvent();

            }
            else
            {
              Log(EventLogEntryType.Error, "Nie można wznowić pracy '{0}' po krytycznym zatrzymaniu systemu: uszkodzone wewnętrzne struktury. Należy ponownie uruchomić usługę - zatrzymywanie pracy bieżącej.",
                ServiceName);
              // Without a server group there is nothing to restart, so the whole service stops.
              this.Stop();
            }
            }
            finally
            {
              handlingSuspend.Set();
              handlingResumeSuspend.Set();
            }
            break;
          default:
            // Unhandled statuses return whatever ServiceBase returns.
            return base.OnPowerEvent(powerStatus);
        }
        return true;
      }
      catch (Exception ex)
      {
        Log(EventLogEntryType.Error, "Błąd obsługi zdarzenia zasilania '{0}': '{1}'",
            powerStatus, ex.Message
            );
        // Any exception is logged and reported as false instead of escaping into the service host.
        return false;
      }
    }

    private void _PinOnDoneEvent()
    {
      foreach (EVRIVIKServer server in servers)
      {
        // Each call adds one subscription per server. It must stay balanced with
        // _UnPinOnDoneEvent, or srv_Done runs more than once per Done.
        server.Done += new EventHandler(srv_Done);
      }
    }

    private void _UnPinOnDoneEvent()
    {
      foreach (EVRIVIKServer server in servers)
      {
        server.Done -= new EventHandler(srv_Done);
      }

    }

    protected override void OnShutdown()
    {
      // Set before OnStop so that Log no longer reports event log failures while the system shuts
      // down. It is never cleared.
      shutdownInitiated = true;
      Log(EventLogEntryType.Information, "Zatrzymywanie usługi: System Operacyjny jest zamykany.");
      OnStop();
    }





    #endregion
    #region Metody API usługi

    /// <summary>
    /// Metoda formatująca komunikat oraz wysyłająca go do śledzenia i do dziennika zdarzeń
    /// </summary>
    /// <remarks>
    /// Postać wpisu w dzienniku to: [Nazwa uslugi] Typ informacji: Komunikat.
    /// Błąd zapisu do dziennika zdarzeń jest zgłaszany do śledzenia tylko raz, do restartu usługi.
    /// </remarks>
    /// <param name="entryType">
    /// Typ <see cref="EventLogEntryType"/> - zapisywanego zdarzenia - informacja, ostrzeżenie, błąd itp.
    /// </param>
    /// <param name="message">
    /// Typ <see cref="String"/> - wzorzec zapisywanego komunikatu
    /// </param>
    /// <param name="p">
    /// Parametry wstawiane do wzorca komunikatu
    /// </param>
    /// <example>
    /// Przykład tworzenia zdarzenia :
    /// <code>
    /// Log(EventLogEntryType.Information, "Serwer '{0}' zatrzymał się. Powód zatrzymania: '{1}'.", server.Name, server.StopReason);
    /// Log(EventLogEntryType.Information, "Wybudzanie usługi '{0}' ze stanu uśpienia", ServiceName);
    /// Log(EventLogEntryType.Information, "Wybudzanie usługi ze stanu uśpienia");
    /// </code>
    /// </example>
    protected void Log(EventLogEntryType entryType, string message, params object[] p)
    {
        try
        {
            // Trace gets the formatted message as is; the event log gets it prefixed. For example,
            // service "Svc" with Warning and "Low" writes "[Svc] Warning: Low".
            message = EVRIVIKUtility.FormatString(message, p);

            string prefix = EVRIVIKUtility.FormatString("[{0}] {1}: {2}", ServiceName, entryType,
                message);

            EVRIVIKTraceEventType type = EVRIVIKTraceEventType.NotSpecified;
            // SuccessAudit maps to Access, Warning to Warning, Error and FailureAudit to Error,
            // and everything else to Information.
            switch (entryType)
            {
                case EventLogEntryType.SuccessAudit:
                    {
                        type = EVRIVIKTraceEventType.Access;
                        break;
                    }
                case EventLogEntryType.Warning:
                    {
                        type = EVRIVIKTraceEventType.Warning;
                        break;
                    }
                case EventLogEntryType.Error:
                case EventLogEntryType.FailureAudit:
                    {
                        type = EVRIVIKTraceEventType.Error;
                        break;
                    }
                default:
                    {
                        type = EVRIVIKTraceEventType.Information;
                        break;
                    }
            }






            FTrace.TraceEvent(type, ServiceName, message);
            
            try
            {
                // Event id is always 5555 and the category is serviceIdCode.
                EventLog.WriteEntry(prefix, entryType, 5555, serviceIdCode);
            }
            catch (Exception exception)
            {
                // Zapis do dziennika zdarzeń może zgłaszać wyjątek - zabezpieczamy się przed nim.
                if (!eventLogWriteFailureNotified && !ShutdownInProgress)
                {
                    // Reported only once per start and never during shutdown, so a broken event
                    // log does not flood the trace.
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Error, ServiceName, EVRIVIKUtility.FormatString(
                                          "Nie można zapisywać do systemowego dziennika: '{0}'. Kolejne informacje o tym błędzie zostaną zaniechane do restartu usługi.", exception.Message), exception);
                    eventLogWriteFailureNotified = true;
                }
            }

        }
        catch
        {
            // Błąd logowania nie może przerwać pracy usługi.
        }

    }

    protected bool ShutdownInProgress { get { return shutdownInitiated; } }

    protected Server.ServerGroup Servers { get { return servers; } }

    #endregion

    #region Metody operujące na usługach

    public static string ServiceDisplayNameVersion
    {
      get
      {
        // Major and minor only: a core version 2.5.x gives "2.5".
        return String.Format("{0}.{1}", EVRIVIKUtility.GetCoreVersion().Major, EVRIVIKUtility.GetCoreVersion().Minor);
      }
    }

    public static string TruncateServiceName(string serviceName)
    {
      // Names longer than 256 characters keep their first 256. A null name throws
      // NullReferenceException.
      serviceName = serviceName.Length <= MAX_SERVICE_NAME_LENGTH
        ? serviceName : serviceName.Substring(0, MAX_SERVICE_NAME_LENGTH);
      return serviceName;
    }

    /// <summary>
    /// Kontrola / manipulowanie usługą MS-Windows.
    /// </summary>
    /// <param name="serviceControl"></param>
    /// <param name="serviceName"></param>
    /// <param name="timeout"> Maksymalny czas oczekiwania na zmianę stanu usługi</param>
    /// <returns></returns>
    protected static IResult ControlWindowsService(ServiceControl serviceControl, string serviceName, System.TimeSpan timeout)
    {
      CResult result = new CResult("ControlWindowsService");
      // The constructor does not contact the service; a missing service fails when Status is read,
      // and the catch below handles it.
      ServiceController sc = new ServiceController(serviceName);

      try
      {
        // Usługa jest uruchamiana tylko wtedy, gdy jest zatrzymana.
        if (sc != null)
        {          
          // Start acts only on a Stopped service. Any other state returns a result with no error.
          if (serviceControl == ServiceControl.Start
            && sc.Status == ServiceControllerStatus.Stopped)
          {
            sc.Start();
            // TimeSpan.MaxValue means no wait and no status check.
            if (timeout != TimeSpan.MaxValue)
            {
              // WaitForStatus throws System.ServiceProcess.TimeoutException when the timeout
              // expires, and the catch below records it.
              sc.WaitForStatus(ServiceControllerStatus.Running,
                timeout);
              if (sc.Status != ServiceControllerStatus.Running)
                throw new Exception(
                    EVRIVIKUtility.FormatString("Usługa '{0}' nie wystartowała poprawnie w dozwolonym przedziale czasu",
                    serviceName));
            }
          }

          // Stop acts only on a Running service; any other state is left alone.
          if (serviceControl == ServiceControl.Stop
          && sc.Status == ServiceControllerStatus.Running)
          {
            sc.Stop();
            
            if (timeout != TimeSpan.MaxValue)
            {
              sc.WaitForStatus(ServiceControllerStatus.Stopped,
                timeout);
            
              if (sc.Status != ServiceControllerStatus.Stopped)
                throw new Exception(
                    EVRIVIKUtility.FormatString("Usługa '{0}' nie zatrzymała się w dozwolonym przedziale czasu",
                    serviceName));
            }
          }           
        }
        else
          result.Add(new Exception("Wystąpił problem podczas podłączania się do usługi " + serviceName));
      }
       catch (Exception ex)
      {
        // Failures are returned in the result instead of thrown, with an info line naming the
        // operation that failed.
        result.Add(ex);

        if (serviceControl == ServiceControl.Start)
          result.AddInfo("Nie można uruchomić usługi " + serviceName);
        if (serviceControl == ServiceControl.Stop)
          result.AddInfo("Nie można zatrzymać usługi " + serviceName);
      }
      return result;
    }


    #endregion
  }
}
