namespace Lorvomex.Common.DAL
{
  using System;
  using System.Data;
  using System.Collections.Generic;
  using Lorvomex.Common.Defs;
  using Lorvomex.Common.Application;
  using System.Linq;

  /// <summary>
  /// Zapewnia dostęp do mechanizmów i parametrów rejestracji encji, pluginów i komend
  /// </summary>
  public class DALFRegistration
  {
    #region Dane sesji

    private class SessionData
    {
      public BoolLock m_Initialized = new BoolLock(false);
      public bool m_Initializing;
      public bool m_RegisterEntitiesEventFired;

      public RegisterEntitiesEventHandler RegisterEntitiesEvent;

      public void Initialize()
      {
      }

      public void Deinitialize()
      {
        // After this reset, the next Initialize and the next FireRegisterEntitiesEvent run their
        // full work again.
        m_Initialized.State = false;
        m_RegisterEntitiesEventFired = false;
      }
    }

    /// <summary>
    /// Session data is created lazily and kept in the current session under the class's type name,
    /// so every session has its own flags and its own subscriber list.
    /// </summary>
    private static SessionData m_SessionData
    {
      get
      {
        string key = typeof(DALFRegistration).Name;
        SessionData sessionData = FCommonServer.CurrentSession.GetData<SessionData>(key);

        if (sessionData == null)
        {
          sessionData = new SessionData();
          FCommonServer.CurrentSession[key] = sessionData;
        }

        return sessionData;
      }
    }

    private static BoolLock m_Initialized
    {
      get { return m_SessionData.m_Initialized; }
      set { m_SessionData.m_Initialized = value; }
    }

    private static bool m_Initializing
    {
      get { return m_SessionData.m_Initializing; }
      set { m_SessionData.m_Initializing = value; }
    }
    #endregion //Dane sesji

    #region Inicjalizacja

    internal static IResult Initialize()
    {
      CResult result = new CResult(DALResource.InitializeRegistration);
      try
      {
        // The lock object is this session's BoolLock. Monitor locks are reentrant, so a nested
        // Initialize on the same thread gets past the lock. The m_Initializing flag then makes
        // that nested call return at once with an empty, successful result instead of recursing.
        lock (m_Initialized)
        {
          // Initialization runs only once per session. Later calls, and calls made while
          // initialization is in progress, return success without doing anything.
          if (m_Initializing || (bool)m_Initialized)
            return result;

          try
          {
            m_Initializing = true;

            // If the registry fails to initialize, the session is not marked as initialized, so
            // the next call tries again.
            if (!result.Check(DALRegistry.Initialize()))
              return result;

            m_SessionData.Initialize();

            // The initialized state comes from the accumulated result, so any error recorded so
            // far leaves the session uninitialized.
            m_Initialized.State = result.Success;
          }
          finally
          {
            // The flag is cleared in finally, so an exception cannot leave the session permanently
            // blocked in the initializing state.
            m_Initializing = false;
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions come back as errors in the result rather than propagating to the caller.
        result.Add(ex);
      }
      return result;
    }

    internal static IResult Deinitialize()
    {
      CResult result = new CResult(DALResource.DeinitializeRegistration);

      lock (m_Initialized)
      {
        // This is a no-op when the session was never initialized or is in the middle of a
        // transition.
        if (m_Initializing || !m_Initialized)
          return result;

        try
        {
          m_Initializing = true;

          result.Check(DALRegistry.Deinitialize());

          // Session flags are reset only when the registry deinitialized successfully. After a
          // failure the session still counts as initialized, so Deinitialize can be retried.
          if (result)
            m_SessionData.Deinitialize();
        }
        finally
        {
          m_Initializing = false;
        }
      }
      return result;
    }

    #endregion //Inicjalizacja

    #region Konfiguracja rejestracji encji i pluginów

    /// <summary>
    /// Domyślny sposób kodowania struktury rejestrowanych encji
    /// </summary>
    /// <remarks>
    /// Ze względu na możliwość dalszej modyfikacji rejestrowanych struktur danych, metoda kodowania struktur pozostaje niezmieniona. 
    /// Dopuszczalne zmiany to:
    /// - dodawanie nowych pól,
    /// - skracanie wcześniej określonej długości pól tekstowych,
    /// - zmiana wartości domyślnych,
    /// - zmiana wartości krytycznych z false na true itp.
    /// Typ kolumn, relacje między encjami, unikalność rekordów i inne czynniki nie podlegają zmianie.
    /// </remarks>
    public static bool DefaultCodedStructure
    {
      get { return false; }
    }

    /// <summary>
    /// Domyślny sposób kodowania danych w rejestrowanych encjach
    /// </summary>
    /// <remarks>
    /// Ze względu na możliwość dalszej modyfikacji rejestrowanych struktur danych, metoda kodowania struktur pozostaje niezmieniona. 
    /// Dopuszczalne zmiany to:
    /// - dodawanie nowych pól,
    /// - skracanie wcześniej określonej długości pól tekstowych,
    /// - zmiana wartości domyślnych,
    /// - zmiana wartości krytycznych z false na true itp.
    /// Typ kolumn, relacje między encjami, unikalność rekordów i inne czynniki nie podlegają zmianie.
    /// </remarks>
    public static bool DefaultCodedData
    {
      get { return false; }
    }

    /// <summary>
    /// Domyślne odwołanie rejestrowanych encji do modułowej lub globalnej tabeli historii 
    /// zmian rekordów
    /// </summary>
    public static bool DefaultHistory
    {
      get { return false; }
    }

    /// <summary>
    /// Encje są domyślnie rejestrowane gdy wymagane
    /// </summary>
    public static bool AutoRegisterMode
    {
      get { return true; }
    }

    /// <summary>
    /// Tryb automatycznej instalacji w i clearingu bazy danych oraz magazynów danych
    /// </summary>
    public static bool AutoInstallMode
    {
      get { return true; }
    }

    /// <summary>
    /// Tryb automatycznej aktualizacji bazy danych oraz magazynów danych
    /// </summary>
    public static bool AutoUpgradeMode
    {
      get { return false; }
    }

    /// <summary>
    /// Tryb automatycznej inicjalizacji pluginów DAL (np. podczas rejestracji komend)
    /// </summary>
    public static bool PluginAutoInitializeMode
    {
      get { return true; }
    }

    #endregion //Konfiguracja rejestracji encji i pluginów

    #region Rejestracja encji

    #region Encje specjalne

    /// <summary>
    /// Rejestruje i dodaje do komend standardowych encji specjalne encje standardowe
    /// </summary>
    internal static IResult RegisterSpecialEntities()
    {
      CResult result = new CResult("RegisterSpecialEntities");
      if (!result.Check(Initialize()))
        return result;

      try
      {
        DALRegisteredEntity entity;

        // The reserved entity may already exist. That is tolerated only when it is marked as
        // non-persistent; a persistent entity under the reserved name is an error.
        if (DALRegistry.RegisteredEntities.TryGetValue("EVRIVIKReservedAnyEntity", out entity))
        {
          bool isPersistent = true;

          // An entity without the extended attribute, or with an attribute of another type, is
          // treated as persistent and therefore rejected.
          if (entity.ExtendedProperties.ContainsKey("ExtendedAttribute"))
          {
            DALExtendedPropAttribute extAtt = entity.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;

            if (extAtt != null)
              isPersistent = extAtt.Persistent;
          }

          if (isPersistent)
          {
            result.Add(new DALException(DALResource.ErrorRegisteringAnyEntity));
            return result;
          }
        }

        // The table is always built as non-persistent. This keeps a repeated call, such as one
        // after the event fires again in the same session, on the accepted path above.
        DataTable entityDataTable = new DataTable("EVRIVIKReservedAnyEntity");
        DALExtendedPropAttribute extendedProperty = new DALExtendedPropAttribute();
        extendedProperty.Persistent = false;

        entityDataTable.ExtendedProperties["ExtendedAttribute"] = extendedProperty;

        // RegisterEntity keeps an existing entry with the same name, so a repeated call leaves the
        // earlier registration in place. The commands below are still added to it.
        result.Check(RegisterEntity(entityDataTable));

        // Each reserved command is added separately with the default plugins. One failure does not
        // stop the remaining commands from being added.
        result.Check(AddCommand("EVRIVIKReservedAnyEntity", "EVRIVIKReservedMultiEntityRead", DALRegistry.DefaultPlugins));
        result.Check(AddCommand("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandStoreRequest", DALRegistry.DefaultPlugins));
        result.Check(AddCommand("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsViewInstalled", DALRegistry.DefaultPlugins));
        result.Check(AddCommand("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandExecuteStoredRequest", DALRegistry.DefaultPlugins));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    #endregion  // Encje specjalne

    #region Rejestracja pośrednia

    /// <summary>
    /// Zdarzenie wyzwalane w trakcie pierwszej operacji na obiektach definiujących dane, które dokonuje 
    /// automatyczną rejestrację encji rozróżniającą składowanie (MSSQL do DataProviderów)
    /// </summary>
    public static event RegisterEntitiesEventHandler RegisterEntitiesEvent
    {
      add
      {
        Delegate[] delegates = (m_SessionData.RegisterEntitiesEvent != null) ? m_SessionData.RegisterEntitiesEvent.GetInvocationList() : null; 

        // The same delegate is added only once, because duplicates are detected in the current
        // invocation list.
        if ((delegates == null) || (Array.IndexOf(delegates, value) < 0))
        {
          m_SessionData.RegisterEntitiesEvent += value;

          // A subscriber that arrives after the event already fired in this session, the first
          // one included, is invoked immediately, so its entities still get registered. Verify is
          // applied to the handler's result.
          if (m_SessionData.m_RegisterEntitiesEventFired && value != null)
            EVRIVIKUtility.Verify(value.Invoke(new RegisterEntitiesEventArgs()));
        }
      }
      // Removal does not undo any registrations the handler already made.
      remove { m_SessionData.RegisterEntitiesEvent -= value; }
    }

    /// <summary>
    /// Odpala zdarzenie wyzwalane w trakcie pierwszej operacji na obiektach definiujących dane, które dokonuje 
    /// automatyczną rejestrację encji rozróżniającą składowanie (MSSQL do DataProviderów)
    /// </summary>
    internal static IResult FireRegisterEntitiesEvent()
    {
      CResult result = CResult.New(DALResource.FireRegisterEntitiesEvent);

      if (!result.Check(Initialize()))
        return result;

      try
      {
        using (new PrilaDex.Tools.PerformanceMeterScope("FireRegisterEntitiesEvent", result.FinishedOperationDescription))
        {
          // At least one DAL plugin must be registered before entities can be registered.
          // Otherwise the call fails, and the event is not marked as fired.
          if (DALRegistry.RegisteredPlugins == null || DALRegistry.RegisteredPlugins.Count == 0)
          {
            result.Add(new DALException("Nie można zarejestrować encji, gdyż brak zarejestrowanych pluginów DAL."));
            return result;
          }

          // The reserved special entity is registered before any module handler runs, so handlers
          // can rely on it. If this step fails, no handler is called.
          if (!result.Check(RegisterSpecialEntities()))
            return result;

          RegisterEntitiesEventArgs e = new RegisterEntitiesEventArgs();

          if (m_SessionData.RegisterEntitiesEvent != null)
          {
            // Handlers are invoked from a snapshot of the invocation list. Every handler runs even
            // if an earlier one reported an error, and all errors are collected in the result.
            Delegate[] delegates = m_SessionData.RegisterEntitiesEvent.GetInvocationList();

            foreach (RegisterEntitiesEventHandler eventHandler in delegates)
              result.Check(eventHandler(e));
          }

          // The fired flag is set once all handlers have run, whether or not they succeeded. From
          // this point, late subscribers are invoked as soon as they are added.
          m_SessionData.m_RegisterEntitiesEventFired = true;
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    #endregion //Rejestracja pośrednia

    #region Pobieranie definicji encji

    /// <summary>
    /// Zwraca DataSet ze wszystkimi rejestracjami encji
    /// </summary>
    public static IResult GetRegisteredEntities(out DataSet ds)
    {
      CResult result = CResult.New(DALResource.GetRegisteredEntities);
      ds = null;

      if (!result.Check(Initialize()))
        return result;

      try
      {
        // The result of the installer call is appended without aborting, so ds may still be null
        // when the result carries an error.
        result.Add(FDALInstaller.GetTotalDataSet(out ds, false));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Zwraca wskazaną encję zarejestrowaną w systemie
    /// </summary>
    /// <param name="entity">Nazwa encji</param>
    /// <param name="dt">Tabela systemu odpowiadają zarejestrowanej encji</param>
    public static IDALResult GetRegisteredEntity(string entity, out DataTable dt)
    {
      dt = null;

      // A null or empty entity name fails validation before Initialize runs.
      CDALResult result = new CDALResult(EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.RetrieveRegEntity, entity ?? string.Empty),
          new CParamValidator("entity", entity, !string.IsNullOrEmpty(entity))));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        DALRegisteredEntity regEntity;

        // An unknown name produces an error result and leaves dt null.
        if (!DALRegistry.RegisteredEntities.TryGetValue(entity, out regEntity))
          result.Add(new DALEntityNotRegisteredException(entity));
        else
          dt = regEntity.Clone();
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    #endregion //Pobieranie definicji encji

    #region Rejestracja encji - stricte
    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając domyślne zbiory komend i reguły cachingu
    /// </summary>
    public static IDALResult RegisterEntitiesDefault(DataSet ds)
    {
      return RegisterEntities(ds, true, DALRegistry.DefaultPlugins, null);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając domyślne zbiory komend,
    /// reguły cachingu i ew. instalując encje w magazynie danych
    /// </summary>
    public static IDALResult RegisterEntitiesDefault(DataSet ds, bool install)
    {
      return RegisterEntities(ds, install, DALRegistry.DefaultPlugins, null);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając domyślne zbiory komend,
    /// reguły cachingu i ew. instalując encje w magazynie danych
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="installTables">Instaluj tabele SQL</param>
    /// <param name="registerDataSet">Zarejestruj DataSet w definicji ASI</param>
    public static IDALResult RegisterEntitiesDefault(DataSet ds, bool installTables, bool registerDataSet)
    {
      return RegisterEntities(ds, installTables, registerDataSet, DALRegistry.DefaultPlugins, null);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając domyślne zbiory komend
    /// </summary>
    public static IDALResult RegisterEntitiesDefault(DataSet ds, TableUpgradeEventHandler upgradeHandler)
    {
      return RegisterEntities(ds, true, DALRegistry.DefaultPlugins, upgradeHandler);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając definiowane zbiory komend,
    /// reguły cachingu i ew. instalując encje w magazynie danych
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="install"></param>
    /// <param name="plugins">Generyczna kolekcja rejestracji pluginów</param>
    public static IDALResult RegisterEntities(DataSet ds, bool install, IEnumerable<IDALPluginRegistration> plugins)
    {
      return RegisterEntities(ds, install, plugins, null);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając definiowane zbiory komend,
    /// reguły cachingu i ew. instalując encje w magazynie danych
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="install"></param>
    /// <param name="plugins">Generyczna kolekcja rejestracji pluginów</param>
    /// <param name="upgradeHandler"></param>
    public static IDALResult RegisterEntities(DataSet ds, bool install, IEnumerable<IDALPluginRegistration> plugins, TableUpgradeEventHandler upgradeHandler)
    {
      return RegisterEntities(ds, install, true, plugins, upgradeHandler);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dodając definiowane zbiory komend,
    /// reguły cachingu i ew. instalując encje w magazynie danych
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="installTables">Instaluj tabele SQL</param>
    /// <param name="registerDataSet">Zarejestruj DataSet w definicji ASI</param>
    /// <param name="plugins">Generyczna kolekcja rejestracji pluginów</param>
    /// <param name="upgradeHandler"></param>
    public static IDALResult RegisterEntities(DataSet ds, bool installTables, bool registerDataSet, IEnumerable<IDALPluginRegistration> plugins, TableUpgradeEventHandler upgradeHandler)
    {
      CDALResult result = new CDALResult(EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.DataSetRegistration, ds != null ? ds.DataSetName : string.Empty),
          new CParamValidator("ds", ds)));

      if (!result || !result.Check(Initialize()))
        return result;

      // Plugins are attached even if some entity registrations reported errors. Both outcomes are
      // merged into a single result.
      result.Check(RegisterEntities(ds, installTables, registerDataSet, null));

      result.Check(AddPluginsWithServedCommands(ds, plugins));

      return result;
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych
    /// </summary>
    public static IDALResult RegisterEntities(DataSet ds, bool install)
    {
      return RegisterEntities(ds, install, (TableUpgradeEventHandler)null);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dorzucając reguły rejestracji dla encji
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="install"></param>
    /// <param name="upgradeHandler">Metoda aktualizująca dane na wypadek podbicia wersji</param>
    public static IDALResult RegisterEntities(DataSet ds, bool install, TableUpgradeEventHandler upgradeHandler)
    {
      return RegisterEntities(ds, install, true, upgradeHandler);
    }

    /// <summary>
    /// Rejestuje encje wchodzące w skład podanego zbioru danych dorzucając reguły rejestracji dla encji
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="installTables">Instaluj tabele SQL</param>
    /// <param name="registerDataSet">Zarejestruj DataSet w definicji ASI</param>
    /// <param name="upgradeHandler">Metoda aktualizująca dane na wypadek podbicia wersji</param>
    public static IDALResult RegisterEntities(DataSet ds, bool installTables, bool registerDataSet, TableUpgradeEventHandler upgradeHandler)
    {
      CDALResult result = new CDALResult(EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.DataSetRegistration, ds != null ? ds.DataSetName : string.Empty),
          new CParamValidator("ds", ds)));

      if (!result || !result.Check(Initialize()))
        return result;

      // Every table is attempted. A failure on one table does not stop registration of the rest.
      foreach (DataTable dt in ds.Tables)
        result.Check(RegisterEntity(dt, upgradeHandler));

      // The installer is called only when at least one of the flags is set. With both false,
      // registration stays purely in memory.
      if (installTables || registerDataSet)
        result.Check(FDALInstaller.RegisterDataSet(ds, installTables));

      return result;
    }

    /// <summary>
    /// Rejestruje wskazaną encję
    /// </summary>
    /// <param name="dt">Tabela w DataSet'cie</param>
    /// <remarks>Czysta rejestracja bez dodawania pluginów i instalowania encji w magazynie danych</remarks>
    internal static CDALResult RegisterEntity(DataTable dt)
    {
      return RegisterEntity(dt, null);
    }

    /// <summary>
    /// Rejestruje wskazaną encję
    /// </summary>
    /// <param name="dt">Tabela w DataSet'cie</param>
    /// <param name="upgradeHandler">Metoda aktualizująca dane na wypadek podbicia wersji (opcjonalny parametr, może być NULL). Metoda będzie wywoływana
    /// przed instalacja tabel lub wydaniem zapytania - czyli w momencie, w którym dany kod "widzi" daną encję konkretnej wersji. Na podstawie wersji
    /// obsługiwanej przez ten kod należy dokonać ew. działań związanych z aktualizacja skł. i danych do aktualnie oczekiwanej wersji. NIE DOKONYWAĆ
    /// OPERACJI NA DANYCH PODRZĘDNYCH (FK-> wskazująca na encję). NIE NALEŻY PRZEPROWADZAĆ SKOMPLIKOWANYCH OPERACJI LOGICZNYCH, NP. REKORDY SĄ OPISAME NA POZIOMIE
    /// SLQ I DOPUSZCZALNE JEST WYLICZENIE MIN,MAX, SUMA NA KOLUMNACH, KTÓRE NIE SĄ OKREŚLONE APLIKACYJNIE. NIE NALEŻY MODYFIKOWAĆ WYGENEROWANYCH RAPORTÓW,
    /// RAPORTY NALEŻY REJESTROWAĆ INNY UPGRADEHANDLEREM.
    /// </param>
    /// <remarks>Czysta rejestracja bez dodawania pluginów i instalowania encji w magazynie danych</remarks>
    internal static CDALResult RegisterEntity(DataTable dt, TableUpgradeEventHandler upgradeHandler)
    {
      CDALResult result = new CDALResult(EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.EntityRegistration, dt != null ? dt.TableName : string.Empty),
          new CParamValidator("dt", dt)));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        if (upgradeHandler != null)
        {
          // The upgrade handler is registered before the entity. If that fails, the entity is not
          // added to the registry.
          result.Check(FDALUpgrader.RegisterTableUpgradeHandler(dt, upgradeHandler));

          if (result.Error)
            return result;
        }

        // A name that is already registered keeps its existing entry; the new table definition is
        // ignored without any error. Names are the table names, so two tables with the same name
        // share one entity.
        if (!DALRegistry.RegisteredEntities.ContainsKey(dt.TableName))
        {
          DALRegisteredEntity entity = new DALRegisteredEntity(dt);
          DALRegistry.RegisteredEntities.TryAdd(dt.TableName, entity);
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    #endregion //Rejestracja encji - stricte

    #region Wyrejestrowanie encji

    /// <summary>
    /// Wyrejestrowywuje encją tabeli wskazaną przez DataTable
    /// </summary>
    /// <param name="dt">Tabela w DataSet'cie</param>
    /// <remarks>
    /// Usuwa właściwości wykonanie dla encji metodą RegisterEntity. Z założenia zawierają one setup dla encji oraz ew. delegaty
    /// własnościowe. Wszelkie informacje na temat zarejestrowanych encji mogą być wygenerowane na podstawie wpisów w dzienniku
    /// GetDiagnosticsJournal i podtemież zawartych informacji debuggingowych
    /// </remarks>
    internal static IResult UnregisterEntity(DataTable dt)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.EntityUnregistration, dt != null ? dt.TableName : string.Empty),
          new CParamValidator("dt", dt));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // Unregistering an entity that is not registered succeeds without doing anything.
        if (!DALRegistry.RegisteredEntities.ContainsKey(dt.TableName))
          return result;

        // The upgrade handler is removed first. If that fails, the entity stays registered.
        if (!result.Check(Lorvomex.Common.DAL.FDALUpgrader.UnregisterTableUpgradeHandler(dt, null)))
          return result;

        DALRegisteredEntity currDataTableSetup;

        if (!DALRegistry.RegisteredEntities.TryRemove(dt.TableName, out currDataTableSetup))
          return result;
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Wyrejestrowywuje wszystkie encje w DataSet Wszelkie właściwości wykonanie dla encji metodą RegisterEntity
    /// </summary>
    /// <param name="ds">Dataset</param>
    public static IResult UnregisterEntities(DataSet ds)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.DataSetUnregistration, ds != null ? ds.DataSetName : string.Empty),
          new CParamValidator("ds", ds));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // Foreign keys and relations are stripped from the caller's DataSet itself. This frees
        // each table from the tables it is linked to before the entities are removed.
        foreach (DataTable dt in ds.Tables)
        {
          var toRemove = new List<ForeignKeyConstraint>();
          var parentToRemove = new List<ForeignKeyConstraint>();

          // przygotowanie kolekcji konstraintów FK do usunięcia
          // przygotowanie kolekcji relacji FK do usunięcia
          foreach (Constraint c in dt.Constraints)
          {
            if (c is ForeignKeyConstraint)
              parentToRemove.Add(c as ForeignKeyConstraint);
          }

          // These are the constraints in other tables that point to this table as their parent.
          foreach (DataTable rdt in ds.Tables)
          {
            if (rdt != dt)
            {
              foreach (Constraint c in rdt.Constraints)
              {
                if (c is ForeignKeyConstraint)
                {
                  var fk = c as ForeignKeyConstraint;

                  if (fk.RelatedTable == dt)
                    toRemove.Add(fk);
                }
              }
            }
          }

          foreach (ForeignKeyConstraint fkc in toRemove)
          {
            // Relations and their foreign keys are matched by name. This relies on them sharing a
            // name, as ADO.NET does when a relation creates its own constraint.
            if (dt.ChildRelations.Contains(fkc.ConstraintName))
              dt.ChildRelations.Remove(fkc.ConstraintName);

            if (ds.Tables[fkc.Table.TableName].Constraints.Contains(fkc.ConstraintName))
              ds.Tables[fkc.Table.TableName].Constraints.Remove(fkc.ConstraintName);
          }

          foreach (ForeignKeyConstraint fkc in parentToRemove)
          {
            if (dt.Constraints.Contains(fkc.ConstraintName))
              dt.Constraints.Remove(fkc.ConstraintName);

            if (dt.ParentRelations.Contains(fkc.ConstraintName))
              dt.ParentRelations.Remove(fkc.ConstraintName);
          }

          // Any child relations that had no matching foreign key constraint are dropped here as
          // well.
          dt.ChildRelations.Clear();
        }

        // The iteration runs over a schema copy, and UnregisterEntity works only with table names.
        // The first failure stops the loop, and the DataSet is then not removed from the
        // installer.
        foreach (DataTable dt in ds.Clone().Tables)
        {
          if (!result.Check(UnregisterEntity(dt)))
            return result;
        }

        result.Check(FDALInstaller.RemoveDataSet(ds));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    #endregion //Wyrejestrowanie encji

    #endregion //Rejestracja encji

    #region Zarządzanie komendami i ich kolejnością wykonywania

    /// <summary>
    /// Sprawdza, czy komenda jest zarejestrowana dla wskazanej encji
    /// </summary>
    /// <param name="entity">Identyfikator encji</param>
    /// <param name="command">Identyfikator komendy</param> 
    public static IResult CommandExists(string entity, string command, out bool bExists)
    {
      bExists = false;

      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.CommandExists, command ?? string.Empty, entity ?? string.Empty),
          new CParamValidator("entity", entity, !string.IsNullOrEmpty(entity)),
          new CParamValidator("command", command, !string.IsNullOrEmpty(command)));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // An unregistered entity makes the indexer throw. The exception becomes an error in the
        // result, and bExists stays false.
        DALRegisteredEntity currEntity = DALRegistry.RegisteredEntities[entity];

        bExists = currEntity.IsCommandRegistered(command);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Dodaje komendę do zbioru komend dla zarejestrowanej encji.Jako plugin użyta zostanie lista szeregowa pluginów w kolejności rejestracji
    /// </summary>
    /// <param name="entity">Identyfikator encji</param>
    /// <param name="command">Identyfikator komendy</param>
    public static IResult AddCommand(string entity, string command)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.AddCommandForEntity, command ?? string.Empty, entity ?? string.Empty),
          new CParamValidator("entity", entity, !string.IsNullOrEmpty(entity)),
          new CParamValidator("command", command, !string.IsNullOrEmpty(command)));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // Plugins are snapshotted in the dictionary's enumeration order, so later registrations do
        // not change this list.
        List<IDALPluginRegistration> plugins = new List<IDALPluginRegistration>(DALRegistry.RegisteredPlugins.Values);

        // Position -1 with AddToRunCascade means that no explicit position is requested.
        result.Check(AddCommand(entity, command, plugins, DALPluginBehavior.AddToRunCascade, -1));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Dodaje komendę do zbioru komend dla zarejestrowanej encji
    /// </summary>
    /// <param name="entity">Identyfikator encji</param>
    /// <param name="command">Identyfikator komendy</param>
    /// <param name="plugins">Generyczna lista pluginów do użyq.<typeparamref name="IDALPluginRegistration"/></param>
    public static IResult AddCommand(string entity, string command, IEnumerable<IDALPluginRegistration> plugins)
    {
      return AddCommand(entity, command, plugins, DALPluginBehavior.AddToRunCascade, -1);
    }

    /// <summary>
    /// Dodaje komendę do zbioru komend
    /// </summary>
    /// <param name="entity">Identyfikator encji</param>
    /// <param name="command">Identyfikator komendy</param>
    /// <param name="plugins">Generyczna lista pluginów do użyq.<paramref name="IDALPluginRegistration"/></param>
    /// <param name="behavior">Sposób wmontowania pluginu w łańcuch</param>
    /// <param name="position">Pozycja we wskazanym łańcuchu (w cascade'dzie, w pętli). Jeżeli position=-1, to wstawianie w kolejności wskazanej przez InsertInplacePriority (dla InsertInplace)</param>
    public static IResult AddCommand(string entity, string command, IEnumerable<IDALPluginRegistration> plugins, DALPluginBehavior behavior, int position)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.AddCommandForEntity, command ?? string.Empty, entity ?? string.Empty),
          new CParamValidator("entity", entity, !string.IsNullOrEmpty(entity)),
          new CParamValidator("command", command, !string.IsNullOrEmpty(command)),
          new CParamValidator("plugins", plugins));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // The entity must already be registered. An unknown name becomes an error through the
        // catch block.
        DALRegisteredEntity currEntity = DALRegistry.RegisteredEntities[entity];

        result.Check(currEntity.AddCommand(command, plugins, behavior, position));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Dodaje wskazane pluginy dla standardowych komend dla wszystkich encji w dataset'cie
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="plugins">Generyczna lista pluginów do użyq.<paramref name="IDALPluginRegistration"/></param>
    public static IResult AddPluginsWithServedCommands(DataSet ds, IEnumerable<IDALPluginRegistration> plugins)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.AddPluginsWithServedCommands, ds == null ? string.Empty : ds.DataSetName),
          new CParamValidator("ds", ds),
          new CParamValidator("plugins", plugins));

      if (!result || !result.Check(Initialize()))
        return result;

      // Each table is handled independently, and its errors are accumulated. Tables must already
      // be registered as entities.
      foreach (DataTable dt in ds.Tables)
        result.Check(AddPluginsWithServedCommands(dt.TableName, plugins, DALPluginBehavior.AddToRunCascade, -1));

      return result;
    }

    /// <summary>
    /// Dodaje wskazany pluginy dla standardowych komend dla wszystkich encji w dataset'cie
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="plugin">Plugin do aktywacji</param>
    public static IResult AddPluginWithServedCommands(DataSet ds, IDALPluginRegistration plugin)
    {
      return AddPluginsWithServedCommands(ds, new IDALPluginRegistration[] { plugin });
    }

    /// <summary>
    /// Dodaje plugin do standardowych komend dla danej encji w kolejności natychmiastwej (<paramref name="IDALPluginRegistration.RuntimeRegUId">INSERT'y do cascade'y tuż za automatyczne zarejestrowane pluginy, dwufazowe</paramref>)
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="plugins">Generyczna kolekcja pluginów <paramref name="IDALPluginRegistration">IDALPluginRegistration</paramref></param>
    public static IResult AddPluginsWithServedCommands(string entity, IEnumerable<IDALPluginRegistration> plugins)
    {
      return AddPluginsWithServedCommands(entity, plugins, DALPluginBehavior.AddToRunCascade, -1);
    }
    /// <summary>
    /// Dodaje plugin do standardowych komend dla danej encji w kolejności natychmiastwej (<paramref name="IDALPluginRegistration.RuntimeRegUId">INSERT'y do cascade'y tuż za automatyczne zarejestrowane pluginy, dwufazowe</paramref>)
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="plugins">Generyczna kolekcja pluginów <paramref name="IDALPluginRegistration">IDALPluginRegistration</paramref></param>
    /// <param name="behavior">Sposób wmontowania pluginu w łańcuch</param>
    /// <param name="position">Pozycja we wskazanym łańcuchu (w cascade'dzie, w pętli). Jeżeli position=-1, to wstawianie w kolejności wskazanej przez <paramref name="IDALPluginRegistration.RuntimeRegPosition"/> (dla InsertInplace)</param>
    public static IResult AddPluginsWithServedCommands(string entity, IEnumerable<IDALPluginRegistration> plugins, DALPluginBehavior behavior, int position)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.AddPluginsWithServedCommands, entity == null ? string.Empty : entity),
          new CParamValidator("entity", entity, !string.IsNullOrEmpty(entity)),
          new CParamValidator("plugins", plugins));

      if (!result || !result.Check(Initialize()))
        return result;

      // The plugins are attached under the reserved command name rather than to each individual
      // command of the entity.
      result.Check(AddCommand(entity, "EVRIVIKReservedCommandsAny", plugins, behavior, position));

      return result;
    }

    /// <summary>
    /// Dodaje plugin do już działających komend 
    /// </summary>
    public static IResult AddPluginsForExistingCommands(string entity, IEnumerable<IDALPluginRegistration> plugins)
    {
      return AddPluginsForExistingCommands(entity, plugins, DALPluginBehavior.AddToRunCascade, -1);
    }

    /// <summary>
    /// Dodaje plugin do już działających komend wstawiając go w wskazanym miejscu kolejki wywołań
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="plugins"></param>
    /// <param name="behavior">Sposób wmontowania pluginu w łańcuch</param>
    /// <param name="position">Pozycja we wskazanym łańcuchu (w cascade'dzie, w pętli). Jeżeli position=-1, to wstawianie w kolejności wskazanej przez InsertInplacePriority (dla InsertInplace)</param>
    public static IResult AddPluginsForExistingCommands(string entity, IEnumerable<IDALPluginRegistration> plugins, DALPluginBehavior behavior, int position)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.AddPluginsForExistingEntityCommands, entity == null ? string.Empty : entity),
          new CParamValidator("entity", entity, !string.IsNullOrEmpty(entity)),
          new CParamValidator("plugins", plugins));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // An unknown entity becomes an error through the catch block.
        DALRegisteredEntity currEntity = DALRegistry.RegisteredEntities[entity];

        result.Check(currEntity.AddPluginsForAllCommands(plugins, behavior, position));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    #endregion //Zarządzanie komendami i ich kolejnością wykonywania

    #region Rejestracja / wyrejestrowywanie pluginów 

    /// <summary>
    /// Rejestruje DAL plugin
    /// </summary>
    public static IResult RegisterPlugin(IDALPluginRegistration plugReg)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.PluginRegistration, plugReg == null ? string.Empty : plugReg.InstanceDescription),
          new CParamValidator("plugReg", plugReg));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // Saved parameters are applied before the plugin is stored. A failure here is recorded,
        // but the plugin is still registered.
        result.Check(FDALPlugin.ApplySavedParameters(plugReg));

        // Registering the same RuntimeRegUId again replaces the earlier registration instead of
        // adding a second one.
        if (DALRegistry.RegisteredPlugins.ContainsKey(plugReg.RuntimeRegUId))
          DALRegistry.RegisteredPlugins[plugReg.RuntimeRegUId] = plugReg;
        else
          DALRegistry.RegisteredPlugins.Add(plugReg.RuntimeRegUId, plugReg);

        // Queue positions are recomputed after every change to the plugin set. An exception from
        // the module lookup ends up in the caller's result.
        SetPluginsOrderByModulesOrder();
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Ustawia kolejność wykonywania pluginów na podstawie zgodności z kolejnością sortowania modułów 
    /// </summary>
    private static void SetPluginsOrderByModulesOrder()
    {
      // Positions follow module dependency order and are numbered consecutively from 0 across all
      // DAL modules, with null entries skipped. For example, module A with two registrations
      // followed by module B with one gives 0, 1 and 2.
      IModule[] modulesToInit;

      // pobranie modułów
      CResult.Verify(FModules.GetModulesByDependency(out modulesToInit, false));

      // określenie modułów DAL 
      IModule[] DALmodules = modulesToInit.Where(m => m is IDALPluginModule ).ToArray();
      int orderingNumber = 0;
      // ustalenie pozycji w kolejce na część z preferencją pozycji dla poszczególnych modułów 
      foreach (IDALPluginModule DALmodule in DALmodules)
      {
        foreach (IDALPluginRegistrationInfo plugInReg in DALmodule.DALPluginRegistrations)
        {
          // każda istniejąca rejestracja pluginu otrzymuje kolejną pozycję w kolejce, zgodnie z kolejnością modułów
          if (plugInReg != null)
          {
            plugInReg.PreferredPositionInQueue = orderingNumber;
            orderingNumber++;
          }
        }
      }
    }

    /// <summary>
    /// Wyrejestrowywuje DAL plugin
    /// </summary>
    public static IResult UnregisterPlugin(IDALPluginRegistration plugReg)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString("Wyrejestrowanie plugina '{0}'", plugReg == null ? string.Empty : plugReg.InstanceDescription),
          new CParamValidator("plugReg", plugReg));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        // Positions are recomputed only if the plugin was actually registered. Its removal from
        // entity commands happens in either case.
        if(DALRegistry.RegisteredPlugins.Remove(plugReg.RuntimeRegUId))
        {
          SetPluginsOrderByModulesOrder();
        }

        foreach (DALRegisteredEntity regEntity in DALRegistry.RegisteredEntities.Values)
          regEntity.RemovePluginFromAllCommands(plugReg.RuntimeRegUId);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Pobiera rejestrację pluginu
    /// </summary>
    internal static IResult GetPluginRegistration(Guid guid, out IDALPluginRegistration plugReg)
    {
      CResult result = CResult.New(DALResource.GetPluginRegistration, guid.ToString());
      plugReg = null;

      if (!result.Check(Initialize()))
        return result;

      try
      {
        // An unknown GUID makes the indexer throw. It is reported as an error, and plugReg stays
        // null.
        plugReg = DALRegistry.RegisteredPlugins[guid];
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Pobiera rejestrację pluginu
    /// </summary>
    internal static IResult GetPluginRegistration(string instanceName, out IDALPluginRegistration plugReg)
    {
      plugReg = null;

      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.GetPluginRegistration, instanceName == null ? string.Empty : instanceName),
          new CParamValidator("instanceName", instanceName, !string.IsNullOrEmpty(instanceName)));

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        foreach (IDALPluginRegistration currPlugReg in DALRegistry.RegisteredPlugins.Values)
        {
          // The first plugin with a matching instance name is returned. When nothing matches, the
          // result is still successful and plugReg is null.
          if (currPlugReg.InstanceName == instanceName)
          {
            plugReg = currPlugReg;
            break;
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Pobiera rejestrację pluginu
    /// </summary>
    internal static IResult GetPluginRegistration(IDALPlugin plugin, out IDALPluginRegistration plugReg)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.GetPluginRegistration, plugin == null ? string.Empty : plugin.Name),
          new CParamValidator("plugin", plugin));

      plugReg = null;

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        foreach (IDALPluginRegistration currPlugReg in DALRegistry.RegisteredPlugins.Values)
        {
          // Plugins are compared by Equals on the instance. A registration with a null Instance
          // would throw here, and that exception is reported through the result.
          if (currPlugReg.Instance.Equals(plugin))
          {
            plugReg = currPlugReg;
            break;
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Pobiera rejestrację pluginu (Udostępnia tylko informacyjną część rejestracji)
    /// </summary>
    public static IResult GetPluginRegistrationInfo(Guid guid, out IDALPluginRegistrationInfo plugReg)
    {
      CResult result = CResult.New(DALResource.GetPluginRegistration, guid.ToString());
      plugReg = null;

      if (!result.Check(Initialize()))
        return result;

      try
      {
        // Callers receive a new CDALPluginRegistration object built from the registration rather
        // than the stored registration object itself.
        plugReg = new CDALPluginRegistration(DALRegistry.RegisteredPlugins[guid]);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }


    /// <summary>
    /// Pobiera typ instancji pluginu
    /// </summary>
    public static IResult GetPluginInstanceType(Guid guid, out Type pluginType)
    {
      CResult result = CResult.New(DALResource.GetPluginRegistration, guid.ToString());
      pluginType = null;

      if (!result.Check(Initialize()))
        return result;

      try
      {
        // Both failure cases are raised as exceptions only so that the catch block below turns
        // them into errors in the result.
        if (DALRegistry.RegisteredPlugins.ContainsKey(guid))
        {
          object instance = DALRegistry.RegisteredPlugins[guid].Instance;

          if (instance != null)
          {
            pluginType = instance.GetType();
          }
          else
          {
            throw new EVRIVIKCriticalException("Zarejestrowano instancję plugina o wartości NULL");
          }
        }
        else
        {
          throw new DALException("Instancja plugina o wskazanym GUID nie istnieje");
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Pobiera rejestrację pluginu (Udostępnia tylko informacyjną część rejestracji)
    /// </summary>
    public static IResult GetPluginRegistrationInfo(string instanceName, out IDALPluginRegistrationInfo plugReg)
    {
      CResult result = EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.GetPluginRegistration, instanceName == null ? string.Empty : instanceName),
          new CParamValidator("instanceName", instanceName, !string.IsNullOrEmpty(instanceName)));

      plugReg = null;

      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        foreach (IDALPluginRegistration currPlugReg in DALRegistry.RegisteredPlugins.Values)
        {
          if (currPlugReg.InstanceName == instanceName)
          {
            plugReg = new CDALPluginRegistration(currPlugReg);
            break;
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Udostępnia listę pluginów, które powinny być używane domyślnie
    /// </summary>
    public static IResult GetDefaultPluginsRegistrationInfo(out IList<IDALPluginRegistrationInfo> plugRegs)
    {
      CResult result = CResult.New(DALResource.GetPluginRegistration, string.Empty);
      plugRegs = null;

      if (!result.Check(Initialize()))
        return result;

      try
      {
        // If no plugin is marked as default, the result is an empty list, not null.
        plugRegs = new List<IDALPluginRegistrationInfo>();

        foreach (IDALPluginRegistration currPlugReg in DALRegistry.RegisteredPlugins.Values)
        {
          if (currPlugReg.DefaultPlugin)
            plugRegs.Add(new CDALPluginRegistration(currPlugReg));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    
    #endregion //Rejestracja / wyrejestrowywanie pluginów

    #region Rejestracja sekcji danych pod kontrolę praw grupowo-sekcyjnych

    /// <param name="entity"></param>
    /// <param name="relationsEntity2Sets"></param>
    public static IDALResult MarkEntityRightsDependent(DataTable entity, DataTable relationsEntity2Sets)
    {
      CDALResult result = new CDALResult(DALResource.SecuredEntityRegistration);

      if (!result.Check(Initialize()))
        return result;

      DALRegisteredEntity owner = null;

      try
      {
        // An entity that is already registered is marked in place. The informational result
        // records that it already existed.
        if (DALRegistry.RegisteredEntities.TryGetValue(entity.TableName, out owner))
        {
          owner.CheckRight = true;
          owner.RelationsEntity2Sets = relationsEntity2Sets;

          result.Add(new CResult(DALResource.EntityAlreadyRegistered));
        }
        else
        {
          // An unregistered entity is registered first. The method then calls itself, and that
          // second call takes the branch above and sets the rights flags.
          result.Add(RegisterEntity(entity));

          if (result.Success)
          {
            var res = MarkEntityRightsDependent(entity, relationsEntity2Sets);

            if (!res.Success)
              result.Add(res);
          }
        }

        // The relations table is registered as an entity as well, unless it already exists under
        // the same name.
        if (!DALRegistry.RegisteredEntities.TryGetValue(relationsEntity2Sets.TableName, out owner))
          result.Add(RegisterEntity(relationsEntity2Sets));
        else
          result.Add(new CResult(DALResource.EntityAlreadyRegistered));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    #endregion // Rejestracja sekcji danych pod kontrolę praw grupowo-sekcyjnych

    #region Typy zdarzenia rejestracji encji

    /// <summary>
    /// Argumenty zdarzenia rejestracji encji
    /// </summary>
    public class RegisterEntitiesEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Delegat obsługi zdarzenia rejestracji encji
    /// </summary>
    public delegate IResult RegisterEntitiesEventHandler(RegisterEntitiesEventArgs e);

    #endregion // Typy zdarzenia rejestracji encji
  }
}
