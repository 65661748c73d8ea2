/*
 * Manages tree-shaped structures built on the generic structure, relation and element services.
 * Each tree is a structure with three relation types: parent-child, attributes and elements. Its
 * nodes are ordinary elements linked through those types. A node's attributes are stored as
 * extended attributes on a separate holder element of an internal element kind, and its "elements"
 * are other elements linked to it. Per-session state holds the initialization flags, the cached
 * internal kind and an InternalCall flag, which the mutating public methods set under a lock so
 * that the change-cancelling handlers attached by Initialize let this class's own writes through.
 * Populate reads every relation back and rebuilds an in-memory node tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Transactions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
#pragma warning disable IDE1006 // Naming Styles

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Static service whose only static fields are the constant Guids; flags and the cached element
  /// kind live in the current session via SessionData, so each session has its own.
  /// </summary>
  public static class FTreeStructures
  {
    /// <summary>
    /// Class id given both to tree structures (the filter in _GetTreeStructures) and to each tree's
    /// parent-child relation type; structures or relation types carrying it are protected by the
    /// lock handlers.
    /// </summary>
    internal readonly static Guid GUID_TREE_RELATION = new Guid("C780F83D-F645-46b0-9977-7A6AEFA3004B");
    /// <summary>
    /// Class id of the per-tree relation type that links a node to the hidden element holding its
    /// extended attributes.
    /// </summary>
    internal readonly static Guid GUID_ATTRIBUTES_RELATION = new Guid("154DA75A-6C86-4d4e-95CC-0C49B2E28F51");
    /// <summary>
    /// Class id of the per-tree relation type that links a node to the arbitrary elements assigned
    /// to it.
    /// </summary>
    internal readonly static Guid GUID_ELEMENTS_RELATION = new Guid("F7D72146-8946-4795-8B7E-B98987FFD34B");
    /// <summary>
    /// Fixed id of the internal element kind used for attribute-holder elements;
    /// _ManageInternalElementKind creates the kind with this id when it is not found.
    /// </summary>
    private readonly static Guid GUID_INTERNAL_EK = new Guid("9D10A7A1-03AC-4c36-841E-B0D5D825FC84");

    /// <summary>
    /// Looks up the session entry on every access and creates it on first use, so callers never see
    /// null; because the entry is per session, Initialized and InternalCall are also per session.
    /// </summary>
    private static FTreeStructures.CSessionData SessionData
    {
      get 
      {
        // The class name is the dictionary key, so there is a single entry per session for this
        // service.
        string dictKey = typeof(FTreeStructures).Name;
        CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(dictKey);
        if (data == null)
        {
          data = new CSessionData();
          FCommonServer.CurrentSession[dictKey] = data;
        }
        return data; 
      }
    }

    /// <summary>
    /// Mutable per-session state; the three BoolLock fields serve both as flags and as the objects
    /// the class locks on.
    /// </summary>
    private class CSessionData
    {
      /// <summary>
      /// Cache for the internal element kind; it stays null until _GetInternalElementKind finds it
      /// or _ManageInternalElementKind creates it.
      /// </summary>
      public IElementKind InternalEK;
      /// <summary>
      /// True only while the body of Initialize or Deinitialize runs; a nested call on the same
      /// thread sees it and returns at once instead of recursing.
      /// </summary>
      public BoolLock Initializing = new BoolLock(false);
      /// <summary>
      /// Set last by a successful Initialize and cleared by Deinitialize; it is also the object
      /// both methods lock on, so they never interleave within a session.
      /// </summary>
      public BoolLock Initialized = new BoolLock(false);
      /// <summary>
      /// True while a mutating method of this class runs; the lock handlers skip their checks then,
      /// and every write path locks on this object before setting it.
      /// </summary>
      public BoolLock InternalCall = new BoolLock(false);

      public CSessionData()
      {

      }
    }

    /// <summary>
    /// Runs before the first static member is used; from then on, each opened session gets firm
    /// log-on and log-off hooks that drive Initialize and Deinitialize.
    /// </summary>
    static FTreeStructures()
    {
      FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
    }

    /// <summary>
    /// Attaches the firm hooks when a session opens, so initialization happens at firm log-on
    /// instead of on a first call.
    /// </summary>
    static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
    }

    /// <summary>
    /// Wraps Initialize's IResult in a new CResult, which is the type the FirmLoggedOn event
    /// expects.
    /// </summary>
    static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
    {
      return new CResult(FTreeStructures.Initialize());
    }

    static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
    {
      return FTreeStructures.Deinitialize();
    }

    #region INITIALIZATION
    /// <summary>
    /// Idempotent set-up: it brings up the relation and structure services, makes sure the internal
    /// element kind exists and attaches the four change-cancelling handlers. Every public operation
    /// calls it first, so the first use after log-on does the work and later calls return at the
    /// Initialized check.
    /// </summary>
    public static IResult Initialize()
    {
      CResult result = CResult.New(Resources.FTreeStructures_Initialize);
      // C# lock is reentrant on the same thread, so a nested Initialize reaches the Initializing
      // check instead of deadlocking.
      lock (FTreeStructures.SessionData.Initialized)
      {
        // An already initialized session returns the fresh, error-free result unchanged.
        if (FTreeStructures.SessionData.Initialized) return result;
        // This guards re-entry from inside the set-up steps, and from a Deinitialize running on
        // this thread.
        if (FTreeStructures.SessionData.Initializing) return result;
        try
        {
          FTreeStructures.SessionData.Initializing.State = true;
          // The order matters: relations and structures must be ready before the internal element
          // kind is looked up or created. Any error returns early with Initialized still false, so
          // the next call retries the whole sequence.
          result.Check(FRelations.Initialize());
          if (result.Error) return result;
          result.Check(FStructures.Initialize());
          if (result.Error) return result;
          result.Check(_ManageInternalElementKind());
          if (result.Error) return result;
          // The handlers are attached only after the internal kind has been saved, so the
          // ElementKindLock added here is not yet in place during that save.
          FElementKind.ElementKindChanging += new EventHandler<CancelElementKindChangingEventArgs>(ElementKindLock);
          FStructures.StructureChanging += new EventHandler<CancelStructureChangingEventArgs>(TreeStructuresLock);
          FRelations.TypeRelationChanging += new EventHandler<CancelRelationTypeChangingEventArgs>(TreeRelationTypesLock);
          FRelations.ElementRelationChanging += new EventHandler<CancelRelationChangingEventArgs>(TreeRelationLock);
          // Set only after every step has succeeded; an exception skips it and is recorded in the
          // result instead of being thrown.
          FTreeStructures.SessionData.Initialized.State = true;
        }
        catch (Exception ex)
        {
          result.Add(ex);
        }
        finally
        {
          // Cleared on every exit path, the early error returns included, so a failed attempt
          // never leaves the session stuck as initializing.
          FTreeStructures.SessionData.Initializing.State = false;
        }
      }
      return result;
    }

    /// <summary>
    /// Reverses Initialize: it detaches the four handlers and clears Initialized. It returns
    /// without doing anything when the session is not initialized or is already inside Initialize
    /// or Deinitialize.
    /// </summary>
    public static IResult Deinitialize()
    {
      var result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_Deinitialize);
      lock (FTreeStructures.SessionData.Initialized)
      {
        if (!FTreeStructures.SessionData.Initialized) return result;
        if (FTreeStructures.SessionData.Initializing) return result;
        try
        {
          FTreeStructures.SessionData.Initializing.State = true;
          // Removing a newly created delegate works because delegate equality compares the target
          // and the method, so this detaches the handler that Initialize attached.
          FElementKind.ElementKindChanging -= new EventHandler<CancelElementKindChangingEventArgs>(ElementKindLock);
          FStructures.StructureChanging -= new EventHandler<CancelStructureChangingEventArgs>(TreeStructuresLock);
          FRelations.TypeRelationChanging -= new EventHandler<CancelRelationTypeChangingEventArgs>(TreeRelationTypesLock);
          FRelations.ElementRelationChanging -= new EventHandler<CancelRelationChangingEventArgs>(TreeRelationLock);
          FTreeStructures.SessionData.Initialized.State = false;
        }
        catch (Exception ex)
        {
          result.Add(ex);
        }
        finally
        {
          FTreeStructures.SessionData.Initializing.State = false;
        }
      }
      return result;
    }

    #region THINGS IF NOT INITIALIZED
    /// <summary>
    /// Has an empty body; calling it only forces the static constructor to run, which hooks
    /// SessionOpened.
    /// </summary>
    public static void StaticConstruct()
    {

    }

    #endregion
    #region EVENT HANDLERS

    /// <summary>
    /// Cancels any change to the internal element kind unless the change comes from this class,
    /// which it recognises by InternalCall being true; other element kinds pass through.
    /// </summary>
    static void ElementKindLock(object sender, CancelElementKindChangingEventArgs args)
    {
      // Locking the same object that the write paths hold means a handler raised on another thread
      // waits until that operation ends. A handler raised on the same thread re-enters and sees
      // InternalCall as true.
      lock (FTreeStructures.SessionData.InternalCall)
      {
        if (!FTreeStructures.SessionData.InternalCall && args.ElementKind.Id.GuidId == GUID_INTERNAL_EK)
        {
          args.CancelEvent("Nie można używać wewnętrznego rodzaju elementu serwisu FTreeStructures");
        }
      }
    }

    /// <summary>
    /// Cancels changes from outside this class to any structure whose class id is one of the three
    /// tree Guids; a structure that cannot be loaded is let through.
    /// </summary>
    static void TreeStructuresLock(object sender, CancelStructureChangingEventArgs args)
    {
      lock (FTreeStructures.SessionData.InternalCall)
      {
        if (!FTreeStructures.SessionData.InternalCall)
        {
          IStructure structure;
          // The structure is loaded by the event's id to read its ClassId; a failed lookup or a
          // null structure leaves the event uncancelled.
          if (FStructures.GetStructure(args.Id, out structure).Success && structure != null)
          {
            if (structure.ClassId == GUID_TREE_RELATION ||
              structure.ClassId == GUID_ATTRIBUTES_RELATION ||
              structure.ClassId == GUID_ELEMENTS_RELATION)
            {
              args.CancelEvent(Resources.TreeStructuresLock);
            }
          }
        }
      }
    }

    /// <summary>
    /// Resolves the relation type from the event id through GetRelationTypeFromRelation and cancels
    /// the change when its class id is a tree one and InternalCall is false.
    /// </summary>
    static void TreeRelationTypesLock(object sender, CancelRelationTypeChangingEventArgs args)
    {
      lock (FTreeStructures.SessionData.InternalCall)
      {
        if (!FTreeStructures.SessionData.InternalCall)
        {
          IRelationType relType;
          if (FRelations.GetRelationTypeFromRelation(args.Id, out relType).Success && relType != null)
          {
            if (relType.ClassId == GUID_TREE_RELATION ||
              relType.ClassId == GUID_ATTRIBUTES_RELATION ||
              relType.ClassId == GUID_ELEMENTS_RELATION)
            {
              args.CancelEvent(Resources.TreeRelationLock);
            }
          }
        }
      }
    }

    /// <summary>
    /// Guards individual element relations of the tree relation types against outside changes.
    /// </summary>
    static void TreeRelationLock(object sender, CancelRelationChangingEventArgs args)
    {
      lock (FTreeStructures.SessionData.InternalCall)
      {
        if (!FTreeStructures.SessionData.InternalCall)
        {
          // The type lookup and the cancel happen only when the event carries no RelationTypeId;
          // when one is present, the handler returns without checking.
          if (CIdentifier.IsNullOrEmpty(args.RelationTypeId))
          {
            IRelationType relType;
            if (FRelations.GetRelationTypeFromRelation(args.Id, out relType).Success && relType != null)
            {
              if (relType.ClassId == GUID_TREE_RELATION ||
                relType.ClassId == GUID_ATTRIBUTES_RELATION ||
                relType.ClassId == GUID_ELEMENTS_RELATION)
              {
                args.CancelEvent(Resources.TreeRelationLock);
              }
            }
          }
        }
      }
    }
    #endregion
    #region CONSTRUCTION


    /// <summary>
    /// Session-scoped cache of the internal element kind, backed by CSessionData.InternalEK.
    /// </summary>
    private static IElementKind m_InternalElementKind
    {
      get { return FTreeStructures.SessionData.InternalEK; }
      set { FTreeStructures.SessionData.InternalEK = value; }
    }

    /// <summary>
    /// Ensures the internal element kind exists in the store: it first looks it up by its fixed
    /// Guid and, when the lookup leaves the cache empty, creates and saves a new kind with that id.
    /// </summary>
    private static IResult _ManageInternalElementKind()
    {
      CResult result = new CResult("_ManageInternalElementKind");
      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
      {
        IElementKind ek = null;
        // Add's return value decides the early exit: when the lookup reports failure, nothing is
        // created.
        if (!result.Add(_GetInternalElementKind(out ek)))
        {
          return result;
        }
        // The cache is checked rather than the local ek; it is still null after the lookup only if
        // no kind with GUID_INTERNAL_EK was found.
        if (FTreeStructures.m_InternalElementKind == null)
        {
          result.Add(FElementKind.NewElementKind(out ek));
          if (!result.Success) return result;
          ek.Name = "TREE";
          ek.Shortcut = "TREE";
          // The fixed id is assigned explicitly so that later GetElementKindByGuid lookups and
          // ElementKindLock recognise this kind.
          ek.Id = new CIdentifier(GUID_INTERNAL_EK);
          ek.Owner = "CMN";
          result.Add(FElementKind.SaveElementKind(ek));
          if (result.Success)
          {
            FTreeStructures.m_InternalElementKind = ek;
            // Once the kind has been created, the not-found warning left by the lookup is dropped
            // so that callers get a clean result.
            result.RemoveWarning(result.GetWarnings(true, typeof(ElementKindNotFoundWarning)));
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the cached internal kind, loading it by Guid on the first call. When none exists, ek
    /// comes back null, possibly with a warning, and the cache stays empty so that the next call
    /// looks it up again.
    /// </summary>
    private static CResult _GetInternalElementKind(out IElementKind ek)
    {
      CResult result = new CResult("_GetInternalElementKind");
      // Only a successful, non-null lookup is cached; every other outcome is retried on the next
      // call.
      if (FTreeStructures.m_InternalElementKind == null)
      {
        IElementKind retEk;
        result.Add(FElementKind.GetElementKindByGuid(GUID_INTERNAL_EK, out retEk));
        if (result.Success && retEk != null)
        {
          FTreeStructures.m_InternalElementKind = retEk;
        }
      }
      ek = FTreeStructures.m_InternalElementKind;

      return result;
    }

    #endregion

    #region TREE STRUCTURES
    /// <summary>
    /// Returns a new in-memory CTreeStructure after initialization; nothing is written until Save.
    /// </summary>
    public static IResult NewTreeStructure(out ITreeStructure iStructure)
    {
      iStructure = null;
      CResult result = new CResult(Resources.FTreeStructures_NewTreeStructure);

      result.Add(FTreeStructures.Initialize());
      if (result.Error) return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // The out value stays null when Initialize fails or the constructor throws.
          iStructure = new CTreeStructure();
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Sets exists to true only when the id matches exactly one structure whose class id is
    /// GUID_TREE_RELATION. A plain structure with the same id, or a failed read, leaves it false.
    /// </summary>
    public static IResult TreeStructureExists(IIdentifier Id, out bool exists)
    {
      exists = false;
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_TreeStructureExists,
        new CParamValidator("Id", Id));
      if (!result.Success) return result;

      result.Add(FTreeStructures.Initialize());
      if (!result.Success) return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DataSetStruct.StructuresDataTable structTable = new DataSetStruct.StructuresDataTable();
          var conditions = new List<ICondition>();
          // The identifier condition refers to this table's columns; _GetTreeStructures then
          // replaces structTable through its out parameter with the table it fills.
          conditions.Add(DALMaker.MakeIdentifierCondition(Id, structTable.StructureIdColumn, structTable.GuidColumn));
          result.Add(FTreeStructures._GetTreeStructures(conditions, out structTable));
          if (result.Success)
          {
            // Zero rows means no such tree. The id comparison is expected to match at most one
            // row, so any other count also reports false.
            exists = structTable.Rows.Count == 1;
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
    /// Loads a single tree structure by id into a CTreeStructure; structure stays null when no row
    /// matches, and the result still succeeds.
    /// </summary>
    public static IResult GetTreeStructure(IIdentifier Id, out ITreeStructure structure)
    {
      structure = null;
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_GetTreeStructure,
        new CParamValidator("Id", Id));

      var initResult = FTreeStructures.Initialize();
      // Initialization errors are returned as Initialize's own result instead of being merged into
      // the validation result.
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DataSetStruct.StructuresDataTable structTable = new DataSetStruct.StructuresDataTable();
          var conditions = new List<ICondition>();
          conditions.Add(DALMaker.MakeIdentifierCondition(Id, structTable.StructureIdColumn, structTable.GuidColumn));
          result.Add(FTreeStructures._GetTreeStructures(conditions, out structTable));

          if (result.Success)
          {
            // Only an exact single match builds a structure; zero or several matching rows leave
            // it null.
            if (structTable.Rows.Count == 1)
            {
              structure = new CTreeStructure(structTable[0]);
            }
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
    /// Reads rows from the structures table under the given conditions, always narrowed to class id
    /// GUID_TREE_RELATION so that only tree structures come back.
    /// </summary>
    private static IResult _GetTreeStructures(List<ICondition> conditions, out DataSetStruct.StructuresDataTable structTable)
    {
      structTable = new DataSetStruct.StructuresDataTable();
      CResult result = new CResult(Resources.FTreeStructures_GetTreeStructures);

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // A null list is replaced with a new one. A list passed in by the caller gets the
          // class-id condition appended, so it is changed by this call.
          if (conditions == null) conditions = new List<ICondition>();
          conditions.Add(new CCondition(structTable.ClassIdColumn, GUID_TREE_RELATION));

          result.Add(
            DALFExec.ExecuteCmd(
              DALMaker.MakeReadRequest(structTable, conditions.ToArray()))
              );
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Lists every tree structure. On success the list is never null, though it may be empty. If an
    /// exception occurs, structures is reset to null and an info message is added alongside the
    /// exception.
    /// </summary>
    public static IResult GetTreeStructures(out List<ITreeStructure> structures)
    {
      structures = null;
      CResult result = new CResult(Resources.FTreeStructures_GetTreeStructuresList);

      result.Check(FTreeStructures.Initialize());
      if (!result.Success) return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DataSetStruct.StructuresDataTable structTable = new DataSetStruct.StructuresDataTable();
          result.Add(FTreeStructures._GetTreeStructures(new List<ICondition>(), out structTable));
          if (result.Success)
          {
            // The list is created only on a successful read, so a failed read leaves structures
            // null without an exception.
            structures = new List<ITreeStructure>();

            for (int i = 0; i < structTable.Count; i++)
            {
              structures.Add(
                new CTreeStructure(
                  structTable[i])
                  );
            }
          }
        }
      }
      catch (Exception ex)
      {
        structures = null;
        result.Add(ex);
        result.AddInfo("Nie można odczytać listy struktur drzewiastych z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
      }

      return result;
    }


    /// <summary>
    /// Persists a tree structure. For a new tree it first creates its three relation types and
    /// attaches them to the structure. It then saves the structure, and writes the in-memory Root
    /// into relations only when the structure has none yet. All of this runs in one transaction
    /// scope while InternalCall is set.
    /// </summary>
    public static IResult Save(ITreeStructure structure)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_Save,
        new CParamValidator("structure", structure));
      if (!result.Success) return result;

      // This second validation replaces the first result; Name and Description are checked against
      // null and the empty string.
      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_Save,
        new CParamValidator("structure.Name", structure.Name, null, string.Empty),
        new CParamValidator("structure.Description", structure.Description, null, string.Empty));
      if (!result.Success) return result;

      result.Add(FTreeStructures.Initialize());
      if (!result.Success) return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // The lock is taken before the flag is set and held until the finally clears it, so a
          // handler on another thread cannot see the flag mid-change.
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              using (TransScope trans = new TransScope(TransactionScopeOption.Required))
              {
                bool exists = false;

                // With an id present, existence is read from the store. Without one, a new Guid is
                // assigned and exists stays false, so the relation types are always created for a
                // new tree.
                if (!CIdentifier.IsNullOrEmpty(structure.Id))
                  result.Add(FTreeStructures.TreeStructureExists(structure.Id, out exists));
                else
                  structure.Id = new CIdentifier(Guid.NewGuid());
                // An early return leaves the using block without calling Complete, so none of the
                // writes made so far are committed.
                if (!result.Success) return result;

                IRelationType parentChild = null;
                IRelationType attributes = null;
                IRelationType elements = null;

                // Each relation type gets a new Guid, a name and description made from its prefix
                // plus the structure Guid, and its tree class id. For a structure Guid g, the
                // names are "PARENT_CHILD_g", "ATTRIBUTES_g" and "ELEMENTS_g".
                if (!exists)
                {
                  result.Add(FRelations.NewRelationType(out parentChild));
                  if (!result.Success) return result;
                  parentChild.Id.GuidId = Guid.NewGuid();
                  parentChild.Name = "PARENT_CHILD_" + structure.Id.GuidId.ToString();
                  parentChild.Description = "PARENT_CHILD_" + structure.Id.GuidId.ToString();
                  parentChild.ClassId = GUID_TREE_RELATION;
                  result.Add(FRelations.Save(parentChild));
                  if (!result.Success) return result;
                  structure.RelationTypes.Add(parentChild);

                  result.Add(FRelations.NewRelationType(out attributes));
                  if (!result.Success) return result;
                  attributes.Id.GuidId = Guid.NewGuid();
                  attributes.Name = "ATTRIBUTES_" + structure.Id.GuidId.ToString();
                  attributes.Description = "ATTRIBUTES_" + structure.Id.GuidId.ToString();
                  attributes.ClassId = GUID_ATTRIBUTES_RELATION;
                  result.Add(FRelations.Save(attributes));
                  if (!result.Success) return result;
                  structure.RelationTypes.Add(attributes);

                  result.Add(FRelations.NewRelationType(out elements));
                  if (!result.Success) return result;
                  elements.Id.GuidId = Guid.NewGuid();
                  elements.Name = "ELEMENTS_" + structure.Id.GuidId.ToString();
                  elements.Description = "ELEMENTS_" + structure.Id.GuidId.ToString();
                  elements.ClassId = GUID_ELEMENTS_RELATION;
                  result.Add(FRelations.Save(elements));
                  if (!result.Success) return result;
                  structure.RelationTypes.Add(elements);
                }

                // The structure is saved after its relation types, so the types already exist when
                // the structure refers to them.
                result.Add(FStructures.Save(structure));

                IList<IIdentifier> relations;
                result.Add(FStructures.GetRelations(structure.Id, out relations));
                if (!result.Success) return result;

                // The node tree is written only when the structure has no relations registered
                // yet; saving an existing, populated tree does not rebuild or resync it from Root.
                if (relations.Count == 0 && structure.Root != null)
                {
                  result.Add(_Build(structure.Root));
                }

                if (result.Success)
                {
                  // Complete runs only when every step has succeeded, including _Build's recursive
                  // writes.
                  trans.Complete();
                }
              }
            }
            finally
            {
              // Always cleared, even on an early return or an exception, so the lock handlers
              // resume their checks after this method.
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Writes one in-memory node and, depth first, its subtree: attributes, then elements, then
    /// links to its children, then a recursive call per child. It stops at the first failing child.
    /// </summary>
    private static IResult _Build(ITreeNode node)
    {
      CResult result = new CResult("FTreeStructures.Build");

      // The root always gets an attributes holder element, even with no attributes. That outgoing
      // attributes relation is what lets ElementExistsInTree find a root that has no children.
      if (node.Attributes.Length > 0 || node.Parent == null)
      {
        // The existence check is turned off because, during the build, the node is not yet linked
        // into the tree and the check would reject it.
        result.Add(_ManageAttributes(node.TreeStructure, node.Id, node.Attributes, ManageAttributesOrElements.AddTHIS, false));
      }
      if (!result.Success) return result;

      if (node.Elements.Count > 0)
      {
        result.Add(_ManageElements(node.TreeStructure, node.Id, node.Elements, ManageAttributesOrElements.AddTHIS, false));
      }
      if (!result.Success) return result;

      // The node's parent-child links are added before the children are visited, so each child
      // already has its incoming relation when its own attributes and elements are written.
      result.Add(_AddChildren(node.TreeStructure, node.Id, node.ChildrenIds, false));
      if (!result.Success) return result;

      foreach (ITreeNode subNode in node.Children)
      {
        result.Add(_Build(subNode));
        if (!result.Success) break;
      }

      return result;
    }

    /// <summary>
    /// Removes a tree: it deletes the three relation types, together with their relations, and then
    /// the structure, all in one transaction. Each step's result is accumulated without stopping,
    /// and Complete runs only if none of them failed.
    /// </summary>
    public static IResult Delete(ITreeStructure treeStructure)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_Delete,
        new CParamValidator("treeStructure", treeStructure));
      if (!result.Success)
      {
        result.AddInfo("Nie można usunąć struktury drzewiastej gdyż nie określono jej instancji");
        return result;
      }

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_Delete,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success)
      {
        result.AddInfo("Nie można usunąć struktury drzewiastej gdyż nie określono jej identyfikatora");
        return result;
      }

      result.Check(FTreeStructures.Initialize());
      if (!result.Success)
      {
        result.AddInfo("Nie można usunąć struktury drzewiastej gdyż serwis struktur nie jest zainicjowany");
        return result;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              using (TransScope trans = new TransScope(TransactionScopeOption.Required))
              {
                // A relation type that cannot be found is not an error here, because
                // _DeleteTreeRelationType drops RelationTypeNotFoundByTreeException, so a partly
                // created tree can still be deleted.
                result.Add(FTreeStructures._DeleteTreeRelationType(treeStructure.Id, GUID_TREE_RELATION));
                result.Add(FTreeStructures._DeleteTreeRelationType(treeStructure.Id, GUID_ATTRIBUTES_RELATION));
                result.Add(FTreeStructures._DeleteTreeRelationType(treeStructure.Id, GUID_ELEMENTS_RELATION));
                // The structure is deleted after its relation types have been unlinked and
                // removed.
                result.Add(FStructures.Delete(treeStructure.Id));

                if (result.Success)
                {
                  trans.Complete();
                }
              }
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
        result.AddInfo("Nie można usunąć struktury drzewiastej z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
      }

      return result;
    }

    #endregion

    #region TREE RELATION

    /// <summary>
    /// Public lookup of one of a tree's relation types by class id; the tree id must not be null or
    /// empty and the class id must not be Guid.Empty.
    /// </summary>
    public static IResult GetTreeRelationType(IIdentifier treeStructId, Guid classId, out IRelationType relType)
    {
      relType = null;

      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructure_GetTreeRelationType,
        new CParamValidator("treeStructure", treeStructId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("classId", classId, new object[] { Guid.Empty }));
      if (!result.Success) return result;

      result.Add(FTreeStructures.Initialize());
      if (!result.Success) return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          result.Add(FTreeStructures._GetTreeRelationType(treeStructId, classId, out relType));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Finds relation types joined to the given structure whose class id matches. Anything other
    /// than exactly one match yields RelationTypeNotFoundByTreeException and a null relType.
    /// </summary>
    private static IResult _GetTreeRelationType(IIdentifier treeStructId, Guid classId, out IRelationType relType)
    {
      CResult result = new CResult(Resources.FTreeStructure_GetTreeRelationType);
      relType = null;

      DataSetStruct.StructuresDataTable structuresTable = new DataSetStruct.StructuresDataTable();
      DataSetStruct.StructureRelationTypesDataTable structRelTypesTable = new DataSetStruct.StructureRelationTypesDataTable();
      DataSetStruct.RelationTypeDataTable relTypesTable = new DataSetStruct.RelationTypeDataTable();

      List<IJoinCriteria> joins = new List<IJoinCriteria>();
      // The join chain is relation type Guid to link row, then link row to the structure row, and
      // that structure row is filtered by the tree's identifier.
      joins.Add(new CJoinCriteria(relTypesTable.GuidColumn, structRelTypesTable.RelationTypeGuidColumn));
      joins.Add(new CJoinCriteria(structRelTypesTable.StructureGuidColumn, structuresTable.GuidColumn,
        DALMaker.MakeIdentifierCondition(treeStructId, structuresTable.StructureIdColumn, structuresTable.GuidColumn)));

      List<ICondition> conditions = new List<ICondition>();
      conditions.Add(new CCondition(relTypesTable.ClassIdColumn, classId));

      IList<IRelationType> relTypes;
      result.Add(FRelations.GetTypeRelations(out relTypes, joins, conditions));
      if (!result.Success) return result;

      // Two matches are treated the same as none, so a tree that has duplicate types of one class
      // cannot be resolved.
      if (relTypes == null || relTypes.Count != 1)
      {
        result.Add(new RelationTypeNotFoundByTreeException(treeStructId));
        return result;
      }

      relType = relTypes[0];

      return result;
    }

    /// <summary>
    /// Deletes one of a tree's relation types. A missing type counts as success and does nothing;
    /// an existing one is unlinked from the structure, its element relations are deleted, and then
    /// the type itself is deleted.
    /// </summary>
    private static IResult _DeleteTreeRelationType(IIdentifier treeStructId, Guid classId)
    {
      CResult result = new CResult("_DeleteTreeRelationType");
      IRelationType type;

      result.Add(_GetTreeRelationType(treeStructId, classId, out type));
      {
        // The not-found error added by _GetTreeRelationType is removed, so that only real failures
        // stop the delete.
        RelationTypeNotFoundByTreeException[] errors = result.GetErrors<RelationTypeNotFoundByTreeException>(true);
        if (errors != null && errors.Length > 0)
        {
          result.RemoveError(errors);
        }
      }
      if (!result.Success) return result;

      if (type != null)
      {
        // The order is: unlink from the structure, then delete the relations of this type, then
        // delete the type, so the relations go before the type they use.
        result.Add(FStructures.RemoveRelationType(treeStructId, type.Id));
        if (!result.Success) return result;
        result.Add(FRelations.DeleteRelationByRelationType(type.Id));
        if (!result.Success) return result;
        result.Add(FRelations.DeleteTypeRelation(type.Id));
        if (!result.Success) return result;
      }

      return result;
    }

    #endregion
    #region ELEMENT RELATIONS

    /// <summary>
    /// Wraps AddChildren with a single child.
    /// </summary>
    public static IResult AddChild(ITreeStructure treeStructure, IIdentifier parentElementId, IIdentifier childElementId)
    {
      return FTreeStructures.AddChildren(treeStructure, parentElementId, new IIdentifier[1] { childElementId });
    }

    /// <summary>
    /// Public entry for linking children under a parent; it validates, initializes and then
    /// delegates to _AddChildren with the existence checks turned on, while InternalCall is set.
    /// </summary>
    public static IResult AddChildren(ITreeStructure treeStructure, IIdentifier parentElementId, IEnumerable<IIdentifier> childElementIds)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("parentElementId", parentElementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("childElementIds", childElementIds));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._AddChildren(treeStructure, parentElementId, childElementIds, true));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Adds parent-child relations from parentElementId to every child and registers them with the
    /// structure. When checkExistance is true, it first enforces the tree rules.
    /// </summary>
    private static IResult _AddChildren(ITreeStructure treeStructure, IIdentifier parentElementId, IEnumerable<IIdentifier> childElementIds, bool checkExistance)
    {
      CResult result = new CResult("_AddChildren");

      using (TransScope trans = new TransScope(TransactionScopeOption.Required))
      {
        IList<IElementRelations> rels;

        // Build passes false because it writes a tree it already knows to be consistent.
        if (checkExistance)
        {
          bool anyRelExists = false;
          result.Add(FRelations.AnyRelationsByTypeExists(treeStructure.TreeRelationId, out anyRelExists));
          if (!result.Success) return result;

          // In a non-empty tree, the parent must already be a node, and a child that already
          // appears as the second element of any parent-child relation is rejected with
          // AddingExistingElement. For example, with A→B→C, AddChild(A, C) fails because C is
          // already the child in B→C.
          if (anyRelExists)
          {
            bool elementExists = false;
            result.Add(FTreeStructures.ElementExistsInTree(treeStructure, parentElementId, out elementExists));
            if (!elementExists)
            {
              result.Add(new TreeStructException(treeStructure.Id, parentElementId, Resources.AddingChildToNotExistingElement));
              return result;
            }

            List<IElementRelations> rs;
            result.Add(FRelations.GetRelationsByType(treeStructure.TreeRelationId, out rs));
            if (!result.Success) return result;

            // Children are matched by IntId. The first clash returns before any relation is added.
            foreach (IElementRelations emrt in rs)
            {
              foreach (IIdentifier eid in childElementIds)
              {
                if (emrt.ElementId2.IntId == eid.IntId)
                {
                  result.Add(new TreeStructException(treeStructure.Id, eid, Resources.AddingExistingElement));
                  return result;
                }
              }
            }
          }
          else
          {
            result.Add(FTreeStructures._ManageAttributes(treeStructure, parentElementId,
                new IExAttribute[0], ManageAttributesOrElements.AddTHIS, false));
            if (!result.Success) return result;
          }
        }

        // New relations are created first and then registered with the structure; the rels list
        // produced by AddRelations feeds the registration.
        result.Add(
          FRelations.AddRelations(treeStructure.TreeRelationId,
            parentElementId, childElementIds, out rels));
        result.Add(FStructures.AddRelations(treeStructure.Id, rels));

        if (result.Success)
        {
          trans.Complete();
        }
      }

      return result;
    }

    /// <summary>
    /// Replaces all of an element's tree attributes with the given set (SetTHIS mode).
    /// </summary>
    public static IResult SetAttributes(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IExAttribute> attribues)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("attribues", attribues));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageAttributes(treeStructure, elementId, attribues, ManageAttributesOrElements.SetTHIS));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Appends the given attributes to the element's holder, creating the holder if the element has
    /// none (AddTHIS mode).
    /// </summary>
    public static IResult AddAttributes(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IExAttribute> attribues)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("attribues", attribues));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageAttributes(treeStructure, elementId, attribues, ManageAttributesOrElements.AddTHIS));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Removes the named attributes from the element's holder; only the Name of each given
    /// attribute is used (DeleteTHIS mode).
    /// </summary>
    public static IResult RemoveAttributes(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IExAttribute> attribues)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("attribues", attribues));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageAttributes(treeStructure, elementId, attribues, ManageAttributesOrElements.DeleteTHIS));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Clears every attribute of the element; no attribute list is passed (DeleteALL mode).
    /// </summary>
    public static IResult RemoveAllAttributes(ITreeStructure treeStructure, IIdentifier elementId)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageAttributes(treeStructure, elementId, null, ManageAttributesOrElements.DeleteALL));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// The operation that _ManageAttributes and _ManageElements apply.
    /// </summary>
    enum ManageAttributesOrElements { DeleteALL, DeleteTHIS, SetTHIS, AddTHIS };

    /// <summary>
    /// Overload with the element existence check turned on; the public attribute methods use it.
    /// </summary>
    private static IResult _ManageAttributes(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IExAttribute> attribues, ManageAttributesOrElements manage)
    {
      return FTreeStructures._ManageAttributes(treeStructure, elementId, attribues, manage, true);
    }

    /// <summary>
    /// Edits the attributes holder element that is linked to elementId through the tree's
    /// attributes relation. At most one holder may exist. With none, Set and Add create one, while
    /// DeleteTHIS and DeleteALL do nothing and succeed. With one, the holder is loaded, changed
    /// according to manage, and saved.
    /// </summary>
    private static IResult _ManageAttributes(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IExAttribute> attribues, ManageAttributesOrElements manage, bool checkElementExistance)
    {
      CResult result = new CResult(Resources.FTreeStructures_AddElements);

      using (TransScope trans = new TransScope(TransactionScopeOption.Required))
      {
        if (checkElementExistance)
        {
          bool exists = false;
          result.Add(FTreeStructures.ElementExistsInTree(treeStructure, elementId, out exists));

          if (!exists)
          {
            result.Add(new TreeStructException(treeStructure.Id, elementId, Resources.AddingAttributesToNotExistingElement));
            return result;
          }
        }

        List<IElementRelations> relations = null;
        // The current holder relations are read as of now; their count selects between creating a
        // holder, failing with too many holders, or editing the single one.
        result.Add(FRelations.GetRelation(elementId, treeStructure.AttributesRelationId, DateTime.Now, out relations));
        if (!result.Success) return result;
        IElement attributesElement;

        // No holder exists yet, so only the modes that add content create one; the delete modes
        // fall through and complete without changes.
        if (relations.Count == 0)
        {
          if (manage == ManageAttributesOrElements.SetTHIS ||
            manage == ManageAttributesOrElements.AddTHIS)
          {
            IElementKind ek;
            result.Add(_GetInternalElementKind(out ek));
            if (!result.Success) return result;

            result.Add(FElements.NewElement(out attributesElement));
            if (!result.Success) return result;

            attributesElement.ElementKind = ek.Id;
            // Shortcut and Description each get a fresh random Guid string, so every holder has
            // unique values in both.
            attributesElement.Shortcut = Guid.NewGuid().ToString();
            attributesElement.Description = Guid.NewGuid().ToString();

            // The attributes are copied onto the new holder before it is saved, so the holder
            // reaches the store with its full content in one save.
            foreach (IExAttribute attr in attribues)
            {
              attributesElement.AddExtendedAttribute(attr.Name, attr.Title, attr.Value, attr.AccessFlag);
            }

            result.Add(FElements.SaveElement(attributesElement));

            IList<IElementRelations> rels;
            result.Add(
              FRelations.AddRelations(treeStructure.AttributesRelationId,
              elementId, new IIdentifier[1] { attributesElement.Id }, out rels));
            result.Add(FStructures.AddRelations(treeStructure.Id, rels));
          }
        }
        else
        {
          // More than one holder breaks the one-holder rule, and the method stops with an error
          // instead of choosing one.
          if (relations.Count > 1)
          {
            result.Add(new TreeStructException(treeStructure.Id, elementId, Resources.ToManyElementsWithAttributes));
            return result;
          }

          result.Add(
            FElements.GetElement(relations[0].ElementId2, out attributesElement));
          if (!result.Success) return result;

          // Each mode changes only the loaded holder in memory; the single SaveElement after the
          // switch writes it.
          switch (manage)
          {
            case ManageAttributesOrElements.AddTHIS:
              // Each attribute is passed through AddExtendedAttribute; what happens to a name that
              // already exists is left to that method.
              foreach (var attr in attribues)
              {
                attributesElement.AddExtendedAttribute(attr.Name, attr.Title, attr.Value, attr.AccessFlag);
              }
              break;
            // New CExAttribute copies replace the whole array, so the holder does not keep
            // references to the caller's attribute objects.
            case ManageAttributesOrElements.SetTHIS:
              var attrs = new List<IExAttribute>();
              foreach (var attr in attribues)
              {
                attrs.Add(new CExAttribute(attr.Name, attr.Title, attr.Value, attr.AccessFlag));
              }
              attributesElement.ExtendedAttributes = attrs.ToArray();
              break;
            // Replaced by an empty array rather than null.
            case ManageAttributesOrElements.DeleteALL:
              attributesElement.ExtendedAttributes = new IExAttribute[0];
              break;
            // Attributes are removed by name only; their Title, Value and AccessFlag are ignored.
            case ManageAttributesOrElements.DeleteTHIS:
              foreach (var attr in attribues)
              {
                attributesElement.RemoveExtendedAttribute(attr.Name);
              }
              break;
          }
          result.Add(FElements.SaveElement(attributesElement));
        }

        if (result.Success)
        {
          trans.Complete();
        }
      }

      return result;
    }

    /// <summary>
    /// Makes the given elements exactly the set linked to elementId through the elements relation:
    /// missing ones are linked and extra ones are unlinked.
    /// </summary>
    public static IResult SetElements(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IElement> elements)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("elements", elements));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageElements(treeStructure, elementId, elements, ManageAttributesOrElements.SetTHIS));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Links the given elements to elementId through the elements relation, skipping those already
    /// linked.
    /// </summary>
    public static IResult AddElements(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IElement> elements)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("elements", elements));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageElements(treeStructure, elementId, elements, ManageAttributesOrElements.AddTHIS));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Unlinks the given elements from elementId through the elements relation.
    /// </summary>
    public static IResult RemoveElements(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IElement> elements)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("elements", elements));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageElements(treeStructure, elementId, elements, ManageAttributesOrElements.DeleteTHIS));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Unlinks every element attached to elementId through the elements relation.
    /// </summary>
    public static IResult RemoveAllElements(ITreeStructure treeStructure, IIdentifier elementId)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_AddElements,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              result.Add(FTreeStructures._ManageElements(treeStructure, elementId, null, ManageAttributesOrElements.DeleteALL));
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Overload with the element existence check turned on; the public element methods use it.
    /// </summary>
    private static IResult _ManageElements(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IElement> elements, ManageAttributesOrElements manage)
    {
      return FTreeStructures._ManageElements(treeStructure, elementId, elements, manage, true);
    }

    /// <summary>
    /// Edits the set of elements linked to elementId through the tree's elements relation. The
    /// delete modes remove links directly. Add and Set compare the requested elements with the
    /// current links by IntId and add only those not yet linked; Set also removes the links that
    /// were not requested.
    /// </summary>
    private static IResult _ManageElements(ITreeStructure treeStructure, IIdentifier elementId, IEnumerable<IElement> elements, ManageAttributesOrElements manage, bool checkelementExistance)
    {
      CResult result = new CResult(Resources.FTreeStructures_AddElements);

      using (TransScope trans = new TransScope(TransactionScopeOption.Required))
      {
        if (checkelementExistance)
        {
          bool exists = false;
          result.Add(FTreeStructures.ElementExistsInTree(treeStructure, elementId, out exists));

          if (!exists)
          {
            result.Add(new TreeStructException(treeStructure.Id, elementId, Resources.AddingAttributesToNotExistingElement));
            return result;
          }
        }

        // Every link of this type from the element is removed, first from the structure and then
        // from the relation store.
        if (manage == ManageAttributesOrElements.DeleteALL)
        {
          result.Add(FStructures.RemoveAllRelationsByElement(treeStructure.Id, elementId, treeStructure.ElementsRelationId));
          if (!result.Success) return result;
          result.Add(FRelations.DeleteRelationByElementAndType(elementId, treeStructure.ElementsRelationId));
          if (result.Success)
          {
            trans.Complete();
          }
          return result;
        }

        // Removes only the requested links, using the list overloads for several ids and the
        // single-id overloads for one.
        if (manage == ManageAttributesOrElements.DeleteTHIS)
        {
          var remEl = new List<IIdentifier>();
          foreach (IElement el in elements)
          {
            remEl.Add(el.Id);
          }
          // An empty request returns success without Complete; nothing has been written, so there
          // is nothing to commit.
          if (remEl.Count == 0)
          {
            return result;
          }

          if (remEl.Count > 1)
          {
            result.Add(FStructures.RemoveAllRelationsBeetweenElements(treeStructure.Id, elementId, remEl, treeStructure.ElementsRelationId));
            result.Add(FRelations.DeleteRelationBeetweenElements(elementId, remEl, treeStructure.ElementsRelationId));
          }
          else
          {
            result.Add(FStructures.RemoveAllRelationsBeetweenElements(treeStructure.Id, elementId, remEl[0], treeStructure.ElementsRelationId));
            result.Add(FRelations.DeleteRelationBeetweenElements(elementId, remEl[0], treeStructure.ElementsRelationId));
          }
          if (result.Success)
          {
            trans.Complete();
          }

          return result;
        }

        IList<IElement> rels;
        // The elements currently linked are read in the Left direction as of now; only their
        // IntIds are used to classify the request.
        result.Add(FRelations.GetElementRelation(elementId, treeStructure.ElementsRelationId, DateTime.Now, RelationDirection.Left, out rels));
        if (!result.Success) return result;

        List<int> changingElementsInts = new List<int>();
        foreach (IElement emr in rels)
        {
          changingElementsInts.Add(emr.Id.IntId);
        }

        List<IIdentifier> removingIds = new List<IIdentifier>();
        List<IIdentifier> changingIds = new List<IIdentifier>();
        // removingIds collects the requested elements that are not linked yet, and these are the
        // ones AddRelations links; changingIds holds those already linked.
        foreach (IElement el in elements)
        {
          if (changingElementsInts.Contains(el.Id.IntId))
          {
            changingIds.Add(el.Id);
          }
          else
          {
            removingIds.Add(el.Id);
          }
        }

        // The links are added in both Add and Set modes. With current links {1,2,3} and a request
        // {2,4}, only 4 is added.
        IList<IElementRelations> nrels;
        result.Add(FRelations.AddRelations(treeStructure.ElementsRelationId, elementId, removingIds.ToArray(), out nrels));
        result.Add(FStructures.AddRelations(treeStructure.Id, nrels));

        // Set mode then removes the current links that were not requested. Continuing the example,
        // kept = {2} and {1,3} are unlinked, which leaves {2,4}; in Add mode the result would be
        // {1,2,3,4}.
        if (manage == ManageAttributesOrElements.SetTHIS)
        {
          List<int> keptInts = new List<int>();
          foreach (IIdentifier id in changingIds)
          {
            keptInts.Add(id.IntId);
          }
          changingIds.Clear();
          foreach (IElement emr in rels)
          {
            if (!keptInts.Contains(emr.Id.IntId))
            {
              changingIds.Add(emr.Id);
            }
          }
          if (changingIds.Count > 0)
          {
            if (changingIds.Count > 1)
            {
              result.Add(FStructures.RemoveAllRelationsBeetweenElements(treeStructure.Id, elementId, changingIds, treeStructure.ElementsRelationId));
              result.Add(FRelations.DeleteRelationBeetweenElements(elementId, changingIds, treeStructure.ElementsRelationId));
            }
            else
            {
              result.Add(FRelations.DeleteRelationBeetweenElements(elementId, changingIds[0], treeStructure.ElementsRelationId));
              result.Add(FStructures.RemoveAllRelationsBeetweenElements(treeStructure.Id, elementId, changingIds[0], treeStructure.ElementsRelationId));
            }
          }
        }

        if (result.Success)
        {
          trans.Complete();
        }
      }

      return result;
    }

    /// <summary>
    /// Finds the single parent of an element by reading its parent-child relations in the Right
    /// direction. A root, or an element outside the tree, leaves parentElement null with success,
    /// and more than one parent is an error.
    /// </summary>
    public static IResult GetParent(ITreeStructure treeStructure, IIdentifier childElementId, out IElement parentElement)
    {
      parentElement = null;
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_GetParent,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("childElementId", childElementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_GetParent,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IList<IElement> rels;
          result.Add(FRelations.GetElementRelation(childElementId, treeStructure.TreeRelationId, EVRIVIKDateTime.Now, RelationDirection.Right, out rels));
          if (!result.Success) return result;

          if (rels.Count > 1)
          {
            result.Add(new TreeStructException(treeStructure.Id, childElementId, Resources.ToManyParents));
            return result;
          }

          if (rels.Count == 1)
          {
            parentElement = rels[0];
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
    /// Returns the direct children of a parent. It resolves the parent-child relation type from the
    /// tree id and class Guid instead of using treeStructure.TreeRelationId, and fails when that
    /// type cannot be resolved to exactly one.
    /// </summary>
    public static IResult GetChildren(ITreeStructure treeStructure, IIdentifier parentElementId, out IList<IElement> childElements)
    {
      childElements = null;
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_GetChildren,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("parentElementId", parentElementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_GetChildren,
        new CParamValidator("treeStructure.Id", treeStructure.Id, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IRelationType parentChild;
          result.Add(FTreeStructures._GetTreeRelationType(treeStructure.Id, GUID_TREE_RELATION, out parentChild));
          if (!result.Success) return result;

          // The Left direction from the parent yields the elements on the other side of its
          // outgoing parent-child relations.
          result.Add(FRelations.GetElementRelation(parentElementId, parentChild.Id, EVRIVIKDateTime.Now, RelationDirection.Left, out childElements));
          if (!result.Success) return result;
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Removes one node from the tree while keeping its subtree: the node's tree, attributes and
    /// elements links are deleted, its attribute holders are removed, and its children are linked
    /// to its parent. For example, with A→B→{C,D}, rejecting B leaves A→C and A→D.
    /// </summary>
    public static IResult RejectElement(ITreeStructure treeStructure, IIdentifier elementId)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_RejectElement,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;
      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_RejectElement,
        new CParamValidator("treeStructure.Id", treeStructure.Id, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              using (TransScope trans = new TransScope(TransactionScopeOption.Required))
              {
                // The children and the parent are read before any relation is deleted, because the
                // deletes below remove the links they are found through.
                IList<IElement> children;
                IList<IIdentifier> childIds = new List<IIdentifier>();
                // GetChildren and GetParent run on this thread while the lock is held; their
                // nested Initialize returns at once.
                result.Add(GetChildren(treeStructure, elementId, out children));
                if (!result.Success) return result;
                foreach (IElement child in children)
                {
                  childIds.Add(child.Id);
                }

                IElement parent;
                result.Add(GetParent(treeStructure, elementId, out parent));
                if (!result.Success) return result;

                // The attribute holder elements are captured now, so they can still be removed
                // after their linking relations are gone.
                IList<IElement> attributesElement;
                result.Add(FRelations.GetElementRelation(elementId, treeStructure.AttributesRelationId, DateTime.Now, RelationDirection.Right, out attributesElement));
                if (!result.Success) return result;

                // For each of the three relation types, the structure's registration is removed
                // before the relations themselves are deleted.
                result.Add(FStructures.RemoveAllRelationsByElement(treeStructure.Id, elementId, treeStructure.TreeRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByElementAndType(elementId, treeStructure.TreeRelationId));
                if (!result.Success) return result;

                result.Add(FStructures.RemoveAllRelationsByElement(treeStructure.Id, elementId, treeStructure.AttributesRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByElementAndType(elementId, treeStructure.AttributesRelationId));
                if (!result.Success) return result;

                result.Add(FStructures.RemoveAllRelationsByElement(treeStructure.Id, elementId, treeStructure.ElementsRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByElementAndType(elementId, treeStructure.ElementsRelationId));
                if (!result.Success) return result;

                // Holder elements are removed only after their relations are gone; the first
                // failure stops the loop and blocks Complete.
                foreach (IElement attrEl in attributesElement)
                {
                  result.Check(FElements.RemoveElement(attrEl.Id));
                  if (!result.Success) break;
                }

                // The former children are linked to the former parent and registered with the
                // structure, which closes the gap left by the removed node.
                IList<IElementRelations> rels;
                result.Add(FRelations.AddRelations(treeStructure.TreeRelationId, parent.Id, childIds, out rels));
                result.Add(FStructures.AddRelations(treeStructure.Id, rels));

                if (result.Success)
                {
                  trans.Complete();
                }
              }
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Inserts elementId between a parent and its direct child: the single parent→child relation is
    /// replaced by parent→element and element→child. For example, A→C becomes A→B→C.
    /// </summary>
    public static IResult InjectElement(ITreeStructure treeStructure, IIdentifier elementId, IIdentifier parentElementId, IIdentifier childElementId)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_RejectElement,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("parentElementId", parentElementId, new object[] { null, CIdentifier.Empty }),
        new CParamValidator("childElementId", childElementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;
      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_RejectElement,
        new CParamValidator("treeStructure.Id", treeStructure.Id, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              using (TransScope trans = new TransScope(TransactionScopeOption.Required))
              {
                List<IElementRelations> rels;
                // The parent→child pair must be linked by exactly one current tree relation; zero
                // or several is an error before anything is written.
                result.Add(FRelations.GetRelation(parentElementId, childElementId, treeStructure.TreeRelationId, DateTime.Now, out rels));
                if (!result.Success) return result;

                if (rels == null || rels.Count == 0)
                {
                  result.Add(new TreeStructException(treeStructure.Id, parentElementId, childElementId, Resources.AddingElementBeetweenNotCorespondingElements));
                  return result;
                }
                else if (rels.Count > 1)
                {
                  result.Add(new TreeStructException(treeStructure.Id, parentElementId, childElementId, Resources.ToManyRelationsBeetweenElements));
                  return result;
                }

                // The inserted element must not already be a node of this tree, as decided by
                // ElementExistsInTree.
                bool exists = false;
                result.Add(FTreeStructures.ElementExistsInTree(treeStructure, elementId, out exists));
                if (!result.Success) return result;

                if (exists)
                {
                  result.Add(new TreeStructException(treeStructure.Id, elementId, Resources.AddingExistingElement));
                  return result;
                }

                // The old direct link is unregistered from the structure and then deleted before
                // the two new links are created.
                result.Add(FStructures.RemoveAllRelationsBeetweenElements(treeStructure.Id, parentElementId, childElementId, treeStructure.TreeRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationBeetweenElements(parentElementId, childElementId, treeStructure.TreeRelationId));
                if (!result.Success) return result;

                IElementRelations rel;
                // Each new relation is registered with the structure through its id right after it
                // is created; any failure returns without Complete.
                result.Add(FRelations.AddRelation(treeStructure.TreeRelationId, parentElementId, elementId, out rel));
                if (!result.Success) return result;
                result.Add(FStructures.AddRelation(treeStructure.Id, rel.Id));
                if (!result.Success) return result;

                result.Add(FRelations.AddRelation(treeStructure.TreeRelationId, elementId, childElementId, out rel));
                if (!result.Success) return result;
                result.Add(FStructures.AddRelation(treeStructure.Id, rel.Id));

                if (result.Success)
                {
                  trans.Complete();
                }
              }
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Collects, into childIds, every node reachable downward from elementId. Every node is added,
    /// leaves included. The Contains check stops a cycle from recursing forever.
    /// </summary>
    private static IResult _AllChildIds(IIdentifier relType, IIdentifier elementId, IList<IIdentifier> childIds)
    {
      CResult result = new CResult(Resources.FTreeStructures_AllChildIds);

      IList<IElement> rels;

      result.Add(FRelations.GetElementRelation(elementId, relType, EVRIVIKDateTime.Now, RelationDirection.Left, out rels));
      // The element itself is added first, so the resulting list holds the start node followed by
      // its descendants in depth-first order.
      childIds.Add(elementId);
      foreach (IElement rel in rels)
      {
        if (!childIds.Contains(rel.Id))
        {
          FTreeStructures._AllChildIds(relType, rel.Id, childIds);
        }
      }
      return result;
    }


    /// <summary>
    /// Detaches a node and its whole subtree: every tree, attributes and elements relation touching
    /// those nodes is deleted and their attribute holder elements are removed. The node elements
    /// themselves are not removed by this method.
    /// </summary>
    public static IResult RemoveElementWithChildren(ITreeStructure treeStructure, IIdentifier elementId)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_RemoveElementWithChildren,
        new CParamValidator("treeStructure", treeStructure),
        new CParamValidator("elementId", elementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;
      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_RemoveElementWithChildren,
        new CParamValidator("treeStructure.Id", treeStructure.Id, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              using (TransScope trans = new TransScope(TransactionScopeOption.Required))
              {
                IList<IIdentifier> currentEl = new List<IIdentifier>();

                // Collects the start element and all of its descendants along the parent-child
                // relation.
                _AllChildIds(treeStructure.TreeRelationId, elementId, currentEl);

                // The attribute holders of every collected node are read in one call, before their
                // relations are deleted.
                IList<IElement> attributesElements;
                result.Add(
                  FRelations.GetElementRelation(
                  currentEl, treeStructure.AttributesRelationId, 
                  DateTime.Now, RelationDirection.Right, out attributesElements));
                if (!result.Success) return result;

                // The same unregister-then-delete pair is applied to each of the three relation
                // types, for all collected ids at once.
                result.Add(FStructures.RemoveAllRelationsByElements(treeStructure.Id, currentEl, treeStructure.TreeRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByElementsAndType(currentEl, treeStructure.TreeRelationId));
                if (!result.Success) return result;

                result.Add(FStructures.RemoveAllRelationsByElements(treeStructure.Id, currentEl, treeStructure.AttributesRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByElementsAndType(currentEl, treeStructure.AttributesRelationId));
                if (!result.Success) return result;

                result.Add(FStructures.RemoveAllRelationsByElements(treeStructure.Id, currentEl, treeStructure.ElementsRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByElementsAndType(currentEl, treeStructure.ElementsRelationId));
                if (!result.Success) return result;

                // The holders are removed one by one; the first failure stops the loop and blocks
                // Complete.
                foreach (IElement attrEl in attributesElements)
                {
                  result.Check(FElements.RemoveElement(attrEl.Id));
                  if (!result.Success) break;
                }

                if (result.Success)
                {
                  trans.Complete();
                }
              }
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Empties a tree without deleting it: it removes every relation of its three relation types,
    /// deletes its attribute holder elements and sets the in-memory Root to null. The structure and
    /// its relation types are kept, so the tree can be rebuilt.
    /// </summary>
    public static IResult ClearTree(ITreeStructure treeStructure)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_ClearTree,
        new CParamValidator("treeStructure", treeStructure));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_ClearTree,
        new CParamValidator("treeStructure.Id", treeStructure.Id));
      if (!result.Success) return result;

      result.Add(FTreeStructures.Initialize());
      if (result.Error) return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          lock (FTreeStructures.SessionData.InternalCall)
          {
            FTreeStructures.SessionData.InternalCall.State = true;
            try
            {
              using (TransScope trans = new TransScope(TransactionScopeOption.Required))
              {
                // The internal kind is needed to pick out the holder elements among the elements
                // reached through the attributes relation.
                IElementKind ek;
                result.Add(_GetInternalElementKind(out ek));
                if (!result.Success) return result;

                IList<IElement> attributesElements;
                // The holders are found by element kind across the whole attributes relation type,
                // before those relations are deleted.
                result.Add(
                  FRelations.GetElementKindRelation(treeStructure.AttributesRelationId, 
                    ek.Id, DateTime.Now, RelationDirection.Right, out attributesElements));
                if (!result.Success) return result;

                // These deletes work by relation type, so each one removes every relation of that
                // type in this tree, not just those of one node.
                result.Add(FStructures.RemoveAllRelationsByType(treeStructure.Id, treeStructure.TreeRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByRelationType(treeStructure.TreeRelationId));
                if (!result.Success) return result;

                result.Add(FStructures.RemoveAllRelationsByType(treeStructure.Id, treeStructure.AttributesRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByRelationType(treeStructure.AttributesRelationId));
                if (!result.Success) return result;

                result.Add(FStructures.RemoveAllRelationsByType(treeStructure.Id, treeStructure.ElementsRelationId));
                if (!result.Success) return result;
                result.Add(FRelations.DeleteRelationByRelationType(treeStructure.ElementsRelationId));
                if (!result.Success) return result;

                // The holder elements are deleted last; the first failure stops the loop.
                foreach (IElement el in attributesElements)
                {
                  result.Check(FElements.RemoveElement(el.Id));
                  if (!result.Success) break;
                }

                // Root is cleared in memory before the success check, so it is null after this
                // call whether or not the transaction completes.
                treeStructure.Root = null;

                if (result.Success)
                {
                  trans.Complete();
                }
              }
            }
            finally
            {
              FTreeStructures.SessionData.InternalCall.State = false;
            }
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
    /// Reports whether an element is a node of this tree. A node counts as present if it has a
    /// parent-child relation on either side, so a leaf is found by its incoming one. If the tree
    /// has no parent-child relations at all, a single-node tree is recognised by an outgoing
    /// attributes or elements relation.
    /// </summary>
    public static IResult ElementExistsInTree(ITreeStructure treeStructure, IIdentifier ElementId, out bool exists)
    {
      exists = false;
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_ElementExistsInTree,
        new CParamValidator("treeStructure", treeStructure), 
        new CParamValidator("ElementId", ElementId, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_ElementExistsInTree,
        new CParamValidator("treeStructure.Id", treeStructure.Id, new object[] { null, CIdentifier.Empty }));
      if (!result.Success) return result;

      // On an initialization error, exists stays false and Initialize's own result is returned.
      var initResult = FTreeStructures.Initialize();
      if (initResult.Error) return initResult;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          List<IElementRelations> rels = null;
          result.Add(FRelations.GetRelation(ElementId, treeStructure.TreeRelationId, out rels));
          if (!result.Success) return result;
          if (rels.Count > 0)
          {
            exists = true;
            return result;
          }

          // This runs only when the element has no parent-child relation on either side. If the
          // tree has any parent-child relation, the element is treated as not present and the
          // attribute and element checks are skipped.
          result.Add(FRelations.GetRelation(treeStructure.TreeRelationId, out rels));
          if (!result.Success) return result;
          if (rels.Count > 0)
          {
            return result;
          }

          // This step and the next handle a tree with no parent-child relations, where the only
          // node is the root that _Build or _AddChildren gave an attributes holder, or a root that
          // has only assigned elements.
          result.Add(FRelations.GetRelation(ElementId, treeStructure.AttributesRelationId, DateTime.Now, RelationDirection.Left, out rels));
          if (!result.Success) return result;
          if (rels.Count > 0)
          {
            exists = true;
            return result;
          }

          result.Add(FRelations.GetRelation(ElementId, treeStructure.ElementsRelationId, DateTime.Now, RelationDirection.Left, out rels));
          if (!result.Success) return result;
          if (rels.Count > 0)
          {
            exists = true;
            return result;
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    #endregion

    #region POPULATION
    /// <summary>
    /// Rebuilds treeStructure.Root from the store. It reads every relation and element of the three
    /// relation types in bulk, finds the single root and then builds the node tree recursively in
    /// memory. An empty tree sets Root to null with success.
    /// </summary>
    public static IResult Populate(ITreeStructure treeStructure)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resources.FTreeStructures_Populate,
        new CParamValidator("treeStructure", treeStructure));
      if (!result.Success) return result;

      result.Add(FTreeStructures.Initialize());
      if (result.Error) return result;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // At this point the result holds only initialization messages; any
          // RelationTypeNotFoundByTreeException among them is dropped so it does not block
          // population.
          RelationTypeNotFoundByTreeException[] errors = result.GetErrors<RelationTypeNotFoundByTreeException>(true);
          if (errors != null && errors.Length > 0)
          {
            result.RemoveError(errors);
          }
          if (!result.Success) return result;

          List<IElementRelations> structureRelations;
          // Each relation list is paired with a dictionary of its elements keyed by Guid, so node
          // lookups during the build need no further reads.
          result.Add(FRelations.GetRelationsByType(treeStructure.TreeRelationId, out structureRelations));
          if (!result.Success) return result;

          IDictionary<Guid, IElement> structureElements;
          result.Add(FRelations.GetElementRelation(treeStructure.TreeRelationId, false, out structureElements));
          if (!result.Success) return result;

          List<IElementRelations> attributeRelations;
          result.Add(FRelations.GetRelationsByType(treeStructure.AttributesRelationId, out attributeRelations));
          if (!result.Success) return result;

          IDictionary<Guid, IElement> attributeElements;
          result.Add(FRelations.GetElementRelation(treeStructure.AttributesRelationId, true, RelationDirection.Right, out attributeElements));
          if (!result.Success) return result;

          List<IElementRelations> elementRelations;
          result.Add(FRelations.GetRelationsByType(treeStructure.ElementsRelationId, out elementRelations));
          if (!result.Success) return result;

          IDictionary<Guid, IElement> elementElements;
          result.Add(FRelations.GetElementRelation(treeStructure.ElementsRelationId, false, out elementElements));
          if (!result.Success) return result;

          // Root detection collects the first element of every parent-child relation and then
          // removes every element that appears as a child. With A→B and B→C, the first pass gives
          // {A,B}; removing B and C leaves {A}.
          List<Guid> rootIds = new List<Guid>();
          foreach (IElementRelations emRel in structureRelations)
          {
            if (!rootIds.Contains(emRel.ElementId1.GuidId))
            {
              rootIds.Add(emRel.ElementId1.GuidId);
            }
            // Both ends of every relation must be present in the element dictionary; a gap is
            // reported as a reading inconsistency, which also guarantees the elements[...] lookups
            // in _Populate succeed.
            if (!structureElements.ContainsKey(emRel.ElementId1.GuidId) ||
              !structureElements.ContainsKey(emRel.ElementId2.GuidId))
            {
              result.Add(new TreeStructException(treeStructure.Id, Resources.DiferencesInReadingRelationsInTree));
              return result;
            }
          }

          foreach (IElementRelations emRel in structureRelations)
          {
            rootIds.Remove(emRel.ElementId2.GuidId);
          }

          // With no parent-child relations, the candidate roots are the owners of elements and
          // attributes relations, which covers a tree that is only a root with content.
          if (rootIds.Count == 0)
          {
            foreach (IElementRelations e in elementRelations)
            {
              if (!rootIds.Contains(e.ElementId1.GuidId))
              {
                rootIds.Add(e.ElementId1.GuidId);
              }
            }
            foreach (IElementRelations e in attributeRelations)
            {
              if (!rootIds.Contains(e.ElementId1.GuidId))
              {
                rootIds.Add(e.ElementId1.GuidId);
              }
            }
          }

          // No candidate root means an empty tree, which is a success with a null Root.
          if (rootIds.Count == 0)
          {
            treeStructure.Root = null;
            return result;
          }

          // Several candidates, such as disconnected parts or several owners in a single-node
          // tree, are reported as an error and Root is left unchanged.
          if (rootIds.Count > 1)
          {
            result.Add(new TreeStructException(treeStructure.Id, Resources.ThereIsNoRootInTree));
            return result;
          }

          // The first attributes relation from the root that has a loaded holder element supplies
          // the root's attributes.
          IElement attributesElement = null;
          foreach (IElementRelations rel in attributeRelations)
          {
            if (rel.ElementId1.GuidId == rootIds[0] && attributeElements.ContainsKey(rel.ElementId2.GuidId))
            {
              attributesElement = attributeElements[rel.ElementId2.GuidId];
              break;
            }
          }

          // Every elements relation from the root whose target was loaded adds that element to the
          // root's element list.
          List<IElement> elementsElementss = new List<IElement>();
          foreach (IElementRelations rel in elementRelations)
          {
            if (rel.ElementId1.GuidId == rootIds[0] && elementElements.ContainsKey(rel.ElementId2.GuidId))
            {
              elementsElementss.Add(elementElements[rel.ElementId2.GuidId]);
            }
          }

          IElement rootElement;
          // A root that has no parent-child relations is not in structureElements, so it is loaded
          // separately by its Guid.
          if (!structureElements.TryGetValue(rootIds[0], out rootElement))
          {
            result.Add(FElements.GetElement(new CIdentifier(rootIds[0]), out rootElement));
            if (!result.Success) return result;
          }
          treeStructure.Root = new CTreeNode(treeStructure, rootElement, attributesElement, elementsElementss);

          // The subtree is built from the lists already read, with no further store access.
          FTreeStructures._Populate(treeStructure.Root, structureRelations, structureElements,
            attributeRelations, attributeElements, elementRelations, elementElements);
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Adds the children of a node by scanning every parent-child relation whose first element is
    /// the node. Each child is given its attributes holder and elements, and its own subtree is
    /// built before it is appended to node.Children. Each call scans the full relation list.
    /// </summary>
    private static void _Populate(ITreeNode node, List<IElementRelations> relations, IDictionary<Guid, IElement> elements,
      List<IElementRelations> attributeRelations, IDictionary<Guid, IElement> attributeElements,
      List<IElementRelations> elementRelations, IDictionary<Guid, IElement> elementElements)
    {
      foreach (IElementRelations emRel in relations)
      {
        if (emRel.ElementId1.GuidId == node.Id.GuidId)
        {
          IElement attributesElement = null;
          // As for the root, only the first matching holder whose element was loaded is used.
          foreach (IElementRelations rel in attributeRelations)
          {
            if (rel.ElementId1.GuidId == emRel.ElementId2.GuidId && attributeElements.ContainsKey(rel.ElementId2.GuidId))
            {
              attributesElement = attributeElements[rel.ElementId2.GuidId];
              break;
            }
          }

          List<IElement> elementsElementss = new List<IElement>();
          foreach (IElementRelations rel in elementRelations)
          {
            if (rel.ElementId1.GuidId == emRel.ElementId2.GuidId && elementElements.ContainsKey(rel.ElementId2.GuidId))
            {
              elementsElementss.Add(elementElements[rel.ElementId2.GuidId]);
            }
          }

          // This lookup cannot miss, because Populate has checked that both ends of every relation
          // are in the dictionary.
          ITreeNode newNode = new CTreeNode(node.TreeStructure, elements[emRel.ElementId2.GuidId],
            attributesElement, elementsElementss);

          // The child's subtree is complete before the child is attached, so node.Children only
          // ever receives fully built nodes.
          FTreeStructures._Populate(newNode, relations, elements,
            attributeRelations, attributeElements,
            elementRelations, elementElements);

          node.Children.Add(newNode);
        }
      }
    }

    #endregion
    #endregion
  }
}
