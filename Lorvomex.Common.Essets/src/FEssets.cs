/*
 * Stores named set definitions and the sets built from them, separately for each server session.
 * Building a definition that points at a structure tree writes one set row per tree node and links
 * the rows into a parent hierarchy under a shared all-data set. Each set is then filled with its
 * node's elements and given its subtree's attributes. Initialize runs lazily once per session: it
 * finds or installs the all-data set and registers lookup callbacks with the criteria module. Most
 * public queries call Initialize first and then run under the firm-logged-on state lock. Upgrades
 * of the sets tables go through SetsUpgradeProcessor, and search criteria are translated into DAL
 * conditions for criteria-based lookup.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Essets.DS;

namespace Lorvomex.Common.Essets
{
  /// <summary>
  /// A static class with no instance state. The read-only values below are loaded from resources
  /// once per process, while everything that changes lives in the per-session CSessionData reached
  /// through SessionData.
  /// </summary>
  public static class FEssets
  {
    /// <summary>
    /// Display name of the all-data set and of its definition. The version 1 upgrade in
    /// SetsUpgradeProcessor also writes it into the matching rows.
    /// </summary>
    public static readonly string AllDataSetName;
    /// <summary>
    /// Fixed Guid that marks the all-data set row in Sets. GetAllDataSetId finds the set only
    /// through this value, so it has to be the same in every database.
    /// </summary>
    public static readonly Guid AllDataSetGuid;
    /// <summary>
    /// Fixed Guid of the definition row that owns the all-data set. _InstalAllDataSet writes it,
    /// and so does the version 1 upgrade of SetsDefs.
    /// </summary>
    public static readonly Guid AllDataSetDefGuid;
    /// <summary>
    /// Identifier of the all-data set for the current session, made from the session's local
    /// integer id and the fixed process-wide Guid.
    /// </summary>
    public static IIdentifier AllDataSetIId
    {
      get
      {
        // Verify with true makes a failed initialization surface here instead of returning an
        // identifier. Without a successful Initialize, the local id would still be the -1 default.
        EVRIVIKUtility.Verify(FEssets.Initialize(), true);
        return new CIdentifier(SessionData.AllDataSetLuid, AllDataSetGuid);
      }
    }
    /// <summary>
    /// Per-session state bag. SessionData creates one instance lazily and keeps it in the session,
    /// so each session initializes independently.
    /// </summary>
    class CSessionData
    {
      /// <summary>
      /// Re-entrancy flag that stays set while Initialize or Deinitialize runs. A nested
      /// Initialize, reached through GetAllDataSetId, sees it and returns at once.
      /// </summary>
      public bool Initializing = false;
      /// <summary>
      /// Starts as a failed result carrying a not-initialized exception, so Success is false until
      /// Initialize stores a successful result. Deinitialize puts back a result of the same kind.
      /// </summary>
      public IResult Initialized = new CResult("FEssets.Initialization",
        new EVRIVIKNotInitializedException());
      /// <summary>
      /// Lock object for RebuildESet and RebuildESets. A new instance is created for each session,
      /// so rebuilds are serialized only within one session.
      /// </summary>
      public CIdentifier LockId = new CIdentifier(Guid.NewGuid());

      /// <summary>
      /// Local integer id of the all-data set. It stays -1 until Initialize finds or installs the
      /// set.
      /// </summary>
      public int AllDataSetLuid = -1;
    }
    static CSessionData SessionData
    {
      get
      {
        // The key is the class name, so every access within one session reaches the same stored
        // entry.
        string sessionstasekey = typeof(FEssets).Name;
        CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(sessionstasekey);
        // The first access in a session creates the state and stores it under the key. Later reads
        // return that same object, so changes made through the wrapper properties last for the
        // whole session.
        if (data == null)
        {
          data = new CSessionData();
          FCommonServer.CurrentSession[sessionstasekey] = data;
        }
        return data;
      }
    }
    /// <summary>
    /// The body is empty. Calling any static member forces the static constructor to run, so this
    /// method exists only to trigger the session-event subscriptions.
    /// </summary>
    public static void StaticConstruct()
    {

    }

    /// <summary>
    /// Konstruktor statyczny
    /// </summary>
    static FEssets()
    {
      // If a resource string is not a valid Guid, the Guid constructor below throws during type
      // initialization. Every later use of FEssets then fails with a type initialization error.
      AllDataSetName = Resource.AllDataSetName;
      AllDataSetGuid = new Guid(Resource.AllDataSetGuid);
      AllDataSetDefGuid = new Guid(Resource.AllDataSetDefGuid);

      // Only the session events are wired here. Firm log-on, log-off and entity registration are
      // wired in FCommonServer_SessionOpened.
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
      FCommonServer.SessionClosed += FCommonServer_SessionClosed;
    }
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      // The log-on handler runs Initialize and the log-off handler runs Deinitialize. Both act on
      // whichever session FCommonServer.CurrentSession returns when the event fires.
      Lorvomex.Common.Application.FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      Lorvomex.Common.Application.FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
      // Entity registration passes the ESSets schema and the table upgrade callback to the DAL.
      DAL.DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
    }
    private static void FCommonServer_SessionClosed(object sender, SessionArgs e)
    {

    }
    /// <summary>
    /// Rejestrowanie bazy danych tego komponentu
    /// </summary>
    /// <returns></returns>
    private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
    {
      // A fresh typed DataSet serves as the schema description, and SetsUpgradeProcessor is
      // registered as the per-table upgrade callback. The registration result is merged into res
      // through Check.
      CResult res = new CResult("DALFRegistration_RegisterEntitiesEvent");
      ESSets esets = new ESSets();
      res.Check(DAL.DALFRegistration.RegisterEntitiesDefault(esets,
        new TableUpgradeEventHandler(SetsUpgradeProcessor)));
      return res;
    }
    /// <summary>
    /// Procedura obsługi zdarzenia modyfikacji schematu bazy danych w trakcie aktualizacji schematu
    /// </summary>
    /// <param name="oldTable"></param>
    /// <param name="newTable"></param>
    /// <param name="oldTableVersion"></param>
    /// <param name="newTableVersion"></param>
    /// <returns></returns>
    private static IResult SetsUpgradeProcessor(DataTable oldTable, ref DataTable newTable,
      int oldTableVersion, int newTableVersion)
    {
      // Special upgrade handling applies only when SetsDefs or Sets is upgraded to table version
      // 1. Old rows are merged in, and the first row whose name contains the literal Wszystkie
      // gets the resource name and fixed Guid. Every other table, and every other target version,
      // goes to the DAL default processor.
      CResult res = new CResult("SetsUpgradeProcessor");

      try
      {
        // These typed tables are created only to read their table names and column names; no rows
        // are added to them.
        ESSets.SetsDataTable setsTable = new ESSets.SetsDataTable();
        ESSets.SetsDefsDataTable setsDefsTable = new ESSets.SetsDefsDataTable();

        if (oldTable.TableName == setsDefsTable.TableName)
        {
          if (newTableVersion == 1)
          {
            // Merge with preserveChanges false and MissingSchemaAction.Ignore copies the old rows
            // into the new schema. Columns the new table lacks are dropped instead of added.
            newTable.Merge(oldTable, false, MissingSchemaAction.Ignore);
            foreach (DataRow sdr in newTable.Rows)
            {
              if (sdr[setsDefsTable.NameColumn.ColumnName].ToString().IndexOf(
                "Wszystkie") > -1)
              {
                // SetAdded works only on an Unchanged row and throws otherwise; the catch below
                // records that as an error. When it succeeds, the row's state changes from
                // Unchanged to Added before its Guid and name are overwritten.
                sdr.SetAdded();
                sdr[setsDefsTable.GuidColumn.ColumnName] = FEssets.AllDataSetDefGuid;
                sdr[setsDefsTable.NameColumn.ColumnName] = FEssets.AllDataSetName;
                // The loop stops at the first match. If two rows contain the literal, only the one
                // earlier in Rows gets the definition Guid and resource name.
                break;
              }
            }
          }
          else
            return DAL.FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, 
              oldTableVersion, newTableVersion);
        }
        else if (oldTable.TableName == setsTable.TableName)
        {
          if (newTableVersion == 1)
          {
            // Same merge as for SetsDefs, but the matching Sets row gets the all-data set's Guid
            // instead of the definition's Guid.
            newTable.Merge(oldTable, false, MissingSchemaAction.Ignore);
            foreach (DataRow sr in newTable.Rows)
            {
              if (sr[setsTable.NameColumn.ColumnName].ToString().IndexOf(
                "Wszystkie") > -1)
              {
                sr.SetAdded();
                sr[setsTable.GuidColumn.ColumnName] = FEssets.AllDataSetGuid;
                sr[setsTable.NameColumn.ColumnName] = FEssets.AllDataSetName;
                // As for SetsDefs, only the first matching set row is rewritten.
                break;
              }
            }
          }
          else
            return DAL.FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable,
              oldTableVersion, newTableVersion);
        }
        else
          return DAL.FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable,
            oldTableVersion, newTableVersion);
      }
      catch (Exception x)
      {
        // Exceptions from Merge, SetAdded or the column writes are collected in res instead of
        // propagating to the DAL upgrader.
        res.Add(x);
      }

      return res;
    }
    #region Inicjalizacja i konsolidacja
    /// <summary>
    /// Obsługa zdarzenia inicjalizacji komponentu tzn zalogowania użytkownika
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
    {
      // Initialization on log-on. The result goes back to whoever raised the event.
      return Initialize();
    }
    /// <summary>
    /// Inicjalizacja komponentu. Inicjalizacja powinna być wywołama tylko
    /// poza zmniejszaniem bazy danych i obsługą utility
    /// </summary>
    /// <returns></returns>
    public static IResult Initialize()
    {
      // Initialize is idempotent per session. A stored successful result, or a run already in
      // progress, both return this fresh result with nothing added.
      CResult res = CResult.New("FEssets.Initialize");

      // C# lock is re-entrant on one thread. The nested call through GetAllDataSetId and
      // GetSetIdByGuid passes this lock again and returns at the m_Initializing check.
      lock (m_Initialized)
      {
        if (m_Initialized.Success)
          return res;
        if (m_Initializing)
          return res;
        try
        {
          m_Initializing = true;
          IIdentifier aDsId = null;
          // GetAllDataSetId leaves aDsId null when no Sets row has AllDataSetGuid, and that case
          // triggers the installation below.
          res.Check(GetAllDataSetId(out aDsId));
          // instalacja "Wszystkich danych"
          if (res.Success && aDsId == null)
          {
            // After installing, the lookup runs again, so the stored local id is read from the
            // database rather than taken from the inserted rows.
            res.Check(_InstalAllDataSet());
            res.Check(GetAllDataSetId(out aDsId));
          }
          // If any step failed or the set is still missing, AllDataSetLuid keeps its previous
          // value, which is -1 in a fresh session.
          if (res.Success && aDsId != null)
            SessionData.AllDataSetLuid = aDsId.IntId;

          //delegates
          EVRIVIKUtility.Verify(res.Check(Criteria.FCriteria.RegisterObject(
            "Definicja zbioru", typeof(CESetDefinition),
            new Criteria.FCriteria.CriterionConditionFieldsDelegate(GetCriterionConditionFields),
                new Criteria.FCriteria.SimilarObjectsEventHandler(GetSimilarObjects),
                new Criteria.FCriteria.SimilarObjectsIdEventHandler(GetSimilarObjectsId))));
          // Registers the definition type for Guid-based lookup: _GetESetDefsReader supplies rows
          // read from SetsDefs, and _GetESetDefinition resolves a single identifier. Verify is
          // applied to each registration result.
          EVRIVIKUtility.Verify(res.Check(Criteria.FCriteria.RegisterObjectForGuidAgreement(3,
            "Definicja zbioru", typeof(CESetDefinition), null, 
            typeof(ESSets.SetsDefsDataTable), null,
            _GetESetDefsReader, _GetESetDefinition
            )));

        }

        catch (Exception x)
        {
          // An exception becomes part of the result, and that result is then stored as the
          // session's initialization state.
          res.Add(x);
        }
        finally
        {
          // The flag is cleared in finally. Without that, a thrown exception would leave every
          // later Initialize and Deinitialize call in this session returning early.
          m_Initializing = false;
        }
      }
      // The result is stored after the lock is released, whether it succeeded or not. A failed
      // result keeps Success false, so the next Initialize call runs the whole sequence again.
      m_Initialized = res;

      return res;
    }

    private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
    {
      // Log-off resets the session's state, so the next log-on initializes again.
      return Deinitialize();
    }
    /// <summary>
    /// Deinicjalizacja komponentu.
    /// </summary>
    /// <returns></returns>
    public static IResult Deinitialize()
    {
      CResult res = EVRIVIKParamsValidator.Validate("FEssets.Deinitialize");
      
      lock (m_Initialized)
      {
        // Deinitialize does nothing when the session is not initialized or is in the middle of
        // initializing; it returns the validation result as it is.
        if (!m_Initialized.Success)
          return res;
        if (m_Initializing)
          return res;
        try
        {
          // Nothing is released inside the try. Deinitialization consists of resetting the stored
          // result in finally.
          m_Initializing = true;
                                                              
        }
        catch (Exception x)
        {
          res.Add(x);
        }
        finally
        {
          m_Initializing = false;
          // A fresh not-initialized result makes Success false. The next Initialize therefore
          // repeats the all-data set check and the criteria registrations.
          m_Initialized = new CResult("FEssets.Initialization", new EVRIVIKNotInitializedException());
        }
      }

      return res;
    }
    #endregion
    /// <summary>
    /// Despite the field-like name, this property is session-backed: reads and writes go to the
    /// current session's CSessionData.
    /// </summary>
    static bool m_Initializing
    {
      get { return SessionData.Initializing; }
      set { SessionData.Initializing = value; }
    }
    /// <summary>
    /// Initialization result of the current session. Initialize and Deinitialize also take their
    /// lock on this object.
    /// </summary>
    static IResult m_Initialized
    {
      get { return SessionData.Initialized; }
      set { SessionData.Initialized = value; }
    }
    /// <summary>
    /// Per-session lock object used by RebuildESet and RebuildESets.
    /// </summary>
    static CIdentifier m_LockId
    {
      get { return SessionData.LockId; }
      set { SessionData.LockId = value; }
    }
    #region Instalacja zbioru wszystkich dokumentów
    private static IResult _InstalAllDataSet()
    {
      // Installs the all-data set in two separate saves. First the definition row goes into
      // SetsDefs, then a set row goes into Sets that points back to the definition through DefId.
      CResult res = new CResult("Zainstalowanie zbioru wszystkich danych");

      try
      {
        //Tworzenie definicji zbioru i inseminacja jej do bazy
        IESetDefinition iasd = null;
        ESSets.SetsDefsDataTable asdt = new ESSets.SetsDefsDataTable();
        ESSets.SetsDefsRow asdr = asdt.NewSetsDefsRow();
        asdr.Guid = FEssets.AllDataSetDefGuid;
        asdr.Name = FEssets.AllDataSetName;
        asdt.AddSetsDefsRow(asdr);
        res.Add(DAL.DALFExec.ExecuteCmd(DAL.DALMaker.MakeRequest(
          "EVRIVIKReservedCommandSave", asdt)));
        // If the definition save fails, the method returns before any set row is built, so no set
        // row refers to a definition that was not saved.
        if (!res.Success)
          return res;
        // DefId is read back from the saved row, so the save must have filled it in. Only the
        // identifier of this instance is used below.
        iasd = new CESetDefinition(new CIdentifier(asdt[0].DefId, asdt[0].Guid), null);

        //Tworzenie zbioru i inseminacja go do bazy
        ESSets.SetsDataTable asdata = new ESSets.SetsDataTable();
        ESSets.SetsRow asdatar = asdata.NewSetsRow();
        asdatar.Guid = AllDataSetGuid;
        asdatar.Name = AllDataSetName;
        // Links the set to the definition row saved just above.
        asdatar.DefId = iasd.Id.IntId;
        asdata.AddSetsRow(asdatar);
        // Errors from this save land in res. Initialize then repeats the lookup and finds no set
        // if the save failed.
        res.Add(DAL.DALFExec.ExecuteCmd(DAL.DALMaker.MakeRequest(
          "EVRIVIKReservedCommandSave", asdata)));
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    #endregion

    #region Pobranie korzenia dla wskazanej definicji zbioru
    /// <summary>
    /// Zwraca identyfikator informatyczny korzenia drzewa zbiorów w którym znajduje się węzeł drzewa struktury dokumentów,
    /// będący podstawowym wezłem definicji zbioru
    /// </summary>
    /// <param name="setdefId">Identyfikator informatyczny definicji zbioru</param>
    /// <param name="rootsetID">Identyfikator informatyczny korzenia drzewa zbiorów</param>
    /// <returns></returns>
    public static IResult GetRootSetId4Definition(IIdentifier setdefId,
      out IIdentifier rootsetID)
    {
      // rootsetID is Empty when validation or initialization fails. GetSetIdByNodeId below may
      // replace it with null when no single set matches.
      rootsetID = CIdentifier.Empty;

      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingRootSet4Def,
        new CParamValidator("setDefId", setdefId, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        // The state-lock object returned by AcquireStateLockIf lives for the whole using block, so
        // all three lookups run while it is held.
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          IESetDefinition iesd = null;
          // The lookup runs in three steps: definition to its TreeId, tree to its root node, then
          // root node plus definition to the set that BuildSetsForSetDef created for that node.
          res.Check(GetESetDefinition(setdefId, out iesd));
          if (!res || iesd == null || iesd.Equals(CIdentifier.Empty))
            return res;

          IIdentifier rootNodeId = null;
          // If the definition has no tree, InstanceFromRow gave it a TreeId of -1, and this call
          // is made with that value.
          res.Check(StructTree.Tree.FTree.GetRootID(iesd.TreeId, out rootNodeId));
          if (!res)
            return res;

          res.Check(GetSetIdByNodeId(setdefId, rootNodeId, out rootsetID));
          if (!res)
            return res;
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    #endregion

    #region PlusTree events obsługa
    /// <summary>
    /// Handler with an empty body; it takes no action when called.
    /// </summary>
    static void TreeAttributeChanged(object sender, ContextEventArgs e)
    {
    }
    /// <summary>
    /// Dodanie atrybutu do wszystkich zbiorów węzła o podanym identyfikatorze
    /// </summary>
    /// <param name="changedAttrib"></param>
    static void CreateAttributeFor(StructTree.Tree.IChangedAttribute changedAttrib)
    {
      // Finds every set built for the changed attribute's node and adds one AttribsInSets row per
      // set linking it to the attribute. All the new rows are saved in one request.
      try
      {
        ESSets.AttribsInSetsDataTable setAttribs = new ESSets.AttribsInSetsDataTable();
        ESSets.SetsDataTable sets = new ESSets.SetsDataTable();
        IResult res = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(sets,
          new ICondition[] { new CCondition(sets.NodeIdColumn, changedAttrib.Node.IntId), }));
        if (res.Success)
        {
          foreach(ESSets.SetsRow sr in sets.Rows)
          {
            ESSets.AttribsInSetsRow aisr = setAttribs.NewAttribsInSetsRow();
            aisr.SetId = sr.Id;
            aisr.AttribId = changedAttrib.Attribute.IntId;
            setAttribs.AddAttribsInSetsRow(aisr);
          }
          
          res = DALFExec.ExecuteCmd(DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave", setAttribs));
          // A failed read or save is raised as an exception that ends in the empty catch below, so
          // the method returns without reporting any status.
          if (!res.Success)
            throw new Exception(res.ToString());
        }
        else
          throw new Exception(res.ToString());
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Handler with an empty body; it takes no action when called.
    /// </summary>
    static void TreeStructureChanged(object sender, ContextEventArgs e)
    {
    }
    /// <summary>
    /// Przeniesienie zbioru węzła o podanym identyfikatorze do innego miejsca
    /// </summary>
    /// <param name="nodeId"></param>
    static void MoveEssetFor(IIdentifier nodeId)
    {

    }
    /// <summary>
    /// Usnięcie zbioru dla węzła o podanym identyfikatorze
    /// </summary>
    /// <param name="nodeId"></param>
    static void DeleteEssetFor(IIdentifier nodeId)
    {

    }
    /// <summary>
    /// Utworzenie zbioru dla węzła o podanym identyfikatorze
    /// </summary>
    /// <param name="nodeId"></param>
    static void CreateEssetFor(IIdentifier nodeId)
    {

    }
    #endregion
    
    /// <summary>
    /// Deletes a set and all its descendants depth-first, children before their parent. Each
    /// deletion is saved separately.
    /// </summary>
    static IResult DeleteSetWithSubSets(ESSets.SetsRow sdr)
    {
      CResult res = EVRIVIKParamsValidator.Validate("DeleteSetWithSubSets",
        new CParamValidator("sdr", sdr));
      if (!res.Success)
        return res;
      try
      {
        ESSets.SetsDataTable usdt = new ESSets.SetsDataTable();
        // Direct children are read by ParentId in descending Id order. For example, if set 10 has
        // children 11 and 12, the subtree of 12 is deleted first, then the subtree of 11, then set
        // 10 itself.
        res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(usdt,
          new ICondition[] { new CCondition(usdt.ParentIdColumn, sdr.Id) }, 
          new IOrderedCol[] { new COrderedCol(usdt, usdt.IdColumn, SSOrder.Descending) })));

        for (int i = 0; i < usdt.Rows.Count; i++)
        {
          ESSets.SetsRow usdr = usdt.Rows[i] as ESSets.SetsRow;

          res.Add(DeleteSetWithSubSets(usdr));
          // Recursion stops at the first failing subtree. This method opens no transaction of its
          // own, so deletions already saved stay saved.
          if (!res.Success)
            return res;
        }

        // Delete only marks the row Deleted. Saving sdr.Table writes that row's table, which in a
        // recursive call is the child table read by the caller.
        sdr.Delete();
        res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
          "EVRIVIKReservedCommandSave", sdr.Table)));
        if (!res.Success)
          return res;
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    
    /// <summary>
    /// Rebuilds the sets of one definition, identified by esetid. All its existing sets are deleted
    /// and then built again from the definition's tree, inside one transaction scope that is
    /// completed only on success.
    /// </summary>
    static IResult RebuildESet(IIdentifier esetid, EVRIVIKLongActivityProgressEvHandler h)
    {
      // Sprawdzenie prawidłowości parametrów
      CResult res = EVRIVIKParamsValidator.Validate(Resource.RebuildESet,
        new CParamValidator("esetid", esetid, null, CIdentifier.Empty));
      if (!res.Success)
        return res;

      try
      {
        // Holding the session's lock object keeps rebuilds started in the same session from
        // interleaving.
        lock (m_LockId)
        {
          using (TransScope ts = new TransScope())
          {
            ESSets.SetsDataTable dt = new ESSets().Sets;
            // Sets the in-memory cascade rule on the self-relation, so deleting a loaded parent
            // row also marks its loaded child rows deleted.
            dt.ParentRelations["FK_Sets_Sets"].ChildKeyConstraint.DeleteRule = Rule.Cascade;
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dt,
              new ICondition[] { new CCondition(dt.DefIdColumn, esetid.IntId) },
              new IOrderedCol[] { new COrderedCol(dt, dt.IdColumn, SSOrder.Descending) })));
            if (res.Success)
            {
              // The rows are collected into a list first, so the deletion loop does not walk the
              // live Rows collection while row states change.
              List<ESSets.SetsRow> dr2Del = new List<ESSets.SetsRow>();
              foreach (ESSets.SetsRow dr in dt.Rows)
                dr2Del.Add(dr);
              foreach (ESSets.SetsRow dr in dr2Del)
                dr.Delete();
              // A single save writes every deletion for the definition.
              res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
                "EVRIVIKReservedCommandSave", dt)));
              // This returns before ts.Complete is called.
              if (!res.Success)
                return res;

              // Odtworzenie zbioru z drzewa struktury
              ESSets.SetsDefsDataTable sdt = new ESSets.SetsDefsDataTable();
              // The definition is read again by DefId, and its sets are rebuilt only when exactly
              // one row matches. With no match, the method completes with the deletions alone.
              res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(sdt,
                new ICondition[] { new CCondition(sdt.DefIdColumn, esetid.IntId) })));
              if (res.Success && sdt.Rows.Count == 1)
                res.Add(BuildSetsForSetDef(sdt.Rows[0] as ESSets.SetsDefsRow));
            }
            // Complete is reached only when every step succeeded.
            if (res.Success)
              ts.Complete();
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Ponowne odtworzenie wszystkich zbiorów, używane podczas Init()
    /// </summary>
    /// <returns></returns>
    static IResult RebuildESets(EVRIVIKLongActivityProgressEvHandler h)
    {
      // Rebuilds the sets of every definition in one transaction scope under the session's lock.
      // For each definition, the existing set trees are deleted from the deepest level up and then
      // built again from the structure tree. The progress callback reports after each definition.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.RebuildAllESets);

      try
      {
        lock (m_LockId)
        {
          using (TransScope ts = new TransScope())
          {
            //Odczytanie definicji zbiorów i obiegnięcie ich wszystlich
            ESSets esets = new ESSets();
            ESSets.SetsDefsDataTable sdt = esets.SetsDefs;

            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
              "EVRIVIKReservedCommandRead", sdt)));

            if (res.Success)
            {
              int i = 0;
              ESSets.SetsDataTable dt = esets.Sets;
              // Each definition reuses the same Sets table, one definition after another.
              foreach (ESSets.SetsDefsRow sdr in sdt.Rows)
              {
                // Odczytanie zbiorów należących do tej definicji
                dt.Rows.Clear();
                res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dt,
                  new ICondition[] { new CCondition(dt.DefIdColumn, sdr.DefId) })));
                if (res.Success)
                {
                  #region Wyciecie poddrzew definicji zbiorów
                  List<object> retrace = new List<object>();

                  foreach (ESSets.SetsRow dr in dt.Rows)
                  {
                    Stack<List<DataRow>> delStack = new Stack<List<DataRow>>();
                    // Only root sets, whose ParentId is null, start a stack. Their descendants are
                    // reached through the FK_Sets_Sets relation among the rows already loaded in
                    // dt.
                    if (dr.IsParentIdNull())
                    {
                      delStack.Clear();
                      delStack.Push(new List<DataRow>(new DataRow[] { dr }));
                      // After RecurseMark, each child list lies above the list holding its parent.
                      // For example, root A with children B and C, and grandchild D under B, gives
                      // the stack [D], [B, C], [A] from the top.
                      RecurseMark(ref delStack, dr, "FK_Sets_Sets");
                      retrace.Add(delStack);
                    }
                  }
                  while (retrace.Count > 0)
                  {
                    Stack<List<DataRow>> delStack = retrace[0] as Stack<List<DataRow>>;
                    if (delStack != null)
                    {
                      // With the stack [D], [B, C], [A], popping deletes D and saves, then B and C
                      // and saves, then A and saves. No row is deleted before its descendants.
                      while (delStack.Count > 0)
                      {
                        foreach (DataRow dre in delStack.Pop())
                          dre.Delete();
                        res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
                          "EVRIVIKReservedCommandSave", dt)));
                        // A failed save returns at once, so ts.Complete is never called.
                        if (!res.Success)
                          return res;
                      }
                    }
                    // Each root's stack is removed once it is empty, and the outer loop ends when
                    // every root has been handled.
                    retrace.RemoveAt(0);
                  }
                  #endregion

                  // Rebuild set definitions
                  if (res.Success)
                    res.Add(BuildSetsForSetDef(sdr));
                }
                // Progress is reported after every definition, including one that failed. The
                // counter starts at 0, so with three definitions the calls carry 0, 1 and 2
                // against a total of 3.
                if (h != null)
                  h(null, new EVRIVIKLongActivityProgressEventArgs(sdt.Rows.Count, i++, Resource.RebuildProgress));
              }
            }
            // The transaction is completed only if every definition was deleted and rebuilt
            // without error.
            if (res.Success)
              ts.Complete();
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }

    /// <summary>
    /// Pushes a row's whole child list before recursing into each child. Every list therefore sits
    /// above the list that contains its parent, and a row without children adds nothing.
    /// </summary>
    static void RecurseMark(ref Stack<List<DataRow>> delStack, DataRow sr,
      string throughRelation)
    {
      // GetChildRows follows the named relation only among rows loaded into the same DataSet, so a
      // child that was not read into dt is not found.
      List<DataRow> childRows = new List<DataRow>(sr.GetChildRows(throughRelation));
      if (childRows.Count > 0)
      {
        delStack.Push(childRows);
        foreach (DataRow cr in childRows)
        {
          RecurseMark(ref delStack, cr, throughRelation);
        }
      }
    }
    #region Definicja nazw
    /// <summary>
    /// Pobiera definicję zbioru o podanej nazwie
    /// jeżeli nie istnieje zwraca rezultat z status = success i kodem Status = 1
    /// </summary>
    /// <param name="esdName"></param>
    /// <param name="esd"></param>
    /// <returns></returns>
    public static IResult GetESetDefinition(String esdName,
      out IESetDefinition esd)
    {
      esd = null;

      // Looks up a definition by Name. If several rows share the name, only the first returned row
      // is used; if none matches, esd stays null and this method adds no error.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingESet,
        new CParamValidator("esdName", esdName, null, ""));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDefsDataTable asdt = new ESSets.SetsDefsDataTable();
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(asdt,
            new ICondition[] { new CCondition(asdt.NameColumn, esdName), })));
          // The first row is converted through InstanceFromRow, which supplies a TreeId of -1 when
          // the row has none.
          if (res.Success && asdt.Rows.Count > 0)
            esd = InstanceFromRow(asdt.Rows[0] as ESSets.SetsDefsRow);
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }
      return res;
    }
    /// <summary>
    /// Pobiera definicję zbioru o podanym identyfikatorze
    /// jeżeli nie istnieje zwraca rezultat z status = success i kodem Status = 1
    /// </summary>
    /// <param name="iid"></param>
    /// <param name="esd"></param>
    /// <returns></returns>
    public static IResult GetESetDefinition(IIdentifier iid,
      out IESetDefinition esd)
    {
      esd = null;

      // Looks up a definition by identifier. Empty and null identifiers are rejected by validation
      // before any read.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingESet,
        new CParamValidator("iid", iid, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDefsDataTable asdt = new ESSets.SetsDefsDataTable();
          // MakeIdentifierCondition builds the match from iid against both the DefId column and
          // the Guid column.
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(asdt,
            new ICondition[] { DALMaker.MakeIdentifierCondition(iid, 
                     asdt.DefIdColumn, asdt.GuidColumn, SSOperationType.Equal) })));
          // Same behaviour as the name overload: the first row is used, and esd stays null when
          // nothing matches.
          if (res.Success && asdt.Rows.Count > 0)
            esd = InstanceFromRow(asdt.Rows[0] as ESSets.SetsDefsRow);
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Pobiera zbiór danych o podanej nazwie
    /// </summary>
    /// <param name="name"></param>
    /// <param name="setId"></param>
    /// <returns></returns>
    public static IResult GetSetIdByName(string name, out IIdentifier setId)
    {
      setId = null;

      // Looks up a set, not a definition, by its Name.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingESet,
        new CParamValidator("name", name, null, string.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDataTable setsName = new ESSets.SetsDataTable();
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(setsName,
            new ICondition[] { new CCondition(setsName.NameColumn, name), })));

          if (res.Success)
          {
            // Exactly one match produces the identifier. Zero matches leave setId null with no
            // error added, and two or more add an EssetsException and also leave setId null.
            if (setsName.Rows.Count == 1)
            {
              ESSets.SetsRow sr = setsName.Rows[0] as ESSets.SetsRow;
              setId = new CIdentifier(sr.Id, sr.Guid);
            }
            else if (setsName.Rows.Count > 1)
              res.Add(new EssetsException("Wiecej niz jeden zbiór o podanej nazwie"));
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }
      return res;
    }
    /// <summary>
    /// Pobiera identyfikator siwu danych o podanym guid
    /// </summary>
    /// <param name="setGuid"></param>
    /// <param name="setId"></param>
    /// <returns></returns>
    public static IResult GetSetIdByGuid(Guid setGuid, out IIdentifier setId)
    {
      setId = null;

      // Guid.Empty is rejected by validation before any read.
      CResult res = EVRIVIKParamsValidator.Validate("FEssets.GetSetIdByGuid",
        new CParamValidator("setGuid", setGuid, Guid.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDataTable setsName = new ESSets.SetsDataTable();
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(setsName,
            new ICondition[] { new CCondition(setsName.GuidColumn, setGuid), })));

          if (res.Success)
          {
            // Same one, zero and many rule as GetSetIdByName, applied to the Guid column.
            if (setsName.Rows.Count == 1)
            {
              ESSets.SetsRow sr = setsName.Rows[0] as ESSets.SetsRow;
              setId = new CIdentifier(sr.Id, sr.Guid);
            }
            else if (setsName.Rows.Count > 1)
              res.Add(new EssetsException("Wiecej niz jeden zbiór o podanym guid"));
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }
      return res;
    }
    /// <summary>
    /// Metoda pobiera identyfikator wszystkich danych
    /// </summary>
    /// <param name="setId"></param>
    /// <returns></returns>
    public static IResult GetAllDataSetId(out IIdentifier setId)
    {
      setId = null;
      // Initialize calls this method, and GetSetIdByGuid calls Initialize again while the first
      // call is still running. That is why Initialize must tolerate being re-entered.
      return GetSetIdByGuid(FEssets.AllDataSetGuid, out setId);
    }
    /// <summary>
    /// Pobiera listę wszystkich definicji
    /// </summary>
    /// <param name="esd"></param>
    /// <returns></returns>
    public static IResult GetESetDefinitions(out List<IESetDefinition> esd)
    {
      esd = null;
      ESSets.SetsDefsDataTable sdefs;
      // The table is read first through the other overload, whose result, including its own
      // Initialize call, seeds res.
      CResult res = new CResult(GetESetDefinitions(out sdefs));

      res.Check(FEssets.Initialize());

      if (!res)
        return res;
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          if (res.Success)
          {
            esd = new List<IESetDefinition>();
            // Each row becomes a definition instance through InstanceFromRow. If an exception
            // occurs, the partly built list is discarded.
            foreach (ESSets.SetsDefsRow sdr in sdefs.Rows)
              esd.Add(InstanceFromRow(sdr));
          }
        }
      }
      catch (Exception x)
      {
        esd = null;
        res.Add(x);
      }
      return res;
    }
    /// <summary>
    /// Pobiera definicje wszystkich zbiorów.
    /// </summary>
    /// <param name="esd"></param>
    /// <returns></returns>
    public static IResult GetESetDefinitions(out ESSets.SetsDefsDataTable esd)
    {
      CResult res = new CResult(Resource.GettingAllESets);

      esd = null;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          esd = new ESSets.SetsDefsDataTable();
          // Reads every SetsDefs row with the reserved read command, without any condition.
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
            "EVRIVIKReservedCommandRead", esd)));
        }
      }
      catch (Exception x)
      {
        // esd is set to null after an exception, so callers get no table from a failed read.
        esd = null;
        res.Add(x);
      }
      return res;
    }

    /// <summary>
    /// Tworzy deifnicję zbioru o podanej nazwie
    /// </summary>
    /// <param name="name"></param>
    /// <param name="treeId"></param>
    /// <param name="esd"></param>
    /// <returns></returns>
    public static IResult DefineESet(String name, IIdentifier treeId,
      out IESetDefinition esd)
    {
      esd = null;

      // Creates a definition with a new random Guid and builds its sets from the given tree, all
      // inside one transaction scope. A null treeId leaves TreeId null, and BuildSetsForSetDef
      // then builds nothing.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.DefineESet,
        new CParamValidator("name", name, null, ""));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          using (TransScope ts = new TransScope())
          {
            ESSets.SetsDefsDataTable asdt = new ESSets.SetsDefsDataTable();
            ESSets.SetsDefsRow asdr = asdt.NewSetsDefsRow();
            asdr.Guid = Guid.NewGuid();
            asdr.Name = name;
            if (treeId != null)
              asdr.TreeId = treeId.IntId;
            asdt.AddSetsDefsRow(asdr);
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
              "EVRIVIKReservedCommandSave", asdt)));
            if (res.Success)
            {
              // BuildSetsForSetDef uses the DefId that the save assigned to asdr, so it runs only
              // after the save succeeded.
              res.Add(BuildSetsForSetDef(asdr));

              if (res.Success)
                esd = InstanceFromRow(asdr);
            }

            // Both the definition row and its sets are committed only when every step succeeded.
            if (res.Success)
              ts.Complete();
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Pobiera wszystkie zbiory należące do podanego wezła struktury
    /// </summary>
    /// <param name="nodeId"></param>
    /// <param name="setIds"></param>
    /// <returns></returns>
    public static IResult GetSetsIdByNodeId(IIdentifier nodeId,
      out List<IIdentifier> setIds)
    {
      // setIds is never null, even when validation or the read fails.
      setIds = new List<IIdentifier>();
      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingESetsByNode, 
        new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;
      try
      {

        // Odczytanie definicji zbiorów i obiegnięcie ich wszystlich
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDataTable sdt = new ESSets.SetsDataTable();

          res.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(sdt,
            new ICondition[] 
              { new CCondition(sdt.NodeIdColumn, nodeId.IntId) })));

          // An empty result adds a warning, not an error.
          if (sdt.Count > 0)
          {
            foreach (ESSets.SetsRow sr in sdt.Rows)
              setIds.Add(new CIdentifier(sr.Id,Guid.NewGuid()));            
          }
          else
            res.Add(new EVRIVIKWarning(Resource.SetsNotFound));
        }
      }
      catch (Exception x)
      {
        // Exceptions are wrapped in an EssetsException that carries the operation's resource text.
        res.Add(new EssetsException(x, Resource.GettingESetsByNode));
      }

      return res;
    }
    /// <summary>
    /// Pobiera id zbioru danych, należącego do definicji zbiorów
    /// </summary>
    /// <param name="defSetsId"></param>
    /// <param name="nodeId"></param>
    /// <param name="setId"></param>
    /// <returns></returns>
    public static IResult GetSetIdByNodeId(IIdentifier defSetsId,
      IIdentifier nodeId, out IIdentifier setId)
    {
      setId = CIdentifier.Empty;
      // Finds the single set built for nodeId under the definition defSetsId.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingESetByNode, 
        new CParamValidator("defSetsId", defSetsId, null, CIdentifier.Empty),
        new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        // Odczytanie definicji zbiorów i obiegnięcie ich wszystlich
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDataTable sdt = new ESSets.SetsDataTable();

          res.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(sdt,
            new ICondition[] 
              { new CCondition(sdt.NodeIdColumn, nodeId.IntId),
                new CCondition(sdt.DefIdColumn, defSetsId.IntId) })));

          // Exactly one match gives the set Id paired with an empty Guid. Zero or several matches
          // set setId to null rather than Empty and add a warning.
          if (sdt.Count == 1)
            setId = new CIdentifier(sdt[0].Id,Guid.Empty);

          else
          {
            setId = null;
            res.Add(new EVRIVIKWarning(Resource.SetNotFound));
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Pobiera identyfikator zbioru uzyskiwanego w wyniku wykonania operacji
    /// </summary>
    /// <param name="operationId"></param>
    /// <param name="setId"></param>
    /// <returns></returns>
    public static IResult GetSetFromOperation(IIdentifier operationId,
      out IIdentifier setId)
    {
      setId = CIdentifier.Empty;

      CResult res = new CResult("GetSetFromOperation");
      List<IIdentifier> sets;
      // Delegates to the list overload with onlyRootSets true and takes its first entry, or
      // CIdentifier.Empty when the list is empty.
      if (res.Check(GetSetFromOperation(operationId, true,out sets)).Success)
        setId = sets.DefaultIfEmpty(CIdentifier.Empty).FirstOrDefault();
      return res;
    }
    /// <summary>
    /// Pobiera od razu wszystkie identyfikatory zbiorów uzyskiwanych w wyniku wykonania operacji
    /// </summary>
    /// <param name="operationId"></param>
    /// <param name="onlyRootSets">ściąga tylko id zbiorów głównych</param>
    /// <returns></returns>
    public static IResult GetSetFromOperation(IIdentifier operationId, bool onlyRootSets, out List<IIdentifier> setId)
    {
      // Finds sets whose definition has an element kind linked to the given operation. The joins
      // run from Sets to SetsDefs on DefId, from SetsDefs to ElementKinds on SetDefId, and from
      // ElementKinds to EKOperations on ElementKindId.
      setId = new List<IIdentifier>();

      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingSetByOperation, 
        new CParamValidator("operationId", operationId, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDataTable sdt = new ESSets.SetsDataTable();
          StructTree.Struct.DataSetStruct dss = new StructTree.Struct.DataSetStruct();
          dss.Tables.Add(sdt);
          ESSets.SetsDataTable rslt = new ESSets.SetsDataTable();
          IJoinCriteria ic = null;
          // With onlyRootSets, the first join also requires ParentId to be null, which restricts
          // the matches to top-level sets.
          if (onlyRootSets)
            ic = new CJoinCriteria(sdt, dss.SetsDefs, new DataColumn[] { sdt.DefIdColumn},
              new DataColumn[] { dss.SetsDefs.DefIdColumn },
              SSJoinType.LeftInner,
              new CCondition(sdt.ParentIdColumn, SSOperationType.IsNull));
          else
            ic = new CJoinCriteria(sdt, dss.SetsDefs, new DataColumn[] { sdt.DefIdColumn },
              new DataColumn[] { dss.SetsDefs.DefIdColumn },
              SSJoinType.LeftInner);
          // Only Sets columns are selected. The other tables serve only the joins and the
          // operation condition.
          IDALResult idr = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(sdt,
            DALMaker.MakeSelectItems(new DataTable[] { sdt }, new DataTable[0]),
            new IJoinCriteria[]
            {
              ic,
              new CJoinCriteria(
                        dss.SetsDefs, dss.ElementKinds,
                        new DataColumn[] { dss.SetsDefs.DefIdColumn },
                        new DataColumn[] { dss.ElementKinds.SetDefIdColumn },
                        SSJoinType.LeftInner),
              new CJoinCriteria(
                        dss.ElementKinds, dss.EKOperations,
                        new DataColumn[] { dss.ElementKinds.ElementKindIdColumn },
                        new DataColumn[] { dss.EKOperations.ElementKindIdColumn },
                        SSJoinType.LeftInner)
            },
            new ICondition[] 
            {
              DALMaker.MakeIdentifierCondition(operationId,dss.EKOperations.OperationIdColumn,
                  dss.EKOperations.GuidColumn)
            },
            new IOrderedCol[0],
            new IAggregate[0]));
          if (res.Check(idr).Success)
          {
            // The join output is taken from the result table named LastJoinRead and merged into a
            // typed Sets table.
            rslt.Merge(idr.ResultDataSet.Tables["LastJoinRead"]);
            if (rslt.Rows.Count > 0)
            {
              ESSets.SetsDataTable cloneSets = new ESSets.SetsDataTable();
              // MissingSchemaAction.AddWithKey adds any missing columns, together with key
              // information, before the rows are copied.
              cloneSets.Merge(rslt, true, MissingSchemaAction.AddWithKey);
              // With onlyRootSets, at most one identifier is returned. i stays 1, so with three
              // matching root sets only the first row's Id is added; otherwise every row is added.
              int i = 1;
              if (!onlyRootSets)
                i = cloneSets.Rows.Count;
              for (int j = 0; j < i; j++)
              {
                ESSets.SetsRow sr = cloneSets.Rows[j] as ESSets.SetsRow;

                // The as-cast gives null for a row that is not a SetsRow, and such rows are
                // skipped.
                if (sr != null)
                  setId.Add(new CIdentifier(sr.Id, Guid.Empty));
              }
            }
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Pobiera id węzła struktury przypisanego do zbioru danych
    /// </summary>
    /// <param name="setDefId"></param>
    /// <param name="setId"></param>
    /// <param name="nodeId"></param>
    /// <returns></returns>
    public static IResult GetNodeIdBySetId(IIdentifier setDefId,
      IIdentifier setId, out IIdentifier nodeId)
    {
      // nodeId stays Empty when validation fails or when no single set matches.
      nodeId = CIdentifier.Empty;

      CResult res = EVRIVIKParamsValidator.Validate(Resource.GettingNodeBySet, 
        new CParamValidator("setDefId", setDefId, null, CIdentifier.Empty),
        new CParamValidator("setId", setId, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        // Odczytanie definicji zbiorów i obiegnięcie ich wszystlich
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDataTable sdt = new ESSets.SetsDataTable();

          res.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(sdt,
            new ICondition[] 
              { new CCondition(sdt.IdColumn, setId.IntId),
                new CCondition(sdt.DefIdColumn, setDefId.IntId) })));

          // The node Id is paired with a new random Guid, so only IntId identifies the node.
          if (sdt.Count == 1)
            nodeId = new CIdentifier(sdt[0].NodeId, Guid.NewGuid());

          else
            res.Add(new EVRIVIKWarning(Resource.SetNotFound));
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }

    /// <summary>
    /// Usuwa wskazanąn definicję zbioru wskazaną do usunięcia. 
    /// Lecą jej wszystkie podzbiory.
    /// </summary>
    /// <param name="esdName">Nazwa definicji zbioru</param>
    /// <returns></returns>
    public static IResult UnDefineESet(String esdName)
    {
      // Deletes the first definition with this name inside a transaction scope. If nothing
      // matches, an EssetsEssetNotFoundException is added and the scope is not completed.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.DeleteESet,
        new CParamValidator("esdName", esdName, null, ""));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          using (TransScope ts = new TransScope())
          {
            // Utworzyć obiekty potrzebne do usunięcia definicji zbioru
            // Usunięcie zbiorów danych tego zbioru i poddrzewa 
            // Usunięcie poddrzewa zbiorów
            ESSets.SetsDefsDataTable asdt = new ESSets.SetsDefsDataTable();
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(asdt,
              new ICondition[] { new CCondition(asdt.NameColumn, esdName), })));

            if (res.Success)
            {
              if (asdt.Rows.Count > 0)
              {
                // Only the first matching row is deleted and saved.
                asdt.Rows[0].Delete();
                res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
                   "EVRIVIKReservedCommandSave", asdt)));
              }
              else
                res.Add(new EssetsEssetNotFoundException(esdName));
            }
            if (res.Success)
              ts.Complete();
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Usunięcie definicji zbioru
    /// </summary>
    /// <param name="iid"></param>
    /// <returns></returns>
    public static IResult UnDefineESet(IIdentifier iid)
    {
      // Works like the name overload but selects by DefId; the not-found error text shows the
      // identifier.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.DeleteESet,
        new CParamValidator("iid", iid, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          using (TransScope ts = new TransScope())
          {
            // Utworzyć obiekty potrzebne do usunięcia definicji zbioru
            // Usunięcie zbiorów danych tego zbioru i poddrzewa 
            // Usunięcie poddrzewa zbiorów
            ESSets.SetsDefsDataTable asdt = new ESSets.SetsDefsDataTable();
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(asdt,
              new ICondition[] { new CCondition(asdt.DefIdColumn, iid.IntId), })));

            if (res.Success)
            {
              if (asdt.Rows.Count > 0)
              {
                // Only the first matching row is deleted and saved.
                asdt.Rows[0].Delete();
                res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
                   "EVRIVIKReservedCommandSave", asdt)));
              }
              else
                res.Add(new EssetsEssetNotFoundException(EVRIVIKUtility.FormatString("Id: {0}", iid.ToString())));
            }
            if (res.Success)
              ts.Complete();
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    #endregion
    #region Atrybuty
    /// <summary>
    /// Dodanie atrybutu do listy atrybutów propagowanych
    /// </summary>
    /// <param name="attributeTypeId"></param>
    /// <param name="esetDefId"></param>
    /// <returns></returns>
    public static IResult AddAttribTypeToPropagate(IIdentifier 
      attributeTypeId, IIdentifier esetDefId)
    {
      // Inserts one SetsPropagatedAttribs row linking an attribute type to a definition. Unlike
      // RemoveAttribTypeToPropagate, it does not call Initialize first.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.AddAttribTypeToPropagate, 
        new CParamValidator("attributeTypeId", attributeTypeId, null, CIdentifier.Empty),
        new CParamValidator("esetDefId", esetDefId, null, CIdentifier.Empty));

      if (!res)
        return res;

      try
      {
        using(Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsPropagatedAttribsDataTable spat = new ESSets.SetsPropagatedAttribsDataTable();
          ESSets.SetsPropagatedAttribsRow sar = spat.NewSetsPropagatedAttribsRow();
          sar.DefId = esetDefId.IntId;
          sar.AttribTypeId = attributeTypeId.IntId;
          spat.AddSetsPropagatedAttribsRow(sar);
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", spat)));
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Usunięcie atrybutu z listy atrybutów propagowanych
    /// </summary>
    /// <param name="attributeTypeId"></param>
    /// <param name="esetDefId"></param>
    /// <returns></returns>
    public static IResult RemoveAttribTypeToPropagate(IIdentifier attributeTypeId,
      IIdentifier esetDefId)
    {
      // Reads every row pairing this attribute type with this definition and deletes them all in
      // one save.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.RemoveAttribTypeToPropagate,
        new CParamValidator("attributeTypeId", attributeTypeId, null, CIdentifier.Empty),
        new CParamValidator("esetDefId", esetDefId, null, CIdentifier.Empty));

      if (!res)
        return res;

      res.Check(FEssets.Initialize());

      if (!res)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsPropagatedAttribsDataTable spat = new ESSets.SetsPropagatedAttribsDataTable();
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(spat, new ICondition[] 
          { new CCondition(spat.AttribTypeIdColumn,attributeTypeId.IntId),
            new CCondition(spat.DefIdColumn,esetDefId.IntId)})));

          if (res.Success)
          {
            // With no matching rows, nothing is marked deleted and the save has no changes to
            // write.
            foreach (System.Data.DataRow sar in spat.Rows)
              sar.Delete();
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", spat)));
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    #endregion
    /// <summary>
    /// Zwraca instancję definicji zbioru na podstawie wiersza z tabeli
    /// </summary>
    /// <param name="sd"></param>
    /// <returns></returns>
    private static IESetDefinition InstanceFromRow(ESSets.SetsDefsRow sd)
    {
      // A null TreeId is mapped to a tree identifier of -1 with an empty Guid, so the definition
      // always carries a tree identifier object.
      if(sd.IsTreeIdNull())
        return new CESetDefinition(new CIdentifier(sd.DefId, sd.Guid), sd.Name,
          new CIdentifier(-1, Guid.Empty));
      return new CESetDefinition(new CIdentifier(sd.DefId, sd.Guid), sd.Name,
        new CIdentifier(sd.TreeId, Guid.Empty));
    }
    /// <summary>
    /// Dodaje dane do tabel dla zbiorów danych
    /// Uproszczony
    /// </summary>
    /// <param name="def"></param>
    /// <returns></returns>
    static IResult BuildSetsForSetDef(ESSets.SetsDefsRow def)
    {
      // A definition without a tree gets no sets: a new result is returned with no errors added.
      if (def.IsTreeIdNull())
        return new CResult("BuildSetsForSetDef");
      StructTree.Tree.DSTree.NodesFullDataTable ndt;
      // Fetches every node of the definition's tree. The random Guid is only paired with TreeId,
      // so the integer alone selects the tree.
      CResult res = new CResult(StructTree.Tree.FTree.GetAllTreeNodes(
        new CIdentifier(def.TreeId, Guid.NewGuid()), out ndt));

      try
      {
        if (res.Success)
        {
          IIdentifier iAllDataSetId = null;
          res.Add(FEssets.GetAllDataSetId(out iAllDataSetId));
          if (!res.Success)
            return res;
          // The all-data set becomes the parent of the tree's root set, so it must exist; a
          // missing set is reported as an error here.
          if(iAllDataSetId == null)
          {
            res.Add(new EssetsException("Nie znaleziono zbioru wszystkich danych"));
            return res;
          }
            
          ESSets.SetsDataTable sdt = new ESSets.SetsDataTable();
          // Słownik z parami wskazującymi na rodzica danego elementu
          // a kluczem elementu jest identyfikator informatyczny węzła
          // a wartością elemtnu identyfikator informatyczny rodzica
          Dictionary<int, int> ParentNode = 
            new Dictionary<int,int>(ndt.Rows.Count);
          Dictionary<int, ESSets.SetsRow> NodeSet =
            new Dictionary<int, ESSets.SetsRow>(ndt.Rows.Count);
          foreach (StructTree.Tree.DSTree.NodesFullRow nr in ndt.Rows)
          {
            ESSets.SetsRow sr = sdt.NewSetsRow();
            sr.Guid = Guid.NewGuid();
            sr.DefId = def.DefId;
            sr.NodeId = nr.Id;
            sr.Name = nr.Name;
            ParentNode.Add(sr.NodeId, nr.Parent);
            NodeSet.Add(sr.NodeId, sr);
            // ParentId starts null because the parent rows have no database Id until they are
            // saved.
            sr.SetParentIdNull();
            sdt.AddSetsRow(sr);
          }

          // Zapisanie wszystkich węzłów w nowych wierszach definicji zbiorów
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave", sdt)));
          // The first save inserts all rows. The next pass reads their Id values, so it must come
          // after this save; AcceptChanges then turns the rows Unchanged.
          if (!res.Success)
            return res;

          //Przyjęcie zmian
          sdt.AcceptChanges();

          // Modyfikacja ParentId przy użyciu informacji o rodzicu z tabeli ParentNode i NodeSet
          foreach (ESSets.SetsRow sr in sdt.Rows)
          {
            // Because the rows are now Unchanged, the GetChanges call below returns only the rows
            // whose ParentId is set in this loop.
            if (ParentNode.ContainsKey(sr.NodeId))
            {
              int nri = ParentNode[sr.NodeId];
              if (NodeSet.ContainsKey(nri))
              {
                sr.ParentId = NodeSet[nri].Id;
                // A node that is its own parent is treated as the root and attached to the
                // all-data set. For example, root node 5 with Parent 5 gets set row 40, so its
                // ParentId would be 40 and is redirected. Node 7 with Parent 5 gets ParentId 40. A
                // node whose parent is not in this tree keeps a null ParentId.
                if (sr.ParentId == sr.Id)
                  sr.ParentId = iAllDataSetId.IntId;
              }
            }
          }
          // Zapisanie wymodyfikowanych danych w rekordach definicji zbiorów
          DataTable mdt = sdt.GetChanges(DataRowState.Modified);
          // GetChanges returns null when no row was modified, and the save is then skipped.
          if (mdt != null && mdt.Rows.Count > 0)
          {
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
              "EVRIVIKReservedCommandSave", mdt)));
            if (!res.Success)
              return res;
          }

          // Each set is filled with its node's elements and then given the node subtree's
          // attributes. The first failure stops the loop, leaving later sets unfilled.
          foreach (ESSets.SetsRow sr in sdt.Rows)
          {
            res.Add(RebuildSet(sr));
            if (!res.Success)
              return res;
            res.Add(PropagateSetAttributes(def, sr));
            if (!res.Success)
              return res;
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }

    /// <summary>
    /// Metoda wykonuje propagację atrybutów dla zbioru danych
    /// </summary>
    /// <param name="def"></param>
    /// <param name="sr"></param>
    /// <returns></returns>
    static IResult PropagateSetAttributes(ESSets.SetsDefsRow def, ESSets.SetsRow sr)
    {
      // Copies each attribute of the node's subtree into AttribsInSets for this set, one row per
      // attribute, and writes them in a single save.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.PropagateSetAttributes,
        new CParamValidator("Definicja zbioru", def),
        new CParamValidator("Wiersz danych zbioru", sr));

      try
      {
        StructTree.Tree.DSTree.FAttributesDataTable fatr;
        res.Add(StructTree.Tree.FTree.GetSubtreeAttributes(
          new CIdentifier(sr.NodeId, Guid.NewGuid()), out fatr));
        if (res.Success)
        {
          ESSets.AttribsInSetsDataTable aisdt = new ESSets.AttribsInSetsDataTable();
          foreach (StructTree.Tree.DSTree.FAttributesRow fa in fatr.Rows)
          {
            ESSets.AttribsInSetsRow aisr = aisdt.NewAttribsInSetsRow();
            aisr.AttribId = fa.Id;
            aisr.SetId = sr.Id;
            aisdt.AddAttribsInSetsRow(aisr);
          }
          res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
            "EVRIVIKReservedCommandSave", aisdt)));
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }

    /// <summary>
    /// Ponowne zbudowanie zbioru - używane podczas Init()
    /// </summary>
    /// <returns></returns>
    static IResult RebuildSet(ESSets.SetsRow sr)
    {
      StructTree.Struct.DataSetStruct.ElementsDataTable eldt;
      // Refills one set's membership. It reads the node's elements from the structure tree, marks
      // the set's existing ElemsInSets rows deleted, appends one row per element, and saves the
      // deletions and insertions together.
      CResult res = new CResult(StructTree.Tree.FTree.GetElements(
        new CIdentifier(sr.NodeId, Guid.NewGuid()), true, out eldt));

      try
      {
        if (res.Success)
        {
          // Odczyt elementów z tabeli ElementsTree i kasują elementów zbiorów o podanym rodzicu
            ESSets.ElemsInSetsDataTable elsdt = new ESSets.ElemsInSetsDataTable();
            res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(elsdt, new ICondition[] 
            { new CCondition(elsdt.SetIdColumn, sr.Id) })));
            // Existing memberships are marked deleted in the same table that receives the new
            // rows, so a single save replaces the set's contents.
            if (res.Success)
            {
              // Usunięcie występujących już elementów
              // Obejście buga w CLR bo marnie próbuję usunąć
              for (int i = 0; i < elsdt.Rows.Count; i++)
                elsdt.Rows[i].Delete();

              // Each element gets a fresh Guid for its membership row.
              foreach (StructTree.Struct.DataSetStruct.ElementsRow eltr in eldt.Rows)
              {
                ESSets.ElemsInSetsRow elsr = elsdt.NewElemsInSetsRow();
                elsr.ElementId = eltr.ElementId;
                elsr.SetId = sr.Id;
                elsr.Guid = Guid.NewGuid();
                elsdt.AddElemsInSetsRow(elsr);
              }

              // Dodanie elementu do zbioru danych
              res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest(
                "EVRIVIKReservedCommandSave", elsdt)));
            }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    #region Criteria
    /// <summary>
    /// Pobiera definicję zbioru o podanym identyfikatorze jako obiekt identyfikowalny
    /// </summary>
    /// <param name="id"></param>
    /// <param name="iesd"></param>
    /// <returns></returns>
    static IResult _GetESetDefinition(IIdentifier id, out IIdentifiable iesd)
    {
      // Adapter matching the delegate shape that RegisterObjectForGuidAgreement expects. It
      // returns the definition typed as IIdentifiable.
      IESetDefinition myIesd;
      IResult res = GetESetDefinition(id, out myIesd);
      iesd = myIesd;
      return res;
    }
    static IResult _GetESetDefsReader(out DALDataReader dr, 
      int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns,
      IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions,
      IEnumerable<IOrderedCol> xtraOrderedCols)
    {
      dr = null;

      CResult res = new CResult("_GetESetDefsReader");
      ESSets essets = new ESSets();

      #region Initial data
      // Builds a DAL request that selects all SetsDefs columns. The caller's extra joins,
      // conditions and order columns are re-pointed to a fresh ESSets DataSet, and the open data
      // reader is returned.
      List<IResultColumn> resCols = CDALRequest.GetResCols(new object[] 
          {
            essets.SetsDefs }); // Podstawowa tabela z której lecą dane
      List<ICondition> conditions = new List<ICondition>();
      List<IJoinCriteria> joins = new List<IJoinCriteria>();
      #endregion

      #region Cross-referring
      IOrderedCol[] xtraOredCols = null;
      if (xtraJoins != null)
      {
        IJoinCriteria[] xtraRJoins;
        // ReferJoins maps the caller's joins onto this method's ESSets instance, so they refer to
        // the same tables as the request.
        DALMaker.ReferJoins(essets, xtraJoins, out xtraRJoins);
        joins.AddRange(xtraRJoins);
      }
      if (xtraConditions != null)
      {
        ICondition[] xtraRConditions;
        DALMaker.ReferConditionsColumns(essets, xtraConditions, out xtraRConditions);
        conditions.AddRange(xtraRConditions);
      }
      if (xtraOrderedCols != null)
        DALMaker.ReferOrderColumns(essets, xtraOrderedCols, out xtraOredCols);
      #endregion

      #region Executing request
      CDALRequest cdr = new CDALRequest(
        essets.SetsDefs,
        essets, resCols, joins, conditions, xtraOredCols);
      // A maxRowsCount of zero or less leaves RowsToRetrieve at its default; for example,
      // GetSimilarObjects passes -1.
      if (maxRowsCount > 0)
        cdr.RowsToRetrieve = maxRowsCount;

      IDALResult idr = DALFExec.ExecuteCmd(cdr);
      res.Check(idr);

      // dr stays null on failure. On success, the open reader is handed to the caller, who
      // disposes it.
      if (res.Success)
        dr = idr.DataReader;
      #endregion

      return res;
    }
    /// <summary>
    /// Pobranie klauzuli dla znanych obiektów
    /// Przy założeniu, że argumentów może być wiele
    /// </summary>
    /// <param name="fields"></param>
    /// <returns></returns>
    public static IResult GetCriterionConditionFields(out ICollection<Criteria.CriterionConditionField> fields)
    {
      // Lists the three field names that criteria may use. TranslateCondition renames Id.GuidId to
      // Guid and ESetName to Name, while TreeId already matches a column.
      CResult res = CResult.New("GetStructRTCriterionConditionFields");
      fields = null;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          fields = new Criteria.CriterionConditionField[] {
        new Criteria.CriterionConditionField("Id.GuidId", typeof(Guid),
          "Identyfikator globalny"),
        new Criteria.CriterionConditionField("TreeId", typeof(int),
          "Identyfikator drzewa"),
        new Criteria.CriterionConditionField("ESetName", typeof(string),
          "Nazwa")
      };
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }

      return res;
    }
    /// <summary>
    /// Translacja kryterium wyszukiwania na DALowy warunek ograniczający
    /// </summary>
    /// <param name="critCondition"></param>
    /// <param name="dalCondition"></param>
    /// <param name="table"></param>
    /// <param name="withNested"></param>
    /// <returns></returns>
    public static IResult TranslateCondition(Criteria.CriterionCondition critCondition,
      out CCondition dalCondition, ESSets.SetsDefsDataTable table, bool withNested)
    {
      dalCondition = null;
      CResult res = EVRIVIKParamsValidator.Validate("TranslateCondition",
        new CParamValidator("critCondition", critCondition),
        new CParamValidator("table", table));
      if (!res.Success)
        return res;

      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          // Translates one criterion into a DAL condition on table. Field names are normalized and
          // split on the first dot; a one-part name becomes a column condition, and an empty name
          // may become a group of nested conditions.
          string fieldName = string.Empty;
          if (critCondition.FieldName != null)
            fieldName = critCondition.FieldName;
          if (fieldName == "Id.GuidId")
            fieldName = "Guid";
          if (fieldName == "ESetName")
            fieldName = "Name";
          // A split limit of 2 keeps at most two parts. Id.GuidId has already become Guid and
          // yields one part, while A.B.C yields A and B.C.
          string[] fields = fieldName.Split(
            new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
          switch (fields.Length)
          {
            // jeżeli nie ma klauzuli złożonej sprawdzić czy aby jakieś zagniażdzenia nie występują
            // brak nazwy warunku może dopuszczać kryteria warunków złożonych
            case 0:
              {
                // jeżeli nie ma klauzuli złożonej sprawdzić czy aby jakieś zagniażdzenia nie występują
                if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                {
                  // The group takes the criterion's Logic. Each nested criterion is translated
                  // recursively with nesting allowed, and the first failure returns.
                  dalCondition = new CCondition(critCondition.Logic);
                  foreach (Criteria.CriterionCondition cc in critCondition.Conditions)
                  {
                    CCondition imbedCondition;
                    if (!res.Check(TranslateCondition(cc, out imbedCondition, table, true)))
                      return res;
                    dalCondition.Conditions.Add(imbedCondition);
                  }
                }
              }
              break;
            // warunek nie złożony z pojadynczym słowem kluczowym (fieldName)
            case 1:
              {
                string metaCondition = fields[0];
                // A name that is not a column of table produces no condition and ends in the error
                // below.
                if (table.Columns.Contains(metaCondition))
                {
                  DataColumn iCol = table.Columns[metaCondition];
                  // A null or empty identifier value is turned into a comparison with DBNull.Value
                  // instead of the identifier object.
                  if (critCondition.DALValue is IIdentifier
                      && CIdentifier.IsNullOrEmpty(critCondition.DALValue as IIdentifier))
                    dalCondition = new CCondition(critCondition.Logic, iCol,
                      critCondition.DALOperator, DBNull.Value);
                  else
                    dalCondition = new CCondition(critCondition.Logic, iCol,
                      critCondition.DALOperator, critCondition.DALValue);
                }
              }
              break;
            // A two-part name produces no condition here, so it also ends in the error below.
            case 2:
              {
              }
              break;
          }
          // Po zakończeniu lukania dla wszystkie ojekty appended DataSet co jeżeli nie znaleziono 
          // zwraca rezultat z informacojami
          if (dalCondition == null)
          {
            // Every path that leaves dalCondition null adds a DALException. That includes a
            // compound criterion when withNested is false or when it has no nested conditions.
            if (critCondition.FieldName != null)
              res.Add(new DAL.DALException("Nie udało się utworzyć warunku DAL dla pola {0}",
                critCondition.FieldName));
            else
              res.Add(new DAL.DALException("Nie udało się utworzyć warunku DAL"));
          }
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }
      return res;
    }
    /// <summary>
    /// Pobiera identyfikatory obiektów pasujących do klauzuli
    /// </summary>
    /// <param name="conditions"></param>
    /// <param name="similarObjects"></param>
    /// <returns></returns>
    public static IResult GetSimilarObjects(IEnumerable<Criteria.CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
    {
      similarObjects = null;
      CResult res = CResult.New("GetStructRelSimilarObjects");
      #region Initializing
      // Each criterion is translated against a fresh SetsDefs table. Matching definitions are then
      // read through _GetESetDefinitions with no row limit and copied into a list.
      if (!res.Check(Initialize()))
        return res;
      #endregion

      #region Operating
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDefsDataTable edt = 
            new ESSets.SetsDefsDataTable();
          List<ICondition> cs = new List<ICondition>();
          #region Odczyt obiektów z warunku ograniczającego
          foreach (Criteria.CriterionCondition cr in conditions)
          {
            CCondition condition;
            if (!res.Check(TranslateCondition(cr, out condition, edt, true)))
              return res;
            cs.Add(condition);
          }

          if (edt == null)
            return res;
          DREnumerable<CESetDefinition> sd;
          res.Check(_GetESetDefinitions(out sd, -1, cs));
          if (!res)
            return res;

          similarObjects = new List<IIdentifiable>();
          // The rows are enumerated inside the using block, so the reader is released as soon as
          // the list is filled.
          using (sd)
          {
            foreach (CESetDefinition csetDef in sd)
              similarObjects.Add(csetDef);
          }
          #endregion
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }
      #endregion
      return res;
    }
    /// <summary>
    /// Pobranie identyfikatorów obiektów do warunku ograniczającego
    /// </summary>
    /// <param name="conditions"></param>
    /// <param name="similarObjects"></param>
    /// <returns></returns>
    public static IResult GetSimilarObjectsId(IEnumerable<Criteria.CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
    {
      similarObjects = null;
      // Works like GetSimilarObjects but reads only the DefId and Guid columns and returns plain
      // identifiers instead of definition objects.
      CResult res = CResult.New("GetSimilarObjectsId");
      #region Initializing
      if (!res.Check(Initialize()))
        return res;
      #endregion

      #region Operating
      try
      {
        using (Application.FApplication.AcquireStateLockIf(Application.ApplicationState.FirmLoggedOn))
        {
          ESSets.SetsDefsDataTable edt =
            new ESSets.SetsDefsDataTable();
          List<ICondition> cs = new List<ICondition>();
          #region Odczyt obiektów z warunku ograniczającego
          foreach (Criteria.CriterionCondition cr in conditions)
          {
            CCondition condition;
            if (!res.Check(TranslateCondition(cr, out condition, edt, true)))
              return res;
            cs.Add(condition);
          }

          if (edt == null)
            return res;

          // The request passes null for the main table and the DataSet, and relies on the selected
          // columns and the translated conditions.
          IDALResult idr = DALFExec.ExecuteCmd(new CDALRequest(
            null,
            null,
            CDALRequest.GetResCols(new object[] { edt.DefIdColumn, edt.GuidColumn }),
            null, cs, null, null));

          if (!res.Check(idr))
            return res;

          similarObjects = new List<IIdentifier>();
          using (DALDataReader dr = idr.DataReader)
          {
            while (dr.Read())
            {
              // Columns are read by name, so the result must contain DefId and Guid.
              CIdentifier iid = new CIdentifier(
                dr.GetInt32(dr.GetOrdinal("DefId")),
                dr.GetGuid(dr.GetOrdinal("Guid")));
              similarObjects.Add(iid);
            }
          }
          #endregion
        }
      }
      catch (Exception x)
      {
        res.Add(x);
      }
      #endregion
      return res;
    }
    /// <summary>
    /// Pobiera czytnik obiektów, które pasują do wzorca
    /// </summary>
    /// <param name="dr"></param>
    /// <param name="maxRowCounts"></param>
    /// <param name="conditions"></param>
    /// <returns></returns>
    static IResult _GetESetDefinitions(out DREnumerable<CESetDefinition> dr, int maxRowCounts, ICollection<ICondition> conditions)
    {
      dr = null;
      DALDataReader dr2 = null;
      // On success, the reader is wrapped in an enumerable of definitions. On failure, dr stays
      // null.
      IResult res = _GetESetDefReader(out dr2, maxRowCounts, null, null, conditions, null);
      if (res.Success)
        dr = new DREnumerable<CESetDefinition>(dr2);
      return res;
    }
    /// <summary>
    /// Zwraca klasę DALDataReader.
    /// </summary>
    /// <param name="dr"></param>
    /// <param name="maxRowsCount"></param>
    /// <param name="xtraResultColumns"></param>
    /// <param name="xtraJoins"></param>
    /// <param name="xtraConditions"></param>
    /// <param name="xtraOrderedCols"></param>
    /// <returns></returns>
    static IResult _GetESetDefReader(out DALDataReader dr,
      int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns,
      IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions,
      IEnumerable<IOrderedCol> xtraOrderedCols)
    {
      dr = null;

      CResult res = new CResult("_GetESetDefReader");
      ESSets essets = new ESSets();

      #region Initial data
      // Builds the same kind of request as _GetESetDefsReader: all SetsDefs columns, with the
      // caller's joins, conditions and order columns re-pointed to a fresh ESSets DataSet.
      List<IResultColumn> resCols = CDALRequest.GetResCols(new object[] 
          {
            essets.SetsDefs }); // Podstawowa tabela z której lecą dane
      List<ICondition> conditions = new List<ICondition>();
      List<IJoinCriteria> joins = new List<IJoinCriteria>();
      #endregion

      #region Cross-referring
      IOrderedCol[] xtraOredCols = null;
      if (xtraJoins != null)
      {
        IJoinCriteria[] xtraRJoins;
        DALMaker.ReferJoins(essets, xtraJoins, out xtraRJoins);
        joins.AddRange(xtraRJoins);
      }
      if (xtraConditions != null)
      {
        ICondition[] xtraRConditions;
        DALMaker.ReferConditionsColumns(essets, xtraConditions, out xtraRConditions);
        conditions.AddRange(xtraRConditions);
      }
      if (xtraOrderedCols != null)
        DALMaker.ReferOrderColumns(essets, xtraOrderedCols, out xtraOredCols);
      #endregion

      #region Executing request
      CDALRequest cdr = new CDALRequest(
        essets.SetsDefs,
        essets, resCols, joins, conditions, xtraOredCols);
      // Zero or a negative limit leaves RowsToRetrieve at its default, which is how
      // _GetESetDefinitions with -1 reads every matching row.
      if (maxRowsCount > 0)
        cdr.RowsToRetrieve = maxRowsCount;

      IDALResult idr = DALFExec.ExecuteCmd(cdr);
      res.Check(idr);

      // dr stays null on failure. On success, the open reader goes to the caller, who must dispose
      // it.
      if (res.Success)
        dr = idr.DataReader;
      #endregion

      return res;
    }
    #endregion
  }
}
