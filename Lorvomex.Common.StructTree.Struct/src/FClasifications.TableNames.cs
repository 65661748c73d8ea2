using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// This class provides set of useful methods, which provides all functions due to handling clasifications procedures by TY, ZE and others modules.
  /// </summary>
  public static partial class FClasifications
  {
    #region Classification change event handler

    /// <summary>
    /// Obsługa lokalnego zdarzenia zmiany w definicji klasyfikacji (kasowanie lub zmiana)
    /// </summary>
    /// <param name="sender">Nadawca</param>
    /// <param name="args">Parametrt zdarzenia zmiany definicji klasyfikacji</param>
    private static IResult _ClasificationRemoteChanged(object sender, DataChangedEventArgs args)
    {
      var r = EVRIVIKParamsValidator.Validate(nameof(_ClasificationRemoteChanged),
        new CParamValidator(nameof(args), args));
      if (!r.Success)
      {
        return r;
      }
      // A change notice without an identifier carries nothing to reload, so it returns the
      // successful validation result unchanged.
      if (args.Id == null)
      {
        return r;
      }

      r.Check(Initialize());

      if (!r.Success)
      {
        return r;
      }

      try
      {
        // The classifications dataset is torn down and then rebuilt so that the changed or deleted
        // definition is re-read from the database; the order matters, as initializing first would
        // keep the stale data.
        r.Check(DeinitializeClasificationDS());
        r.Check(InitializeClasificationsDS());
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    #endregion Classification change event handler


    #region Handling RecordsClasified publish/subscribe

    /// <summary>
    /// Publish/Subscribe event for notification about records classified as members of specified classification, or 
    /// (for all clasifications) with specified values of classification dimension(s).
    /// </summary>
    public static event EventHandler<RecordsClasifiedEventArgs> RecordsClasified
    {
      // Subscribing through the event registers the handler under CIdentifier.Empty, i.e. for all
      // classifications; a null handler is silently ignored.
      add
      {
        if (value != null)
        {
          // Registering the same delegate twice fails inside RegisterForRecordsClasified, and
          // Verify turns that failure into an exception thrown to the subscriber.
          EVRIVIKUtility.Verify(RegisterForRecordsClasified(CIdentifier.Empty, value));
        }
      }
      remove
      {
        if (value != null)
        {
          // Removing a handler that is not registered yields a warning result, which Verify may
          // surface to the caller.
          EVRIVIKUtility.Verify(UnRegisterForRecordsClasified(CIdentifier.Empty, value));
        }
      }
    }

    /// <summary>
    /// Invokes RecordClasified events handlers, registered for a given clasification (specified in <paramref name="args"/>)
    /// </summary>
    /// <param name="args">Clasified clasification's identifier</param>
    private static IResult InvokeRecordsClasified(RecordsClasifiedEventArgs args)
    {
      var r = EVRIVIKParamsValidator.Validate("Informowanie o sklasyfikowaniu rekordów (zapisaniu wartości wymiarów dla podanych rekordów)",
        new CParamValidator(nameof(args), args));
      if (!r)
      {
        return r;
      }

      try
      {
        // While a database is being created or upgraded no handler is invoked, local or remote, so
        // classification writes made by installers raise no notices.
        if (DatabaseCreatingScope.Creating || DatabaseUpgradingScope.Upgrading)
        {
          return r;
        }
        // The handlers are copied into a new list before invocation, so registering or
        // unregistering while handlers run does not change the list being invoked.
        var handlers = new List<EventHandler<RecordsClasifiedEventArgs>>();
        if (SessionData.RecordsClasifiedHandlers.ContainsKey(args.ClasificationId))
        {
          handlers.AddRange(SessionData.RecordsClasifiedHandlers[args.ClasificationId]);
        }

        // Handlers registered under CIdentifier.Empty receive notices for every classification; a
        // handler registered both there and for the specific classification is invoked only once.
        if (SessionData.RecordsClasifiedHandlers.ContainsKey(CIdentifier.Empty))
        {
          foreach (var handler in SessionData.RecordsClasifiedHandlers[CIdentifier.Empty])
          {
            if (!handlers.Contains(handler))
            {
              handlers.Add(handler);
            }
          }
        }
        r.Check(HandlersInvoker.BeginInvoke(handlers, null, args));
        // Only locally raised notices are forwarded to the notification service; a notice that
        // arrived from a remote server already carries RemoteNotification and is not sent on
        // again, which keeps servers from echoing it back and forth.
        if (args.RemoteNotification == null)
        {
          r.Check(HandlersInvoker.BeginInvoke(new NotifyRemoteServiceOnRecordsClasifiedDelegate[] { NotifyRemoteServiceOnRecordsClasified }, args));
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    public static IResult RegisterForRecordsClasified(IIdentifier clasificationId, EventHandler<RecordsClasifiedEventArgs> handler)
    {
      var r = EVRIVIKParamsValidator.Validate(nameof(RegisterForRecordsClasified),
        new CParamValidator(nameof(clasificationId), clasificationId),
        new CParamValidator(nameof(handler), handler));      
      if (!r)
      {
        return r;
      }

      try
      {
        List<EventHandler<RecordsClasifiedEventArgs>> handlers;
        if (!SessionData.RecordsClasifiedHandlers.TryGetValue(clasificationId, out handlers))
        {
          handlers = new List<EventHandler<RecordsClasifiedEventArgs>>();
          SessionData.RecordsClasifiedHandlers.Add(clasificationId, handlers);
        }
        // A handler may be registered only once per classification identifier; a duplicate is
        // reported as an error in the result rather than added again.
        if (handlers.Contains(handler))
        {
          throw new ClasificationHandlerAlreadyRegisteredException();
        }
        handlers.Add(handler);
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    public static IResult UnRegisterForRecordsClasified(IIdentifier clasificationId, EventHandler<RecordsClasifiedEventArgs> handler)
    {
      var r = EVRIVIKParamsValidator.Validate(nameof(UnRegisterForRecordsClasified),
        new CParamValidator(nameof(clasificationId), clasificationId),
        new CParamValidator(nameof(handler), handler));
      if (!r)
      {
        return r;
      }

      try
      {
        List<EventHandler<RecordsClasifiedEventArgs>> handlers;
        if (SessionData.RecordsClasifiedHandlers.TryGetValue(clasificationId, out handlers) && handlers.Contains(handler))
        {
          handlers.Remove(handler);
          // The key is dropped once its list is empty, so ContainsKey in InvokeRecordsClasified
          // never finds an empty handler list.
          if (handlers.Count == 0)
            SessionData.RecordsClasifiedHandlers.Remove(clasificationId);
        }
        else
        {
          // Unregistering an unknown handler or classification is reported as a warning, not an
          // error.
          throw new ClasificationHandlerNotRegisteredWarning();
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    /// <summary>
    /// Remote RecordsClasified notification event (occurs when record(s) has been classified/declassified MANIPULATIVELY
    /// (using FClasifications.ClassifyElement(s) or FClasifications.DeclassifyElement) or date dependently)
    /// (i.e. by remote server with NotificationService, and ONLY IF NOT originated from current server from current session)
    /// </summary>
    private static void _RecordsClasifiedRemotelyEventHandler(object sender, ContextEventArgs args)
    {
      if (args.Value is NotificationValue nv)
      {
        // Notices raised in this session were already delivered locally by InvokeRecordsClasified,
        // so they are ignored here to avoid a second delivery.
        if (nv.GeneratedInThisSession)
        {
          return;
        }
        if (nv.Value is RecordsClasifiedEventArgs remEventArgs)
        {
          // Setting RemoteNotification marks the arguments as remote, which makes
          // InvokeRecordsClasified skip forwarding them to the notification service again.
          remEventArgs.RemoteNotification = RemoteNotificationInformation.FromNotificationValue(nv);
          CResult.Verify(InvokeRecordsClasified(remEventArgs));
        }
      }
    }

    private static void NotifyRemoteServiceOnRecordsClasified(RecordsClasifiedEventArgs args)
    {
      // A copy of the arguments is published, so later changes to args by local handlers do not
      // alter what remote servers receive.
      CResult.Verify(FContext.SetValue(GE_RECORDS_CLASIFIED_KEY, new RecordsClasifiedEventArgs(args), "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
    }
    #endregion Handling RecordsClasified publish/subscribe



    #region Supplementary methods


    /// <summary>
    /// Gets classification tables name with database namespace.
    /// </summary>
    /// <param name="clasificationId">Identifier of the classification</param>
    /// <param name="tableFullName">Output - classification tables name with namespace</param>
    /// <returns>string</returns>
    public static IResult GetClasificationTableFullName(IIdentifier clasificationId, out string tableFullName)
    {
      tableFullName = null;
      CResult r = EVRIVIKParamsValidator.Validate("Pobranie pełnej nazwy tabeli klasyfikacji na podstawie identyfikatora",
        new CParamValidator("clasification", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
      if (r.Error)
      {
        return r;
      }
      try
      {
        var tbl = GetClasificationTable(clasificationId);
        var attr = DALMaker.GetDALExtendedPropAttribute(tbl);
        // The full name is the namespace taken from the table's DAL attribute followed by the
        // bracketed table name, e.g. namespace "dbo" and table "T5" give "dbo.[T5]".
        tableFullName = attr.Namespace + ".[" + DALFExec.TableNaming(tbl) + "]";
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    /// <summary>
    /// Returns classification table name on the base of identifier
    /// </summary>
    /// <param name="clasificationId">Identifier of the classification</param>
    /// <returns>Classification table name</returns>
    private static string _GetClasificationTableName(IIdentifier clasificationId)
    {
      DataSetClasifications.ClasificationsRow clasificationRow;
      EVRIVIKUtility.Verify(_GetClasification(clasificationId, out clasificationRow));
      if (clasificationRow == null)
      {
        throw new ClasificationNotFoundException(clasificationId);
      }
      return _GetClasificationTableName(clasificationRow);
    }

    /// <summary>
    /// Returns classification table name on the base of ClasificationsRow (row from dataset Clasifications)
    /// </summary>
    /// <param name="clrow">Classification row</param>
    /// <returns>Classification table name</returns>
    private static string _GetClasificationTableName(DataSetClasifications.ClasificationsRow clrow)
    {
      // The TableName column is used only when the table actually holds it and the value is
      // non-empty; otherwise the name is derived from the integer Id through
      // ClasificationTableNameFormat.
      if (clrow.Table.Columns.Contains(((DataSetClasifications.ClasificationsDataTable)clrow.Table).TableNameColumn.ColumnName) &&
      !string.IsNullOrEmpty(clrow.TableName))
      {
        return clrow.TableName;
      }
      else
      {
        return _GetClasificationTableName(clrow.Id);
      }
    }

    /// <summary>
    /// Returns classification table name on the base of integer id.
    /// </summary>
    /// <param name="clasificationId">Integer identifier of the classification</param>
    /// <returns>Nazwa tabeli klasyfikacji</returns>
    private static string _GetClasificationTableName(int clasificationId)
    {
      return EVRIVIKUtility.FormatString(ClasificationTableNameFormat, clasificationId);
    }

    /// <summary>
    /// Returns name of the view used for a given clasification identifier.
    /// </summary>
    /// <param name="clasificationId">Identifier of the clasification</param>
    /// <param name="viewName">Output value - name of the view used for a clasification</param>
    /// <returns>Name of the view used for a clasification (NULL or empty if not exists/error)</returns>
    private static IResult _GetClasificationViewName(IIdentifier clasificationId,
      out String viewName)
    {
      viewName = null;

      CResult r = EVRIVIKParamsValidator.Validate("Pobranie nazwy widoku klasyfikacji na podstawie identyfikatora",
        new CParamValidator("clasification", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
      if (r.Error)
      {
        return r;
      }

      DataSetClasifications.ClasificationsRow clasifRow;
      if (!r.Check(GetClasification(clasificationId, out clasifRow)))
      {
        return r;
      }
      if (clasifRow == null)
      {
        return r.Add(new ClasificationNotFoundException(clasificationId));
      }
      viewName = _GetClasificationViewName(clasifRow);

      return r;
    }

    /// <summary>
    /// Returns classification view name on the base of ClasificationsRow (row from dataset Clasifications)
    /// </summary>
    /// <param name="clrow">Classification row</param>
    /// <returns>Classification view name</returns>
    private static string _GetClasificationViewName(DataSetClasifications.ClasificationsRow clrow)
    {
      if (clrow.Table.Columns.Contains(((DataSetClasifications.ClasificationsDataTable)clrow.Table).TableNameColumn.ColumnName) &&
      !string.IsNullOrEmpty(clrow.TableName))
      {
        return _GetClasificationViewName(clrow.TableName);
      }
      else
      {
        return _GetClasificationViewName(clrow.Id);
      }
    }

    /// <summary>
    /// Returns name of the view used for a given clasification identifier
    /// </summary>
    /// <param name="clasification">Clasification</param>
    /// <returns>Name of the view used for a clasification</returns>
    private static string _GetClasificationViewName(IClasification clasification)
    {
      if (string.IsNullOrEmpty(clasification.TableName))
      {
        return _GetClasificationViewName(clasification.Id.IntId);
      }
      else
      {
        return _GetClasificationViewName(clasification.TableName);
      }
    }

    /// <summary>
    /// Returns name of the view used for a given clasification identifier
    /// </summary>
    /// <param name="id">Clasification int identifier</param>
    /// <returns>Name of the view used for a clasification</returns>
    private static string _GetClasificationViewName(int id)
    {
      // The view name is always the view prefix plus the table name, whether the table name is
      // stored or derived from the Id.
      return ClasificationsViewPrefix + _GetClasificationTableName(id);
    }

    /// <summary>
    /// Returns name of the view used for a given clasification identifier
    /// </summary>
    /// <param name="tableName">Clasification table name</param>
    /// <returns>Name of the view used for a clasification</returns>
    private static string _GetClasificationViewName(string tableName)
    {
      return ClasificationsViewPrefix + tableName;
    }

    #endregion Supplementary methods


    #region Get classification view name

    /// <summary>
    /// Returns name of the view used for a given clasification identifier
    /// </summary>
    /// <param name="clasification">Clasification</param>
    /// <param name="viewName">Output value - name of the view used for a clasification</param>
    /// <returns>Name of the view used for a clasification (NULL or empty if not exists/error)</returns>
    public static IResult GetClasificationViewName(IClasification clasification,
      out String viewName)
    {
      viewName = null;

      CResult r;
      r = EVRIVIKParamsValidator.Validate("Uzyskanie nazwy dla widoku klasyfikacji",
        new CParamValidator("clasification", clasification));
      // Validation runs before Initialize, and Initialize is not called when validation already
      // failed.
      if (!r || !r.Check(Initialize()))
      {
        return r;
      }
      try
      {
        // The application state lock is taken only while the application is in the UserFunctioning
        // state; it is released when the using block ends.
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          viewName = _GetClasificationViewName(clasification);
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    /// <summary>
    /// Returns name of the view used for a given clasification identifier
    /// </summary>
    /// <param name="clasificationId">Clasification identifier</param>
    /// <param name="viewName">Output value - name of the view used for a clasification</param>
    /// <returns>Name of the view used for a clasification (NULL or empty if not exists/error)</returns>
    public static IResult GetClasificationViewName(IIdentifier clasificationId,
      out String viewName)
    {
      viewName = null;

      CResult r;
      r = EVRIVIKParamsValidator.Validate("Uzyskanie nazwy dla widoku klasyfikacji",
        new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
      if (!r || !r.Check(Initialize()))
      {
        return r;
      }
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          r.Check(_GetClasificationViewName(clasificationId, out viewName));
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    #endregion Get classification view name


    #region Check for dim is classified

    /// <summary>
    /// Checks if exists any record classified in any classification by any dimension's value
    /// </summary>
    /// <param name="dimId">Dimension identifier</param>
    /// <param name="exists">Output value - Is exists any record widt this dimension</param>
    /// <returns>True if record with any value of this dimension exists, else False</returns>
    public static IResult RecordClassifiedByDimExists(IIdentifier dimId, out Boolean exists)
    {
      exists = false;
      CResult r = EVRIVIKParamsValidator.Validate("Weryfikacja istnienia rekordów, sklasyfikowanych w dowolnej klasyfikacji, " +
        "dowolną wartością zadanego wymiaru",
        new CParamValidator(nameof(dimId), dimId,
        null, CIdentifier.Empty));
      if (!r.Success)
      {
        return r;
      }

      r.Check(Initialize());
      if (!r.Success)
      {
        return r;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          r.Check(_RecordClassifiedByDimExists(dimId, null, out exists));
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }

      return r;
    }

    /// <summary>
    /// Checks if exists any record classified in any classification of specified classification definition by any dimension's value
    /// </summary>
    /// <param name="dimId">Dimension identifier</param>
    /// <param name="clasDefId">Classification definition identifier</param>
    /// <param name="exists">Output value - Is exists any record with any value of this dimension in specified classification definition</param>
    /// <returns>True if record with any value of this dimension exists in specified classification definition, else False</returns>
    public static IResult RecordClassifiedInClassDefByDimExists(IIdentifier dimId, IIdentifier clasDefId, out Boolean exists)
    {
      exists = false;
      CResult r = EVRIVIKParamsValidator.Validate("Weryfikacja istnienia rekordów, sklasyfikowanych w dowolnej klasyfikacji " +
        "o zadanej definicji, dowolną wartością zadanego wymiaru",
        new CParamValidator(nameof(dimId), dimId,
        null, CIdentifier.Empty),
        new CParamValidator(nameof(clasDefId), clasDefId,
        null, CIdentifier.Empty));
      if (!r.Success)
      {
        return r;
      }

      r.Check(Initialize());
      if (!r.Success)
      {
        return r;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          r.Check(_RecordClassifiedByDimExists(dimId, clasDefId, out exists));
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }

      return r;
    }

    /// <summary>
    /// Checks if exists any record classified in any classification (of specified classification definition) by any dimension's value
    /// </summary>
    /// <param name="dimId">Dimension identifier</param>
    /// <param name="clasDefId">Optional - classification definition identifier</param>
    /// <param name="exists">Output value - Is exists any record with any value of this dimension in specified classification definition</param>
    /// <returns>True if record with any value of this dimension exists in specified classification definition, else False</returns>
    private static IResult _RecordClassifiedByDimExists(IIdentifier dimId, IIdentifier clasDefId, out Boolean exists)
    {
      exists = false;

      // 1. Gather data
      CResult r = new CResult("Weryfikacja istnienia rekordów");

      // 1.1 Pobranie symbolu wymiaru
      string dimSymbol = "";
      // Without the dimension symbol the column name cannot be built, so the check stops and
      // exists stays false.
      if (r.Check(_GetDimSymbol(dimId, out dimSymbol)).Error)
      {
        return r;
      }

      // 1.2 Obliczenie nazwy kolumny z wartościami wymiaru w tabeli klasyfikacji
      string dimColumnName = DimColumnName(dimSymbol);

      // 1.3 Pobranie klasyfikacji, w których używany jest wymiar i które są w zadanej definicji (opcjonalne)
      DataSetClasifications.ClasificationsDataTable cl = new DataSetClasifications.ClasificationsDataTable();
      DataSetClasifications dsCl = new DataSetClasifications();
      List<ICondition> conds = new List<ICondition>();
      conds.Add(DALMaker.MakeIdentifierCondition(dimId, dsCl.Dimensions.IdColumn, dsCl.Dimensions.GuidColumn));
      // The classification definition filter is optional; with an empty identifier every
      // classification that uses the dimension is examined.
      if (!CIdentifier.IsNullOrEmpty(clasDefId))
      {
        conds.Add(DALMaker.MakeIdentifierCondition(clasDefId, dsCl.ClasificationsDef.IdColumn, dsCl.ClasificationsDef.GuidColumn));
      }

      // Classifications are joined through their definition and the definition's dimensions to the
      // dimension, so only classifications whose definition includes dimId are returned.
      IDALResult readRes = new CDALResult(DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(
        dsCl.Clasifications,
        DALMaker.MakeSelectItems(new DataTable[] { dsCl.Clasifications }),
        new IJoinCriteria[] {
          new CJoinCriteria(new DataColumn[] { dsCl.Clasifications.ClasificationsDefIdColumn }, new DataColumn[] { dsCl.ClasificationsDef.IdColumn }, SSJoinType.LeftInner),
          new CJoinCriteria(new DataColumn[] { dsCl.ClasificationsDef.IdColumn }, new DataColumn[] { dsCl.ClasificationDims.ClasificationsDefIdColumn }, SSJoinType.LeftInner),
          new CJoinCriteria(new DataColumn[] { dsCl.ClasificationDims.DimensionsIdColumn }, new DataColumn[] { dsCl.Dimensions.IdColumn }, SSJoinType.LeftInner),
        },
        conds.ToArray())));
      if(r.Check(readRes).Error)
      {
        return r;
      }

      // The join read returns its rows in a table named "LastJoinRead", which is merged into the
      // typed classifications table.
      cl.Merge(readRes.ResultDataSet.Tables["LastJoinRead"]);

      if(cl.Count == 0)
      {
        return r;
      }

      foreach(DataSetClasifications.ClasificationsRow clRow in cl)
      {
        // 1.4 Pobranie tabeli klasyfikacji i weryfikacja obecności kolumny z wartościami wymiaru
        DataTable clTable = null;
        if (r.Check(_CreateTableFromRow(clRow, out clTable)).Error)
        {
          return r;
        }
        // A classification whose table lacks the dimension column is skipped rather than treated
        // as an error.
        if (clTable != null && clTable.Columns.Contains(dimColumnName))
        {
          // 2. Weryfikacja istnienia rekordów, sklasyfikowanych dowolną wartością wymiaru

          // 2.1 Utworzenie kryterium
          CDALRequest sel = new CDALRequest(clTable, new ICondition[]
          {
            new CCondition(clTable.Columns[dimColumnName], SSOperationType.NotEqual, DBNull.Value)
          });
          // Only one row is requested because finding any non-null dimension value is enough to
          // answer the question.
          sel.RowsToRetrieve = 1;

          // 2.2 Wykonanie odczytu danych
          r.Add(DALFExec.ExecuteCmd(sel));

          // 3. Informacja o wynikach wyszukiwania
          if (clTable.Rows.Count > 0)
          {
            // The search stops at the first classification that has such a record; later
            // classifications are not read.
            exists = true;
            return r;
          }
        }
      }

      return r;
    }


    #endregion Check for dim is classified


    #region GetClasificationTable

    /// <summary>
    /// Returns Clasification Table by clasification id
    /// </summary>
    /// <param name="clasificationId">Clasification identifier</param>
    /// <returns>Clasification table (empty table)</returns>
    public static DataTable GetClasificationTable(IIdentifier clasificationId)
    {
      EVRIVIKUtility.Verify(Initialize());
      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
      {
        return _GetClasificationTable(clasificationId);
      }
    }

    /// <summary>
    /// Returns Clasification Table by clasification id
    /// </summary>
    /// <param name="clasificationId">Clasification identifier</param>
    /// <returns>Clasification table (empty table) - cloned from the prepared GetClasificationTable</returns>
    private static DataTable _GetClasificationTable(IIdentifier clasificationId)
    {
      DataTable ret = null;
      string clTableName = _GetClasificationTableName(clasificationId);

      if (SessionData.ClasificationTablesDataSet.Tables.Contains(clTableName))
      {
        // A clone gives the caller an empty table with the same schema, so the shared session
        // dataset is never filled or altered by callers; null is returned when the table is not
        // loaded.
        ret = SessionData.ClasificationTablesDataSet.Tables[clTableName].Clone();
      }
      return ret;
    }

    /// <summary>
    /// Returns Clasification Table by clasification id and check, if it is still there. If not, returns Clasification Table error.
    /// </summary>
    /// <param name="clasificationId">Clasification identifier</param>
    /// <param name="dtClassif">Output - Clasification table (empty table)</param>
    /// <returns>Clasification table (empty table) - cloned from the prepared GetClasificationTable with check of existence</returns>
    private static IResult _GetClasificationTableWithCheck(IIdentifier clasificationId, out DataTable dtClassif)
    {
      dtClassif = null;
      CResult r = EVRIVIKParamsValidator.Validate("_GetClasificationTableWithCheck",
        new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));

      try
      {
        string clTableName = _GetClasificationTableName(clasificationId);
        dtClassif = SessionData.ClasificationTablesDataSet.Tables[clTableName];
        if (dtClassif == null)
        {
          r.Add(new ClasificationTableNotFoundException(clTableName));
          r.AddInfo(ClasificationsResources.ClasificationTableNotFoundInDataSetException);
          return r;
        }
        // The table is cloned before the element-id column check so the caller gets a schema-only
        // copy rather than the shared session table.
        dtClassif = dtClassif.Clone();
        if (dtClassif.Columns[ClasificationElementIdColumnName_] == null)
        {
          r.Add(new ClasificationTableElmentIdColumnNotFoundException(clasificationId));
          r.AddInfo(ClasificationsResources.IncorrectClasificationTableStructure);
          return r;
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }

      return r;
    }

    /// <summary>
    /// Returns table of the classified records for a given clasification. If the table is not yet present in the clasification tables dataset,
    /// it is taken from the total dataset and added there.
    /// </summary>
    /// <param name="clasification">Clasification</param>
    /// <param name="classifiedTable">Output - table of the classified records</param>
    /// <returns>Result of the operation</returns>
    private static IResult _GetClasifiedTableWithCheck(IClasification clasification, out DataTable classifiedTable)
    {
      classifiedTable = null;
      CResult r = EVRIVIKParamsValidator.Validate("_GetClassifiedTableWithCheck",
        new CParamValidator("clasification", clasification));
      if (!r)
      {
        return r;
      }
      r = EVRIVIKParamsValidator.Validate("_GetClassifiedTableWithCheck",
        new CParamValidator("clasification.TypeTable", clasification.TypeTable, !string.IsNullOrEmpty(clasification.TypeTable)));
      if (!r)
      {
        return r;
      }

      try
      {
        // The session dataset is locked while the table is looked up and possibly added, so two
        // threads cannot add the same table name, which would throw.
        lock (SessionData.GetType())
        {
          if (SessionData.ClasificationTablesDataSet.Tables.Contains(clasification.TypeTable))
          {
            classifiedTable = SessionData.ClasificationTablesDataSet.Tables[clasification.TypeTable];
          }
          else
          {
            if (!r.Check(FDALInstaller.GetTableFromTotalDataSet(clasification.TypeTable, out classifiedTable)))
            {
              return r;
            }
            if (classifiedTable != null)
            {
              // The table taken from the total dataset is cloned so that adding it to the session
              // dataset does not move it out of its original dataset.
              classifiedTable = classifiedTable.Clone();
              var attr = DALMaker.GetDALExtendedPropAttribute(classifiedTable);
              // The copy is marked as not owned before it is registered; the changed attribute is
              // written back to the table's extended properties.
              if (attr.Owner)
              {
                attr.Owner = false;
                DALMaker.MoveAttrs2ExtendedProp(classifiedTable, attr, true);
              }
              SessionData.ClasificationTablesDataSet.Tables.Add(classifiedTable);
            }
          }
          if (classifiedTable == null)
          {
            r.Add(new ClasifiedTableNotRegisteredException(clasification.TypeTable));
            r.AddInfo(ClasificationsResources.ClasifiedTableNotRegisteredException, clasification.TypeTable);
            return r;
          }
          FKColumn(clasification, classifiedTable);
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    #endregion GetClasificationTable


    #region Register classification change processing events handler

    /// <summary>
    /// Rejestracja delegata, do którego będzie dostarczana lista elementów zaraportowanych we wskazanej klasyfikacji, która
    /// została zmieniona w przestrzeni warunków zadanych tym elemantem
    /// </summary>
    /// <param name="clasificationId">Identyfikator klasyfikacji</param>
    /// <param name="handler">Metoda dostarczająca listę elementów</param>
    /// <returns>Wynik operacji</returns>
    public static IResult RegisterGetElements(IIdentifier clasificationId, GetElementsHandler handler)
    {
      CResult r = EVRIVIKParamsValidator.Validate(ClasificationsResources.ElementRegisterForChanges,
        new CParamValidator("clasificationId", clasificationId,
        null, CIdentifier.Empty),
        new CParamValidator("handler", handler));
      if (!r.Success)
      {
        return r;
      }

      try
      {
        lock (SessionData.GetElementsHandlers)
        {
          GetElementsHandler getElementsHandler = null;
          // Only one GetElements handler is kept per classification; registering again replaces
          // the earlier one instead of failing.
          if (SessionData.GetElementsHandlers.TryGetValue(clasificationId, out getElementsHandler))
          {
            SessionData.GetElementsHandlers[clasificationId] = handler;
          }
          else
          {
            SessionData.GetElementsHandlers.Add(clasificationId, handler);
          }
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    #endregion Register classification change processing events handler


    #region ClasificationDefs

    /// <summary>
    /// Get one ClasificationDef by Id (classification identifier).
    /// </summary>
    /// <param name="clasificationDefId">Clasification identifier</param>
    /// <param name="clasificationsDefRow">Output - results</param>
    /// <returns></returns>
    public static IResult GetClasificationDef(IIdentifier clasificationDefId, out DataSetClasifications.ClasificationsDefRow clasificationsDefRow)
    {
      clasificationsDefRow = null;
      CResult r = EVRIVIKParamsValidator.Validate(nameof(GetClasificationDef));

      r.Check(Initialize());
      if (!r.Success)
      {
        return r;
      }
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          r.Check(_GetClasificationDef(clasificationDefId, out clasificationsDefRow));
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    /// <summary>
    /// Checks if ClasificationDef with this Id already exists
    /// </summary>
    /// <param name="clasificationDefId">Clasification identifier</param>
    /// <param name="exists">If exists</param>
    /// <returns>If exists</returns>
    public static IResult ClasificationDefExists(IIdentifier clasificationDefId, out bool exists)
    {
      exists = false;
      CResult r = new CResult("FClasifications.ClasificationDefExists");

      // A null or empty identifier is not an error here; it simply reports that the definition
      // does not exist.
      if (CIdentifier.IsNullOrEmpty(clasificationDefId))
      {
        return r;
      }

      r.Check(Initialize());
      if (!r.Success)
      {
        return r;
      }
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          var defTab = new DataSetClasifications.ClasificationsDefDataTable();

          //pozwolenie na aktualizacje struktury tablicy ClasificationsDef na poczatku uaktualniania modulu
          if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null)
          {
            // When upgrading to a target below 14.0 the BIDimsMaxCount column is removed from the
            // read schema, because the database table does not have it yet and the read would
            // otherwise fail.
            if (DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
            {
              //usuniecie kolumny, której jeszcze nie ma w ClasificationsDef, zostanie ona dodana w dalszej czesci aktualizacji struktury tablic klasyfikacji
              defTab.Columns.Remove(defTab.BIDimsMaxCountColumn);
            }
          }

          if (!r.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(defTab,
            new ICondition[] { DALMaker.MakeIdentifierCondition(clasificationDefId, defTab.IdColumn, defTab.GuidColumn) }))))
          {
            return r;
          }
          if (defTab.Rows.Count > 0)
          {
            exists = true;
          }
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }
      return r;
    }

    /// <summary>
    /// Gets all ClasificationDefs.
    /// </summary>
    /// <param name="defsList">List of definitions (out param).</param>
    /// <returns>Result of method</returns>
    public static IResult GetAllClasificationDefs(out List<IClasificationDef> defsList)
    {
      defsList = null;
      CResult r = EVRIVIKParamsValidator.Validate("Odczyt listy wszytkich definicji klasyfikacji");

      r.Check(Initialize());
      if (r.Error)
      {
        return r;
      }

      try
      {
        DataSetClasifications.ClasificationsDefDataTable defsTable;
        // A null table with a successful result leaves defsList null, not an empty list.
        if (!r.Check(GetAllClasificationDefs(out defsTable)).Success || defsTable == null)
        {
          return r;
        }

        defsList = new List<IClasificationDef>();
        foreach (DataSetClasifications.ClasificationsDefRow defRow in defsTable)
        {
          IIdentifier clasDefId = new CIdentifier(defRow.Id, defRow.Guid);
          List<IClasificationDimension> classificationDimensionsList = null;
          // Any failure while reading one definition's dimensions stops the loop and returns the
          // partially filled list.
          r.Add(_GetAllDimensions(clasDefId, out classificationDimensionsList));
          if (!r.Success)
          {
            return r;
          }
          defsList.Add(new CClasificationDef(defRow, classificationDimensionsList));
        }
      }
      catch (Exception ex)
      {
        r.Add(ex);
      }

      return r;
    }
    #endregion ClasificationDefs
  }
}
