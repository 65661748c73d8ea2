/*
 * Manages scalar groups. Each group is a ScalarGroups row that records a scalar type's full name,
 * and each owns a generated DataTable (Id, Guid, Owner, Value, Added) whose rows are the group's
 * scalars. On firm log-on, Initialize reads the groups, builds their table schemas into one static
 * DataSet shared by all sessions, and registers that DataSet with the DAL; firm logging-off and
 * log-off unregister it again. Per-session flags keep this setup from re-entering itself. Most
 * public operations call Initialize, take the firm state lock, and then work on the group's
 * registered table, collecting outcomes and caught exceptions in a CResult.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;


namespace Lorvomex.Common.StructTree.Struct {
  public static class FScalars {
    /// <summary>
    /// Column names used both when CreateGroupTable builds each group table's schema and when the
    /// methods below read, write or filter rows. Renaming one here changes the schema and those row
    /// accesses together.
    /// </summary>
    internal static class ScalarColumnNames {
      public const string Id = "Id";
      public const string Guid = "Guid";
      public const string Owner = "Owner";
      public const string Value = "Value";
      public const string Added = "Added";
    }

    /// <summary>
    /// Per-session state. Initialized and Initializing track the public Initialize/Deinitialize
    /// pair, while ScalarsDSinitialized and ScalarsDSinitializing track the inner dataset build.
    /// The BoolLock values serve both as lock targets and as flags tested directly in conditions,
    /// and their State property is how they are switched.
    /// </summary>
    private class CSessionData {
      public bool ScalarsDSinitializing = false;
      public BoolLock Initialized = new BoolLock(false);
      public BoolLock Initializing = new BoolLock(false);
      public BoolLock ScalarsDSinitialized = new BoolLock(false);
    }

    /// <summary>
    /// Fetches this class's state from the current session under the key typeof(FScalars).Name. On
    /// first access it creates and stores a fresh CSessionData, so each session starts
    /// uninitialized even though m_ScalarTablesDS is static and shared by all of them.
    /// </summary>
    private static CSessionData SessionData {
      get {
        string key = typeof(FScalars).Name;
        CSessionData result = FCommonServer.CurrentSession.GetData<CSessionData>(key);
        if (result == null) {
          result = new CSessionData();
          FCommonServer.CurrentSession[key] = result;
        }
        return result;
      }
    }
    
    /// <summary>
    /// One DataSet for the whole process, holding one table definition per scalar group.
    /// InitializeScalarsDS, DeinitializeScalarsDS and RemoveScalarGroup lock it before changing its
    /// tables, and this whole DataSet is what gets registered with and unregistered from the DAL.
    /// </summary>
    private static readonly DataSet m_ScalarTablesDS = new DataSet("Scalars");
    /// <summary>
    /// The static constructor only hooks session opening. The firm and entity-registration handlers
    /// are attached later, from FCommonServer_SessionOpened.
    /// </summary>
    static FScalars() {
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
    }
    /// <summary>
    /// Has no body of its own. Calling it makes the runtime run the static constructor if that has
    /// not run yet, which attaches the SessionOpened handler.
    /// </summary>
    public static void StaticConstruct() { }

    /// <summary>
    /// Runs each time a session opens and attaches the firm log-on, logging-off, log-off and
    /// entity-registration handlers, which drive the initialize and deinitialize paths below.
    /// </summary>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e) {
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
      FApplication.FirmLoggingOff += FApplication_FirmLoggingOff;
      DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
    }
    
    /// <summary>
    /// Before the firm logs off, this tears down the dataset registration directly, bypassing
    /// Deinitialize and its Initialized flag. When FirmLoggedOff later calls Deinitialize,
    /// DeinitializeScalarsDS finds ScalarsDSinitialized already false and returns at once, and
    /// Deinitialize then clears Initialized.
    /// </summary>
    private static IResult FApplication_FirmLoggingOff(object sender, EventArgs args) {
      return DeinitializeScalarsDS();
    }

    /// <summary>
    /// When the DAL asks for entity registration, registers the typed classification DataSet, which
    /// contains the ScalarGroups table. The per-group scalar tables are registered separately, in
    /// InitializeScalarsDS.
    /// </summary>
    private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e) {
      return DALFRegistration.RegisterEntitiesDefault(new DataSetClasifications());
    }

    /// <summary>
    /// Firm log-on is the event that normally builds the per-group tables for the session.
    /// </summary>
    private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args) {
      return Initialize();
    }

    /// <summary>
    /// Builds and registers the scalar tables once per session. The lock on Initialized serialises
    /// callers within a session, and Initializing breaks recursion. InitializeScalarsDS calls
    /// GetAllScalarGroups, which calls Initialize again on the same thread. The monitor is
    /// re-entrant, so that nested call enters the lock, sees Initializing set, and returns an empty
    /// result instead of looping. Initialized is set only after the inner build succeeds, so a
    /// failed attempt is retried on the next call.
    /// </summary>
    public static IResult Initialize() {
      CResult result = CResult.New(ClasificationsResources.ScalarsInitialize);
      lock ( SessionData.Initialized ) {
        if ( SessionData.Initialized )
          return result;

        if ( SessionData.Initializing )
          return result;

        try {
          SessionData.Initializing.State = true;
          result.Check( InitializeScalarsDS() );
          if ( !result.Success )
            return result;

          SessionData.Initialized.State = true;
        }
        catch ( Exception e ) {
          result.Add(e);
        }
        finally {
          // Cleared in finally so that an exception or an early return cannot leave the session
          // marked as initializing. Otherwise every later Initialize would return without doing
          // anything.
          SessionData.Initializing.State = false;
        }
      }
      return result;
    }

    /// <summary>
    /// Rebuilds m_ScalarTablesDS from the database: it clears the dataset, reads all groups, adds
    /// one uninstalled table definition per group, then registers the whole dataset with the DAL.
    /// It takes the dataset lock before the session flag lock, the same order DeinitializeScalarsDS
    /// uses. ScalarsDSinitializing is a plain bool that guards re-entry the way Initializing does
    /// for Initialize.
    /// </summary>
    private static IResult InitializeScalarsDS() {
      CResult result = CResult.New(ClasificationsResources.ScalarsInitialize);
      lock ( m_ScalarTablesDS )
      lock ( SessionData.ScalarsDSinitialized ) {
        if ( SessionData.ScalarsDSinitialized )
          return result;

        if ( SessionData.ScalarsDSinitializing )
          return result;

        try {
          SessionData.ScalarsDSinitializing = true;

          // Starts from an empty dataset so that tables from an earlier build, possibly by another
          // session, are not left in place. If they were, Tables.Add in CreateGroupTable would
          // throw on a duplicate name.
          m_ScalarTablesDS.Tables.Clear();

          DataSetClasifications.ScalarGroupsDataTable tabScalarGroups;
          // Going through GetAllScalarGroups re-enters Initialize. When called from Initialize,
          // that nested call returns immediately because Initializing is already true.
          if (!result.Check(GetAllScalarGroups(out tabScalarGroups)))
            return result;

          // Passes installTable false because the database tables already exist, so only the
          // in-memory schema is built. ScalarType holds the full type name written by
          // AddScalarGroup and is turned back into a Type here for the Value column.
          foreach (var scalarGroup in tabScalarGroups) {
            if ( ! result.Check(
                      CreateGroupTable(new CIdentifier(scalarGroup.Id, scalarGroup.Guid),
                                       System.Type.GetType(scalarGroup.ScalarType),
                                       false)) )
              return result;
          }

          // Registration is skipped when there are no groups, so an empty dataset is never
          // registered. Any error from registration is added to the result, which the next line
          // inspects.
          if ( m_ScalarTablesDS.Tables.Count > 0 )
            result.Add( DALFRegistration.RegisterEntitiesDefault(m_ScalarTablesDS) );
          if ( result.Error )
            return result;

          // Set only after every table was built and registered without error. Any early return
          // leaves it false, so the next Initialize rebuilds from scratch.
          SessionData.ScalarsDSinitialized.State = true;
        }
        catch ( Exception e ) {
          result.Add(e);
        }
        finally {
          SessionData.ScalarsDSinitializing = false;
        }
      }
      return result;
    }

    private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args) {
      return Deinitialize();
    }

    /// <summary>
    /// Mirror of Initialize. It acts only when this session is initialized, and reuses Initializing
    /// as a busy marker so it cannot overlap an Initialize in the same session. Initialized is
    /// cleared only when the inner teardown succeeds, so a failed teardown can be retried.
    /// </summary>
    public static IResult Deinitialize() {
      CResult result = CResult.New(ClasificationsResources.ScalarsDeinitialize);
      lock ( SessionData.Initialized ) {
        if ( ! SessionData.Initialized )
          return result;

        if ( SessionData.Initializing )
          return result;

        try {
          SessionData.Initializing.State = true;
          result.Check( DeinitializeScalarsDS() );
          if ( !result.Success )
            return result;

          SessionData.Initialized.State = false;
        }
        catch ( Exception e ) {
          result.Add(e);
        }
        finally {
          SessionData.Initializing.State = false;
        }
      }
      return result;
    }

    /// <summary>
    /// Unregisters the group tables from the DAL. It first deinitializes FClasifications. It then
    /// rebuilds the table definitions from a fresh read of the groups, so the dataset passed to
    /// UnregisterEntities names every group table currently in the database.
    /// </summary>
    private static IResult DeinitializeScalarsDS() {
      CResult result = CResult.New(ClasificationsResources.ScalarsDeinitialize);
      lock ( m_ScalarTablesDS )
      lock ( SessionData.ScalarsDSinitialized ) {
        if ( ! SessionData.ScalarsDSinitialized )
          return result;

        if ( SessionData.ScalarsDSinitializing )
          return result;

        try {
          SessionData.ScalarsDSinitializing = true;
          // Add records the outcome of FClasifications.Deinitialize without stopping. A failure
          // there still shows in result.Success, which is checked after unregistering.
          result.Add(FClasifications.Deinitialize());

          m_ScalarTablesDS.Tables.Clear();

          DataSetClasifications.ScalarGroupsDataTable tabScalarGroups = new DataSetClasifications.ScalarGroupsDataTable();
          // Same read as GetAllScalarGroups, made directly through the DAL so that no Initialize
          // call is made from inside the teardown.
          if ( !result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tabScalarGroups))) )
            return result;

          foreach (var scalarGroup in tabScalarGroups) {
            if ( !result.Check( CreateGroupTable(new CIdentifier(scalarGroup.Id, scalarGroup.Guid),
                                                 System.Type.GetType(scalarGroup.ScalarType),
                                                 false)) )
              return result;
          }

          // Unregisters the rebuilt dataset as a whole. The tables stay defined in
          // m_ScalarTablesDS until the next rebuild clears them.
          result.Add( DALFRegistration.UnregisterEntities(m_ScalarTablesDS) );
          if ( !result.Success )
            return result;
          // Cleared only after a successful unregister, so a failure leaves the session marked as
          // registered and a later call tries again.
          SessionData.ScalarsDSinitialized.State = false;
        }
        catch ( Exception e ) {
          result.Add(e);
        }
        finally {
          SessionData.ScalarsDSinitializing = false;
        }
      }
      return result;
    }

    /// <summary>
    /// Builds the DAL entity name of a group's scalar table from a resource prefix and the group's
    /// integer id. A group with IntId 12 gets the prefix followed by "12". Only IntId is read, so
    /// the identifier needs its Local part filled first.
    /// </summary>
    private static string GetGroupTableName(IIdentifier groupId) {
      return ClasificationsResources.FScalars_ExtScalarTableName + groupId.IntId.ToString();
    }

    /// <summary>
    /// Default form used by AddScalarGroup: it builds the schema and also installs the table in the
    /// database.
    /// </summary>
    private static IResult CreateGroupTable(IIdentifier groupId, Type scalarType) {
      return CreateGroupTable(groupId, scalarType, true);
    }

    /// <summary>
    /// Defines one group's scalar table and adds it to m_ScalarTablesDS. With installTable true, it
    /// also registers the dataset and recreates the database table. The table has an auto-numbered
    /// int Id primary key, a unique Guid, a required Owner of at most 255 characters, a Value of
    /// the group's scalar type and an Added timestamp. None of these columns accepts DBNull.
    /// </summary>
    private static IResult CreateGroupTable(IIdentifier groupId, Type scalarType, bool installTable) {
      CResult result = new CResult(ClasificationsResources.FScalars_CreateGroupTable);

      // The table name needs IntId, so an identifier lacking its Local part is first completed
      // from the database. An unknown group stops here with an error, because CompleteGroupId is
      // asked for an exception rather than a warning.
      if ( (groupId.Kind & IdentifierKind.Local) != IdentifierKind.Local )
        if( ! result.Check(CompleteGroupId(ref groupId, true)) )
          return result;
      
      try {
        var scalarsTable = new DataTable(GetGroupTableName(groupId));

        var idColumn = new DataColumn();
        idColumn.ColumnName = ScalarColumnNames.Id;
        idColumn.DataType = typeof(int);
        // Seed 1 and step 1 give new rows provisional ids in memory. _SaveScalars and
        // _AddScalar2Group read the Id column back after saving to build each scalar's identifier.
        idColumn.AutoIncrement = true;
        idColumn.AutoIncrementSeed = 1;
        idColumn.AutoIncrementStep = 1;
        idColumn.AllowDBNull = false;
        scalarsTable.Columns.Add(idColumn);

        var guidColumn = new DataColumn();
        guidColumn.ColumnName = ScalarColumnNames.Guid;
        guidColumn.DataType = typeof(Guid);
        guidColumn.AllowDBNull = false;
        scalarsTable.Columns.Add(guidColumn);

        var ownerColumn = new DataColumn();
        ownerColumn.ColumnName = ScalarColumnNames.Owner;
        ownerColumn.DataType = typeof(string);
        ownerColumn.AllowDBNull = false;
        ownerColumn.MaxLength = 255;
        scalarsTable.Columns.Add(ownerColumn);

        var valueColumn = new DataColumn();
        valueColumn.ColumnName = ScalarColumnNames.Value;
        // The Value column takes whatever Type the group declares. If that Type is null, the
        // DataColumn setter throws, and the catch below turns this into an error in the result.
        valueColumn.DataType = scalarType;
        valueColumn.AllowDBNull = false;
        scalarsTable.Columns.Add(valueColumn);

        var addedColumn = new DataColumn();
        addedColumn.ColumnName = ScalarColumnNames.Added;
        addedColumn.DataType = typeof(DateTime);
        addedColumn.AllowDBNull = false;
        scalarsTable.Columns.Add(addedColumn);

        // For a table named X, the constraints are PK_X, the primary key on Id, and UC_X_Guid, a
        // unique non-primary constraint on Guid. Guid values therefore must not repeat within one
        // group table.
        scalarsTable.Constraints.Add("PK_" + scalarsTable.TableName, idColumn, true);
        scalarsTable.Constraints.Add("UC_" + scalarsTable.TableName + "_" + guidColumn.ColumnName, guidColumn, false);

        // Clearing first leaves the ExtendedAttribute entry as the only extended property. It
        // marks the table as DAL-managed, owned and dynamic, at version 1.
        scalarsTable.ExtendedProperties.Clear();
        DALExtendedPropAttribute extendedAttribute = new DALExtendedPropAttribute();
        extendedAttribute.DalManaged = true;
        extendedAttribute.Owner = true;
        extendedAttribute.Version = 1;
        extendedAttribute.DynamicTable = true;
        scalarsTable.ExtendedProperties.Add("ExtendedAttribute", extendedAttribute);

        // Added before the install step so the registration below includes this table. If a table
        // with the same name is already in the dataset, Tables.Add throws, and the catch records
        // that in the result.
        m_ScalarTablesDS.Tables.Add(scalarsTable);

        if ( installTable ) {
          // Registrar la tabla para poder hacer las lecturas y escrituras sin transacciones propias.
          result.Check(DALFRegistration.RegisterEntitiesDefault(m_ScalarTablesDS));
          if ( !result.Success )
            return result;

          // Hacer update de la tabla.
          bool isTableInstalled;
          // An existing database table with the same name is uninstalled before InstallTable runs,
          // so the install never meets a table already in place.
          if ( ! result.Check(FDALInstaller.IsTableInstalled(scalarsTable, null, out isTableInstalled)) )
            return result;
          if ( isTableInstalled )
            if ( ! result.Check(FDALInstaller.UnInstallTable(scalarsTable, null)) )
              return result;

          result.Check(FDALInstaller.InstallTable(scalarsTable, null));
        }
      }
      catch ( Exception ex ) {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Reads every scalar group row into a new typed table. The out table is assigned first, so
    /// callers get an empty, non-null table even when Initialize fails. When called from
    /// InitializeScalarsDS, the nested Initialize returns at once because Initializing is set.
    /// </summary>
    public static IResult GetAllScalarGroups(out DataSetClasifications.ScalarGroupsDataTable scalarGroupsTable) {
      scalarGroupsTable = new DataSetClasifications.ScalarGroupsDataTable();

      CResult result = new CResult(ClasificationsResources.FScalars_GetAllScalarGroups);

      if ( !result.Check(Initialize()) )
        return result;

      // The firm state lock is held only around the DAL read. The using block releases it even if
      // the read throws.
      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(scalarGroupsTable)));
      }

      return result;
    }

    /// <summary>
    /// Deletes a scalar group. It first confirms that exactly one ScalarGroups row matches the id.
    /// Then, inside one transaction scope, it uninstalls the group's scalar table, deletes and
    /// saves the group row, and drops the table from m_ScalarTablesDS. A missing group is reported
    /// as a warning, not as an error.
    /// </summary>
    public static IResult RemoveScalarGroup(IIdentifier id) {
      CResult result = EVRIVIKParamsValidator.Validate("RemoveScalarGroup",
                              new CParamValidator("id", id, null, CIdentifier.Empty));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          var scalarGroupTable = new DataSetClasifications.ScalarGroupsDataTable();

          if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(scalarGroupTable, DALMaker.MakeIdentifierCondition(id, scalarGroupTable.IdColumn, scalarGroupTable.GuidColumn))))) 
            return result;

          // Zero matches and several matches both count as not found, and nothing is changed.
          if (scalarGroupTable.Rows.Count != 1) {
            result.Add(new ScalarGroupIdNotFoundWarning(id));
            return result;
          }
        
          using (var trans = new TransScope()) {
            DataTable wantedScalarsTable;
            // Fetches the table the DAL registered under the group's name. That is the same name
            // m_ScalarTablesDS uses, so the removal below finds it by TableName.
            if ( !result.Check(GetGroupTable(id, out wantedScalarsTable)) )
              return result;

            // Dejar de considerar como entidad registrada.
            if (!result.Check(FDALInstaller.UnInstallTable(wantedScalarsTable)))
              return result;

            // Borrar el grupo
            scalarGroupTable.Rows[0].Delete();
            // The group row is marked deleted above, so this save removes it from the database.
            if (!result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", scalarGroupTable )))
              return result;

            // Quitar la tabla del grupo borrado del dataset compartido.
            lock ( m_ScalarTablesDS ) {
              // The dataset is shared across sessions and rebuilt under the same lock, hence the
              // lock. The Contains check makes removal a no-op when the table is already gone.
              if ( m_ScalarTablesDS.Tables.Contains(wantedScalarsTable.TableName) )
                m_ScalarTablesDS.Tables.Remove(wantedScalarsTable.TableName);
            }

            // Reached only when every step succeeded. Any early return disposes the scope without
            // completing it.
            trans.Complete();
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Creates a group and its scalar table in one transaction scope. It saves the ScalarGroups
    /// row, takes the Id from the saved row, then builds, registers and installs the table through
    /// CreateGroupTable. groupId is set and the scope is completed only when both steps succeed; on
    /// failure the out value stays null.
    /// </summary>
    public static IResult AddScalarGroup(Guid guid, string name, Type scalarType, string description, out IIdentifier groupId) {
      groupId = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_AddScalarGroup,
                                                            new CParamValidator("guid", guid, null, Guid.Empty),
                                                            new CParamValidator("name", name, null, string.Empty),
                                                            new CParamValidator("scalarType", scalarType, scalarType.IsValueType),
                                                            new CParamValidator("description", description, null));
      if ( !result || !result.Check( Initialize() ) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          var scalarGroupTable = new DataSetClasifications.ScalarGroupsDataTable();
          var newRow = scalarGroupTable.NewScalarGroupsRow();
          newRow.Guid = guid;
          newRow.Name = name;
          // Stores the full type name. InitializeScalarsDS and DeinitializeScalarsDS turn it back
          // into a Type with Type.GetType when they rebuild the tables.
          newRow.ScalarType = scalarType.FullName;
          newRow.Description = description;
          scalarGroupTable.AddScalarGroupsRow(newRow);

          // Grabar el grupo, crear su tabla de escalares, instalarla (create table, create update trigger, etc).
          using (var scope = new TransScope(TransactionScopeOption.Required)) {
            result.Check(DALFExec.ExecuteCmd(
                           new CDALRequest("EVRIVIKReservedCommandSave", scalarGroupTable)));
            if ( !result.Success )
              return result;

            // newRow.Id is read after the save, so it holds whatever the save left in the row. The
            // scalar table name is derived from it, and GetGroupTableName must produce the same
            // name later.
            IIdentifier newGroupId = new CIdentifier(newRow.Id, newRow.Guid);

            result.Check(CreateGroupTable(newGroupId, scalarType));

            if (result.Success) {
              groupId = newGroupId;
              scope.Complete();
            }
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Gives the new group a freshly generated Guid.
    /// </summary>
    public static IResult AddScalarGroup(string name, Type scalarType, string description, out IIdentifier groupId) {
      return AddScalarGroup(System.Guid.NewGuid(), name, scalarType, description, out groupId);
    }

    /// <summary>
    /// Also defaults the description to an empty string.
    /// </summary>
    public static IResult AddScalarGroup(string name, Type scalarType, out IIdentifier groupId) {
      return AddScalarGroup(name, scalarType, string.Empty, out groupId);
    }

    /// <summary>
    /// exists becomes true only when exactly one group row matches. A validation or initialization
    /// failure leaves it false, with the failure in the result.
    /// </summary>
    public static IResult ExistsScalarGroup(IIdentifier id, out Boolean exists) {
      CResult result =

        EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetGroupName,
                                    new CParamValidator("id", id, null, CIdentifier.Empty));
      exists = false;
      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          var scalarGroupTable = new DataSetClasifications.ScalarGroupsDataTable();

          if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(scalarGroupTable, 
                                                                DALMaker.MakeIdentifierCondition(id, 
                                                                                                 scalarGroupTable.IdColumn, 
                                                                                                 scalarGroupTable.GuidColumn)))))
            return result;

          if (scalarGroupTable.Rows.Count == 1) 
            exists = true;
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Looks a group up by its Id/Guid identifier. When no single row matches, name stays null and
    /// a warning is added.
    /// </summary>
    public static IResult GetGroupName(IIdentifier id, out string name) {
      name = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetGroupName,
                              new CParamValidator("id", id, null, CIdentifier.Empty));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          var scalarGroupTable = new DataSetClasifications.ScalarGroupsDataTable();

          if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(scalarGroupTable, 
                                                                       DALMaker.MakeIdentifierCondition(id, 
                                                                                                        scalarGroupTable.IdColumn, 
                                                                                                        scalarGroupTable.GuidColumn)))))
            return result;

          if (scalarGroupTable.Rows.Count == 1 ) {
            name = scalarGroupTable[0].Name;
          }
          else {
            result.Add(new ScalarGroupIdNotFoundWarning(id));
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Finds a group by exact match on the Name column. Two groups with the same name give a
    /// warning and a null id, just as no match does.
    /// </summary>
    public static IResult GetGroupId(string name, out IIdentifier id) {
      id = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetGroupId,
                              new CParamValidator("name", name, null, string.Empty));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          var scalarGroupTable = new DataSetClasifications.ScalarGroupsDataTable();

          // The condition compares only the Name column, so the lookup depends on the name alone.
          if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(scalarGroupTable, new CCondition(scalarGroupTable.NameColumn, name)))))
            return result;

          if (scalarGroupTable.Rows.Count == 1) {
            id = new CIdentifier(scalarGroupTable[0].Id, scalarGroupTable[0].Guid);
          }
          else {
            result.Add(new ScalarGroupNameNotFoundWarning(name));
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Wraps _CompleteGroupId with validation, initialization and the state lock. addException
    /// chooses whether an unknown group becomes an exception, as CreateGroupTable and GetGroupTable
    /// ask for, or a warning in the result.
    /// </summary>
    public static IResult CompleteGroupId(ref IIdentifier id, bool addException) {
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetGroupId,
                              new CParamValidator("id", id, null, CIdentifier.Empty));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using ( FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn) ) {
          if ( !_CompleteGroupId(ref id) ) {
            if ( addException )
              result.Add(new ScalarGroupIdNotFoundException(id));
            else
              result.Add(new ScalarGroupIdNotFoundWarning(id));
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Fills in both parts of an identifier. One that already has both the Local and the Global
    /// kind is returned untouched, without a query. Otherwise the group is read by whichever part
    /// the identifier has, and id is replaced with a new CIdentifier holding the row's Id and Guid.
    /// A null or empty identifier, or anything other than exactly one matching row, returns false
    /// with id unchanged.
    /// </summary>
    private static bool _CompleteGroupId(ref IIdentifier id) {
      if (!CIdentifier.IsNullOrEmpty(id)) {
        if (id.Kind == (IdentifierKind.Local | IdentifierKind.Global))
          return true;

        // Obtener la entidad correspondiente.
        var dbScalarGroups = new DataSetClasifications.ScalarGroupsDataTable();
        EVRIVIKUtility.Verify(
          DALFExec.ExecuteCmd(new CDALRequest(dbScalarGroups,
            DALMaker.MakeIdentifierCondition(id, dbScalarGroups.IdColumn, dbScalarGroups.GuidColumn)))
        );
        // Only a single match completes the id. Zero or several rows fall through to false.
        if (dbScalarGroups.Rows.Count == 1) {
          id = new CIdentifier(dbScalarGroups[0].Id, dbScalarGroups[0].Guid);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns the DAL-registered DataTable for a group. The table name comes from IntId, so an
    /// identifier without its Local part is completed first. For example, a Global-only identifier
    /// is replaced by one that carries the group's Id before the name is built.
    /// </summary>
    public static IResult GetGroupTable(IIdentifier groupId, out DataTable groupTable) {
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetGroupTable,
                                                            new CParamValidator("groupId", groupId, null, CIdentifier.Empty));

      groupTable = null;
      if ( !result || !result.Check(Initialize()) )
        return result;

      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        if ( (groupId.Kind & IdentifierKind.Local) != IdentifierKind.Local )
          if ( !result.Check(CompleteGroupId(ref groupId, true)) )
            return result;

        // The table is taken from the DAL registry by name, so the group must have been registered
        // by InitializeScalarsDS or CreateGroupTable.
        return result.Check(DALFRegistration.GetRegisteredEntity(GetGroupTableName(groupId), out groupTable));
      }
    }

    /// <summary>
    /// Saves a batch of scalars into a group. Scalars without an identifier are inserted and
    /// receive one; the others have their Value updated.
    /// </summary>
    public static IResult SaveScalars(IIdentifier groupId, params IScalar[] scalars) {
      CResult result = EVRIVIKParamsValidator.Validate("SaveScalars",
                                                            new CParamValidator("groupId", groupId, null, CIdentifier.Empty),
                                                            new CParamValidator("scalars", scalars, null));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          result.Check(_SaveScalars(groupId, scalars));
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Processes the array in one pass. For [new, existing, new], index 1 is updated at once
    /// through its own update request. Indexes 0 and 2 become new rows, recorded in newRows under
    /// keys 0 and 2. A single save then writes the new rows, and their Id and Guid are copied back
    /// into scalars[0] and scalars[2]. For existing scalars only Value is written; Owner and Added
    /// are left as they were.
    /// </summary>
    private static IResult _SaveScalars(IIdentifier groupId, params IScalar[] scalars) {
      CResult result = new CResult("_SaveScalars");

      DataTable scalarsTable;
      result.Check(GetGroupTable(groupId, out scalarsTable));
      if ( !result.Success )
        return result;

      SortedList<int, DataRow> newRows = new SortedList<int, DataRow>();

      for (int i = 0; i < scalars.Length; i++) {
        if (CIdentifier.IsNullOrEmpty(scalars[i].Id)) {
          DataRow row = scalarsTable.NewRow();

          row[ScalarColumnNames.Guid]  = Guid.NewGuid();
          // An empty or null owner falls back to this application instance's id, the owner
          // _AddScalar2Group always uses.
          row[ScalarColumnNames.Owner] = (string.IsNullOrEmpty(scalars[i].Owner) ? FApplication.InstanceId : scalars[i].Owner);
          row[ScalarColumnNames.Value] = scalars[i].Value;
          row[ScalarColumnNames.Added] = scalars[i].Added;

          scalarsTable.Rows.Add(row);
          newRows.Add(i, row);
        }
        else {
          // Updates by the scalar's Id or Guid, setting only the Value column.
          CDALUpdateRequest updateRequest = new CDALUpdateRequest(scalarsTable,
                                                                  new IUpdateItem[] { new CUpdateColumn(scalarsTable.Columns[ScalarColumnNames.Value], scalars[i].Value) },
                                                                  DALMaker.MakeIdentifierCondition(scalars[i].Id, scalarsTable.Columns[ScalarColumnNames.Id], scalarsTable.Columns[ScalarColumnNames.Guid]));
          // A failed update returns before any new rows are saved, but updates earlier in the loop
          // have already been executed.
          if (!result.Check(DALFExec.ExecuteCmd(updateRequest)))
            return result;
        }
      }

      // When the table has no rows, nothing is saved and no identifiers are assigned.
      if (scalarsTable.Rows.Count > 0) {
        // Save.
        if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", scalarsTable))))
          return result;

        // SortedList keys are positions in scalars, so each new row's identifier goes back to the
        // scalar it was made from, read after the save.
        foreach (var newRowIndex in newRows.Keys) {
          DataRow row = newRows[newRowIndex];
          scalars[newRowIndex].Id = new CIdentifier((int)row[ScalarColumnNames.Id], (Guid)row[ScalarColumnNames.Guid]);
        }
      }
      return result;
    }

    /// <summary>
    /// Inserts one value as a new row owned by this application instance. It returns an identifier
    /// built from the saved Id and the Guid generated here.
    /// </summary>
    private static IResult _AddScalar2Group<T>(IIdentifier groupId, T scalar, DateTime addedDate, out IIdentifier scalarId) {
      CResult result = new CResult(ClasificationsResources.FScalars_AddScalar2Group);

      scalarId = null;

      DataTable scalarsTable;

      result.Check(GetGroupTable(groupId, out scalarsTable));
      if ( !result.Success )
        return result;

      Guid newGuid = Guid.NewGuid();
      DataRow newRow = scalarsTable.NewRow();
      newRow[ScalarColumnNames.Guid] = newGuid;
      newRow[ScalarColumnNames.Owner] = FApplication.InstanceId;
      // The value is stored as given into a column typed as the group's scalar type. A value the
      // column cannot take makes the assignment throw, and the public callers catch that.
      newRow[ScalarColumnNames.Value] = scalar;
      newRow[ScalarColumnNames.Added] = addedDate;
      scalarsTable.Rows.Add(newRow);

      if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", scalarsTable))))
        return result;

      // Convert.ToInt32 reads the Id that the save left in the row.
      scalarId = new CIdentifier(Convert.ToInt32(newRow[ScalarColumnNames.Id]), newGuid);
      return result;
    }

    /// <summary>
    /// Validates the group id, initializes, and holds the state lock around the insert. The inner
    /// result is appended to this one.
    /// </summary>
    public static IResult AddScalar2Group<T>(IIdentifier groupId, T scalar, DateTime addedDate, out IIdentifier scalarId) {
      scalarId = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_AddScalar2Group,
                              new CParamValidator("groupId", groupId, null, CIdentifier.Empty));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using ( FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn) ) {
          result.Append(_AddScalar2Group(groupId, scalar, addedDate, out scalarId));
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Stamps the scalar with EVRIVIKDateTime.Now.
    /// </summary>
    public static IResult AddScalar2Group<T>(IIdentifier groupId, T scalar, out IIdentifier scalarId) {
      return AddScalar2Group(groupId, scalar, EVRIVIKDateTime.Now, out scalarId);
    }

    /// <summary>
    /// Resolves the group by name with GetGroupId first. A missing or ambiguous name stops here
    /// with that warning, leaving scalarId null.
    /// </summary>
    public static IResult AddScalar2Group<T>(string groupName, T scalar, DateTime addedDate, out IIdentifier scalarId) {
      scalarId = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_AddScalar2Group,
                              new CParamValidator("groupName", groupName, null, string.Empty));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          IIdentifier groupId = null;
          result.Check(GetGroupId(groupName, out groupId));
          if ( !result.Success )
            return result;

          result.Append(_AddScalar2Group(groupId, scalar, addedDate, out scalarId));
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    public static IResult AddScalar2Group<T>(string groupName, T scalar, out IIdentifier scalarId) {
      return AddScalar2Group(groupName, scalar, EVRIVIKDateTime.Now, out scalarId);
    }

    #region Add thru object.
    /// <summary>
    /// The object overloads forward with T fixed to object, so the value's runtime type is what
    /// reaches the Value column.
    /// </summary>
    public static IResult AddScalar2Group(IIdentifier groupId, object scalar, DateTime addedDate, out IIdentifier scalarId) {
      return AddScalar2Group<object>(groupId, scalar, addedDate, out scalarId);
    }

    public static IResult AddScalar2Group(IIdentifier groupId, object scalar, out IIdentifier scalarId) {
      return AddScalar2Group(groupId, scalar, EVRIVIKDateTime.Now, out scalarId);
    }

    public static IResult AddScalar2Group(string groupName, object scalar, DateTime addedDate, out IIdentifier scalarId) {
      return AddScalar2Group<object>(groupName, scalar, addedDate, out scalarId);
    }

    public static IResult AddScalar2Group(string groupName, object scalar, out IIdentifier scalarId) {
      return AddScalar2Group(groupName, scalar, EVRIVIKDateTime.Now, out scalarId);
    }
    #endregion

    /// <summary>
    /// Single-identifier form of RemoveScalars.
    /// </summary>
    public static IResult RemoveScalar(IIdentifier groupId, IIdentifier scalarId) {
      return RemoveScalars(groupId, new [] { scalarId } );
    }

    /// <summary>
    /// Deletes the listed scalars of a group in one transaction scope. Identifiers are split by
    /// kind: those with a Global part are matched by Guid, and Local-only ones by Id. For example,
    /// a Global g1, a Local 5 and a Local|Global (3, g2) give the condition Guid In {g1, g2} Or Id
    /// In {5}. A None kind, an empty list or no matching rows throws, and the catch below records
    /// that in the result.
    /// </summary>
    public static IResult RemoveScalars(IIdentifier groupId, IEnumerable<IIdentifier> scalars) {
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_RemoveScalar,
                                                            new CParamValidator("groupId", groupId, null, CIdentifier.Empty),
                                                            new CParamValidator("scalars", new CEnumerableParam(scalars, (scalars != null), null, CIdentifier.Empty)));

      if ( !result || !result.Check(Initialize()) )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          DataTable groupTable = null;
          result.Check(GetGroupTable(groupId, out groupTable));
          if ( !result.Success )
            return result;

          // Copying into a list enumerates the caller's sequence once, before the kinds are
          // examined.
          List<IIdentifier> wantedScalars = new List<IIdentifier>(scalars);
          List<Guid> guids = new List<Guid>();
          List<int> ints = new List<int>();
          foreach (IIdentifier id in wantedScalars) {
            switch (id.Kind) {
              case IdentifierKind.Global:
              case (IdentifierKind.Local | IdentifierKind.Global):
                guids.Add(id.GuidId);
                break;
              case IdentifierKind.Local:
                ints.Add(id.IntId);
                break;
              case IdentifierKind.None:
                throw new ScalarIdentifierKindNoneException();
            }
          }

          // Ahora crear lista de condiciones (munchas)
          List<CCondition> conditions = new List<CCondition>();
          // The Id condition is joined with Or, so a row matching either list is selected.
          if (guids.Count > 0) {
            conditions.Add(new CCondition(groupTable.Columns[ScalarColumnNames.Guid], SSOperationType.In, guids));
            if (ints.Count > 0) 
              conditions.Add(new CCondition(SSLogic.Or, groupTable.Columns[ScalarColumnNames.Id], SSOperationType.In, ints));
          }
          else if (ints.Count > 0) 
            conditions.Add(new CCondition(groupTable.Columns[ScalarColumnNames.Id], SSOperationType.In, ints));
          else 
            throw new ScalarEmptyIdentifierListException();
          
          // Borrar los escalares.
          using (TransScope trans = new TransScope(TransactionScopeOption.Required)) {
            // Reads the matching rows into the registered group table. Each row is then marked
            // deleted and saved.
            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(groupTable, conditions.ToArray())));

            if ( result.Success ) {
              if ( groupTable.Rows.Count > 0 ) {
                foreach ( DataRow row in groupTable.Rows )
                  row.Delete();
                result.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", groupTable)));

                // Completed only when the save succeeded. If some ids match no row, only the ones
                // that matched are deleted and no error is raised for the rest.
                if ( result.Success )
                  trans.Complete();
              }
              else
                throw new ScalarsNotFoundException(groupId);
            }
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Fetches one scalar by calling _GetScalars with a single id, no owner filter and the full
    /// date range, and keeps the first row. An empty result becomes ScalarNotFoundException in the
    /// result.
    /// </summary>
    private static IResult _GetScalar<T>(IIdentifier groupId, IIdentifier scalarId, out IScalar scalar) {
      scalar = null;
      CResult result = new CResult(ClasificationsResources.FScalars_GetScalar);

      DREnumerable<Scalar<T>> wantedScalars;
      result.Append(_GetScalars(groupId, new [] { scalarId }, string.Empty, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out wantedScalars));
      if ( !result.Success )
        return result;

      // The using block disposes the enumerator after at most one MoveNext.
      using ( var enumer = wantedScalars.GetEnumerator() ) {
        if ( enumer.MoveNext() )
          scalar = enumer.Current;
        else
          result.Add(new ScalarNotFoundException(groupId, scalarId));
      }
      return result;
    }

    /// <summary>
    /// Typed single fetch. T is the value type used when the row is read into Scalar&lt;T&gt;.
    /// </summary>
    public static IResult GetScalar<T>(IIdentifier groupId, IIdentifier scalarId, out IScalar scalar) {
      scalar = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetScalar,
                              new CParamValidator("groupId", groupId, null, CIdentifier.Empty),
                              new CParamValidator("scalarId", scalarId, null, CIdentifier.Empty));
      if ( !result.Success )
        return result;

      result.Check(Initialize());
      if (!result.Success)
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          result.Append(_GetScalar<T>(groupId, scalarId, out scalar))
;      }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Resolves the group name first. When GetGroupId fails, the scalar is not read and stays null.
    /// </summary>
    public static IResult GetScalar<T>(string groupName, IIdentifier scalarId, out IScalar scalar) {
      scalar = null;
      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetScalar,
                              new CParamValidator("groupName", groupName, null, string.Empty),
                              new CParamValidator("scalarId", scalarId, null, CIdentifier.Empty));
      if ( !result.Success )
        return result;

      result.Check(Initialize());
      if ( !result.Success )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          IIdentifier groupId = null;
          result.Check(GetGroupId(groupName, out groupId));
          if (result.Success)
            result.Append(_GetScalar<T>(groupId, scalarId, out scalar));
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Untyped forms that read the value as object.
    /// </summary>
    public static IResult GetScalar(IIdentifier groupId, IIdentifier scalarId, out IScalar scalar)  { return GetScalar<object>(groupId, scalarId, out scalar); }
    public static IResult GetScalar(string groupName, IIdentifier scalarId, out IScalar scalar)     { return GetScalar<object>(groupName, scalarId, out scalar); }

    /// <summary>
    /// Builds the filter list for one group table and runs it as a data-reader request. Each
    /// condition is added only when its input differs from its no-filter value: a null or empty id
    /// list, an empty owner, EVRIVIKDateTime.MinValue as the start, MaxValue as the end. The Added
    /// range is half-open, Added &gt;= dateFrom and Added &lt; dateTo, so a row added exactly at
    /// dateTo is excluded.
    /// </summary>
    private static IResult _GetScalars<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, string owner, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      scalars = null;

      CResult result = new CResult("_GetScalars");

      DataTable scalarsTable;
      result.Check(GetGroupTable(groupId, out scalarsTable));
      if ( !result.Success )
        return result;

      List<ICondition> conditions = new List<ICondition>();

      if (wantedScalars != null) {
        // The Guid list is used only to test whether any identifier was given. The condition
        // itself is built from wantedScalars against both the Id and Guid columns.
        List<Guid> ids = new List<Guid>();
        foreach (IIdentifier id in wantedScalars) {
          ids.Add(id.GuidId);
        }
        if (ids.Count > 0) 
          conditions.Add(DALMaker.MakeIdentifiersCondition(wantedScalars, scalarsTable.Columns[ScalarColumnNames.Id], scalarsTable.Columns[ScalarColumnNames.Guid], SSOperationType.In));
      }

      // A non-empty owner adds a condition comparing Owner with FApplication.InstanceId. The
      // GetOwned overloads pass InstanceId to reach this branch.
      if (owner != string.Empty) 
        conditions.Add(new CCondition(scalarsTable.Columns[ScalarColumnNames.Owner], FApplication.InstanceId)); 

      if (dateFrom != EVRIVIKDateTime.MinValue)
        conditions.Add(new CCondition(scalarsTable.Columns[ScalarColumnNames.Added], SSOperationType.GreaterOrEqual, dateFrom));

      if (dateTo != EVRIVIKDateTime.MaxValue)
        conditions.Add(new CCondition(scalarsTable.Columns[ScalarColumnNames.Added], SSOperationType.Less, dateTo));

      // Do query
      IDALResult allDataReader = DALFExec.ExecuteCmd(
                                   new CDALRequest(scalarsTable, ResultSetModifiers.DataReader, conditions.ToArray()));
      result.Check(allDataReader);
      // The enumerable wraps the DAL's data reader. On failure scalars stays null, so callers must
      // check the result before enumerating.
      if ( result.Success )
        scalars = new DREnumerable<Scalar<T>>(allDataReader.DataReader);
      else
        scalars = null;

      return result;
    }

    /// <summary>
    /// Public typed query. It validates, initializes and takes the state lock, then delegates to
    /// _GetScalars.
    /// </summary>
    public static IResult GetScalars<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, string owner, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      scalars = null;

      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetScalars,
                              new CParamValidator("groupId", groupId, null, CIdentifier.Empty),
                              new CParamValidator("owner", owner, null),
                              new CParamValidator("dateFrom", dateFrom, null),
                              new CParamValidator("dateTo", dateTo, null));
      if ( !result.Success )
        return result;

      result.Check(Initialize());
      if ( !result.Success )
        return result;

      try {
        using ( FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn) ) {
          result.Append( _GetScalars(groupId, wantedScalars, owner, dateFrom, dateTo, out scalars) );

        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    public static IResult GetScalars<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, string owner, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      scalars = null;

      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetScalars,
                              new CParamValidator("groupName", groupName, null, string.Empty),
                              new CParamValidator("owner", owner, null),
                              new CParamValidator("dateFrom", dateFrom, null),
                              new CParamValidator("dateTo", dateTo, null));
      if ( !result.Success )
        return result;

      result.Check(Initialize());
      if ( !result.Success )
        return result;

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          IIdentifier groupId = null;
          result.Check(GetGroupId(groupName, out groupId));
          if (result.Success)
            result.Append(_GetScalars(groupId, wantedScalars, owner, dateFrom, dateTo, out scalars));
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

#region Object Enumerable versions.
    /// <summary>
    /// Untyped form. It copies the given identifiers into a list, runs the query with T as object,
    /// and drains the reader into an IScalar array inside a using block, so the reader is disposed
    /// before returning. Each element of wantedScalars is cast to IIdentifier; any other element
    /// throws InvalidCastException, which the catch records.
    /// </summary>
    public static IResult GetScalars(IIdentifier groupId, IEnumerable wantedScalars, string owner, DateTime dateFrom, DateTime dateTo, out IEnumerable scalars) {
      scalars = null;

      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetScalars,
                              new CParamValidator("groupId", groupId, null, CIdentifier.Empty),
                              new CParamValidator("owner", owner, null),
                              new CParamValidator("dateFrom", dateFrom, null),
                              new CParamValidator("dateTo", dateTo, null));

      try {
        using ( FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn) ) {
          List<IIdentifier> wantedScalarsList = null;
          if ( wantedScalars != null ) {
            wantedScalarsList = new List<IIdentifier>();

            foreach ( IIdentifier id in wantedScalars )
              wantedScalarsList.Add(id);
          }

            DREnumerable<Scalar<object>> objScalars;
            result.Append(_GetScalars(groupId, wantedScalars == null ? null : wantedScalarsList.ToArray(), owner,
                                      dateFrom, dateTo, out objScalars));
            if ( !result.Success )
              return result;
          List<IScalar> resultScalars = new List<IScalar>();
          // Disposing objScalars after the copy releases the reader; the caller receives a plain
          // array.
          using ( objScalars ) {
            foreach ( Scalar<object> scalar in objScalars )
              resultScalars.Add(scalar);
          }
          scalars = resultScalars.ToArray();
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Works like the identifier-keyed form once the group name is resolved. A name that matches no
    /// single group leaves scalars null, with the warning from GetGroupId.
    /// </summary>
    public static IResult GetScalars(string groupName, IEnumerable wantedScalars, string owner, DateTime dateFrom, DateTime dateTo, out IEnumerable scalars) {
      scalars = null;

      CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FScalars_GetScalars,
                              new CParamValidator("groupName", groupName, null, string.Empty),
                              new CParamValidator("owner", owner, null),
                              new CParamValidator("dateFrom", dateFrom, null),
                              new CParamValidator("dateTo", dateTo, null));

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          // Convertir el IEnumerable a una lista de Identifiers.
          List<IIdentifier> wantedScalarsList = null;
          if (wantedScalars != null) {
            wantedScalarsList = new List<IIdentifier>();

            foreach (IIdentifier id in wantedScalars)
              wantedScalarsList.Add(id);
          }

          IIdentifier groupId = null;
          result.Check(GetGroupId(groupName, out groupId));
          if (result.Success) {
            DREnumerable<Scalar<object>> objScalars;
            result.Append(_GetScalars(groupId, wantedScalars == null ? null : wantedScalarsList.ToArray(), owner,
                                      dateFrom, dateTo, out objScalars));
            if ( !result.Success )
              return result;

            List<IScalar> resultScalars = new List<IScalar>();
            using ( objScalars ) {
              foreach ( Scalar<object> scalar in objScalars )
                resultScalars.Add(scalar);
            }
            scalars = resultScalars.ToArray();
          }
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }
#endregion

#region Following create method overloads.
    /// <summary>
    /// The overloads below only fill in defaults: an empty owner means any owner, and MinValue and
    /// MaxValue mean no date bound. Type inference takes T from the out parameter.
    /// </summary>
    public static IResult GetScalars<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, out DREnumerable<Scalar<T>> scalars) {
      return GetScalars(groupId, wantedScalars, string.Empty, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetScalars<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, out DREnumerable<Scalar<T>> scalars) {
      return GetScalars(groupName, wantedScalars, string.Empty, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetScalars(IIdentifier groupId, IEnumerable wantedScalars, out IEnumerable scalars) {
      return GetScalars(groupId, wantedScalars, string.Empty, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetScalars(string groupName, IEnumerable wantedScalars, out IEnumerable scalars) {
      return GetScalars(groupName, wantedScalars, string.Empty, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, out scalars);
    }

    /// <summary>
    /// Owned chain: GetOwnedScalars calls GetOwnedScalarsAddedSince from MinValue, which calls
    /// GetOwnedScalarsAddedBetween up to MaxValue, which calls GetScalars with
    /// FApplication.InstanceId as the owner.
    /// </summary>
    public static IResult GetOwnedScalars<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, out DREnumerable<Scalar<T>> scalars) {
      return GetOwnedScalarsAddedSince(groupId, wantedScalars, EVRIVIKDateTime.MinValue, out scalars);
    }

    public static IResult GetOwnedScalars<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, out DREnumerable<Scalar<T>> scalars) {
      return GetOwnedScalarsAddedSince(groupName, wantedScalars, EVRIVIKDateTime.MinValue, out scalars);
    }

    public static IResult GetOwnedScalars(IIdentifier groupId, IEnumerable wantedScalars, out IEnumerable scalars) {
      return GetOwnedScalarsAddedSince(groupId, wantedScalars, EVRIVIKDateTime.MinValue, out scalars);
    }

    public static IResult GetOwnedScalars(string groupName, IEnumerable wantedScalars, out IEnumerable scalars) {
      return GetOwnedScalarsAddedSince(groupName, wantedScalars, EVRIVIKDateTime.MinValue, out scalars);
    }

    /// <summary>
    /// Any owner, within the given Added range: from is inclusive, to is exclusive.
    /// </summary>
    public static IResult GetScalarsAddedBetween<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      return GetScalars(groupId, wantedScalars, string.Empty, dateFrom, dateTo, out scalars);
    }

    public static IResult GetScalarsAddedBetween<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      return GetScalars(groupName, wantedScalars, string.Empty, dateFrom, dateTo, out scalars);
    }

    public static IResult GetScalarsAddedBetween(IIdentifier groupId, IEnumerable wantedScalars, DateTime dateFrom, DateTime dateTo, out IEnumerable scalars) {
      return GetScalars(groupId, wantedScalars, string.Empty, dateFrom, dateTo, out scalars);
    }

    public static IResult GetScalarsAddedBetween(string groupName, IEnumerable wantedScalars, DateTime dateFrom, DateTime dateTo, out IEnumerable scalars) {
      return GetScalars(groupName, wantedScalars, string.Empty, dateFrom, dateTo, out scalars);
    }

    /// <summary>
    /// Open-ended at the top: passes MaxValue as the end, so no upper Added condition is added.
    /// </summary>
    public static IResult GetScalarsAddedSince<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, DateTime since, out DREnumerable<Scalar<T>> scalars) {
      return GetScalarsAddedBetween(groupId, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetScalarsAddedSince<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, DateTime since, out DREnumerable<Scalar<T>> scalars) {
      return GetScalarsAddedBetween(groupName, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetScalarsAddedSince(IIdentifier groupId, IEnumerable wantedScalars, DateTime since, out IEnumerable scalars) {
      return GetScalarsAddedBetween(groupId, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetScalarsAddedSince(string groupName, IEnumerable wantedScalars, DateTime since, out IEnumerable scalars) {
      return GetScalarsAddedBetween(groupName, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    /// <summary>
    /// Passing FApplication.InstanceId as the owner is what turns on the Owner filter in
    /// _GetScalars.
    /// </summary>
    public static IResult GetOwnedScalarsAddedBetween<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      return GetScalars(groupId, wantedScalars, FApplication.InstanceId, dateFrom, dateTo, out scalars);
    }

    public static IResult GetOwnedScalarsAddedBetween<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, DateTime dateFrom, DateTime dateTo, out DREnumerable<Scalar<T>> scalars) {
      return GetScalars(groupName, wantedScalars, FApplication.InstanceId, dateFrom, dateTo, out scalars);
    }

    public static IResult GetOwnedScalarsAddedBetween(IIdentifier groupId, IEnumerable wantedScalars, DateTime dateFrom, DateTime dateTo, out IEnumerable scalars) {
      return GetScalars(groupId, wantedScalars, FApplication.InstanceId, dateFrom, dateTo, out scalars);
    }

    public static IResult GetOwnedScalarsAddedBetween(string groupName, IEnumerable wantedScalars, DateTime dateFrom, DateTime dateTo, out IEnumerable scalars) {
      return GetScalars(groupName, wantedScalars, FApplication.InstanceId, dateFrom, dateTo, out scalars);
    }

    public static IResult GetOwnedScalarsAddedSince<T>(IIdentifier groupId, IEnumerable<IIdentifier> wantedScalars, DateTime since, out DREnumerable<Scalar<T>> scalars) {
      return GetOwnedScalarsAddedBetween(groupId, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetOwnedScalarsAddedSince<T>(string groupName, IEnumerable<IIdentifier> wantedScalars, DateTime since, out DREnumerable<Scalar<T>> scalars) {
      return GetOwnedScalarsAddedBetween(groupName, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetOwnedScalarsAddedSince(IIdentifier groupId, IEnumerable wantedScalars, DateTime since, out IEnumerable scalars) {
      return GetOwnedScalarsAddedBetween(groupId, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }

    public static IResult GetOwnedScalarsAddedSince(string groupName, IEnumerable wantedScalars, DateTime since, out IEnumerable scalars) {
      return GetOwnedScalarsAddedBetween(groupName, wantedScalars, since, EVRIVIKDateTime.MaxValue, out scalars);
    }
#endregion
    /// <summary>
    /// Actualiza los triggers de las Scalars table, y si la version es menor la 19 los inserta.
    /// </summary>
    public static IResult Upgrade(IModuleUpgradeParams upgradeParams) {
      CResult result = new CResult("Upgrade");

      try {
        // Each version check runs separately, so when both checks report true the triggers are
        // reinstalled twice. Outside the Lorvomex product line, neither branch runs.
        if ( upgradeParams.UpgradingModuleToVersion(new Version(19, 0)) &&
            FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex ) {
          result.CheckAndVerify(ReinstallScalarsTriggers());
        }
        if ( upgradeParams.UpgradingModuleToVersion(new Version(23, 10)) &&
            FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex ) {
          result.CheckAndVerify(ReinstallScalarsTriggers());
        }
        if ( upgradeParams.UpgradingModuleToLatestVersion ) {
        }
      }
      catch (Exception e) {
        result.Add(e);
      }

      return result;
    }
    
    /// <summary>
    /// Initializes first so m_ScalarTablesDS holds one table definition per group, then passes each
    /// table to FDALUpgrader.OnTableSchemaChangedExternal. CheckAndVerify is applied to every call.
    /// </summary>
    public static IResult ReinstallScalarsTriggers() {
      CResult result = CResult.New("ReinstallScalarsTriggers");
      result.Check(Initialize());
      if (!result.Success) 
        return result;

      try {
        // Iterates the shared dataset as built by the last InitializeScalarsDS, so groups added
        // later through CreateGroupTable in this process are included too.
        foreach ( DataTable scalarTable in m_ScalarTablesDS.Tables ) {
          result.CheckAndVerify( FDALUpgrader.OnTableSchemaChangedExternal(scalarTable) );
        }
      }
      catch ( Exception exc ) {
        result.Add(exc);
      }

      return result;
    }
  }
}
